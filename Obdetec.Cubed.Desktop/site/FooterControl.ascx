<%@ Control Language="C#" Inherits="Obdetec.Cubed.Desktop.FooterControl" %>
<asp:Panel ID="FooterPanel" runat="server" CssClass="footer">
    <asp:Image ID="FooterImage" runat="server" ImageUrl="~/images/footer.png" AlternateText="" />
    <asp:Label ID="VersionHeader" runat="server" /><br />
    <asp:Label ID="CopyrightHeader" runat="server" Text="Copyright" />
    <asp:Label ID="CopyrightFooter" runat="server" Text="All rights reserved." />
</asp:Panel>
