<%@ Control Language="C#" Inherits="Obdetec.Cubed.Desktop.DesktopDashboardControl" %>
<asp:Literal ID="SearchControlStyleControl" runat="server" />
<asp:UpdatePanel ID="DesktopDashboardPanel" runat="server" UpdateMode="Conditional">
    <ContentTemplate>
        <asp:Timer ID="RefreshTimer" runat="server" Interval="60000" OnTick="RefreshTimer_Tick" />
    </ContentTemplate>
</asp:UpdatePanel>
