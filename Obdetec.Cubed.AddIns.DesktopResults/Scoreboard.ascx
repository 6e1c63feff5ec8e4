<%@ Control Language="C#" Inherits="Obdetec.Cubed.AddIns.DesktopResults.Scoreboard" %>
<table id="GridTable" runat="server">
    <tr id="SettingsChooserRow" runat="server"><td>
        <asp:Label ID="FontFamilyLabel" runat="server" Text="Font:" />
        <asp:DropDownList ID="FontName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="FontName_SelectedIndexChanged" />
        <asp:Label ID="FontSizeLabel" runat="server" Text="Size:" />
        <asp:DropDownList ID="FontSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="FontSize_SelectedIndexChanged" />
    </td></tr>
    <tr id="SettingsChooserSpacerRow" runat="server"><td>&nbsp;</td></tr>
    <tr><td><asp:Silverlight ID="ScoreboardHost" runat="server" Source="~/ClientBin/Scoreboard.xap" Width="400" Height="200" /></td></tr>
</table>
