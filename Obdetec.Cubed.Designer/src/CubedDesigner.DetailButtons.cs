/*
 * Handles the designer's detail buttons. Each click handler first checks that the list selection
 * it needs is present. It then shows a status message and a waiting animation, checks the server
 * connection, and resolves the selected names into a cube, a dimension and, for member actions, a
 * member, using the connection's administration data. When every needed object is found, it
 * creates the matching editor control, docks it to fill ActionPanel, adds it there and calls
 * CustomiseScreen; otherwise it shows an error and sets a status message. The two query analysis
 * handlers add and remove DataSetQueryAnalysis controls, and they keep the OpenAnalysis list in
 * step by matching each item's text to a control's QueryID.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Structures;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Utilities;
using Obdetec.Licensing;

namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// The form that represents the application.
    /// </summary>
    public partial class CubedDesigner : Form
    {
        #region Actions

        /// <summary>
        /// Displays the management of cube dimension roles.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void DimensionRolesButton_Click(object sender, EventArgs e)
        {
            // The click does nothing unless a dimension with non-empty text is selected; not even
            // the status text changes. The cube name is then taken from the first selected item of
            // CubesList.
            if (DimensionsList.SelectedItems.Count > 0 && DimensionsList.SelectedItems[0].Text != string.Empty)
            {
                // The status text, screen layout and waiting animation are set before the try
                // block, so the user sees progress even if the connection check fails.
                ActionStatusText = "Retrieving dimension roles from server...";
                ShowStatusText();
                CustomiseScreen();
                ShowWaitingAnimation();
                // Refresh repaints the form immediately, so the status text and animation appear
                // before the server calls below block the UI thread.
                Refresh();

                try
                {
                    // CheckConnection runs before CurrentAction is set, so if it throws a
                    // CubeConnectionException, CurrentAction keeps its previous value and the
                    // catch block reports the failure.
                    CheckConnection(_connectedserver, false);
                    CurrentAction = CurrentActions.Roles;

                    Cube cube = null;
                    // CubeHeaders supplies cube entries that are matched by name, and only a
                    // matching entry is loaded in full through GetCube with its ID. The loop does
                    // not stop at the first match, so if two headers share a name, GetCube runs
                    // for each and the last one is kept.
                    foreach (Cube temp in _connection.Administration.CubeHeaders)
                    {
                        if (temp.Name == CubesList.SelectedItems[0].Text)
                        { cube = _connection.Administration.GetCube(temp.ID); }
                    }

                    Dimension dimension = null;
                    if (cube != null)
                    {
                        // Dimensions are searched only inside the fully loaded cube, comparing
                        // Dimension.Name with the selected list text; as with cubes, the last
                        // match wins.
                        foreach (Dimension temp in cube.Dimensions)
                        {
                            if (temp.Name == DimensionsList.SelectedItems[0].Text)
                            { dimension = temp; }
                        }
                    }

                    if (cube != null && dimension != null)
                    {
                        // For dimension roles, ManageRoles gets new Guid() as its third argument,
                        // where MemberRolesButton_Click passes the resolved member's ID.
                        manageroles = new ManageRoles(cube, dimension.ID, new Guid());
                        manageroles.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(manageroles);

                        ActionStatusText = "Dimension roles Loaded.";
                        // The waiting animation is hidden and CustomiseScreen is called only after
                        // the editor has been added to ActionPanel.
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    else 
                    { 
                        // This branch runs when either the cube or the dimension has no name
                        // match; no control is added, but CurrentAction has already been set
                        // above.
                        ShowError("The selected dimensions roles cannot be edited.");
                        HideWaitingAnimation();
                        ActionStatusText = "Cube wasn't found.";
                    }
                }
                catch (CubeConnectionException ex)
                {
                    // ex.ToString() adds the exception type, message and stack trace to the error
                    // text.
                    ShowError("Could not connect to the specified server. " + ex.ToString());
                    HideWaitingAnimation();
                    ActionStatusText = "Retrieving dimension roles failed.";
                }
            }
        }

        /// <summary>
        /// Displays the management of member roles.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void MemberRolesButton_Click(object sender, EventArgs e)
        {
            // This handler needs a selected member tree node with non-empty text. The cube and
            // dimension names come from the first selected items of CubesList and DimensionsList.
            if (MembersList.SelectedNode != null && MembersList.SelectedNode.Text != string.Empty)
            {
                ActionStatusText = "Retrieving member roles from server...";
                ShowStatusText();
                CustomiseScreen();
                ShowWaitingAnimation();
                Refresh();

                try
                {
                    CheckConnection(_connectedserver, false);
                    CurrentAction = CurrentActions.Roles;

                    Cube cube = null;
                    foreach (Cube temp in _connection.Administration.CubeHeaders)
                    {
                        if (temp.Name == CubesList.SelectedItems[0].Text)
                        { cube = _connection.Administration.GetCube(temp.ID); }
                    }

                    Dimension dimension = null;
                    if (cube != null)
                    {
                        foreach (Dimension temp in cube.Dimensions)
                        {
                            if (temp.Name == DimensionsList.SelectedItems[0].Text)
                            { dimension = temp; }
                        }
                    }

                    // The member search runs only after a dimension is found. It compares
                    // Member.Name with the tree node's Text, so the lookup chain is cube, then
                    // dimension, then member, and each step depends on the one before.
                    Member member = null;
                    if (dimension != null)
                    {
                        foreach (Member temp in dimension.Members)
                        {
                            if (temp.Name == MembersList.SelectedNode.Text)
                            { member = temp; }
                        }
                    }

                    if (cube != null && dimension != null && member != null)
                    {
                        // This is the same editor as for dimension roles, built here with the
                        // resolved member's ID instead of new Guid().
                        manageroles = new ManageRoles(cube, dimension.ID, member.ID);
                        manageroles.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(manageroles);

                        ActionStatusText = "Member Roles Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    else
                    {
                        // A failure at any of the three lookups ends here, and no editor is added.
                        ShowError("The selected members roles cannot be edited.");
                        HideWaitingAnimation();
                        ActionStatusText = "Member wasn't found.";
                    }
                }
                catch (CubeConnectionException ex)
                {
                    ShowError("Could not connect to the specified server. " + ex.ToString());
                    HideWaitingAnimation();
                    ActionStatusText = "Retrieving member roles failed.";
                }
            }
        }

        /// <summary>
        /// Displays the management of cube measures.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void MeasuresButton_Click(object sender, EventArgs e)
        {
            // Only a selected cube is needed, because the measures editor is built from the cube
            // alone.
            if (CubesList.SelectedItems.Count > 0 && CubesList.SelectedItems[0].Text != string.Empty)
            {
                ActionStatusText = "Retrieving cube measures from server...";
                ShowStatusText();
                CustomiseScreen();
                ShowWaitingAnimation();
                Refresh();

                try
                {
                    CheckConnection(_connectedserver, false);
                    CurrentAction = CurrentActions.Measures;

                    Cube cube = null;
                    foreach (Cube temp in _connection.Administration.CubeHeaders)
                    {
                        if (temp.Name == CubesList.SelectedItems[0].Text)
                        { cube = _connection.Administration.GetCube(temp.ID); }
                    }
                    if (cube != null)
                    {
                        // CubeMeasures receives the cube loaded in full by GetCube, not the header
                        // entry from CubeHeaders.
                        cubemeasures = new CubeMeasures(cube);
                        cubemeasures.Dock = DockStyle.Fill;
                        // The form subscribes to the grid's SelectionChanged so that
                        // CurrentMeasuresGrid_SelectionChanged runs when the measure selection
                        // changes. The subscription is made on each new CubeMeasures this click
                        // creates.
                        cubemeasures.CurrentMeasuresGrid.SelectionChanged += new EventHandler(CurrentMeasuresGrid_SelectionChanged);
                        ActionPanel.Controls.Add(cubemeasures);

                        ActionStatusText = "Measures Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    else
                    {
                        ShowError("The selected cubes measures cannot be edited.");
                        HideWaitingAnimation();
                        ActionStatusText = "Cube wasn't found.";
                    }
                }
                catch (CubeConnectionException ex)
                {
                    ShowError("Could not connect to the specified server. " + ex.ToString());
                    HideWaitingAnimation();
                    ActionStatusText = "Retrieving cube measures failed.";
                }
            }
        }

        /// <summary>
        /// Displays the management of a cubes dimension measure links.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void MeasureLinksButton_Click(object sender, EventArgs e)
        {
            // Cube and dimension are resolved the same way as in the roles, levels and attributes
            // handlers; only the editor control and the CurrentAction value differ.
            if (DimensionsList.SelectedItems.Count > 0 && DimensionsList.SelectedItems[0].Text != string.Empty)
            {
                ActionStatusText = "Retrieving dimension measure links from server...";
                ShowStatusText();
                CustomiseScreen();
                ShowWaitingAnimation();
                Refresh();

                try
                {
                    CheckConnection(_connectedserver, false);
                    CurrentAction = CurrentActions.MeasureLinks;

                    Cube cube = null;
                    foreach (Cube temp in _connection.Administration.CubeHeaders)
                    {
                        if (temp.Name == CubesList.SelectedItems[0].Text)
                        { cube = _connection.Administration.GetCube(temp.ID); }
                    }

                    Dimension dimension = null;
                    if (cube != null)
                    {
                        foreach (Dimension temp in cube.Dimensions)
                        {
                            if (temp.Name == DimensionsList.SelectedItems[0].Text)
                            { dimension = temp; }
                        }
                    }

                    if (cube != null && dimension != null)
                    {
                        // DimensionMeasureLinks is built from the cube and the dimension's ID,
                        // with no member.
                        dimensionmeasurelinks = new DimensionMeasureLinks(cube, dimension.ID);
                        dimensionmeasurelinks.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(dimensionmeasurelinks);

                        ActionStatusText = "Dimension Measure Links Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    else
                    {
                        ShowError("The selected dimensions measure links cannot be edited.");
                        HideWaitingAnimation();
                        ActionStatusText = "Cube wasn't found.";
                    }
                }
                catch (CubeConnectionException ex)
                {
                    ShowError("Could not connect to the specified server. " + ex.ToString());
                    HideWaitingAnimation();
                    ActionStatusText = "Retrieving dimension measure links failed.";
                }
            }
        }

        /// <summary>
        /// Displays the management of a dimensions levels.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void LevelsButton_Click(object sender, EventArgs e)
        {
            if (DimensionsList.SelectedItems.Count > 0 && DimensionsList.SelectedItems[0].Text != string.Empty)
            {
                ActionStatusText = "Retrieving dimension levels from server...";
                ShowStatusText();
                CustomiseScreen();
                ShowWaitingAnimation();
                Refresh();

                try
                {
                    CheckConnection(_connectedserver, false);
                    // CurrentActions.Levels is recorded before the lookups, so it stays set even
                    // when the lookups find nothing.
                    CurrentAction = CurrentActions.Levels;

                    Cube cube = null;
                    foreach (Cube temp in _connection.Administration.CubeHeaders)
                    {
                        if (temp.Name == CubesList.SelectedItems[0].Text)
                        { cube = _connection.Administration.GetCube(temp.ID); }
                    }

                    Dimension dimension = null;
                    if (cube != null)
                    {
                        foreach (Dimension temp in cube.Dimensions)
                        {
                            if (temp.Name == DimensionsList.SelectedItems[0].Text)
                            { dimension = temp; }
                        }
                    }

                    if (cube != null && dimension != null)
                    {
                        // ManageLevelSettings takes the same two arguments as
                        // DimensionMeasureLinks: the loaded cube and the dimension's ID.
                        managelevelsettings = new ManageLevelSettings(cube, dimension.ID);
                        managelevelsettings.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(managelevelsettings);

                        ActionStatusText = "Dimension Levels Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    else
                    {
                        ShowError("The selected dimensions levels cannot be edited.");
                        HideWaitingAnimation();
                        ActionStatusText = "Cube wasn't found.";
                    }
                }
                catch (CubeConnectionException ex)
                {
                    ShowError("Could not connect to the specified server. " + ex.ToString());
                    HideWaitingAnimation();
                    ActionStatusText = "Retrieving dimension levels failed.";
                }
            }
        }

        /// <summary>
        /// Displays the management of member formulas.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void MemberFormulaButton_Click(object sender, EventArgs e)
        {
            // Like the member roles handler, this requires a selected member node with non-empty
            // text and reads the cube and dimension names from the first selected list items.
            if (MembersList.SelectedNode != null && MembersList.SelectedNode.Text != string.Empty)
            {
                ActionStatusText = "Retrieving member formula configuration from server...";
                ShowStatusText();
                CustomiseScreen();
                ShowWaitingAnimation();
                Refresh();

                try
                {
                    CheckConnection(_connectedserver, false);
                    CurrentAction = CurrentActions.MemberFormula;

                    Cube cube = null;
                    foreach (Cube temp in _connection.Administration.CubeHeaders)
                    {
                        if (temp.Name == CubesList.SelectedItems[0].Text)
                        { cube = _connection.Administration.GetCube(temp.ID); }
                    }

                    Dimension dimension = null;
                    if (cube != null)
                    {
                        foreach (Dimension temp in cube.Dimensions)
                        {
                            if (temp.Name == DimensionsList.SelectedItems[0].Text)
                            { dimension = temp; }
                        }
                    }

                    Member member = null;
                    if (dimension != null)
                    {
                        foreach (Member temp in dimension.Members)
                        {
                            if (temp.Name == MembersList.SelectedNode.Text)
                            { member = temp; }
                        }
                    }

                    if (cube != null && dimension != null && member != null)
                    {
                        // MemberFormulaSettings needs the cube, the dimension ID and the member
                        // ID, so it is created only after all three lookups succeed.
                        memberformulasettings = new MemberFormulaSettings(cube, dimension.ID, member.ID);
                        memberformulasettings.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(memberformulasettings);

                        ActionStatusText = "Member Formula Configuration Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    else
                    {
                        // No formula editor is added when the cube, the dimension or the member
                        // has no name match.
                        ShowError("The selected members formula configuration cannot be edited.");
                        HideWaitingAnimation();
                        ActionStatusText = "Member wasn't found.";
                    }
                }
                catch (CubeConnectionException ex)
                {
                    ShowError("Could not connect to the specified server. " + ex.ToString());
                    HideWaitingAnimation();
                    ActionStatusText = "Retrieving member formula configuration failed.";
                }
            }
        }

        /// <summary>
        /// Closes the selected dataset query analysis.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void RemoveCurrentQueryButton_Click(object sender, EventArgs e)
        {
            // The handler acts on the selected OpenAnalysis item. That item's text is the QueryID
            // given to the analysis control in AddNewQueryButton_Click.
            if (OpenAnalysis.SelectedItems.Count > 0 && OpenAnalysis.SelectedItems[0].Text != string.Empty)
            {
                // The loop walks ActionPanel.Controls from the last index down to 0, so
                // RemoveAt(i) shifts only controls that have already been checked. For example,
                // with three controls and a match at index 1, removing it moves the control at
                // index 2 into index 1, which was already visited. Every matching analysis is
                // removed, not just the first.
                for (int i = ActionPanel.Controls.Count - 1; i > -1; i--)
                {
                    // The is check must pass before the cast, because ActionPanel also holds the
                    // other editor controls.
                    if (ActionPanel.Controls[i] is DataSetQueryAnalysis && ((DataSetQueryAnalysis)ActionPanel.Controls[i]).QueryID == OpenAnalysis.SelectedItems[0].Text)
                    {
                        ActionPanel.Controls.RemoveAt(i);
                    }
                }
                // The list item is removed after its controls, using the first selected index.
                OpenAnalysis.Items.RemoveAt(OpenAnalysis.SelectedIndices[0]);

                // CurrentAction is reset to None whether or not a matching control was found in
                // ActionPanel.
                CurrentAction = CurrentActions.None;
                CustomiseScreen();
            }
        }

        /// <summary>
        /// Opens a new dataset query analysis.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void AddNewQueryButton_Click(object sender, EventArgs e)
        {
            // No selection is needed, and each click opens a separate new analysis.
            try
            {
                // Unlike the detail editors, this handler shows no status text or animation first.
                // The analysis control receives the live _connection rather than a loaded cube.
                CheckConnection(_connectedserver, false);
                CurrentAction = CurrentActions.Analysis;
                // Guid.NewGuid().ToString() gives each analysis a distinct QueryID. That ID
                // becomes the OpenAnalysis item's text, which lets RemoveCurrentQueryButton_Click
                // find the control again by that text.
                datasetqueryanalysis = new DataSetQueryAnalysis(_connection, Guid.NewGuid().ToString());
                datasetqueryanalysis.Dock = DockStyle.Fill;
                ActionPanel.Controls.Add(datasetqueryanalysis);
                // The second ListViewItem argument is the item's image index in the list's image
                // list.
                OpenAnalysis.Items.Add(new ListViewItem(datasetqueryanalysis.QueryID, 2));

                CustomiseScreen();
            }
            catch (CubeConnectionException ex)
            {
                // A connection failure here adds no control and no OpenAnalysis item.
                ShowError("Could not open the specified query: " + ex.ToString());
                HideWaitingAnimation();
                ActionStatusText = "Retrieving query failed.";
            }
        }

        /// <summary>
        /// Displays the management of dimension attributes.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void AttributesButton_Click(object sender, EventArgs e)
        {
            // A selected dimension with non-empty text is required; the cube name is read from the
            // first selected item of CubesList.
            if (DimensionsList.SelectedItems.Count > 0 && DimensionsList.SelectedItems[0].Text != string.Empty)
            {
                ActionStatusText = "Retrieving dimension attributes from server...";
                ShowStatusText();
                CustomiseScreen();
                ShowWaitingAnimation();
                Refresh();

                try
                {
                    CheckConnection(_connectedserver, false);
                    CurrentAction = CurrentActions.Attributes;

                    Cube cube = null;
                    foreach (Cube temp in _connection.Administration.CubeHeaders)
                    {
                        if (temp.Name == CubesList.SelectedItems[0].Text)
                        { cube = _connection.Administration.GetCube(temp.ID); }
                    }

                    Dimension dimension = null;
                    if (cube != null)
                    {
                        foreach (Dimension temp in cube.Dimensions)
                        {
                            if (temp.Name == DimensionsList.SelectedItems[0].Text)
                            { dimension = temp; }
                        }
                    }

                    if (cube != null && dimension != null)
                    {
                        // DimensionAttributes is built from the loaded cube and the dimension's
                        // ID.
                        dimensionattributes = new DimensionAttributes(cube, dimension.ID);
                        dimensionattributes.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(dimensionattributes);

                        ActionStatusText = "Dimension Attributes Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    else
                    {
                        // This message also covers the case where the cube was found but the
                        // dimension was not.
                        ShowError("The selected dimensions attributes cannot be edited.");
                        HideWaitingAnimation();
                        ActionStatusText = "Cube wasn't found.";
                    }
                }
                catch (CubeConnectionException ex)
                {
                    ShowError("Could not connect to the specified server. " + ex.ToString());
                    HideWaitingAnimation();
                    ActionStatusText = "Retrieving dimension attributes failed.";
                }
            }
        }

        /// <summary>
        /// Displays the management of member attribute values.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void MemberAttributeValuesButton_Click(object sender, EventArgs e)
        {
            // Returns at once unless a cube, a dimension and a member node are selected, because
            // the code reads SelectedItems[0] on the cube and dimension lists and
            // MembersList.SelectedNode.Text.
            if (CubesList.SelectedItems.Count == 0 || DimensionsList.SelectedItems.Count == 0 || MembersList.SelectedNode == null)
            { return; }

            ActionStatusText = "Retrieving member attribute values from server...";
            ShowStatusText();
            CustomiseScreen();
            ShowWaitingAnimation();
            Refresh();

            try
            {
                CheckConnection(_connectedserver, false);
                // CurrentActions.MemberAttributes is set only after the connection check succeeds.
                CurrentAction = CurrentActions.MemberAttributes;

                Cube cube = null;
                foreach (Cube temp in _connection.Administration.CubeHeaders)
                {
                    if (temp.Name == CubesList.SelectedItems[0].Text)
                    { cube = _connection.Administration.GetCube(temp.ID); }
                }

                Dimension dimension = null;
                if (cube != null)
                {
                    foreach (Dimension temp in cube.Dimensions)
                    {
                        if (temp.Name == DimensionsList.SelectedItems[0].Text)
                        { dimension = temp; }
                    }
                }

                // The member is looked up only inside the dimension resolved above, by comparing
                // Member.Name with the selected node's Text; if several members match, the last
                // one is kept.
                Member member = null;
                if (dimension != null)
                {
                    foreach (Member temp in dimension.Members)
                    {
                        if (temp.Name == MembersList.SelectedNode.Text)
                        { member = temp; }
                    }
                }

                if (cube != null && dimension != null && member != null)
                {
                    // DimensionAttributeValues is built from the cube, the dimension ID and the
                    // member ID, the same three values used for MemberFormulaSettings and for
                    // member roles.
                    dimensionattributevalues = new DimensionAttributeValues(cube, dimension.ID, member.ID);
                    dimensionattributevalues.Dock = DockStyle.Fill;
                    ActionPanel.Controls.Add(dimensionattributevalues);

                    ActionStatusText = "Member Attribute Values Loaded.";
                    HideWaitingAnimation();
                    CustomiseScreen();
                }
                else
                {
                    // When any lookup fails, the waiting animation is hidden but CustomiseScreen
                    // is not called again.
                    ShowError("The selected members attribute values cannot be edited.");
                    HideWaitingAnimation();
                    ActionStatusText = "Member wasn't found.";
                }
            }
            catch (CubeConnectionException ex)
            {
                ShowError("Could not connect to the specified server. " + ex.ToString());
                HideWaitingAnimation();
                ActionStatusText = "Retrieving member attribute values failed.";
            }
        }

        /// <summary>
        /// Displays the management of cube consolidation.
        /// </summary>
        /// <param name="sender">Object that sent the message.</param>
        /// <param name="e">Event arguments.</param>
        private void BeginConsolidationButton_Click(object sender, EventArgs e)
        {
            // Consolidation needs only a selected cube with non-empty text.
            if (CubesList.SelectedItems.Count > 0 && CubesList.SelectedItems[0].Text != string.Empty)
            {
                ActionStatusText = "Retrieving cube details for consolidation...";
                ShowStatusText();
                CustomiseScreen();
                ShowWaitingAnimation();
                Refresh();

                try
                {
                    CheckConnection(_connectedserver, false);
                    // CurrentActions.DoConsolidation is recorded before the cube lookup.
                    CurrentAction = CurrentActions.DoConsolidation;

                    Cube cube = null;
                    foreach (Cube temp in _connection.Administration.CubeHeaders)
                    {
                        if (temp.Name == CubesList.SelectedItems[0].Text)
                        { cube = _connection.Administration.GetCube(temp.ID); }
                    }
                    if (cube != null)
                    {
                        // DoConsolidation is the only editor in these handlers that receives
                        // _connection along with the loaded cube.
                        doconsolidation = new DoConsolidation(cube, _connection);
                        doconsolidation.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(doconsolidation);

                        ActionStatusText = "Consolidation Prepared.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    else
                    {
                        // No consolidation control is added when no cube header matches the
                        // selected name.
                        ShowError("The selected cube cannot be consolidated.");
                        HideWaitingAnimation();
                        ActionStatusText = "Cube wasn't found.";
                    }
                }
                catch (CubeConnectionException ex)
                {
                    // Only CubeConnectionException is caught here; any other exception from the
                    // lookups propagates out of the click handler.
                    ShowError("Could not connect to the specified server. " + ex.ToString());
                    HideWaitingAnimation();
                    ActionStatusText = "Retrieving cube for consolidation failed.";
                }
            }
        }

        #endregion
    }
}
