<%@ Control Language="C#" Inherits="Obdetec.Cubed.AddIns.DesktopSearches.CubeExplorer" %>
<table>
    <tr><td><asp:Label ID="SelectedCubeLabel" runat="server" Text="Cube:" /></td>
        <td><asp:DropDownList ID="SelectedCube" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelectedCube_SelectedIndexChanged" /></td></tr>
    <tr><td><asp:Label ID="SelectedDimensionLabel" runat="server" Text="Dimensions:" /></td>
        <td><asp:DropDownList ID="SelectedDimension" runat="server" /></td></tr>
    <tr><td><asp:Label ID="IncludeZerosLabel" runat="server" Text="Include zero values:" /></td>
        <td><asp:CheckBox ID="IncludeZeroValues" runat="server" Checked="true" /></td></tr>
    <tr><td><asp:Label ID="MDXCommandLabel" runat="server" Text="MDX:" /></td>
        <td><asp:TextBox ID="MDXCommand" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /></td></tr>
</table>
