<%@ Control Language="C#" Inherits="Obdetec.Cubed.Desktop.SearchCreatorControl" %>
<%@ Register TagPrefix="cubed" TagName="AddSearchControl" Src="~/AddSearchControl.ascx" %>
<asp:Literal ID="SearchControlStyleControl" runat="server" />
<asp:Panel ID="SearchCreatorHeaderPanel" runat="server" CssClass="header">
    <asp:Label ID="SearchHeaderLabel" runat="server" /> - <asp:Label ID="SearchDescriptionLabel" runat="server" />
</asp:Panel>
<asp:UpdatePanel ID="SearchCreator_UpdatePanel" runat="server">
    <ContentTemplate>
        <asp:Button ID="AddSearchButton" runat="server" Text="Save Search..." OnClick="AddSearchButton_Click" />
        <asp:UpdatePanel ID="AddSearchPanel" runat="server" Visible="false">
            <ContentTemplate>
                <cubed:AddSearchControl ID="AddNewSearch" runat="server" />
                <asp:Button ID="SaveSearchButton" runat="server" OnClick="SaveSearchButton_Click" />
                <asp:Button ID="CancelSearchButton" runat="server" Text="Cancel" OnClick="CancelSearchButton_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="ControlPanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="SearchControlPanel" runat="server" />
                <asp:Button ID="ExecuteSearchButton" runat="server" Text="Execute" OnClick="ExecuteSearchButton_Click" />
                <asp:RadioButtonList ID="ResultViewerList" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" OnSelectedIndexChanged="ResultViewerList_SelectedIndexChanged" />
                <asp:Panel ID="SearchResultPanel" runat="server">
                    <asp:Panel ID="ResultControlPanel" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </ContentTemplate>
</asp:UpdatePanel>
