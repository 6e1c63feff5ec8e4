<%@ Control Language="C#" Inherits="Obdetec.Cubed.Desktop.HeaderControl" %>
<asp:Panel ID="HeaderPanel" runat="server" CssClass="banner">
    <asp:Image ID="HeaderImage" runat="server" ImageUrl="~/images/header.png" AlternateText="Cubed Desktop" /> Cubed Desktop
</asp:Panel>
