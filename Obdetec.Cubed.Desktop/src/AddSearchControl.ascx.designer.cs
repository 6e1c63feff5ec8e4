namespace Obdetec.Cubed.Desktop
{
    public partial class AddSearchControl
    {
        protected global::System.Web.UI.WebControls.Label SearchNameLabel;
        protected global::System.Web.UI.WebControls.Label SearchKeywordsLabel;
        protected global::System.Web.UI.WebControls.TextBox SearchName;
        protected global::System.Web.UI.WebControls.TextBox SearchKeywords;
        protected global::System.Web.UI.WebControls.Label SearchDescriptionLabel;
        protected global::System.Web.UI.WebControls.TextBox SearchDescription;
    }
}
