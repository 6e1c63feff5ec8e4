<%@ Control Language="C#" Inherits="Obdetec.Cubed.Desktop.SearchItemControl" %>
<asp:Literal ID="SearchControlStyleControl" runat="server" />
<asp:Panel ID="SearchCreatorHeaderPanel" runat="server" CssClass="header">
    <asp:Label ID="SearchItemNameLabel" runat="server" /> - <asp:Label ID="SearchItemDescriptionLabel" runat="server" />
</asp:Panel>
<asp:UpdatePanel ID="SearchCreator_UpdatePanel" runat="server">
    <ContentTemplate>
        <asp:Button ID="AddDashboardButton" runat="server" Text="Add to Dashboard" OnClick="AddDashboardButton_Click" />
        <asp:Label ID="DashboardAddedLabel" runat="server" Text="Added to the dashboard." Visible="false" />
        <asp:Button ID="CloseItemButton" runat="server" Text="Close" OnClick="CloseItemButton_Click" />
        <asp:UpdatePanel ID="ControlPanel" runat="server">
            <ContentTemplate>
                <asp:RadioButtonList ID="ResultViewerList" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" OnSelectedIndexChanged="ResultViewerList_SelectedIndexChanged" />
                <asp:Panel ID="SearchResultPanel" runat="server">
                    <asp:Panel ID="ResultControlPanel" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </ContentTemplate>
</asp:UpdatePanel>
