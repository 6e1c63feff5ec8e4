<%@ Page Language="C#" Inherits="Obdetec.Cubed.Desktop.AccessDenied" %>
<%@ Register TagPrefix="cubed" TagName="HeaderControl" Src="~/HeaderControl.ascx" %>
<%@ Register TagPrefix="cubed" TagName="FooterControl" Src="~/FooterControl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Cubed Desktop - Access Denied</title>
    <link rel="stylesheet" type="text/css" href="desktop.css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <cubed:HeaderControl ID="HeaderControl1" runat="server" />
        <div class="header"><asp:Label ID="AccessDeniedHeaderLabel" runat="server" Text="Access denied" /></div>
        <asp:Label ID="AccessDeniedLabel" runat="server" Text="The Cubed server did not accept your account, or you have no rights to any cube." />
        <cubed:FooterControl ID="FooterControl1" runat="server" />
    </form>
</body>
</html>
