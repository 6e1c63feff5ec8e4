namespace Obdetec.Cubed.AddIns.DesktopResults
{
    public partial class TrafficLights
    {
        protected global::System.Web.UI.HtmlControls.HtmlTable TrafficLightsControl;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow SettingsRow;
        protected global::System.Web.UI.WebControls.Label lblDisplayStyle;
        protected global::System.Web.UI.WebControls.DropDownList ddlDisplayStyle;
        protected global::System.Web.UI.WebControls.Label lblHiMinValue;
        protected global::System.Web.UI.WebControls.TextBox txtHiMinValue;
        protected global::System.Web.UI.WebControls.Label lblLoMaxValue;
        protected global::System.Web.UI.WebControls.TextBox txtLoMaxValue;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow AxisChooserSpacerRow;
        protected global::System.Web.UI.WebControls.Label NoResultsLabel;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell ControlRow;
    }
}
