<%@ Control Language="C#" Inherits="Obdetec.Cubed.AddIns.DesktopSearches.RelationalExplorer" %>
<table>
    <tr><td><asp:Label ID="SelectedCubeLabel" runat="server" Text="Cube:" /></td>
        <td><asp:DropDownList ID="SelectedCube" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelectedCube_SelectedIndexChanged" /></td></tr>
    <tr><td><asp:Label ID="SelectedDatasourceLabel" runat="server" Text="Datasource:" /></td>
        <td><asp:DropDownList ID="SelectedDatasource" runat="server" /></td></tr>
    <tr><td><asp:Label ID="IncludeZerosLabel" runat="server" Text="Include zero values:" /></td>
        <td><asp:CheckBox ID="IncludeZeroValues" runat="server" Checked="true" /></td></tr>
    <tr><td><asp:Label ID="SQLCommandLabel" runat="server" Text="SQL:" /></td>
        <td><asp:TextBox ID="SQLCommand" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /></td></tr>
</table>
