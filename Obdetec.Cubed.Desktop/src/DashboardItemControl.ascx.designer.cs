namespace Obdetec.Cubed.Desktop
{
	public partial class DashboardItemControl
	{
		protected global::System.Web.UI.UpdatePanel DashboardItemUpdatePanel;

		protected global::System.Web.UI.WebControls.LinkButton MoveLeftButton;

		protected global::System.Web.UI.WebControls.Label ItemNameLabel;

		protected global::System.Web.UI.WebControls.LinkButton MoveRightButton;

		protected global::System.Web.UI.WebControls.Panel DashboardItemPanel;

		protected global::System.Web.UI.WebControls.DropDownList RefreshInterval;

		protected global::System.Web.UI.WebControls.LinkButton OpenButton;

		protected global::System.Web.UI.WebControls.LinkButton RemoveButton;
	}
}
