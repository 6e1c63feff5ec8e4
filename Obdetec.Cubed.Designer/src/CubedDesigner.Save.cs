/*
 * Handles the designer's Save button and the selection and close events around it.
 * SaveButton_Click branches on _currentaction, the screen being edited. For most actions it shows
 * status text and a waiting animation, repaints, and calls CheckConnection on the shared
 * _connectedserver. It then copies values from that screen's editor into server settings or a Cube
 * and sends them through _connection.Administration. On success it runs the Cancel button handler
 * and sets a status message; a CubeConnectionException is shown to the user instead. The list
 * selection handlers keep the window title, the enabled toolbar buttons and _connectedserver in
 * step with the server, cube and dimension lists.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Ascend;
using Ascend.Windows.Forms;
using System.Drawing.Printing;
using Obdetec.Cubed.Structures;
using Elegant.Ui;
using Obdetec.Cubed.Connect;

namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// The main designer window for Cubed.
    /// </summary>
    public partial class CubedDesigner : Form
    {
        /// <summary>
        /// Saves the configured settings.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Event arguments.</param>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // _currentaction names the editing screen that is open, and each case reads only that
            // screen's editor control (newservercontrol, serversettings, rootusers and so on).
            // Most cases follow one pattern: show status and animation, repaint, call
            // CheckConnection, push the edit to the server, then run CancelButton_Click and set a
            // closing status. Only CubeConnectionException is caught, so any other exception type
            // leaves this handler unhandled.
            switch (_currentaction)
            {
                // Adding a server: the name is checked against the list, and a ConnectedServer is
                // built from the new-server form and tested. Only when nothing throws is it added
                // to ServerList and to the saved designer settings.
                case CurrentActions.AddNewServer:

                    //has the user specified a server already attached to the designer and is in the list?
                    foreach (ListViewItem currentserver in ServerList.Items)
                    {
                        // Both sides are upper-cased, so the match ignores case: entering srv1
                        // while SRV1 is listed counts as a duplicate.
                        if (currentserver.Text.ToUpper().Equals(newservercontrol.Server.ToUpper()))
                        {
                            ShowError("This server already exists in the connection list on the left.");
                            // This return comes before any status text or waiting animation is
                            // shown, so nothing needs hiding or resetting.
                            return;
                        }
                    }
                    ActionStatusText = "Attempting to connect to new server...";
                    ShowStatusText();
                    ShowWaitingAnimation();
                    //update the GUI so the waiting animation is happening whilst we're connecting.
                    //open a connection to the remote server via Cube.Connect to ensure everything is ok.
                    //if it is, then add the server to the list of servers the user is willing to connect to.
                    CustomiseScreen();
                    // The work below runs inside this click handler on the UI thread. Without a
                    // forced repaint, the status text and animation would not be painted until the
                    // handler returned.
                    Refresh();
                    try
                    {
                        // The field is replaced before the test, so _connectedserver points at the
                        // new server even when the connection then fails. The other save cases and
                        // ServerList_SelectedIndexChanged read and set this same field.
                        _connectedserver = new ConnectedServer();
                        // Every endpoint and credential value comes from newservercontrol. The
                        // server name typed here is also the key ServerList_SelectedIndexChanged
                        // uses to find this object again.
                        _connectedserver.EndPoint.Server = newservercontrol.Server;
                        _connectedserver.EndPoint.Port = newservercontrol.PortNumber;
                        _connectedserver.EndPoint.EndpointType = newservercontrol.ProtocolType;
                        _connectedserver.TimeOut = newservercontrol.TimeOut;
                        _connectedserver.EndPoint.IntegratedAuthentication = newservercontrol.IntegratedSecurity;
                        _connectedserver.Username = newservercontrol.Username;
                        _connectedserver.Password = newservercontrol.Password;
                        _connectedserver.EndPoint.CertificateFileName = newservercontrol.Certificate;
                        _connectedserver.EndPoint.CertificateDNS = newservercontrol.CertificateDNS;
                        _connectedserver.EndPoint.CertificatePassword = newservercontrol.CertificatePassword;
                        // The second argument is true only in this case; every other case passes
                        // false for a server already in use. A CubeConnectionException raised here
                        // skips the list and settings updates below.
                        CheckConnection(_connectedserver, true);
                        // The Cancel button's handler is reused to leave the editor once the work
                        // has succeeded; the status text is set after it runs.
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "New Connection opened to server " + newservercontrol.Server;
                        // Image index 5 marks a server entry, and the item text is the server name
                        // as typed.
                        ListViewItem serveritem = new ListViewItem(newservercontrol.Server, 5);
                        if (!ServerList.Items.Contains(serveritem))
                        {
                            ServerList.Items.Add(serveritem);
                        }
                        // Adding the object to ConnectedServers is what lets a later ServerList
                        // selection map the name back to this ConnectedServer.
                        DesignerSettingsManager.Settings.ConnectedServers.Add(_connectedserver);
                    }
                    catch (CubeConnectionException ex)
                    {
                        // Exception.ToString includes the exception type, message and stack trace,
                        // so the user sees the full detail rather than the message alone.
                        ShowError("Could not connect to the new server. " + ex.ToString());
                        // The Cancel handler is not reached on failure, so the current screen
                        // stays in place for another attempt once the animation is hidden.
                        HideWaitingAnimation();
                        ActionStatusText = "Last connection failed.";
                    }
                    break;
                // Server-wide settings are saved read-modify-write: the current ServerSettings are
                // fetched from the server and only the fields on the settings form are
                // overwritten. The whole object is then saved back, so fields this form does not
                // show keep the values the server returned.
                case CurrentActions.ConfigureServer:
                    ActionStatusText = "Attempting to save general settings for this server...";
                    ShowStatusText();
                    ShowWaitingAnimation();
                    //update the GUI so the waiting animation is happening whilst we're connecting.
                    //open a connection to the remote server via Cube.Connect to ensure everything is ok.
                    CustomiseScreen();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        // _connection is read only after CheckConnection has been called.
                        // Administration.Settings supplies the object that is modified and sent
                        // back below.
                        ServerSettings serversettings2 = _connection.Administration.Settings;
                        // Only the first endpoint is edited below, so an empty endpoint list gets
                        // one default ServiceEndPoint; this keeps EndPoints[0] from being out of
                        // range.
                        if (serversettings2.EndPoints.Count < 1)
                            serversettings2.EndPoints.Add(new ServiceEndPoint());
                        serversettings2.StructuresTableName = serversettings.CubeStructuresTable;
                        serversettings2.DataTablePrefix = serversettings.CubeDataTablePrefix;
                        serversettings2.LogLevel = serversettings.CubeLoggingLevel;
                        serversettings2.LogDirectory = serversettings.CubeLogFileLocation;
                        serversettings2.SMTPServer = serversettings.SMTPServerLocation;
                        serversettings2.SMTPPort = serversettings.SMTPPortNumber;
                        serversettings2.SMTPSSL = serversettings.UseServerSSL;
                        serversettings2.SMTPAuthenticated = serversettings.UseServerAuthentication;
                        serversettings2.SMTPUser = serversettings.SMTPServerUsername;
                        serversettings2.SMTPPassword = serversettings.SMTPServerPassword;
                        // The form's server, protocol, port, authentication and certificate values
                        // all go to EndPoints[0]; any further endpoints are sent back as they were
                        // read.
                        serversettings2.EndPoints[0].Server = serversettings.ServerName;
                        serversettings2.EndPoints[0].EndpointType = serversettings.ServerEndPointType;
                        serversettings2.EndPoints[0].Port = serversettings.ServerPort;
                        serversettings2.EndPoints[0].IntegratedAuthentication = serversettings.IntegratedAuthentication;
                        serversettings2.EndPoints[0].CertificateFileName = serversettings.Certificate;
                        serversettings2.EndPoints[0].CertificateDNS = serversettings.CertificateDNS;
                        serversettings2.EndPoints[0].CertificatePassword = serversettings.CertificatePassword;
                        serversettings2.MaxMemory = serversettings.MaxMemoryUsage;
                        serversettings2.AddInsDirectory = serversettings.CubeAddInsDirectory;

                        // SaveSettings sends the whole modified object in one call; nothing
                        // reaches the server before this line.
                        _connection.Administration.SaveSettings(serversettings2);
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "Settings saved. You will need to restart the Cubed Service on the server before any changes will take effect.";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the settings. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of settings failed.";
                    }
                    break;
                // Root users, storage provider, functions and parsers each read the server's
                // current ServerSettings and replace one property from their editor. They then
                // save the whole object back, the same read-modify-write as the general settings
                // case.
                case CurrentActions.ManageRootUsers:
                    ActionStatusText = "Attempting to save root users for this server...";
                    ShowStatusText();
                    ShowWaitingAnimation();
                    //update the GUI so the waiting animation is happening whilst we're connecting.
                    //open a connection to the remote server via Cube.Connect to ensure everything is ok.
                    CustomiseScreen();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        ServerSettings serversettings2 = _connection.Administration.Settings;
                        // RootUsers is replaced by the editor's value as a whole rather than
                        // merged, so what is saved is exactly the editor's list.
                        serversettings2.RootUsers = rootusers.RootUsers;
                        _connection.Administration.SaveSettings(serversettings2);
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "Root Users saved.";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the root users. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of root users failed.";
                    }
                    break;
                case CurrentActions.StorageProviders:
                    ActionStatusText = "Attempting to save storage provider settings for this server...";
                    ShowStatusText();
                    ShowWaitingAnimation();
                    //update the GUI so the waiting animation is happening whilst we're connecting.
                    //open a connection to the remote server via Cube.Connect to ensure everything is ok.
                    CustomiseScreen();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        ServerSettings serversettings2 = _connection.Administration.Settings;
                        // The editor's chosen connector becomes the StorageProvider, and the next
                        // line sets its ConnectorConfiguration from the editor's XML. The order
                        // matters because that second assignment writes to the object assigned
                        // here.
                        serversettings2.StorageProvider = storageprovidersettings.CurrentConnector;
                        serversettings2.StorageProvider.ConnectorConfiguration = storageprovidersettings.ConfigurationXML;
                        _connection.Administration.SaveSettings(serversettings2);
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "Storage Provider Settings saved.";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the settings. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of storage provider settings failed.";
                    }
                    break;
                case CurrentActions.Functions:
                    ActionStatusText = "Attempting to save available function settings for this server...";
                    ShowStatusText();
                    ShowWaitingAnimation();
                    //update the GUI so the waiting animation is happening whilst we're connecting.
                    //open a connection to the remote server via Cube.Connect to ensure everything is ok.
                    CustomiseScreen();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        ServerSettings serversettings2 = _connection.Administration.Settings;
                        // Functions is replaced with the editor's current list as a whole.
                        serversettings2.Functions = functionsettings.CurrentFunctions;
                        _connection.Administration.SaveSettings(serversettings2);
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "Available Function Settings saved.";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the settings. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of available function settings failed.";
                    }
                    break;
                case CurrentActions.QueryParsers:
                    ActionStatusText = "Attempting to save available parser settings for this server...";
                    ShowStatusText();
                    ShowWaitingAnimation();
                    //update the GUI so the waiting animation is happening whilst we're connecting.
                    //open a connection to the remote server via Cube.Connect to ensure everything is ok.
                    CustomiseScreen();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        ServerSettings serversettings2 = _connection.Administration.Settings;
                        // Parsers is replaced with the editor's current list as a whole.
                        serversettings2.Parsers = parsersettings.CurrentParsers;
                        _connection.Administration.SaveSettings(serversettings2);
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "Available Parser Settings saved.";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the settings. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of available parser settings failed.";
                    }
                    break;
                // Consolidation values live on individual cubes. The server settings are read and
                // saved back, then each cube the editor marked as modified is fetched, given its
                // new interval and point consolidation, and saved.
                case CurrentActions.Consolidations:
                    ActionStatusText = "Attempting to save consolidation settings for this server...";
                    ShowStatusText();
                    ShowWaitingAnimation();
                    CustomiseScreen();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        ServerSettings serversettings2 = _connection.Administration.Settings;
                        // Nothing is assigned to serversettings2 before this save, so it writes
                        // back the settings exactly as they were read.
                        _connection.Administration.SaveSettings(serversettings2);
                        foreach (Guid modifiedcubeid in activeconsolidations.ModifiedCubeIDs)
                        {
                            // Only IDs listed in ModifiedCubeIDs are visited. A cube for which
                            // GetCube returns null is skipped without an error, and the remaining
                            // cubes still save.
                            Cube editingcube = _connection.Administration.GetCube(modifiedcubeid);
                            if (editingcube != null)
                            {
                                // Only ConsolidationInterval and PointConsolidation are taken from
                                // the editor's entry for this ID; the rest of the cube stays as
                                // GetCube returned it.
                                editingcube.ConsolidationInterval = activeconsolidations.Cubes[modifiedcubeid].ConsolidationInterval;
                                editingcube.PointConsolidation = activeconsolidations.Cubes[modifiedcubeid].PointConsolidation;
                                // SetCube with the changed object comes before SaveCube with its
                                // ID; every cube-saving case in this handler uses this pair in
                                // this order.
                                _connection.Administration.SetCube(editingcube);
                                _connection.Administration.SaveCube(editingcube.ID);
                            }
                        }
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "Available Parser Settings saved.";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the settings. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of available parser settings failed.";
                    }
                    break;
                // Creating a cube: the name is checked against the server's CubeHeaders, ignoring
                // case, and the cube is sent only if there is no match. CubesList is then rebuilt
                // from the server so the new cube appears.
                case CurrentActions.NewCube:
                    ActionStatusText = "Attempting to add the new cube to the collection...";
                    ShowStatusText();
                    ShowWaitingAnimation();
                    CustomiseScreen();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);

                        foreach (Cube currentcube in _connection.Administration.CubeHeaders)
                        {
                            // Names are compared upper-cased, so Sales and SALES count as the same
                            // cube.
                            if (currentcube.Name.ToUpper().Equals(addnewcube.NewCubeName.ToUpper()))
                            {
                                ShowError("A cube with this name already exists.");
                                ActionStatusText = "Cube not added.";
                                HideWaitingAnimation();
                                // This return sits inside the try and leaves the whole handler.
                                // The animation is hidden first, but the Cancel handler is not
                                // run, so the editor stays up for a new name.
                                return;
                            }
                        }

                        // The new Cube is built from the editor's name, description and
                        // notification users only, and its ID is then used for SaveCube.
                        Cube newcube = new Cube(addnewcube.NewCubeName);
                        newcube.Description = addnewcube.NewCubeDescription;
                        newcube.NotificationUsers = addnewcube.NewNotificationUsers;
                        _connection.Administration.SetCube(newcube);
                        _connection.Administration.SaveCube(newcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "New Cube Added.";
                        // CubesList is cleared and refilled from CubeHeaders, each entry with
                        // image index 0. The list therefore shows what the server reports after
                        // the save, not just the old list with one name appended.
                        CubesList.Items.Clear();
                        foreach (Cube currentcube in _connection.Administration.CubeHeaders)
                        {
                            CubesList.Items.Add(new ListViewItem(currentcube.Name, 0));
                        }
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the new cube. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of new cube failed.";
                    }
                    break;
                // Adding a dimension: AddDimensionToCube on the editor returns false when the name
                // is already used, and only a true result sends the edited cube.
                case CurrentActions.NewDimension:
                    ActionStatusText = "Attempting to add the new dimension to the chosen cube...";
                    ShowStatusText();
                    ShowWaitingAnimation();
                    CustomiseScreen();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        if (!addnewdimension.AddDimensionToCube())
                        {
                            ShowError("A dimension with this name already exists. Please select a new name.");
                            HideWaitingAnimation();
                            CustomiseScreen();
                            Refresh();
                            ActionStatusText = "Adding of new dimension failed.";
                            // break leaves the switch without saving. The Cancel handler is not
                            // run, so the editor stays on screen, and CustomiseScreen plus Refresh
                            // redraw it after the animation is hidden.
                            break;
                        }

                        Cube editingcube = addnewdimension.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "New Dimension Added.";
                        // DimensionsList is rebuilt from the local editingcube rather than from a
                        // fresh copy fetched from the server, each dimension with image index 6.
                        DimensionsList.Items.Clear();
                        foreach (Dimension currentdimension in editingcube.Dimensions)
                        {
                            DimensionsList.Items.Add(new ListViewItem(currentdimension.Name, 6));
                        }
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the new dimension. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of the new dimension failed.";
                    }
                    break;
                // Adding a member follows the dimension case, with AddMemberToCubeDimension as the
                // name check. After saving, it fetches the cube again with GetCube and rebuilds
                // the member tree from that copy.
                case CurrentActions.NewMember:

                    ActionStatusText = "Attempting to add the new member to the chosen cube...";
                    ShowStatusText();
                    ShowWaitingAnimation();
                    CustomiseScreen();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        if (!addnewmember.AddMemberToCubeDimension())
                        {
                            ShowError("A member with this name already exists. Please select a new name.");
                            HideWaitingAnimation();
                            CustomiseScreen();
                            Refresh();
                            ActionStatusText = "Adding of new member failed.";
                            break;
                        }

                        Cube editingcube = addnewmember.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "New Member Added.";

                        // The tree is built from the cube as GetCube returns it after SaveCube,
                        // not from the editor's object.
                        Cube newcube = _connection.Administration.GetCube(editingcube.ID);
                        MembersList.Nodes.Clear();
                        // MembersList ends up with a single root node, named after the dimension
                        // at EditingDimensionID and using image 6 for both the normal and selected
                        // states. BuildMembersTree fills it from that dimension, and the node is
                        // expanded before it is added.
                        TreeNode newmembernode = new TreeNode(newcube.Dimensions[addnewmember.EditingDimensionID].Name, 6, 6);
                        BuildMembersTree(ref newmembernode, newcube.Dimensions[addnewmember.EditingDimensionID], null, true);
                        newmembernode.Expand();
                        MembersList.Nodes.Add(newmembernode);
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the new member. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of the new member failed.";
                    }
                    break;
                // The cube, dimension and member settings cases call PrepareSave on their editor
                // first. A false result stops the save with a prompt to complete the fields, and
                // the editor stays open as in the new-dimension case.
                case CurrentActions.CubeSettings:
                    ActionStatusText = "Attempting to save cube settings...";
                    ShowStatusText();
                    // Here CustomiseScreen runs before ShowWaitingAnimation, the reverse of the
                    // earlier cases; Refresh still comes last, so both are painted before the save
                    // starts.
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        if (!managecubesettings.PrepareSave()) //prepare cube for saving
                        {
                            ShowError("The settings cannot be saved, please ensure you have filled out all neccessary fields.");
                            HideWaitingAnimation();
                            CustomiseScreen();
                            Refresh();
                            ActionStatusText = "Saving of cube settings failed.";
                            break;
                        }
                        Cube editingcube = managecubesettings.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        // CubesList is refilled from CubeHeaders after the save, so the list shows
                        // the names the server now reports.
                        CubesList.Items.Clear();
                        foreach (Cube currentcube in _connection.Administration.CubeHeaders)
                        {
                            CubesList.Items.Add(new ListViewItem(currentcube.Name, 0));
                        }
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "Cube Saved";
                        HideWaitingAnimation();
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the cube settings. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of cube settings failed.";
                    }
                    break;
                case CurrentActions.DimensionSettings:
                    ActionStatusText = "Attempting to save dimension settings...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        // A false PrepareSave result breaks out of the switch before anything is
                        // sent to the server.
                        if (!managedimensionsettings.PrepareSave()) //prepare cube for saving
                        {
                            ShowError("The settings cannot be saved, please ensure you have filled out all neccessary fields.");
                            HideWaitingAnimation();
                            CustomiseScreen();
                            Refresh();
                            ActionStatusText = "Saving of dimension settings failed.";
                            break;
                        }
                        Cube editingcube = managedimensionsettings.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        // DimensionsList is rebuilt from the cube just saved, one entry per
                        // dimension with image index 6.
                        DimensionsList.Items.Clear();
                        foreach (Dimension currentdimension in editingcube.Dimensions)
                        {
                            DimensionsList.Items.Add(new ListViewItem(currentdimension.Name, 6));
                        }
                        CancelButton_Click(this, new EventArgs());
                        HideWaitingAnimation();
                        ActionStatusText = "Dimension Saved";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the dimension settings. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of dimension settings failed.";
                    }
                    break;
                case CurrentActions.MemberSettings:
                    ActionStatusText = "Attempting to save member settings...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        if (!managemembersettings.PrepareSave()) //prepare cube for saving
                        {
                            ShowError("The settings cannot be saved, please ensure you have filled out all neccessary fields.");
                            HideWaitingAnimation();
                            CustomiseScreen();
                            Refresh();
                            ActionStatusText = "Saving of member settings failed.";
                            break;
                        }
                        Cube editingcube = managemembersettings.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        // As in the new-member case, the tree is rebuilt from a fresh GetCube copy
                        // and rooted at the dimension given by the editor's DimensionID.
                        Cube newcube = _connection.Administration.GetCube(editingcube.ID);
                        MembersList.Nodes.Clear();
                        TreeNode newmembernode = new TreeNode(newcube.Dimensions[managemembersettings.DimensionID].Name, 6, 6);
                        BuildMembersTree(ref newmembernode, newcube.Dimensions[managemembersettings.DimensionID], null, true);
                        newmembernode.Expand();
                        MembersList.Nodes.Add(newmembernode);
                        CancelButton_Click(this, new EventArgs());
                        HideWaitingAnimation();
                        ActionStatusText = "Member Saved";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the member settings. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of member settings failed.";
                    }
                    break;
                // Datasources, member generators, roles, measures, levels, attributes and
                // attribute values each take the editor's EditingCube as it is. Each sends it with
                // SetCube and SaveCube, with no validation call first.
                case CurrentActions.Datasources:
                    ActionStatusText = "Attempting to save cube datasources...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        Cube editingcube = cubedatasourcesettings.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "Cube Datasources Saved";
                        HideWaitingAnimation();
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the cube datasources. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of cube datasources failed.";
                    }
                    break;
                case CurrentActions.DimensionMemberGenerators:
                    ActionStatusText = "Attempting to save dimension member generators...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        Cube editingcube = dimensionmembergenerators.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        HideWaitingAnimation();
                        ActionStatusText = "Dimension Member Generators Saved";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the dimension member generators. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of dimension member generators failed.";
                    }
                    break;
                case CurrentActions.Roles:
                    ActionStatusText = "Attempting to save roles...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        Cube editingcube = manageroles.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        HideWaitingAnimation();
                        ActionStatusText = "Roles Saved";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the roles. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of roles failed.";
                    }
                    break;
                case CurrentActions.Measures:
                    ActionStatusText = "Attempting to save cube measures...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        Cube editingcube = cubemeasures.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        ActionStatusText = "Cube Measures Saved";
                        HideWaitingAnimation();
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the cube measures. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of cube measures failed.";
                    }
                    break;
                case CurrentActions.MeasureLinks:
                    ActionStatusText = "Attempting to save dimension measure links...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        Cube editingcube = dimensionmeasurelinks.EditingCube;
                        // The editor's SaveChanges runs before SetCube, so its work is finished
                        // before the cube is handed to the server.
                        dimensionmeasurelinks.SaveChanges();
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        HideWaitingAnimation();
                        ActionStatusText = "Dimension Measure Links Saved";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the dimension measure links. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of dimension measure links failed.";
                    }
                    break;
                case CurrentActions.Levels:
                    ActionStatusText = "Attempting to save dimension levels...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        Cube editingcube = managelevelsettings.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        HideWaitingAnimation();
                        ActionStatusText = "Dimension Levels Saved";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the dimension levels. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of dimension levels failed.";
                    }
                    break;
                case CurrentActions.MemberFormula:
                    ActionStatusText = "Attempting to save member formula...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        // Here SaveChanges runs before EditingCube is read, and the cube read
                        // afterwards is the one sent.
                        memberformulasettings.SaveChanges();
                        Cube editingcube = memberformulasettings.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        HideWaitingAnimation();
                        ActionStatusText = "Member Formula Configuration Saved";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the member formula configuration. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of member formula configuration failed.";
                    }
                    break;
                // The analysis screen saves to a file through its own editor, with no status text,
                // animation or CheckConnection call.
                case CurrentActions.Analysis:
                    datasetqueryanalysis.SaveToFile();
                    break;
                case CurrentActions.Attributes:
                    ActionStatusText = "Attempting to save dimension attributes...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        Cube editingcube = dimensionattributes.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        HideWaitingAnimation();
                        ActionStatusText = "Dimension Attributes Saved";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the dimension attributes. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of dimension levels attributes.";
                    }
                    break;
                case CurrentActions.MemberAttributes:
                    ActionStatusText = "Attempting to save member attribute values...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        Cube editingcube = dimensionattributevalues.EditingCube;
                        _connection.Administration.SetCube(editingcube);
                        _connection.Administration.SaveCube(editingcube.ID);
                        CancelButton_Click(this, new EventArgs());
                        HideWaitingAnimation();
                        ActionStatusText = "Member Attribute Values Saved";
                    }
                    catch (CubeConnectionException ex)
                    {
                        ShowError("Could not save the member attribute values. " + ex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Saving of member attribute values failed.";
                    }
                    break;
                // Import, export, notifications and any other action make Save do nothing.
                case CurrentActions.ImportCube:
                case CurrentActions.ExportCube:
                case CurrentActions.Notifications:
                default:
                    break;
            }
        }

        /// <summary>
        /// A selected item with non-empty text counts as a chosen server. The title gains " @ " and
        /// the server name, every item on ServerActionsStrip is enabled, and _connectedserver is
        /// pointed at the saved ConnectedServer with that name.
        /// </summary>
        private void ServerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((ServerList.SelectedItems.Count > 0) &&
                (ServerList.SelectedItems[0].Text != string.Empty))
            {
                // With base title T and server SRV1 selected, the window reads T @ SRV1.
                Text = _titletext + " @ " + ServerList.SelectedItems[0].Text;
                for (int icounter = 0; icounter < ServerActionsStrip.Items.Count; icounter++)
                {
                    ServerActionsStrip.Items[icounter].Enabled = true;
                }
                // The match is exact and case-sensitive, and the loop does not stop early, so if
                // two entries share a name the last one wins. With no match, _connectedserver
                // keeps its previous value.
                foreach (ConnectedServer connectedserver in DesignerSettingsManager.Settings.ConnectedServers)
                {
                    if (connectedserver.EndPoint.Server == ServerList.SelectedItems[0].Text)
                        _connectedserver = connectedserver;
                }
            }
            else
            {
                Text = _titletext;
                for (int icounter = 0; icounter < ServerActionsStrip.Items.Count; icounter++)
                {
                    ServerActionsStrip.Items[icounter].Enabled = false;
                }
                // After every server action is disabled, AddNewServerButton is switched back on so
                // a server can still be added while none is selected.
                AddNewServerButton.Enabled = true;
            }
        }

        private void CurrentRootUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Remove button is shown only while a root user is selected.
            RemoveButton.Visible = rootusers.UserSelected;
        }

        /// <summary>
        /// The shared RemoveButton is shown only while the functions editor reports a selected
        /// function.
        /// </summary>
        private void CurrentFunctionsGrid_SelectionChanged(object sender, EventArgs e)
        {
            RemoveButton.Visible = functionsettings.FunctionSelected();
        }

        private void CurrentParsersGrid_SelectionChanged(object sender, EventArgs e)
        {
            // The shared RemoveButton is shown only while the parsers editor reports a selected
            // parser.
            RemoveButton.Visible = parsersettings.ParserSelected();
        }

        /// <summary>
        /// Only whether the window ends maximised is stored; minimised and normal both store false.
        /// The object is written back through DesignerSettingsManager.Settings after the change.
        /// </summary>
        private void CubedDesigner_FormClosed(object sender, FormClosedEventArgs e)
        {
            DesignerSettings ds = DesignerSettingsManager.Settings;
            //set the UI mode
            if (WindowState == FormWindowState.Maximized)
            {
                ds.WindowMaximised = true;
            }
            else
            {
                ds.WindowMaximised = false;
            }
            DesignerSettingsManager.Settings = ds;
        }

        private void CubesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((CubesList.SelectedItems.Count > 0) &&
                (CubesList.SelectedItems[0].Text != string.Empty))
            {
                // The title becomes base @ server : cube; for example, T with SRV1 and Sales gives
                // T @ SRV1 : Sales.
                Text = _titletext + " @ " + ServerList.SelectedItems[0].Text + " : " +
                        CubesList.SelectedItems[0].Text;
                for (int icounter = 0; icounter < CubeActionsStrip.Items.Count; icounter++)
                {
                    CubeActionsStrip.Items[icounter].Enabled = true;
                }
            }
            else
            {
                // With no cube selected, the title falls back to the server form when a server is
                // still selected, or to the base title otherwise.
                if ((ServerList.SelectedItems.Count > 0) &&
                    (ServerList.SelectedItems[0].Text != string.Empty))
                {
                    Text = _titletext + " @ " + ServerList.SelectedItems[0].Text;
                }
                else
                {
                    Text = _titletext;
                }
                for (int icounter = 0; icounter < CubeActionsStrip.Items.Count; icounter++)
                {
                    CubeActionsStrip.Items[icounter].Enabled = false;
                }
                // After every cube action is disabled, New Cube and Import Cube are re-enabled so
                // a cube can still be created or imported while none is selected.
                NewCubeButton.Enabled = true;
                ImportCubeButton.Enabled = true;
            }
        }

        private void DimensionsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((DimensionsList.SelectedItems.Count > 0) &&
                (DimensionsList.SelectedItems[0].Text != string.Empty))
            {
                // The title extends the cube form with " > " and the dimension; for example, T @
                // SRV1 : Sales > Region.
                Text = _titletext + " @ " + ServerList.SelectedItems[0].Text + " : " +
                        CubesList.SelectedItems[0].Text + " > " + DimensionsList.SelectedItems[0].Text;
                for (int icounter = 0; icounter < DimensionActionsStrip.Items.Count; icounter++)
                {
                    DimensionActionsStrip.Items[icounter].Enabled = true;
                }
            }
            else
            {
                // With no dimension selected, the title falls back to the longest selection still
                // present: server and cube, the server alone, or just the base title.
                if ((ServerList.SelectedItems.Count > 0) &&
                    (ServerList.SelectedItems[0].Text != string.Empty) &&
                    (CubesList.SelectedItems.Count > 0) &&
                    (CubesList.SelectedItems[0].Text != string.Empty))
                {
                    Text = _titletext + " @ " + ServerList.SelectedItems[0].Text + " : " + CubesList.SelectedItems[0].Text;
                }
                else if ((ServerList.SelectedItems.Count > 0) &&
                         (ServerList.SelectedItems[0].Text != string.Empty))
                {
                    Text = _titletext + " @ " + ServerList.SelectedItems[0].Text;
                }
                else
                {
                    Text = _titletext;
                }
                for (int icounter = 0; icounter < DimensionActionsStrip.Items.Count; icounter++)
                {
                    DimensionActionsStrip.Items[icounter].Enabled = false;
                }
                // Only AddDimensionButton stays usable with no dimension selected, after the loop
                // has disabled the rest of the strip.
                AddDimensionButton.Enabled = true;
            }
        }
    }
}
