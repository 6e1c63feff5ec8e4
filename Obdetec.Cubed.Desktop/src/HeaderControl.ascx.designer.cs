namespace Obdetec.Cubed.Desktop
{
    public partial class HeaderControl
    {
        protected global::System.Web.UI.WebControls.Panel HeaderPanel;
        protected global::System.Web.UI.WebControls.Image HeaderImage;
    }
}
