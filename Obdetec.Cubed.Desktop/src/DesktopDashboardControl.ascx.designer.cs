namespace Obdetec.Cubed.Desktop
{
    public partial class DesktopDashboardControl
    {
        protected global::System.Web.UI.WebControls.Literal SearchControlStyleControl;

        protected global::System.Web.UI.UpdatePanel DesktopDashboardPanel;

        protected global::System.Web.UI.Timer RefreshTimer;
    }
}
