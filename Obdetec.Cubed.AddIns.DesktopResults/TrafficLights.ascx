<%@ Control Language="C#" Inherits="Obdetec.Cubed.AddIns.DesktopResults.TrafficLights" %>
<table id="TrafficLightsControl" runat="server">
    <tr id="SettingsRow" runat="server"><td>
        <asp:Label ID="lblDisplayStyle" runat="server" Text="Highest values:" />
        <asp:DropDownList ID="ddlDisplayStyle" runat="server">
            <asp:ListItem Text="Red" />
            <asp:ListItem Text="Green" />
        </asp:DropDownList>
        <asp:Label ID="lblHiMinValue" runat="server" Text="High from:" />
        <asp:TextBox ID="txtHiMinValue" runat="server" Columns="8" />
        <asp:Label ID="lblLoMaxValue" runat="server" Text="Low up to:" />
        <asp:TextBox ID="txtLoMaxValue" runat="server" Columns="8" />
        <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    </td></tr>
    <tr id="AxisChooserSpacerRow" runat="server"><td>&nbsp;</td></tr>
    <tr><td id="ControlRow" runat="server">
        <asp:Label ID="NoResultsLabel" runat="server" Text="No results." />
    </td></tr>
</table>
