<%@ Control Language="C#" Inherits="Obdetec.Cubed.Desktop.AddSearchControl" %>
<table>
    <tr><td><asp:Label ID="SearchNameLabel" runat="server" Text="Name:" /></td><td><asp:TextBox ID="SearchName" runat="server" Columns="40" /></td></tr>
    <tr><td><asp:Label ID="SearchKeywordsLabel" runat="server" Text="Keywords:" /></td><td><asp:TextBox ID="SearchKeywords" runat="server" Columns="40" /></td></tr>
    <tr><td><asp:Label ID="SearchDescriptionLabel" runat="server" Text="Description:" /></td><td><asp:TextBox ID="SearchDescription" runat="server" Columns="40" /></td></tr>
</table>
