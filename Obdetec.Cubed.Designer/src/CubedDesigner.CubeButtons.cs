/*
 * Handles the designer form's button clicks for administering cubes, dimensions and members on the
 * connected server, and for opening the settings, datasource, member generator and role editors.
 * Most handlers follow one path. They check the list selection, post a status message with the
 * waiting animation and a forced repaint, and call CheckConnection. They then find the selected
 * cube by matching its name against _connection.Administration.CubeHeaders and fetch the full cube
 * with GetCube. Dimension removal, member deletion and import write back with SetCube followed by
 * SaveCube and then rebuild the affected list or tree, while editor handlers set CurrentAction,
 * dock a new control into ActionPanel and call CustomiseScreen. Export and import share one file
 * format: the cube serialised to bytes by XMLManager and compressed with GZip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Connect;
using System.Linq;
using System.IO;
using System.IO.Compression;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.Engine;
using System.Runtime.InteropServices;


namespace Obdetec.Cubed.Designer
{
    public partial class CubedDesigner : System.Windows.Forms.Form
    {
        #region "Cube Admin"

        /// <summary>
        /// Deletes the cube selected in CubesList from the server after a Yes/No confirmation, then
        /// refills CubesList from the server's CubeHeaders. Nothing happens when no item is
        /// selected, when the selected text is empty or when the user answers No.
        /// </summary>
        private void DeleteCubeButton_Click(object sender, System.EventArgs e)
        {
            if (CubesList.SelectedItems.Count > 0)
            {
                if (CubesList.SelectedItems[0].Text != string.Empty)
                {
                    if (MessageBox.Show("Are you sure you wish to delete this cube? This cannot be undone.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        ActionStatusText = "Attempting to remove the selected cube...";
                        ShowStatusText();
                        CustomiseScreen();
                        ShowWaitingAnimation();
                        // Refresh repaints the form immediately, so the status text and waiting
                        // animation are visible before the server calls below run on the UI
                        // thread. The same preamble opens every handler here that calls the
                        // server.
                        this.Refresh();
                        try
                        {
                            // CheckConnection runs before any use of _connection.Administration,
                            // here and in each server-bound handler below.
                            CheckConnection(_connectedserver, false);
                            Obdetec.Cubed.Structures.Cube cube = null;
                            foreach (Obdetec.Cubed.Structures.Cube cubeload in _connection.Administration.CubeHeaders)
                            {
                                // Names are compared upper-cased, so the match ignores case: a
                                // header named Sales matches a list item SALES. The loop stops at
                                // the first match and fetches the full cube by the header's ID.
                                if (cubeload.Name.ToUpper().Equals(CubesList.SelectedItems[0].Text.ToUpper()) == true)
                                {
                                    cube = _connection.Administration.GetCube(cubeload.ID);
                                    break;
                                }
                            }
                            _connection.Administration.RemoveCube(cube);
                            // The list is cleared and rebuilt from a fresh read of CubeHeaders, so
                            // it reflects the server after the removal; image index 0 is used for
                            // every cube item.
                            CubesList.Items.Clear();
                            foreach (Obdetec.Cubed.Structures.Cube cubeitem in _connection.Administration.CubeHeaders)
                            {
                                CubesList.Items.Add(new ListViewItem(cubeitem.Name, 0));
                            }
                            this.ActionStatusText = "Cube deleted.";
                            HideWaitingAnimation();
                        }
                        catch (CubeConnectionException connectionex)
                        {
                            // Only CubeConnectionException is caught; the message carries the
                            // exception's full ToString text and the handler ends with a failure
                            // status after hiding the animation.
                            ShowError("Could not delete the new cube. " + connectionex.ToString());
                            HideWaitingAnimation();
                            this.ActionStatusText = "Deletion of the cube failed.";
                            return;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Switches the action panel to the new-cube editor without any server call: it sets
        /// CurrentAction, docks a fresh AddNewCube control to fill ActionPanel and calls
        /// CustomiseScreen once both are in place.
        /// </summary>
        private void NewCubeButton_Click(object sender, System.EventArgs e)
        {
            this.CurrentAction = CurrentActions.NewCube;
            addnewcube = new AddNewCube();
            addnewcube.Dock = DockStyle.Fill;
            this.ActionPanel.Controls.Add(addnewcube);
            CustomiseScreen();
        }

        /// <summary>
        /// Opens the add-dimension editor for the cube selected in CubesList, fetching the full
        /// cube from the server and passing it into AddNewDimension. This handler reads
        /// CubesList.SelectedItems[0] without the count and empty-text checks the delete and export
        /// handlers make, so a cube must be selected when the button is clicked.
        /// </summary>
        private void AddDimensionButton_Click(object sender, System.EventArgs e)
        {
            ActionStatusText = "Preparing to add a new dimension...";
            ShowStatusText();
            CustomiseScreen();
            ShowWaitingAnimation();
            this.Refresh();
            try
            {
                CheckConnection(_connectedserver, false);
                Obdetec.Cubed.Structures.Cube cube = null;
                foreach (Obdetec.Cubed.Structures.Cube cubeload in _connection.Administration.CubeHeaders)
                {
                    if (cubeload.Name.ToUpper().Equals(CubesList.SelectedItems[0].Text.ToUpper()) == true)
                    {
                        cube = _connection.Administration.GetCube(cubeload.ID);
                        break;
                    }
                }
                // CurrentAction changes only after the cube lookup has run, so a connection
                // failure leaves the previous action in place.
                CurrentAction = CurrentActions.NewDimension;
                addnewdimension = new AddNewDimension(cube);
                addnewdimension.Dock = DockStyle.Fill;
                this.ActionPanel.Controls.Add(addnewdimension);
                CustomiseScreen();
                HideWaitingAnimation();
            }
            catch (CubeConnectionException connectionex)
            {
                ShowError("Could not add a new dimension to the cube cube. " + connectionex.ToString());
                HideWaitingAnimation();
                ActionStatusText = "Adding of new dimension failed.";
                return;
            }
        }

        /// <summary>
        /// Removes the dimension selected in DimensionsList from the cube selected in CubesList,
        /// saves the cube and refills DimensionsList from the edited local copy rather than from a
        /// new server read.
        /// </summary>
        private void RemoveDimensionsButton_Click(object sender, System.EventArgs e)
        {
            if (DimensionsList.SelectedItems.Count > 0)
            {
                if (DimensionsList.SelectedItems[0].Text != string.Empty)
                {
                    if (MessageBox.Show("Are you sure you wish to delete this dimension? This cannot be undone.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        ActionStatusText = "Attempting to remove the selected dimension...";
                        ShowStatusText();
                        CustomiseScreen();
                        ShowWaitingAnimation();
                        this.Refresh();
                        try
                        {
                            CheckConnection(_connectedserver, false);
                            Obdetec.Cubed.Structures.Cube cube = null;
                            foreach (Obdetec.Cubed.Structures.Cube cubeload in _connection.Administration.CubeHeaders)
                            {
                                if (cubeload.Name.ToUpper().Equals(CubesList.SelectedItems[0].Text.ToUpper()) == true)
                                {
                                    cube = _connection.Administration.GetCube(cubeload.ID);
                                    break;
                                }
                            }
                            // The scan runs from the last dimension down to index 0 and stops
                            // after one RemoveAt, so when two dimensions share a name (ignoring
                            // case) only the later one goes. For example, with names A, B, b and B
                            // selected, i starts at 2, matches b and removes index 2.
                            for (int i = cube.Dimensions.Count - 1; i > -1; i--)
                            {
                                if (cube.Dimensions[i].Name.ToUpper().Equals(DimensionsList.SelectedItems[0].Text.ToUpper()) == true)
                                {
                                    cube.Dimensions.RemoveAt(i);

                                    // SetCube is given the edited cube and SaveCube is then called
                                    // with its ID; the same two-step write appears in the import
                                    // and member-delete handlers. If no name matches, neither call
                                    // runs, yet the status still reads deleted and the list is
                                    // rebuilt.
                                    _connection.Administration.SetCube(cube);
                                    _connection.Administration.SaveCube(cube.ID);
                                    break;
                                }
                            }
                            this.ActionStatusText = "Dimension deleted.";
                            HideWaitingAnimation();
                            // Image index 6 marks dimension items; the same index is used for the
                            // dimension root node of the members tree.
                            DimensionsList.Items.Clear();
                            foreach (Obdetec.Cubed.Structures.Dimension item in cube.Dimensions)
                            {
                                DimensionsList.Items.Add(new ListViewItem(item.Name, 6));
                            }
                        }
                        catch (CubeConnectionException connectionex)
                        {
                            ShowError("Could not delete the new dimension. " + connectionex.ToString());
                            HideWaitingAnimation();
                            this.ActionStatusText = "Deletion of the dimension failed.";
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes the selected cube to a file chosen in ExportCubeLocation as GZip-compressed bytes
        /// from XMLManager serialisation; ImportCubeButton_Click reads that format back.
        /// </summary>
        private void ExportCubeButton_Click(object sender, System.EventArgs e)
        {
            if (CubesList.SelectedItems.Count > 0)
            {
                if (CubesList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Preparing to export cube...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    this.Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        Obdetec.Cubed.Structures.Cube cube = null;
                        foreach (Obdetec.Cubed.Structures.Cube cubeload in _connection.Administration.CubeHeaders)
                        {
                            if (cubeload.Name.ToUpper().Equals(CubesList.SelectedItems[0].Text.ToUpper()) == true)
                            {
                                cube = _connection.Administration.GetCube(cubeload.ID);
                                break;
                            }
                        }

                        //Export the cube
                        byte[] bytedata = Obdetec.Cubed.Utilities.XMLManager<Obdetec.Cubed.Structures.Cube>.SerialiseByteArray(cube);

                        // The save dialog is seeded with the cube's name as its default file name;
                        // the bytes are serialised before the dialog opens, so a cancel simply
                        // discards them.
                        ExportCubeLocation.FileName = cube.Name;
                        if (ExportCubeLocation.ShowDialog() == DialogResult.OK)
                        {
                            // Any existing file at the chosen path is deleted first, so the output
                            // starts from an empty file.
                            if (File.Exists(ExportCubeLocation.FileName))
                            {
                                File.Delete(ExportCubeLocation.FileName);
                            }
                            StreamWriter writer = new StreamWriter(ExportCubeLocation.FileName);

                            // The GZipStream wraps the writer's underlying stream and writes the
                            // raw bytes directly, so the StreamWriter's text encoding plays no
                            // part. Closing the GZipStream writes the final compressed block and,
                            // by default, closes the underlying stream too.
                            GZipStream gzipstream = new GZipStream(writer.BaseStream, CompressionMode.Compress);
                            gzipstream.Write(bytedata, 0, bytedata.Length);
                            gzipstream.Close();

                            ActionStatusText = "Cube exported successfully to: " + ExportCubeLocation.FileName + ".";
                            HideWaitingAnimation();
                        }
                        else
                        {
                            ActionStatusText = "Cube export cancelled.";
                            HideWaitingAnimation();
                        }

                    }
                    catch (CubeConnectionException connectionex)
                    {
                        ShowError("Could not export the selected cube. " + connectionex.ToString());
                        HideWaitingAnimation();
                        this.ActionStatusText = "Export of cubes failed.";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Reads a cube file chosen in ImportCubeLocation, decompresses and deserialises it, asks
        /// before overwriting a cube of the same name, publishes it to the server and refills
        /// CubesList. The try block also covers the dialog and file reading, but only
        /// CubeConnectionException is caught, so other exception types pass to the caller.
        /// </summary>
        private void ImportCubeButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (ImportCubeLocation.ShowDialog() == DialogResult.OK)
                {
                    // An empty file name or a missing file ends the handler silently, with no
                    // status message.
                    if (ImportCubeLocation.FileName != string.Empty)
                    {
                        if (File.Exists(ImportCubeLocation.FileName))
                        {

                            ActionStatusText = "Importing selected cube...";
                            ShowStatusText();
                            CustomiseScreen();
                            ShowWaitingAnimation();
                            this.Refresh();

                            // The reader is used only for its BaseStream; the GZipStream
                            // decompresses the raw bytes, and closing it closes that stream as
                            // well.
                            StreamReader reader = new StreamReader(ImportCubeLocation.FileName);
                            GZipStream gzipstream = new GZipStream(reader.BaseStream, CompressionMode.Decompress);

                            // Read the contents of the gzip file.
                            List<byte> templist = new List<byte>();
                            // ReadByte returns the next byte as 0 to 255, or -1 at end of stream,
                            // so the loop collects every decompressed byte into templist and stops
                            // on -1. Convert.ToByte cannot overflow here because each value stays
                            // within 0 to 255.
                            int currentByte = -1;
                            currentByte = gzipstream.ReadByte();
                            while (currentByte > -1)
                            {
                                templist.Add(Convert.ToByte(currentByte));
                                currentByte = gzipstream.ReadByte();
                            }
                            byte[] bytearray = templist.ToArray();
                            gzipstream.Close();


                            // The imported cube keeps the identifier stored in the file, unless
                            // it overwrites a same-named cube already on the server, in which
                            // case it takes that cube's identifier before SaveCube runs.
                            Obdetec.Cubed.Structures.Cube cube = Obdetec.Cubed.Utilities.XMLManager<Obdetec.Cubed.Structures.Cube>.DeserialiseByteArray(bytearray);

                            //Check if a cube exists with this name, if it does prompt before overwriting
                            CheckConnection(_connectedserver, false);
                            // The name match ignores case. Each matching header triggers its own
                            // prompt, and if every answer is Yes the cube ends up with the ID of
                            // the last match. A No at any prompt returns before anything is sent
                            // to the server.
                            foreach (Obdetec.Cubed.Structures.Cube cubeitem in _connection.Administration.CubeHeaders)
                            {
                                if (cubeitem.Name.ToUpper().Equals(cube.Name.ToUpper()) == true)
                                {
                                    if (MessageBox.Show("A cube with this name already exists. Do you want to overwrite it?", "Overwrite existing cube", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                                    {
                                        ActionStatusText = "Cube import cancelled.";
                                        HideWaitingAnimation();
                                        return;
                                    }
                                    cube.ID = cubeitem.ID;
                                }
                            }

                            ActionStatusText = "Publishing imported cubed to server...";

                            //Publish the cube back to the server
                            _connection.Administration.SetCube(cube);
                            // The cube is sent with SetCube and saved by the ID it now carries:
                            // either the ID read from the file or the ID of the cube it
                            // overwrites.
                            _connection.Administration.SaveCube(cube.ID);

                            // CubesList is rebuilt from a fresh CubeHeaders read so the imported
                            // cube appears; image index 0 is used for each cube.
                            CubesList.Items.Clear();
                            foreach (Obdetec.Cubed.Structures.Cube cubeitem in _connection.Administration.CubeHeaders)
                            {
                                CubesList.Items.Add(new ListViewItem(cubeitem.Name, 0));
                            }

                            // The success message uses the name stored in the imported file.
                            ActionStatusText = "Cube " + cube.Name + " imported successfully.";
                            HideWaitingAnimation();
                        }
                    }
                }
            }
            catch (CubeConnectionException connectionex)
            {
                ShowError("Could not import the selected cube. " + connectionex.ToString());
                HideWaitingAnimation();
                this.ActionStatusText = "Import of cube failed.";
                return;
            }
        }
        #endregion

        #region "Member Admin"

        /// <summary>
        /// Opens the add-member editor for the dimension selected in DimensionsList of the cube
        /// selected in CubesList; the selection in the MembersList tree decides which member ID the
        /// editor receives.
        /// </summary>
        private void AddMemberButton_Click(object sender, System.EventArgs e)
        {
            ActionStatusText = "Preparing to add a new member...";
            ShowStatusText();
            CustomiseScreen();
            ShowWaitingAnimation();
            this.Refresh();
            try
            {
                CheckConnection(_connectedserver, false);
                Obdetec.Cubed.Structures.Cube cube = null;
                foreach (Obdetec.Cubed.Structures.Cube cubeload in _connection.Administration.CubeHeaders)
                {
                    if (cubeload.Name.ToUpper().Equals(CubesList.SelectedItems[0].Text.ToUpper()) == true)
                    {
                        cube = _connection.Administration.GetCube(cubeload.ID);
                        break;
                    }
                }
                // Dimension names are matched ignoring case, and the first match wins.
                Obdetec.Cubed.Structures.Dimension dimension = null;
                foreach (Obdetec.Cubed.Structures.Dimension dimensions in cube.Dimensions)
                {
                    if (dimensions.Name.ToUpper().Equals(DimensionsList.SelectedItems[0].Text.ToUpper()) == true)
                    {
                        dimension = dimensions;
                        break;
                    }
                }
                // Because && binds tighter than ||, the first branch runs when no node is selected
                // or when the selected node's text equals the dimension name, which is the text of
                // the tree root as built in DeleteMemberButton_Click. Both of those cases pass a
                // default-constructed Guid as the third argument. Any other selected node with
                // non-empty text goes to the second branch. A selected node with empty text
                // matches neither, leaving addnewmember as it was.
                if ((MembersList.SelectedNode != null) && (MembersList.SelectedNode.Text == dimension.Name) || MembersList.SelectedNode == null)
                {
                    addnewmember = new AddNewMember(cube, dimension.ID, new Guid());
                }
                else if ((MembersList.SelectedNode != null) && (MembersList.SelectedNode.Text != string.Empty))
                {
                    Obdetec.Cubed.Structures.Member member = null;
                    // The selected node's text is looked up among the dimension's members ignoring
                    // case, and the first match's ID is passed to the editor.
                    foreach (Obdetec.Cubed.Structures.Member members in dimension.Members)
                    {
                        if (members.Name.ToUpper().Equals(MembersList.SelectedNode.Text.ToUpper()) == true)
                        {
                            member = members;
                            break;
                        }
                    }
                    addnewmember = new AddNewMember(cube, dimension.ID, member.ID);
                }
                // CurrentAction, docking and CustomiseScreen follow only after one of the branches
                // above has set addnewmember.
                CurrentAction = CurrentActions.NewMember;
                addnewmember.Dock = DockStyle.Fill;
                this.ActionPanel.Controls.Add(addnewmember);
                CustomiseScreen();
                HideWaitingAnimation();
            }
            catch (CubeConnectionException connectionex)
            {
                ShowError("Could not add a new member to the cube. " + connectionex.ToString());
                HideWaitingAnimation();
                ActionStatusText = "Adding of new member failed.";
                return;
            }
        }

        /// <summary>
        /// Deletes the selected member together with whatever GatherAllDescendants collects for it,
        /// saves the cube, reloads it from the server and rebuilds the members tree for the
        /// selected dimension.
        /// </summary>
        private void DeleteMemberButton_Click(object sender, System.EventArgs e)
        {
            if (MembersList.SelectedNode != null)
            {
                // The root node of the members tree carries the dimension's name, as built below.
                // Comparing against the selected dimension's text therefore keeps the root from
                // being offered for deletion.
                if (MembersList.SelectedNode.Text != string.Empty && MembersList.SelectedNode.Text != DimensionsList.SelectedItems[0].Text)
                {
                    if (MessageBox.Show("Are you sure you wish to delete this member? This cannot be undone.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        ActionStatusText = "Attempting to remove the selected member...";
                        ShowStatusText();
                        CustomiseScreen();
                        ShowWaitingAnimation();
                        this.Refresh();
                        try
                        {
                            CheckConnection(_connectedserver, false);
                            Obdetec.Cubed.Structures.Cube cube = null;
                            foreach (Obdetec.Cubed.Structures.Cube cubeload in _connection.Administration.CubeHeaders)
                            {
                                if (cubeload.Name.ToUpper().Equals(CubesList.SelectedItems[0].Text.ToUpper()) == true)
                                {
                                    cube = _connection.Administration.GetCube(cubeload.ID);
                                    break;
                                }
                            }
                            Obdetec.Cubed.Structures.Dimension dimension = null;
                            foreach (Obdetec.Cubed.Structures.Dimension dimensions in cube.Dimensions)
                            {
                                if (dimensions.Name.ToUpper().Equals(DimensionsList.SelectedItems[0].Text.ToUpper()) == true)
                                {
                                    dimension = dimensions;
                                    break;
                                }
                            }
                            // GatherAllDescendants fills todelete through its ref parameter for
                            // the first member whose name matches the selected node ignoring case.
                            // If none matches, the list stays empty and the cube is saved
                            // unchanged.
                            List<Obdetec.Cubed.Structures.Member> todelete = new List<Obdetec.Cubed.Structures.Member>();
                            foreach (Obdetec.Cubed.Structures.Member members in dimension.Members)
                            {
                                if (members.Name.ToUpper().Equals(MembersList.SelectedNode.Text.ToUpper()) == true)
                                {
                                    GatherAllDescendants(ref todelete, members, dimension);
                                    break;
                                }
                            }
                            foreach (Obdetec.Cubed.Structures.Member deletemember in todelete)
                            {
                                // Here Dimensions is indexed by the dimension's ID, whereas the
                                // dimension removal handler indexes it by position; each collected
                                // member is removed by its ID.
                                cube.Dimensions[dimension.ID].Members.Remove(deletemember.ID);
                            }

                            _connection.Administration.SetCube(cube);
                            _connection.Administration.SaveCube(cube.ID);
                            // After saving, the cube is fetched again by exact, case-sensitive
                            // name with no early exit, so if several headers share that name the
                            // last one feeds the tree.
                            Obdetec.Cubed.Structures.Cube datacube = null;
                            foreach (Obdetec.Cubed.Structures.Cube cubeload in _connection.Administration.CubeHeaders)
                            {
                                if (cubeload.Name == cube.Name)
                                {
                                    datacube = _connection.Administration.GetCube(cubeload.ID);
                                }
                            }

                            // The tree is rebuilt from the reloaded cube. A root node with the
                            // dimension name and image index 6 is filled by BuildMembersTree
                            // through its ref parameter, then expanded before being added.
                            MembersList.Nodes.Clear();
                            TreeNode RootNode = new TreeNode(datacube.Dimensions[dimension.ID].Name, 6, 6);
                            BuildMembersTree(ref RootNode, datacube.Dimensions[dimension.ID], null, true);
                            RootNode.Expand();
                            MembersList.Nodes.Add(RootNode);

                            this.ActionStatusText = "Member deleted.";
                            HideWaitingAnimation();
                        }
                        catch (CubeConnectionException connectionex)
                        {
                            ShowError("Could not delete the member. " + connectionex.ToString());
                            HideWaitingAnimation();
                            this.ActionStatusText = "Deletion of the member failed.";
                            return;
                        }
                    }
                }
            }
        }

        #endregion

        #region "Settings"

        /// <summary>
        /// Opens the cube settings editor for the selected cube. From here on the handlers find
        /// items with an exact, case-sensitive == comparison and no break, so the last matching
        /// name is used; the admin handlers above ignore case and stop at the first match.
        /// </summary>
        private void CubeSettings_Click(object sender, System.EventArgs e)
        {
            if (CubesList.SelectedItems.Count > 0)
            {
                if (CubesList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Retrieving cube settings from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    this.Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        // CurrentAction is set before the lookup, so it has already changed when
                        // the not-found branch shows its error.
                        this.CurrentAction = CurrentActions.CubeSettings;
                        Cube cube = null;
                        foreach (Cube datacube in _connection.Administration.CubeHeaders)
                        {
                            if (datacube.Name == CubesList.SelectedItems[0].Text)
                            {
                                cube = _connection.Administration.GetCube(datacube.ID);
                            }
                        }
                        // A null cube means no header name equals the selected text exactly; that
                        // case shows an error instead of opening the editor.
                        if (cube != null)
                        {
                            managecubesettings = new ManageCubeSettings(cube);
                            managecubesettings.Dock = DockStyle.Fill;
                            this.ActionPanel.Controls.Add(managecubesettings);
                            ActionStatusText = "Cube Loaded.";
                            HideWaitingAnimation();
                            CustomiseScreen();
                        }
                        else
                        {
                            ShowError("The selected cube cannot be edited.");
                            HideWaitingAnimation();
                            ActionStatusText = "Cube wasn't found.";
                        }

                    }
                    catch (CubeConnectionException connectionex)
                    {
                        ShowError("Could not connect to the specified server. " + connectionex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving cube settings failed.";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the dimension settings editor for the dimension selected in DimensionsList within
        /// the cube selected in CubesList. Both must be found by exact name before
        /// ManageDimensionSettings is created with the cube and the dimension's ID.
        /// </summary>
        private void DimensionSettingsButton_Click(object sender, System.EventArgs e)
        {
            if (DimensionsList.SelectedItems.Count > 0)
            {
                if (DimensionsList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Retrieving dimension settings from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    this.Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        this.CurrentAction = CurrentActions.DimensionSettings;
                        Cube cube = null;
                        foreach (Cube datacube in _connection.Administration.CubeHeaders)
                        {
                            if (datacube.Name == CubesList.SelectedItems[0].Text)
                            {
                                cube = _connection.Administration.GetCube(datacube.ID);
                            }
                        }
                        Dimension dimension = null;
                        if (cube != null)
                        {
                            // Every dimension is checked by exact name, so when names repeat the
                            // last exact match is kept.
                            foreach (Dimension datadimension in cube.Dimensions)
                            {
                                if (datadimension.Name == DimensionsList.SelectedItems[0].Text)
                                {
                                    dimension = datadimension;
                                }
                            }
                        }
                        // Both checks are needed because the dimension search is skipped when the
                        // cube is missing, which leaves dimension null.
                        if (cube != null && dimension != null)
                        {
                            managedimensionsettings = new ManageDimensionSettings(cube, dimension.ID);
                            managedimensionsettings.Dock = DockStyle.Fill;
                            this.ActionPanel.Controls.Add(managedimensionsettings);
                            ActionStatusText = "Dimension Loaded.";
                            HideWaitingAnimation();
                            CustomiseScreen();
                        }
                        else
                        {
                            ShowError("The selected dimension cannot be edited.");
                            HideWaitingAnimation();
                            ActionStatusText = "Dimension wasn't found.";
                        }

                    }
                    catch (CubeConnectionException connectionex)
                    {
                        ShowError("Could not connect to the specified server. " + connectionex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving dimension settings failed.";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the member settings editor. The cube, dimension and member are each looked up by
        /// exact name, each step running only if the one before found something, and the editor
        /// opens only when all three are found.
        /// </summary>
        private void MemberSettingsButton_Click(object sender, System.EventArgs e)
        {
            if (MembersList.SelectedNode != null)
            {
                if (MembersList.SelectedNode.Text != string.Empty)
                {
                    ActionStatusText = "Retrieving member settings from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    this.Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        this.CurrentAction = CurrentActions.MemberSettings;
                        Cube cube = null;
                        foreach (Cube datacube in _connection.Administration.CubeHeaders)
                        {
                            if (datacube.Name == CubesList.SelectedItems[0].Text)
                            {
                                cube = _connection.Administration.GetCube(datacube.ID);
                            }
                        }
                        Dimension dimension = null;
                        if (cube != null)
                        {
                            foreach (Dimension datadimension in cube.Dimensions)
                            {
                                if (datadimension.Name == DimensionsList.SelectedItems[0].Text)
                                {
                                    dimension = datadimension;
                                }
                            }
                        }
                        Member member = null;
                        // Only the dimension's Members collection is searched. Selecting the tree
                        // root, whose text is the dimension name, finds a member only if one
                        // shares that name; otherwise it reaches the error branch.
                        if (dimension != null)
                        {
                            foreach (Member datamember in dimension.Members)
                            {
                                if (datamember.Name == MembersList.SelectedNode.Text)
                                {
                                    member = datamember;
                                }
                            }
                        }
                        if (cube != null && dimension != null && member != null)
                        {
                            managemembersettings = new ManageMemberSettings(cube, dimension.ID, member.ID);
                            managemembersettings.Dock = DockStyle.Fill;
                            this.ActionPanel.Controls.Add(managemembersettings);
                            ActionStatusText = "Member Loaded.";
                            HideWaitingAnimation();
                            CustomiseScreen();
                        }
                        else
                        {
                            ShowError("The selected member cannot be edited.");
                            HideWaitingAnimation();
                            ActionStatusText = "Member wasn't found.";
                        }

                    }
                    catch (CubeConnectionException connectionex)
                    {
                        ShowError("Could not connect to the specified server. " + connectionex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving member settings failed.";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the datasource editor for the selected cube and hooks the form's
        /// CurrentDatasourcesGrid_SelectionChanged handler to that editor's grid.
        /// </summary>
        private void DatasourcesButton_Click(object sender, System.EventArgs e)
        {
            if (CubesList.SelectedItems.Count > 0)
            {
                if (CubesList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Retrieving cube datasources from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    this.Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        this.CurrentAction = CurrentActions.Datasources;
                        Cube cube = null;
                        foreach (Cube datacube in _connection.Administration.CubeHeaders)
                        {
                            if (datacube.Name == CubesList.SelectedItems[0].Text)
                            {
                                cube = _connection.Administration.GetCube(datacube.ID);
                            }
                        }
                        if (cube != null)
                        {
                            cubedatasourcesettings = new CubeDatasourceSettings(cube);
                            cubedatasourcesettings.Dock = DockStyle.Fill;
                            // The handler is attached to each newly created editor's grid, so the
                            // form reacts to selection changes in the datasource grid now shown in
                            // ActionPanel.
                            cubedatasourcesettings.CurrentDatasourcesGrid.SelectionChanged += new EventHandler(this.CurrentDatasourcesGrid_SelectionChanged);
                            this.ActionPanel.Controls.Add(cubedatasourcesettings);
                            ActionStatusText = "Datasources Loaded.";
                            HideWaitingAnimation();
                            CustomiseScreen();
                        }
                        else
                        {
                            ShowError("The selected cubes datasources cannot be edited.");
                            HideWaitingAnimation();
                            ActionStatusText = "Cube wasn't found.";
                        }

                    }
                    catch (CubeConnectionException connectionex)
                    {
                        ShowError("Could not connect to the specified server. " + connectionex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving cube datasources failed.";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the member generator editor for the dimension selected in DimensionsList, using
        /// the same exact-name cube and dimension lookup as DimensionSettingsButton_Click.
        /// </summary>
        private void MemberGeneratorsButton_Click(object sender, EventArgs e)
        {
            if (DimensionsList.SelectedItems.Count > 0)
            {
                if (DimensionsList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Retrieving dimension member generators from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    this.Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        this.CurrentAction = CurrentActions.DimensionMemberGenerators;
                        Cube cube = null;
                        foreach (Cube datacube in _connection.Administration.CubeHeaders)
                        {
                            if (datacube.Name == CubesList.SelectedItems[0].Text)
                            {
                                cube = _connection.Administration.GetCube(datacube.ID);
                            }
                        }
                        Dimension dimension = null;
                        if (cube != null)
                        {
                            foreach (Dimension datadimension in cube.Dimensions)
                            {
                                if (datadimension.Name == DimensionsList.SelectedItems[0].Text)
                                {
                                    dimension = datadimension;
                                }
                            }
                        }
                        if (cube != null && dimension != null)
                        {
                            dimensionmembergenerators = new DimensionMemberGenerators(cube, dimension.ID);
                            dimensionmembergenerators.Dock = DockStyle.Fill;
                            this.ActionPanel.Controls.Add(dimensionmembergenerators);
                            ActionStatusText = "Dimension Datasource Settings Loaded.";
                            HideWaitingAnimation();
                            CustomiseScreen();
                        }
                        else
                        {
                            ShowError("The selected dimensions datasource cannot be edited.");
                            HideWaitingAnimation();
                            // This status text is shown whether the cube or only the dimension was
                            // missing.
                            ActionStatusText = "Cube wasn't found.";
                        }

                    }
                    catch (CubeConnectionException connectionex)
                    {
                        ShowError("Could not connect to the specified server. " + connectionex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving dimension member generators failed.";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the roles editor for the selected cube; ManageRoles receives the cube and two
        /// default-constructed Guid values.
        /// </summary>
        private void RolesButton_Click(object sender, EventArgs e)
        {
            if (CubesList.SelectedItems.Count > 0)
            {
                if (CubesList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Retrieving cube roles from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    this.Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        this.CurrentAction = CurrentActions.Roles;
                        Cube cube = null;
                        foreach (Cube datacube in _connection.Administration.CubeHeaders)
                        {
                            if (datacube.Name == CubesList.SelectedItems[0].Text)
                            {
                                cube = _connection.Administration.GetCube(datacube.ID);
                            }
                        }
                        if (cube != null)
                        {
                            manageroles = new ManageRoles(cube, new Guid(), new Guid());
                            manageroles.Dock = DockStyle.Fill;
                            this.ActionPanel.Controls.Add(manageroles);
                            ActionStatusText = "Roles Loaded.";
                            HideWaitingAnimation();
                            CustomiseScreen();
                        }
                        else
                        {
                            ShowError("The selected cubes roles cannot be edited.");
                            HideWaitingAnimation();
                            ActionStatusText = "Cube wasn't found.";
                        }

                    }
                    catch (CubeConnectionException connectionex)
                    {
                        ShowError("Could not connect to the specified server. " + connectionex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving cube roles failed.";
                        return;
                    }
                }
            }
        }

        #endregion
    }
}
