<%@ Control Language="C#" Inherits="Obdetec.Cubed.AddIns.DesktopResults.Gauge" %>
<table id="GaugeResults" runat="server">
    <tr id="SettingsRow" runat="server"><td>
        <asp:Label ID="lblMaxValue" runat="server" Text="Maximum:" />
        <asp:TextBox ID="txtMaxValue" runat="server" Columns="8" />
        <asp:Label ID="lblStepValue" runat="server" Text="Step:" />
        <asp:TextBox ID="txtStepValue" runat="server" Columns="8" />
        <asp:Label ID="lblValueType" runat="server" Text="Values:" />
        <asp:DropDownList ID="ddlValueType" runat="server">
            <asp:ListItem Text="As they are" />
            <asp:ListItem Text="Percentage of maximum" />
        </asp:DropDownList>
        <asp:Label ID="lblRangeType" runat="server" Text="Ranges:" />
        <asp:DropDownList ID="ddlRangeType" runat="server">
            <asp:ListItem Text="Green to red" />
            <asp:ListItem Text="Red to green" />
        </asp:DropDownList>
        <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    </td></tr>
    <tr><td id="ControlsRow" runat="server">
        <asp:Label ID="NoResultsLabel" runat="server" Text="No results." />
    </td></tr>
</table>
