namespace Obdetec.Cubed.Desktop
{
    public partial class SearchCreatorControl
    {
        protected global::System.Web.UI.WebControls.Literal SearchControlStyleControl;
        protected global::System.Web.UI.UpdatePanel SearchCreator_UpdatePanel;
        public global::System.Web.UI.WebControls.Label SearchHeaderLabel;
        protected global::System.Web.UI.WebControls.Button AddSearchButton;
        protected global::System.Web.UI.WebControls.Panel SearchCreatorHeaderPanel;
        public global::System.Web.UI.WebControls.Label SearchDescriptionLabel;
        protected global::System.Web.UI.UpdatePanel AddSearchPanel;
        protected global::Obdetec.Cubed.Desktop.AddSearchControl AddNewSearch;
        protected global::System.Web.UI.WebControls.Button SaveSearchButton;
        protected global::System.Web.UI.WebControls.Button CancelSearchButton;
        protected global::System.Web.UI.UpdatePanel ControlPanel;
        protected global::System.Web.UI.WebControls.Panel SearchControlPanel;
        protected global::System.Web.UI.WebControls.Button ExecuteSearchButton;
        protected global::System.Web.UI.WebControls.RadioButtonList ResultViewerList;
        protected global::System.Web.UI.WebControls.Panel ResultControlPanel;
        protected global::System.Web.UI.WebControls.Panel SearchResultPanel;
    }
}
