<%@ Control Language="C#" Inherits="Obdetec.Cubed.AddIns.DesktopResults.Map" %>
<asp:UpdatePanel ID="ItemControlPanel" runat="server">
    <ContentTemplate>
        <table id="GridTable" runat="server">
            <tr id="AxisChooserRow" runat="server"><td>
                <asp:Label ID="MapAxisLabel" runat="server" Text="Places axis:" />
                <asp:DropDownList ID="MapAxis" runat="server" AutoPostBack="true" OnSelectedIndexChanged="MapAxis_SelectedIndexChanged" />
                <asp:Label ID="ValueAxisLabel" runat="server" Text="Values axis:" />
                <asp:DropDownList ID="ValueAxis" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ValueAxis_SelectedIndexChanged" />
            </td></tr>
            <tr id="AxisZoomRow" runat="server"><td>
                <asp:Label ID="LevelLabel" runat="server" Text="Level:" />
                <asp:DropDownList ID="AxisLevels" runat="server" AutoPostBack="true" OnSelectedIndexChanged="AxisLevels_SelectedIndexChanged" />
                <asp:Label ID="ZoomLevelLabel" runat="server" Text="shown up to zoom:" />
                <asp:TextBox ID="ZoomLevels" runat="server" Columns="3" />
                <ajaxToolkit:NumericUpDownExtender ID="ZoomLevels_NumericUpDownExtender" runat="server" TargetControlID="ZoomLevels" Minimum="1" Maximum="19" />
            </td></tr>
            <tr id="MapContextRow" runat="server"><td>
                <asp:Label ID="MapContextLabel" runat="server" Text="Places are in:" />
                <asp:TextBox ID="MapContext" runat="server" AutoPostBack="true" />
            </td></tr>
            <tr id="DecimalPlacesRow" runat="server"><td>
                <asp:Label ID="DecimalPlacesLabel" runat="server" Text="Decimal places:" />
                <asp:TextBox ID="DecimalPlaces" runat="server" Columns="3" Text="2" AutoPostBack="true" />
                <ajaxToolkit:NumericUpDownExtender ID="DecimalPlaces_NumericUpDownExtender" runat="server" TargetControlID="DecimalPlaces" Minimum="0" Maximum="10" />
                <asp:CheckBox ID="TrafficLights" runat="server" Text="Traffic lights" AutoPostBack="true" OnCheckedChanged="TrafficLights_CheckedChanged" />
                <asp:CheckBox ID="ReverseTrafficLights" runat="server" Text="Reversed" AutoPostBack="true" OnCheckedChanged="ReverseTrafficLights_CheckedChanged" />
                <asp:Label ID="AggregationLabel" runat="server" Text="Several values:" />
                <asp:RadioButtonList ID="AggregationMethod" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="AggregationMethod_SelectedIndexChanged" />
            </td></tr>
            <tr id="TrafficValueRow" runat="server"><td>
                <asp:Label ID="LowValueLabel" runat="server" Text="Low below:" />
                <asp:TextBox ID="LowValue" runat="server" Columns="8" AutoPostBack="true" />
                <asp:Label ID="HighValueLabel" runat="server" Text="High above:" />
                <asp:TextBox ID="HighValue" runat="server" Columns="8" AutoPostBack="true" />
            </td></tr>
            <tr id="AxisChooserSpacerRow" runat="server"><td>&nbsp;</td></tr>
        </table>
        <asp:Label ID="NoResultsLabel" runat="server" Text="No results." />
        <iframe id="MapFrame" runat="server" frameborder="0"></iframe>
    </ContentTemplate>
</asp:UpdatePanel>
