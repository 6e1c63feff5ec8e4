<%@ Control Language="C#" Inherits="Obdetec.Cubed.AddIns.DesktopResults.Chart" %>
<table id="GridTable" runat="server">
    <tr id="AxisChooserRow" runat="server"><td>
        <asp:Label ID="SelectedXAxisLabel" runat="server" Text="X axis:" />
        <asp:DropDownList ID="SelectedXAxis" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelectedXAxis_SelectedIndexChanged" />
        <asp:Label ID="SelectedYAxisLabel" runat="server" Text="Y axis:" />
        <asp:DropDownList ID="SelectedYAxis" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelectedYAxis_SelectedIndexChanged" />
    </td></tr>
    <tr id="ChartChooserRow" runat="server"><td>
        <asp:Label ID="SelectedChartLabel" runat="server" Text="Chart:" />
        <asp:DropDownList ID="SelectedChart" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelectedChart_SelectedIndexChanged" />
        <asp:Label ID="DecimalPlacesLabel" runat="server" Text="Decimal places:" />
        <asp:TextBox ID="DecimalPlaces" runat="server" Columns="3" Text="2" AutoPostBack="true" />
        <ajaxToolkit:NumericUpDownExtender ID="DecimalPlaces_NumericUpDownExtender" runat="server" TargetControlID="DecimalPlaces" Minimum="0" Maximum="10" />
    </td></tr>
    <tr id="SpacerRow" runat="server"><td>&nbsp;</td></tr>
    <tr><td>
        <asp:Label ID="NoResultsLabel" runat="server" Text="No results." />
        <cubed:FlashChartSubControl ID="ChartControl" runat="server" Width="600" Height="300" />
    </td></tr>
</table>
