<%@ Page Language="C#" Inherits="Obdetec.Cubed.Desktop.Default" %>
<%@ Register TagPrefix="cubed" TagName="HeaderControl" Src="~/HeaderControl.ascx" %>
<%@ Register TagPrefix="cubed" TagName="FooterControl" Src="~/FooterControl.ascx" %>
<%@ Register TagPrefix="cubed" TagName="SearchResultsControl" Src="~/SearchResultsControl.ascx" %>
<%@ Register TagPrefix="cubed" TagName="DesktopDashboardControl" Src="~/DesktopDashboardControl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Cubed Desktop</title>
    <link rel="stylesheet" type="text/css" href="desktop.css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="MainScriptManager" runat="server" EnablePartialRendering="false" />
        <asp:UpdatePanel ID="MainUpdatePanel" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <cubed:HeaderControl ID="MainHeaderControl" runat="server" />
                <ajaxToolkit:TabContainer ID="DesktopTabs" runat="server">
                    <ajaxToolkit:TabPanel ID="SearchTab" runat="server" HeaderText="Search">
                        <ContentTemplate>
                            <asp:Literal ID="SearchPanelStyleControl" runat="server" />
                            <asp:UpdatePanel ID="SearchPanel" runat="server">
                                <ContentTemplate>
                                    <asp:Label ID="SearchLabel" runat="server" Text="Find saved searches by keyword:" />
                                    <asp:TextBox ID="SearchBox" runat="server" />
                                    <asp:Button ID="SearchButton" runat="server" Text="Search" OnClick="SearchButton_Click" />
                                    <asp:Panel ID="ResultsHeaderPanel" runat="server" Visible="false" CssClass="header">
                                        <asp:Label ID="SearchResultsLabel" runat="server" Text="Saved searches" />
                                        <asp:Label ID="SearchResultsCountLabel" runat="server" />
                                    </asp:Panel>
                                    <cubed:SearchResultsControl ID="SearchResults" runat="server" />
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </ContentTemplate>
                    </ajaxToolkit:TabPanel>
                    <ajaxToolkit:TabPanel ID="DashboardTab" runat="server" HeaderText="Dashboard">
                        <ContentTemplate>
                            <asp:UpdatePanel ID="DashboardPanel" runat="server">
                                <ContentTemplate>
                                    <asp:Panel ID="DashboardHeaderPanel" runat="server" CssClass="header">
                                        <asp:Label ID="DashboardHeaderLabel" runat="server" Text="Dashboard" />
                                    </asp:Panel>
                                    <asp:Label ID="DashboardLabel" runat="server" Text="Searches added to the dashboard, refreshed at their intervals." />
                                    <cubed:DesktopDashboardControl ID="DashboardControl" runat="server" />
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </ContentTemplate>
                    </ajaxToolkit:TabPanel>
                </ajaxToolkit:TabContainer>
                <cubed:FooterControl ID="MainFooterControl" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
