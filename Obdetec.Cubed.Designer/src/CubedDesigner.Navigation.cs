/*
 * Handles navigation and action commands for the Cubed designer's main window. Ribbon tabs and
 * navigation pane pages both go to one handler. That handler checks the server, cube and dimension
 * selections in that order, loads cubes, dimensions or members from the current connection, and
 * fills the matching list or tree. When a needed selection is missing, or a
 * CubeConnectionException occurs, the view falls back to the server page. Action panels are
 * stacked in ActionPanel, and CurrentAction, taken from the topmost panel's type, decides what the
 * Add, Remove, Refresh and Open buttons do. The window title, member actions and ribbon buttons
 * follow the current selections and the state of their strip counterparts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO.IsolatedStorage;

using Ascend;
using Ascend.Windows.Forms;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Designer.Properties;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Elegant.Ui;

namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// Provides a multi-document interface for manipulating the resources on a
    /// Cubed server, as well as connecting to Cubed servers and accessing data.
    /// </summary>
    public partial class CubedDesigner : Form
    {
        #region Objects Used

        /// <summary>
        /// Runs after a member tree node is selected, and is also called directly once the tree has
        /// been rebuilt. It reads MembersList.SelectedNode rather than e, so it reflects the tree's
        /// actual selection whatever node is passed in.
        /// </summary>
        private void MembersList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node counts as a member only when its text differs from the selected dimension's
            // name. The tree root is labelled with the dimension name, so selecting the root falls
            // through to the branches below, as does a member whose name equals the dimension's.
            if (this.MembersList.SelectedNode != null && this.MembersList.SelectedNode.Text != string.Empty && this.MembersList.SelectedNode.Text != this.DimensionsList.SelectedItems[0].Text)
            {
                // The title shows the whole path. For example, base text "Designer", server
                // "srv1", cube "Sales", dimension "Region" and member "North" give "Designer @
                // srv1 : Sales > Region >> North".
                this.Text = this._titletext + " @ " + this.ServerList.SelectedItems[0].Text + " : " + this.CubesList.SelectedItems[0].Text + " > " + this.DimensionsList.SelectedItems[0].Text + " >> " + this.MembersList.SelectedNode.Text;

                // With a member selected, every item on the member action strip is enabled.
                for (int i = 0; i < this.MembersActionsStrip.Items.Count; ++i)
                {
                    this.MembersActionsStrip.Items[i].Enabled = true;
                }

                // Returning here skips the disabling loop further down, which would otherwise undo
                // the enabling just done.
                return;
            }
            else if (this.ServerList.SelectedItems.Count > 0 && this.ServerList.SelectedItems[0].Text != string.Empty && this.CubesList.SelectedItems.Count > 0 && this.CubesList.SelectedItems[0].Text != string.Empty && this.DimensionsList.SelectedItems.Count > 0 && this.DimensionsList.SelectedItems[0].Text != string.Empty)
            {
                this.Text = this._titletext + " @ " + this.ServerList.SelectedItems[0].Text + " : " + this.CubesList.SelectedItems[0].Text + " > " + this.DimensionsList.SelectedItems[0].Text;
            }
            else if (this.ServerList.SelectedItems.Count > 0 && this.ServerList.SelectedItems[0].Text != string.Empty && this.CubesList.SelectedItems.Count > 0 && this.CubesList.SelectedItems[0].Text != string.Empty)
            {
                this.Text = this._titletext + " @ " + this.ServerList.SelectedItems[0].Text + " : " + this.CubesList.SelectedItems[0].Text;
            }
            else if (this.ServerList.SelectedItems.Count > 0 && this.ServerList.SelectedItems[0].Text != string.Empty)
            {
                this.Text = this._titletext + " @ " + this.ServerList.SelectedItems[0].Text;
            }
            else
            {
                // Without a selected server the title is just the base text.
                this.Text = this._titletext;
            }

            // Every member action on the strip is disabled when no member node is selected.
            for (int i = 0; i < this.MembersActionsStrip.Items.Count; ++i)
            {
                this.MembersActionsStrip.Items[i].Enabled = false;
            }

            // This runs after the loop, so Add Member stays usable with just a dimension selected.
            // If this button is one of the strip's items, this assignment overrides the loop's
            // disabling.
            this.AddMemberButton.Enabled = true;
        }

        private void CurrentDatasourcesGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Remove is shown only while the datasource settings report a selected datasource, so
            // it hides again as soon as the grid selection is cleared.
            this.RemoveButton.Visible = this.cubedatasourcesettings.DatasourceSelected();
        }

        private void CurrentMeasuresGrid_SelectionChanged(object sender, EventArgs e)
        {
            // The measures grid uses the same rule: Remove is visible only while a measure is
            // selected.
            this.RemoveButton.Visible = this.cubemeasures.MeasureSelected();
        }

        #endregion

        #region Actions

        /// <summary>
        /// Closes the topmost action panel. ActionPanel works as a stack: its last control is the
        /// active panel, and removing it exposes the panel that was opened before it.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.ActionPanel.Controls.RemoveAt(this.ActionPanel.Controls.Count - 1);
            // CurrentAction is reset first. If no panels remain, or the exposed panel matches none
            // of the type checks below, the action stays None.
            this.CurrentAction = CurrentActions.None;

            if (this.ActionPanel.Controls.Count > 0)
            {
                // The exposed panel's type is mapped back to its CurrentActions value, so Add,
                // Remove and Open act on it again. For example, closing a panel opened over a
                // CubeMeasures panel leaves CurrentAction as Measures.
                if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is AddNewServer)
                {
                    this.CurrentAction = CurrentActions.AddNewServer;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is ManageServerSettings)
                {
                    this.CurrentAction = CurrentActions.ConfigureServer;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is ManageRootUsers)
                {
                    this.CurrentAction = CurrentActions.ManageRootUsers;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is StorageProviderSettings)
                {
                    this.CurrentAction = CurrentActions.StorageProviders;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is FunctionSettings)
                {
                    this.CurrentAction = CurrentActions.Functions;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is ParserSettings)
                {
                    this.CurrentAction = CurrentActions.QueryParsers;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is ActiveConsolidations)
                {
                    this.CurrentAction = CurrentActions.Consolidations;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is AddNewCube)
                {
                    this.CurrentAction = CurrentActions.NewCube;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is AddNewDimension)
                {
                    this.CurrentAction = CurrentActions.NewDimension;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is AddNewMember)
                {
                    this.CurrentAction = CurrentActions.NewMember;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is ManageCubeSettings)
                {
                    this.CurrentAction = CurrentActions.CubeSettings;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is ManageDimensionSettings)
                {
                    this.CurrentAction = CurrentActions.DimensionSettings;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is ManageMemberSettings)
                {
                    this.CurrentAction = CurrentActions.MemberSettings;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is CubeDatasourceSettings)
                {
                    this.CurrentAction = CurrentActions.Datasources;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is DimensionMemberGenerators)
                {
                    this.CurrentAction = CurrentActions.DimensionMemberGenerators;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is ManageRoles)
                {
                    this.CurrentAction = CurrentActions.Roles;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is CubeMeasures)
                {
                    this.CurrentAction = CurrentActions.Measures;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is DimensionMeasureLinks)
                {
                    this.CurrentAction = CurrentActions.MeasureLinks;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is ManageLevelSettings)
                {
                    this.CurrentAction = CurrentActions.Levels;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is MemberFormulaSettings)
                {
                    this.CurrentAction = CurrentActions.MemberFormula;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is DataSetQueryAnalysis)
                {
                    this.CurrentAction = CurrentActions.Analysis;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is DimensionAttributes)
                {
                    this.CurrentAction = CurrentActions.Attributes;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is DimensionAttributeValues)
                {
                    this.CurrentAction = CurrentActions.MemberAttributes;
                }
                else if (this.ActionPanel.Controls[this.ActionPanel.Controls.Count - 1] is DoConsolidation)
                {
                    this.CurrentAction = CurrentActions.DoConsolidation;
                }
            }

            // Runs last so the screen is laid out for whichever CurrentAction was just chosen,
            // including None.
            this.CustomiseScreen();
        }

        /// <summary>
        /// Sends Add to the panel for the current action. Afterwards, where the panel offers a
        /// selection query, Remove's visibility is set from it. Actions without a case here do
        /// nothing.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            switch (this.CurrentAction)
            {
                case CurrentActions.ManageRootUsers:
                    // Unlike the other cases, adding a root user does not update Remove's
                    // visibility here.
                    this.rootusers.AddNewUser();
                    break;

                case CurrentActions.Functions:
                    this.functionsettings.AddCurrentFunction();
                    // Remove's visibility is refreshed from the panel right after the add.
                    this.RemoveButton.Visible = this.functionsettings.FunctionSelected();
                    break;

                case CurrentActions.QueryParsers:
                    this.parsersettings.AddCurrentParser();
                    this.RemoveButton.Visible = this.parsersettings.ParserSelected();
                    break;

                case CurrentActions.Datasources:
                    this.cubedatasourcesettings.AddCurrentDatasource();
                    this.RemoveButton.Visible = this.cubedatasourcesettings.DatasourceSelected();
                    break;

                case CurrentActions.Measures:
                    this.cubemeasures.AddNewEmptyMeasure();
                    this.RemoveButton.Visible = this.cubemeasures.MeasureSelected();
                    break;

                case CurrentActions.DimensionMemberGenerators:
                    this.dimensionmembergenerators.AddNewEmptyGenerator();
                    this.RemoveButton.Visible = this.dimensionmembergenerators.GeneratorSelected();
                    break;

                case CurrentActions.Attributes:
                    this.dimensionattributes.AddNewAttribute();
                    this.RemoveButton.Visible = this.dimensionattributes.AttributeSelected();
                    break;

                // Storage providers have an explicit case, but it adds nothing.
                case CurrentActions.StorageProviders:
                    break;
            }
        }

        /// <summary>
        /// Sends Remove to the current panel. For most actions the boolean returned by the Remove*
        /// call becomes Remove's visibility, so the button hides whenever that call returns false.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            switch (this.CurrentAction)
            {
                case CurrentActions.ManageRootUsers:
                    // For root users, removal is guarded by the selection flag. The flag is read
                    // again afterwards, so visibility reflects the state after the removal.
                    if (this.rootusers.UserSelected)
                        this.rootusers.RemoveSelectedUser();

                    this.RemoveButton.Visible = this.rootusers.UserSelected;
                    break;

                case CurrentActions.Functions:
                    // Whatever RemoveSelectedFunction returns directly sets whether Remove stays
                    // visible.
                    this.RemoveButton.Visible = this.functionsettings.RemoveSelectedFunction();
                    break;

                case CurrentActions.QueryParsers:
                    this.RemoveButton.Visible = this.parsersettings.RemoveSelectedParser();
                    break;

                case CurrentActions.Datasources:
                    this.RemoveButton.Visible = this.cubedatasourcesettings.RemoveSelectedDatasource();
                    break;

                case CurrentActions.Measures:
                    this.RemoveButton.Visible = this.cubemeasures.RemoveSelectedMeasure();
                    break;

                case CurrentActions.DimensionMemberGenerators:
                    this.RemoveButton.Visible = this.dimensionmembergenerators.RemoveSelectedGenerator();
                    break;

                case CurrentActions.MemberFormula:
                    // Removing a formula clears the evaluator. When ClearEvaluator returns true,
                    // the change is saved at once through the Save handler, with this form as the
                    // sender.
                    if (this.memberformulasettings.ClearEvaluator())
                        SaveButton_Click(this, new EventArgs());

                    break;

                case CurrentActions.Attributes:
                    this.RemoveButton.Visible = this.dimensionattributes.RemoveSelectedAttribute();
                    break;

                // Storage providers have an explicit case, but nothing is removed.
                case CurrentActions.StorageProviders:
                    break;
            }
        }

        /// <summary>
        /// Refresh acts only while consolidations are shown; for any other action the click does
        /// nothing.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            if (this.CurrentAction == CurrentActions.Consolidations)
            {
                // Reloading discards unsaved interval edits, so it runs only when the user answers
                // Yes. No leaves the current panel untouched.
                if (MessageBox.Show("Refreshing the consolidation list will cause you to lose any changes to automatic consolidation intervals which you haven't saved. Continue?", "Confirm Refresh", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Order matters here. The cancel handler pops the current consolidations panel
                    // and resets CurrentAction, and only then does the consolidations handler run
                    // again to load the list afresh.
                    this.CancelButton_Click(this, new EventArgs());
                    this.ConsolidationsButton_Click(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Open acts only in analysis, where it loads from a file; every other action ignores it.
        /// </summary>
        private void OpenButton_Click(object sender, EventArgs e)
        {
            switch (this.CurrentAction)
            {
                case CurrentActions.Analysis:
                    this.datasetqueryanalysis.LoadFromFile();
                    break;
            }
        }

        #endregion

        #region Ribbon

        private void RibbonExitButton_Click(object sender, EventArgs e)
        {
            // Closing the main window ends the program; under Mono Application.Exit skips
            // FormClosed, where the settings are saved.
            Close();
        }

        /// <summary>
        /// Keeps the navigation pane in step with the ribbon. Each known tab name, compared in
        /// upper case, becomes a Selected navigation event for the matching panel key, with no
        /// sender and page index -1, and is passed to NavigationPanel_Selected. Any other tab name
        /// does nothing.
        /// </summary>
        private void CubedRibbon_CurrentTabPageChanged(object sender, EventArgs e)
        {
            switch (this.CubedRibbon.CurrentTabPage.Name.ToUpper())
            {
                case "SERVERTABPAGE":
                    // The panel key here must match a case label in NavigationPanel_Selected, or
                    // the event is ignored there.
                    NavigationPaneEventArgs sargs = new NavigationPaneEventArgs(null, -1, "SERVERSPANEL", NavigationPaneAction.Selected);
                    this.NavigationPanel_Selected(null, sargs);
                    break;

                case "CUBESTABPAGE":
                    NavigationPaneEventArgs cargs = new NavigationPaneEventArgs(null, -1, "CUBESPANEL", NavigationPaneAction.Selected);
                    this.NavigationPanel_Selected(null, cargs);
                    break;

                case "ANALYSISTABPAGE":
                    NavigationPaneEventArgs aargs = new NavigationPaneEventArgs(null, -1, "ANALYSISPANEL", NavigationPaneAction.Selected);
                    this.NavigationPanel_Selected(null, aargs);
                    break;

                case "DIMENSIONSTABPAGE":
                    NavigationPaneEventArgs dargs = new NavigationPaneEventArgs(null, -1, "DIMENSIONSPANEL", NavigationPaneAction.Selected);
                    this.NavigationPanel_Selected(null, dargs);
                    break;

                case "MEMBERSTABPAGE":
                    NavigationPaneEventArgs margs = new NavigationPaneEventArgs(null, -1, "MEMBERSPANEL", NavigationPaneAction.Selected);
                    this.NavigationPanel_Selected(null, margs);
                    break;
            }
        }

        /// <summary>
        /// Shared entry point for the navigation pane and the ribbon tabs. Keys are compared in
        /// upper case. Each level first checks that every level above it has a non-empty selection.
        /// When a check fails or a connection error occurs, it selects navigation page 0 and the
        /// server tab.
        /// </summary>
        private void NavigationPanel_Selected(object sender, NavigationPaneEventArgs e)
        {
            switch (e.NavigationPanePageKey.ToUpper())
            {
                case "SERVERSPANEL":
                    // The servers panel needs no selection and makes no server call; it only
                    // switches the ribbon tab.
                    this.CubedRibbon.CurrentTabPage = this.ServerTabPage;
                    break;

                case "CUBESPANEL":
                    if (this.ServerList.SelectedItems.Count > 0 && this.ServerList.SelectedItems[0].Text != string.Empty)
                    {
                        // Status text, the waiting animation, layout and a forced repaint all come
                        // before the server call, so the user sees the wait state while that call
                        // blocks.
                        this.ActionStatusText = "Attempting to retrieve cubes from server...";
                        this.ShowStatusText();
                        this.ShowWaitingAnimation();
                        this.CustomiseScreen();
                        this.Refresh();

                        try
                        {
                            // The connection is checked against the connected server before
                            // _connection is read.
                            this.CheckConnection(this._connectedserver, false);
                            GenericKeyCollection<Guid, Cube> cubelist = new GenericKeyCollection<Guid, Cube>();
                            // The empty collection created above is replaced straight away by the
                            // server's CubeHeaders. Only the headers' names are used to fill the
                            // list.
                            cubelist = this._connection.Administration.CubeHeaders;

                            // The list is cleared only after the fetch has returned, so a failed
                            // fetch leaves the earlier items in place.
                            this.CubesList.Items.Clear();

                            foreach (Cube c in cubelist)
                            {
                                ListViewItem item = new ListViewItem(c.Name);
                                // Cubes use image index 0 from the list's image list.
                                item.ImageIndex = 0;
                                this.CubesList.Items.Add(item);
                            }
                            this.ActionStatusText = "All current cubes have been retrieved.";
                            this.CubedRibbon.CurrentTabPage = this.CubesTabPage;
                        }
                        catch (CubeConnectionException cce)
                        {
                            // Only CubeConnectionException is caught; other exceptions leave this
                            // handler. The error shown includes the exception's full ToString
                            // text.
                            this.NavigationPanel.SelectNavigationPage(0);
                            this.CubedRibbon.CurrentTabPage = this.ServerTabPage;
                            this.ShowError("Could not retrieve cubes from server. " + cce.ToString());
                            this.HideWaitingAnimation();
                            this.ActionStatusText = "Cubes could not be retrieved.";
                        }

                        // Called on both the success and the failure path, so cube-dependent
                        // controls follow whatever cube is now selected.
                        this.CubesList_SelectedIndexChanged(this, new EventArgs());
                    }
                    else
                    {
                        // No server is selected, so the view returns to the server page with a
                        // warning instead of loading anything.
                        this.NavigationPanel.SelectNavigationPage(0);
                        this.CubedRibbon.CurrentTabPage = this.ServerTabPage;
                        this.ShowWarning("No server has been selected. Please connect to and select a server before trying to edit cubes.");
                    }
                    break;

                case "ANALYSISPANEL":
                    if (this.ServerList.SelectedItems.Count > 0 && this.ServerList.SelectedItems[0].Text != string.Empty)
                    {
                        // Analysis needs only a selected server; it switches tabs without
                        // contacting that server.
                        this.CubedRibbon.CurrentTabPage = this.AnalysisTabPage;
                    }
                    else
                    {
                        this.NavigationPanel.SelectNavigationPage(0);
                        this.CubedRibbon.CurrentTabPage = this.ServerTabPage;
                        this.ShowWarning("No server has been selected. Please connect to a server before trying to perform analysis.");
                    }
                    break;

                case "DIMENSIONSPANEL":
                    // Dimensions need both a server and a cube selection with non-empty text.
                    if (this.ServerList.SelectedItems.Count > 0 && this.ServerList.SelectedItems[0].Text != string.Empty && this.CubesList.SelectedItems.Count > 0 && this.CubesList.SelectedItems[0].Text != string.Empty)
                    {
                        this.ActionStatusText = "Attempting to retrieve dimensions for cube...";
                        this.ShowStatusText();
                        this.ShowWaitingAnimation();
                        this.CustomiseScreen();
                        this.Refresh();

                        try
                        {
                            this.CheckConnection(this._connectedserver, false);
                            GenericKeyCollection<Guid, Cube> cubelist = new GenericKeyCollection<Guid, Cube>();
                            cubelist = this._connection.Administration.CubeHeaders;
                            Cube thiscube = null;

                            // Cube names are matched without regard to case by upper-casing both
                            // sides; if several match, the last one wins. The full cube is then
                            // fetched by the header's ID with GetCube, and its Dimensions fill the
                            // list.
                            foreach (Cube c in cubelist)
                            {
                                if (c.Name.ToUpper().Equals(this.CubesList.SelectedItems[0].Text.ToUpper()))
                                {
                                    thiscube = this._connection.Administration.GetCube(c.ID);
                                }
                            }

                            this.DimensionsList.Items.Clear();

                            foreach (Dimension d in thiscube.Dimensions)
                            {
                                ListViewItem item = new ListViewItem(d.Name);
                                // Dimensions use image index 6, the same image as the member
                                // tree's root node.
                                item.ImageIndex = 6;
                                this.DimensionsList.Items.Add(item);
                            }
                            this.ActionStatusText = "All current dimensions have been retrieved.";
                            this.HideWaitingAnimation();

                            // Dimension-dependent controls are refreshed once the list holds the
                            // new items, before the tab switch.
                            this.DimensionsList_SelectedIndexChanged(this, new EventArgs());

                            this.CubedRibbon.CurrentTabPage = this.DimensionsTabPage;
                        }
                        catch (CubeConnectionException cce)
                        {
                            this.NavigationPanel.SelectNavigationPage(0);
                            this.CubedRibbon.CurrentTabPage = this.ServerTabPage;
                            this.ShowError("Could not retrieve dimensions from cube. " + cce.ToString());
                            this.HideWaitingAnimation();
                            this.ActionStatusText = "Dimensions could not be retrieved.";
                        }
                    }
                    else
                    {
                        this.NavigationPanel.SelectNavigationPage(0);
                        this.CubedRibbon.CurrentTabPage = this.ServerTabPage;
                        this.ShowWarning("No cube has been selected. Please connect to a server and select a cube before trying to manage dimensions.");
                    }
                    break;

                case "MEMBERSPANEL":
                    // Members need all three selections: server, cube and dimension.
                    if (this.ServerList.SelectedItems.Count > 0 && this.ServerList.SelectedItems[0].Text != string.Empty && this.CubesList.SelectedItems.Count > 0 && this.CubesList.SelectedItems[0].Text != string.Empty && this.DimensionsList.SelectedItems.Count > 0 && this.DimensionsList.SelectedItems[0].Text != string.Empty)
                    {
                        this.ActionStatusText = "Attempting to retrieve members for dimension...";
                        this.ShowStatusText();
                        this.ShowWaitingAnimation();
                        this.CustomiseScreen();
                        this.Refresh();

                        try
                        {
                            this.CheckConnection(this._connectedserver, false);
                            GenericKeyCollection<Guid, Cube> cubelist = new GenericKeyCollection<Guid, Cube>();
                            cubelist = this._connection.Administration.CubeHeaders;
                            Cube thiscube = null;

                            // The cube is found by the same case-insensitive name match, last
                            // match winning.
                            foreach (Cube c in cubelist)
                            {
                                if (c.Name.ToUpper().Equals(this.CubesList.SelectedItems[0].Text.ToUpper()))
                                {
                                    thiscube = this._connection.Administration.GetCube(c.ID);
                                }
                            }

                            Dimension thisdimension = null;

                            // The dimension is matched by name in the same way, and again the last
                            // match wins.
                            foreach (Dimension d in thiscube.Dimensions)
                            {
                                if (d.Name.ToUpper().Equals(this.DimensionsList.SelectedItems[0].Text.ToUpper()))
                                {
                                    thisdimension = d;
                                }
                            }

                            // The tree is rebuilt from scratch. The root node carries the
                            // dimension's name with image 6, and BuildMembersTree adds the members
                            // below it with image 7, starting from the top-level members.
                            this.MembersList.Nodes.Clear();
                            TreeNode root = new TreeNode(thisdimension.Name, 6, 6);
                            this.BuildMembersTree(ref root, thisdimension, null, true);
                            // The root is expanded so the top-level members show without a click.
                            root.Expand();
                            this.MembersList.Nodes.Add(root);

                            this.ActionStatusText = "All current members have been retrieved.";
                            // The handler ignores the node passed in and reads
                            // MembersList.SelectedNode, so this call resets the title and the
                            // member action buttons for the freshly built tree.
                            this.MembersList_AfterSelect(this, new TreeViewEventArgs(new TreeNode()));

                            this.ActionStatusText = "All current members have been retrieved.";
                            this.HideWaitingAnimation();

                            // The tab switch comes last, after the tree and status are in place.
                            this.CubedRibbon.CurrentTabPage = this.MembersTabPage;
                        }
                        catch (CubeConnectionException cce)
                        {
                            this.NavigationPanel.SelectNavigationPage(0);
                            this.CubedRibbon.CurrentTabPage = this.ServerTabPage;
                            this.ShowError("Could not retrieve members from dimension. " + cce.ToString());
                            this.HideWaitingAnimation();
                            this.ActionStatusText = "Members could not be retrieved.";
                        }
                    }
                    else
                    {
                        this.NavigationPanel.SelectNavigationPage(0);
                        this.CubedRibbon.CurrentTabPage = this.ServerTabPage;
                        this.ShowWarning("No dimension has been selected. Please connect to a server and select a cube and dimension before trying to manage dimensions.");
                    }
                    break;
            }
        }

        /// <summary>
        /// Recursively adds member nodes under currentnode. The first pass takes as top-level every
        /// member whose Parent equals new Guid(). Each later pass takes the members whose ID
        /// appears in currentmember.Children. Each level scans the whole Members collection.
        /// Example: A has that Parent and Children [B], and B has Children [C]; the result is root
        /// &gt; A &gt; B &gt; C.
        /// </summary>
        private void BuildMembersTree(ref TreeNode currentnode, Dimension membersdimension, Member currentmember, bool firstpass)
        {
            if (firstpass)
            {
                foreach (Member m in membersdimension.Members)
                {
                    if (m.Parent == new Guid())
                    {
                        TreeNode nextNode = new TreeNode(m.Name, 7, 7);
                        currentnode.Nodes.Add(nextNode);
                        // Recursive calls are never first passes, so only the children of m are
                        // added below its node.
                        this.BuildMembersTree(ref nextNode, membersdimension, m, false);
                    }
                }
            }
            else
            {
                // A later pass with no current member adds nothing.
                if (currentmember != null)
                {
                    // Children holds member IDs. Because Where runs over Members, sibling nodes
                    // come out in Members order, not in Children order.
                    foreach (Member m in membersdimension.Members.Where(testmember => currentmember.Children.Contains(testmember.ID)))
                    {
                        TreeNode nextNode = new TreeNode(m.Name, 7, 7);
                        currentnode.Nodes.Add(nextNode);
                        this.BuildMembersTree(ref nextNode, membersdimension, m, false);
                    }
                }
            }
        }

        /// <summary>
        /// Appends currentmember and every member reachable through Children to completelist, depth
        /// first, each parent before its children. Entries already in the list stay, and a member
        /// reachable through two parents is added once per path. Example: A with Children [B, C],
        /// where B has Children [D], gives A, B, D, C.
        /// </summary>
        private void GatherAllDescendants(ref List<Member> completelist, Member currentmember, Dimension memberdimension)
        {
            completelist.Add(currentmember);

            foreach (Member m in memberdimension.Members.Where(testmember => currentmember.Children.Contains(testmember.ID)))
            {
                this.GatherAllDescendants(ref completelist, m, memberdimension);
            }
        }

        #endregion
        
        #region Shortcuts

        /// <summary>
        /// Mirrors the visibility of the SAVE button on the ActionStrip to the RibbonStrip
        /// </summary>
        private void SaveButton_VisibleChanged(object sender, EventArgs e)
        {
            // Enabled copies Visible here, so hiding the action-strip button greys out its ribbon
            // copy; this handler does not hide the ribbon copy.
            this.RibbonSaveButton.Enabled = this.SaveButton.Visible;
        }

        /// <summary>
        /// Mirrors the visibility of the OPEN button on the ActionStrip to the RibbonStrip
        /// </summary>
        private void OpenButton_VisibleChanged(object sender, EventArgs e)
        {
            this.RibbonOpenButton.Enabled = this.OpenButton.Visible;
        }

        /// <summary>
        /// Mirrors the visibility of the CANCEL button on the ActionStrip to the RibbonStrip
        /// </summary>
        private void CancelButton_VisibleChanged(object sender, EventArgs e)
        {
            // The ribbon's Cancel becomes usable only while the action strip shows Cancel, which
            // is the control that pops ActionPanel.
            this.RibbonCancelButton.Enabled = this.CancelButton.Visible;
        }

        /// <summary>
        /// Mirrors the visibility of the ADD button on the ActionStrip to the RibbonStrip
        /// </summary>
        private void AddButton_VisibleChanged(object sender, EventArgs e)
        {
            this.RibbonAddButton.Enabled = this.AddButton.Visible;
        }

        /// <summary>
        /// Mirrors the visibility of the REMOVE button on the ActionStrip to the RibbonStrip
        /// </summary>
        private void RemoveButton_VisibleChanged(object sender, EventArgs e)
        {
            // Remove's visibility changes often: through the grid selection handlers and the Add
            // and Remove cases above. Each of those changes reaches the ribbon through this
            // handler.
            this.RibbonRemoveButton.Enabled = this.RemoveButton.Visible;
        }

        /// <summary>
        /// Mirrors the visibility of the REFRESH button on the ActionStrip to the RibbonStrip
        /// </summary>
        private void RefreshButton_VisibleChanged(object sender, EventArgs e)
        {
            // The ribbon's Refresh follows the action strip's Refresh, which acts only for
            // consolidations.
            this.RibbonRefreshButton.Enabled = this.RefreshButton.Visible;
        }

        /// <summary>
        /// Mirrors the enabled state of the ADD SERVER button on the ServerStrip to the RibbonStrip
        /// </summary>
        private void AddNewServerButton_EnabledChanged(object sender, EventArgs e)
        {
            // From here on both sides use Enabled, so a toolbar button and its ribbon copy end up
            // enabled or disabled together after each change.
            this.RibbonAddServerButton.Enabled = this.AddNewServerButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the REMOVE SERVER button on the ServerStrip to the RibbonStrip
        /// </summary>
        private void RemoveServerButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonRemoveServerButton.Enabled = this.RemoveServerButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the SERVER SETTINGS button on the ServerStrip to the RibbonStrip
        /// </summary>
        private void GeneralServerSettingsButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonServerSettingsButton.Enabled = this.GeneralServerSettingsButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the ROOT USERS button on the ServerStrip to the RibbonStrip
        /// </summary>
        private void RootUsersButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonRootUsersButton.Enabled = this.RootUsersButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the STORAGE PROVIDER SETTINGS button on the ServerStrip to the RibbonStrip
        /// </summary>
        private void StorageProviderButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonStorageSettingsButton.Enabled = this.StorageProviderButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the FUNCTIONS button on the ServerStrip to the RibbonStrip
        /// </summary>
        private void FunctionsButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonFunctionsButton.Enabled = this.FunctionsButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the QUERY PARSERS button on the ServerStrip to the RibbonStrip
        /// </summary>
        private void ParsersButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonQueryParsersButton.Enabled = this.ParsersButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the CONSOLIDATIONS button on the ServerStrip to the RibbonStrip
        /// </summary>
        private void ConsolidationsButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonConsolidationsButton.Enabled = this.ConsolidationsButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the NEW CUBE button on the CubeStrip to the RibbonStrip
        /// </summary>
        private void NewCubeButton_EnabledChanged(object sender, EventArgs e)
        {
            // Cube strip buttons are mirrored the same way, one handler per button.
            this.RibbonNewCubeButton.Enabled = this.NewCubeButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the DELETE CUBE button on the CubeStrip to the RibbonStrip
        /// </summary>
        private void DeleteCubeButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonRemoveCubeButton.Enabled = this.DeleteCubeButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the IMPORT CUBE button on the CubeStrip to the RibbonStrip
        /// </summary>
        private void ImportCubeButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonImportCubeButton.Enabled = this.ImportCubeButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the EXPORT CUBE button on the CubeStrip to the RibbonStrip
        /// </summary>
        private void ExportCubeButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonExportCubeButton.Enabled = this.ExportCubeButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the CUBE SETTINGS button on the CubeStrip to the RibbonStrip
        /// </summary>
        private void CubeSettings_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonCubeSettingsButton.Enabled = this.CubeSettings.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the DATASOURCES button on the CubeStrip to the RibbonStrip
        /// </summary>
        private void DatasourcesButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonDatasourcesButton.Enabled = this.DatasourcesButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the ROLES button on the CubeStrip to the RibbonStrip
        /// </summary>
        private void RolesButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonCubeRolesButton.Enabled = this.RolesButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the MEASURES button on the CubeStrip to the RibbonStrip
        /// </summary>
        private void MeasuresButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonCubeMeasuresButton.Enabled = this.MeasuresButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the CONSOLIDATE CUBE button on the CubeStrip to the RibbonStrip
        /// </summary>
        private void BeginConsolidationButton_EnabledChanged(object sender, EventArgs e)
        {
            // The ribbon's Consolidate Cube follows the cube strip's consolidation button after
            // each change.
            this.RibbonConsolidateCubeButton.Enabled = this.BeginConsolidationButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the ADD DIMENSION button on the DimensionStrip to the RibbonStrip
        /// </summary>
        private void AddDimensionButton_EnabledChanged(object sender, EventArgs e)
        {
            // Dimension strip buttons are mirrored in the same one-to-one way.
            this.RibbonAddDimensionButton.Enabled = this.AddDimensionButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the REMOVE DIMENSION button on the DimensionStrip to the RibbonStrip
        /// </summary>
        private void RemoveDimensionsButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonRemoveDimensionButton.Enabled = this.RemoveDimensionsButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the DIMENSION SETTINGS button on the DimensionStrip to the RibbonStrip
        /// </summary>
        private void DimensionSettingsButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonDimensionSettingsButton.Enabled = this.DimensionSettingsButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the MEMBER GENERATORS button on the DimensionStrip to the RibbonStrip
        /// </summary>
        private void MemberGeneratorsButton_EnabledChanged(object sender, EventArgs e)
        {
            this.RibbonMemberGeneratorsButton.Enabled = this.MemberGeneratorsButton.Enabled;
        }

        /// <summary>
        /// Mirrors the enabled state of the DIMENSION ROLES button on the DimensionStrip to the RibbonStrip
        /// </summary>
        private void DimensionRolesButton_EnabledChanged(object sender, EventArgs e)
        {
            // Like every handler in this region, this runs only when the source's state changes,
            // so the ribbon copy keeps its initial setting until the first change.
            this.RibbonDimensionRolesButton.Enabled = this.DimensionRolesButton.Enabled;
        }

        #endregion
    }
}
