<%@ Control Language="C#" Inherits="Obdetec.Cubed.Desktop.DashboardItemControl" %>
<asp:UpdatePanel ID="DashboardItemUpdatePanel" runat="server">
    <ContentTemplate>
        <div class="dashboarditem">
            <asp:LinkButton ID="MoveLeftButton" runat="server" Text="Left" ToolTip="Move left" OnClick="MoveLeftButton_Click" />
            <asp:Label ID="ItemNameLabel" runat="server" />
            <asp:LinkButton ID="MoveRightButton" runat="server" Text="Right" ToolTip="Move right" OnClick="MoveRightButton_Click" />
            <asp:Panel ID="DashboardItemPanel" runat="server" />
            <asp:DropDownList ID="RefreshInterval" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RefreshInterval_SelectedIndexChanged">
                <asp:ListItem Text="Manual" Value="Manual" />
                <asp:ListItem Text="Refresh Now" Value="Refresh Now" />
                <asp:ListItem Text="Every minute" Value="1" />
                <asp:ListItem Text="Every 5 minutes" Value="5" />
                <asp:ListItem Text="Every 15 minutes" Value="15" />
                <asp:ListItem Text="Every 60 minutes" Value="60" />
            </asp:DropDownList>
            <asp:LinkButton ID="OpenButton" runat="server" Text="Open" OnClick="OpenButton_Click" />
            <asp:LinkButton ID="RemoveButton" runat="server" Text="Remove" OnClick="RemoveButton_Click" />
        </div>
    </ContentTemplate>
</asp:UpdatePanel>
