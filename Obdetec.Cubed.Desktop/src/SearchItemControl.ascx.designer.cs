namespace Obdetec.Cubed.Desktop
{
    public partial class SearchItemControl
    {
        protected global::System.Web.UI.WebControls.Literal SearchControlStyleControl;
        protected global::System.Web.UI.UpdatePanel SearchCreator_UpdatePanel;
        public global::System.Web.UI.WebControls.Label SearchItemNameLabel;
        protected global::System.Web.UI.WebControls.Button CloseItemButton;
        protected global::System.Web.UI.WebControls.Label DashboardAddedLabel;
        protected global::System.Web.UI.WebControls.Button AddDashboardButton;
        protected global::System.Web.UI.WebControls.Panel SearchCreatorHeaderPanel;
        public global::System.Web.UI.WebControls.Label SearchItemDescriptionLabel;
        protected global::System.Web.UI.UpdatePanel ControlPanel;
        protected global::System.Web.UI.WebControls.RadioButtonList ResultViewerList;
        protected global::System.Web.UI.WebControls.Panel ResultControlPanel;
        protected global::System.Web.UI.WebControls.Panel SearchResultPanel;
    }
}
