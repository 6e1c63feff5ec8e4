namespace Obdetec.Cubed.Desktop
{
    public partial class AccessDenied
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::Obdetec.Cubed.Desktop.HeaderControl HeaderControl1;
        protected global::System.Web.UI.WebControls.Label AccessDeniedHeaderLabel;
        protected global::System.Web.UI.WebControls.Label AccessDeniedLabel;
        protected global::Obdetec.Cubed.Desktop.FooterControl FooterControl1;
    }
}
