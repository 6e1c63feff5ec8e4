namespace Obdetec.Cubed.AddIns.DesktopResults
{
    public partial class Map
    {
        protected global::System.Web.UI.HtmlControls.HtmlTable GridTable;
        protected global::System.Web.UI.UpdatePanel ItemControlPanel;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow AxisChooserRow;
        protected global::System.Web.UI.WebControls.Label MapAxisLabel;
        protected global::System.Web.UI.WebControls.DropDownList MapAxis;
        protected global::System.Web.UI.WebControls.Label ValueAxisLabel;
        protected global::System.Web.UI.WebControls.DropDownList ValueAxis;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow AxisZoomRow;
        protected global::System.Web.UI.WebControls.Label LevelLabel;
        protected global::System.Web.UI.WebControls.DropDownList AxisLevels;
        protected global::System.Web.UI.WebControls.Label ZoomLevelLabel;
        protected global::System.Web.UI.WebControls.TextBox ZoomLevels;
        protected global::AjaxControlToolkit.NumericUpDownExtender ZoomLevels_NumericUpDownExtender;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow MapContextRow;
        protected global::System.Web.UI.WebControls.Label MapContextLabel;
        protected global::System.Web.UI.WebControls.TextBox MapContext;
        protected global::System.Web.UI.WebControls.Label DecimalPlacesLabel;
        protected global::System.Web.UI.WebControls.TextBox DecimalPlaces;
        protected global::AjaxControlToolkit.NumericUpDownExtender DecimalPlaces_NumericUpDownExtender;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow DecimalPlacesRow;
        protected global::System.Web.UI.WebControls.CheckBox TrafficLights;
        protected global::System.Web.UI.WebControls.CheckBox ReverseTrafficLights;
        protected global::System.Web.UI.WebControls.Label AggregationLabel;
        protected global::System.Web.UI.WebControls.RadioButtonList AggregationMethod;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TrafficValueRow;
        protected global::System.Web.UI.WebControls.Label LowValueLabel;
        protected global::System.Web.UI.WebControls.TextBox LowValue;
        protected global::System.Web.UI.WebControls.Label HighValueLabel;
        protected global::System.Web.UI.WebControls.TextBox HighValue;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow AxisChooserSpacerRow;
        protected global::System.Web.UI.WebControls.Label NoResultsLabel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MapFrame;
    }
}
