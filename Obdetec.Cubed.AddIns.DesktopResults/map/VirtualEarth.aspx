<%@ Page Language="C#" Inherits="Obdetec.Cubed.AddIns.DesktopResults.VirtualEarth" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Map</title></head>
<body style="margin:0;font-family:sans-serif;font-size:small;">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="VEScriptManager" runat="server" />
        <ve:Map ID="VirtualEarthMap" runat="server" OnServerEndZoom="VirtualEarthMap_ServerEndZoom" OnServerChangeMapStyle="VirtualEarthMap_ServerChangeMapStyle" OnServerEndPan="VirtualEarthMap_ServerEndPan" />
    </form>
</body>
</html>
