namespace Obdetec.Cubed.Desktop
{
    public partial class FooterControl
    {
        protected global::System.Web.UI.WebControls.Panel FooterPanel;
        protected global::System.Web.UI.WebControls.Image FooterImage;
        protected global::System.Web.UI.WebControls.Label VersionHeader;
        protected global::System.Web.UI.WebControls.Label CopyrightHeader;
        protected global::System.Web.UI.WebControls.Label CopyrightFooter;
    }
}
