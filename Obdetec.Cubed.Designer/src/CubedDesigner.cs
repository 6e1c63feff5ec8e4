/*
 * Declares the main designer window as a partial Windows Forms class and holds its state in three
 * groups. The first is a set of editor controls, one for each server, cube, dimension and member
 * task. The second is the identification state: connection, user, title and connected server. The
 * third is the layout widgets: a ribbon with a tab page per area, a navigation pane with a
 * matching list and tool strip per area, an action panel, and file dialogs. The only behaviour
 * here is the Dispose override, which frees the component container before the base form tears
 * down.
 */
using System.ComponentModel;
using System.Xml.Schema;
using System.Windows.Forms;
using Ascend;
using Obdetec.Cubed;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Engine.Persistence;

namespace Obdetec.Cubed.Designer
{	
	public partial class CubedDesigner : System.Windows.Forms.Form
	{
		#region Controls
		
		/// <summary>
		/// Editor controls for each task, such as adding a server, managing cube settings or
		/// running a consolidation, are held as fields so that one instance per form can be kept
		/// and reused. None is created at declaration, so each stays null until it is assigned.
		/// </summary>
		private AddNewServer newservercontrol;
		private ManageServerSettings serversettings;
		private ManageRootUsers rootusers;
		private StorageProviderSettings storageprovidersettings;
		private FunctionSettings functionsettings;
		private ParserSettings parsersettings;
		private ActiveConsolidations activeconsolidations;
		private AddNewCube addnewcube;
		private AddNewDimension addnewdimension;
		private AddNewMember addnewmember;
		private ManageCubeSettings managecubesettings;
		private ManageDimensionSettings managedimensionsettings;
		private ManageMemberSettings managemembersettings;
		private CubeDatasourceSettings cubedatasourcesettings;
		private DimensionMemberGenerators dimensionmembergenerators;
		private ManageRoles manageroles;
		private CubeMeasures cubemeasures;
		private DimensionMeasureLinks dimensionmeasurelinks;
		private ManageLevelSettings managelevelsettings;
		private MemberFormulaSettings memberformulasettings;
		private DataSetQueryAnalysis datasetqueryanalysis;
		private DimensionAttributes dimensionattributes;
		private DimensionAttributeValues dimensionattributevalues;
		private DoConsolidation doconsolidation;
		
		#endregion
		
		#region Private Vars for Identification
		
		/// <summary>
		/// The connection starts out explicitly null, so code reading it must allow for the state
		/// before any server has been connected.
		/// </summary>
		private CubedConnection _connection = null;
        /// <summary>
        /// The current user name and the title text are plain strings with no initialiser, so both
        /// are null by default until assigned.
        /// </summary>
        private string _currentuser;
        private string _titletext;
        /// <summary>
        /// Holds the server the form is currently attached to, kept apart from the raw connection
        /// object above.
        /// </summary>
        private ConnectedServer _connectedserver;
		
		#endregion
		
		/// <summary>
		/// This container is what Dispose frees. It can be null when no component on the form was
		/// given a container, which is why Dispose checks it first.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The animated tool strip item is paired with an integer frame index. The index starts at
		/// zero by default.
		/// </summary>
		private System.Windows.Forms.ToolStripItem WaitingAnimation;
		private int WaitingAnimationIndex;
		/// <summary>
		/// The ribbon holds one tab page each for servers, cubes, dimensions, members and analysis.
		/// Each page's groups of Ribbon-prefixed buttons mirror the tool strip buttons in the
		/// navigation pane.
		/// </summary>
		private Elegant.Ui.Ribbon CubedRibbon;
		private Elegant.Ui.RibbonTabPage ServerTabPage;
		private Elegant.Ui.RibbonGroup ServersGroup;
		private Elegant.Ui.FormFrameSkinner formFrameSkinner;
		private Elegant.Ui.Panel MainSkinnedPanel;
		private System.Windows.Forms.SplitContainer MainSplit;
		/// <summary>
		/// The navigation pane has a page for servers, cubes, members, dimensions and analysis.
		/// Each page pairs a list (a TreeView for members, ListViews for the others) with its own
		/// tool strip of actions.
		/// </summary>
		private Ascend.Windows.Forms.NavigationPane NavigationPanel;
		private Ascend.Windows.Forms.NavigationPanePage ServersPanel;
		private System.Windows.Forms.ListView ServerList;
		private System.Windows.Forms.ImageList MyImages;
		private System.Windows.Forms.ToolStrip ServerActionsStrip;
		private System.Windows.Forms.ToolStripButton AddNewServerButton;
		private System.Windows.Forms.ToolStripButton RemoveServerButton;
		private System.Windows.Forms.ToolStripButton GeneralServerSettingsButton;
		private System.Windows.Forms.ToolStripButton RootUsersButton;
		private System.Windows.Forms.ToolStripButton StorageProviderButton;
		private System.Windows.Forms.ToolStripButton FunctionsButton;
		private System.Windows.Forms.ToolStripButton ParsersButton;
		private System.Windows.Forms.ToolStripButton ConsolidationsButton;
		private Ascend.Windows.Forms.NavigationPanePage CubesPanel;
		private System.Windows.Forms.ListView CubesList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ToolStrip CubeActionsStrip;
		private System.Windows.Forms.ToolStripButton NewCubeButton;
		private System.Windows.Forms.ToolStripButton DeleteCubeButton;
		private System.Windows.Forms.ToolStripButton ImportCubeButton;
		private System.Windows.Forms.ToolStripButton ExportCubeButton;
		private System.Windows.Forms.ToolStripButton CubeSettings;
		private System.Windows.Forms.ToolStripButton DatasourcesButton;
		private System.Windows.Forms.ToolStripButton RolesButton;
		private System.Windows.Forms.ToolStripButton MeasuresButton;
		private System.Windows.Forms.ToolStripButton BeginConsolidationButton;
		private Ascend.Windows.Forms.NavigationPanePage MembersPanel;
		/// <summary>
		/// Members use a TreeView rather than a ListView, so the list can show parent and child
		/// nesting instead of a flat set of rows.
		/// </summary>
		private System.Windows.Forms.TreeView MembersList;
		private System.Windows.Forms.ToolStrip MembersActionsStrip;
		private System.Windows.Forms.ToolStripButton AddMemberButton;
		private System.Windows.Forms.ToolStripButton DeleteMemberButton;
		private System.Windows.Forms.ToolStripButton MemberSettingsButton;
		private System.Windows.Forms.ToolStripButton MemberRolesButton;
		private System.Windows.Forms.ToolStripButton MemberAttributeValuesButton;
		private System.Windows.Forms.ToolStripButton MemberFormulaButton;
		private Ascend.Windows.Forms.NavigationPanePage DimensionsPanel;
		private System.Windows.Forms.ListView DimensionsList;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ToolStrip DimensionActionsStrip;
		private System.Windows.Forms.ToolStripButton AddDimensionButton;
		private System.Windows.Forms.ToolStripButton RemoveDimensionsButton;
		private System.Windows.Forms.ToolStripButton DimensionSettingsButton;
		private System.Windows.Forms.ToolStripButton MemberGeneratorsButton;
		private System.Windows.Forms.ToolStripButton DimensionRolesButton;
		private System.Windows.Forms.ToolStripButton MeasureLinksButton;
		private System.Windows.Forms.ToolStripButton LevelsButton;
		private System.Windows.Forms.ToolStripButton AttributesButton;
		private System.Windows.Forms.ToolStripButton KPIsButton;
		private Ascend.Windows.Forms.NavigationPanePage AnalysisPanel;
		private System.Windows.Forms.ListView OpenAnalysis;
		private System.Windows.Forms.ToolStrip AnalysisActionStrip;
		private System.Windows.Forms.ToolStripButton AddNewQueryButton;
		private System.Windows.Forms.ToolStripButton RemoveCurrentQueryButton;
		/// <summary>
		/// The general panel, the gradient action panel with its status strip, and the header
		/// captions make up the right-hand working area of the main split.
		/// </summary>
		private System.Windows.Forms.Panel GeneralPanel;
		private Ascend.Windows.Forms.GradientPanel ActionPanel;
		private System.Windows.Forms.StatusStrip ActionStatus;
		private System.Windows.Forms.ToolStripStatusLabel ActionStatusLabel;
		/// <summary>
		/// The status label and progress bar sit together on the action status strip, so a long
		/// task can report text and progress in the same place.
		/// </summary>
		private System.Windows.Forms.ToolStripProgressBar ActionStatusProgress;
		/// <summary>
		/// The action tool strip's Save, Open, Cancel, Add, Remove and Refresh buttons are generic
		/// commands. The ribbon's application menu repeats them, along with an Exit entry.
		/// </summary>
		private System.Windows.Forms.ToolStrip ActionToolStrip;
		private System.Windows.Forms.ToolStripButton SaveButton;
		private System.Windows.Forms.ToolStripButton OpenButton;
		private System.Windows.Forms.ToolStripButton CancelButton;
		private System.Windows.Forms.ToolStripButton AddButton;
		private System.Windows.Forms.ToolStripButton RemoveButton;
		private System.Windows.Forms.ToolStripButton RefreshButton;
		private Ascend.Windows.Forms.GradientPanel HeaderPanel;
		private Ascend.Windows.Forms.GradientCaption VersionDetails;
		private Ascend.Windows.Forms.GradientCaption VersionHeader;
		private Ascend.Windows.Forms.GradientCaption CubedHeader;
		/// <summary>
		/// A cube import reads its location from an open-file dialog and a cube export from a
		/// save-file dialog. They are separate dialog types because saving may need to create a new
		/// file.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog ImportCubeLocation;
		private System.Windows.Forms.SaveFileDialog ExportCubeLocation;
		private Elegant.Ui.RibbonTabPage CubesTabPage;
		private Elegant.Ui.RibbonTabPage DimensionsTabPage;
		private Elegant.Ui.RibbonTabPage MembersTabPage;
		private Elegant.Ui.RibbonTabPage AnalysisTabPage;
		private Elegant.Ui.Button RibbonAddServerButton;
		private Elegant.Ui.Button RibbonRemoveServerButton;
		private Elegant.Ui.Button RibbonServerSettingsButton;
		private Elegant.Ui.Button RibbonRootUsersButton;
		private Elegant.Ui.RibbonGroup ServerAddInsGroup;
		private Elegant.Ui.Button RibbonStorageSettingsButton;
		private Elegant.Ui.Button RibbonFunctionsButton;
		private Elegant.Ui.Button RibbonConsolidationsButton;
		private Elegant.Ui.Button RibbonQueryParsersButton;
		/// <summary>
		/// The application menu is the ribbon's drop-down. It repeats the action tool strip
		/// commands and adds Exit after a separator.
		/// </summary>
		private Elegant.Ui.ApplicationMenu CubedRibbonMenu;
		private Elegant.Ui.Button RibbonSaveButton;
		private Elegant.Ui.Button RibbonOpenButton;
		private Elegant.Ui.Button RibbonCancelButton;
		private Elegant.Ui.Button RibbonAddButton;
		private Elegant.Ui.Button RibbonRemoveButton;
		private Elegant.Ui.Button RibbonRefreshButton;
		private Elegant.Ui.Separator RibbonSeparator;
		private Elegant.Ui.Button RibbonExitButton;
		private Elegant.Ui.RibbonGroup MeasuresDatasourcesGroup;
		private Elegant.Ui.Button RibbonDatasourcesButton;
		private Elegant.Ui.Button RibbonCubeMeasuresButton;
		private Elegant.Ui.RibbonGroup CubesGroup;
		private Elegant.Ui.Button RibbonNewCubeButton;
		private Elegant.Ui.Button RibbonRemoveCubeButton;
		private Elegant.Ui.Button RibbonCubeSettingsButton;
		private Elegant.Ui.Button RibbonCubeRolesButton;
		private Elegant.Ui.RibbonGroup CubeActionsGroup;
		private Elegant.Ui.Button RibbonExportCubeButton;
		private Elegant.Ui.Button RibbonImportCubeButton;
		private Elegant.Ui.Button RibbonConsolidateCubeButton;
		private Elegant.Ui.RibbonGroup DimensionsGroup;
		private Elegant.Ui.Button RibbonAddDimensionButton;
		private Elegant.Ui.Button RibbonRemoveDimensionButton;
		private Elegant.Ui.Button RibbonDimensionSettingsButton;
		private Elegant.Ui.Button RibbonDimensionRolesButton;
		private Elegant.Ui.RibbonGroup DimensionElementsGroup;
		private Elegant.Ui.Button RibbonMemberGeneratorsButton;
		private Elegant.Ui.Button RibbonMeasureLinksButton;
		private Elegant.Ui.Button RibbonLevelsButton;
		private Elegant.Ui.Button RibbonAttributesButton;
		private Elegant.Ui.Button RibbonKPIsButton;
		private Elegant.Ui.RibbonGroup MembersGroup;
		private Elegant.Ui.Button RibbonAddMemberButton;
		private Elegant.Ui.Button RibbonRemoveMemberButton;
		private Elegant.Ui.Button RibbonMemberSettingsButton;
		private Elegant.Ui.Button RibbonMemberRolesButton;
		private Elegant.Ui.RibbonGroup MemberElementsButton;
		private Elegant.Ui.Button RibbonMemberAttributeValuesButton;
		private Elegant.Ui.Button RibbonMemberFormulasButton;
		private Elegant.Ui.RibbonGroup QueryGroup;
		private Elegant.Ui.Button RibbonAddQueryButton;
		private Elegant.Ui.Button RibbonRemoveQueryButton;

		/// <summary>
		/// With disposing set to true, the call comes from an explicit Dispose or Close and managed
		/// objects may be released. With false, it comes from the finalizer, where other managed
		/// objects may already be gone and must not be touched.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only on the explicit path is the component container disposed. On the finalizer path
			// this block is skipped, and only the base class cleanup runs.
			if( disposing )
			{
				// The null check guards the case where no container was ever created. Without it,
				// disposing a form with no containered components would throw.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs on both paths so the Form releases its window handle and disposes
			// its child controls. Leaving it out would leak the native window.
			base.Dispose(disposing);
		}
	}
}
