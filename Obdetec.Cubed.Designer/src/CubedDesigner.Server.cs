using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Utilities;
using Ascend;

namespace Obdetec.Cubed.Designer
{
    public partial class CubedDesigner : Form
    {
        private CurrentActions _currentaction = CurrentActions.None;
        public string CurrentUser
        {
            get { return _currentuser; }
            set { _currentuser = value; }
        }
        public string ActionStatusText
        {
            get { return ActionStatusLabel.Text; }
            set { ActionStatusLabel.Text = value; }
        }
        public int ActionProgressMax
        {
            get { return ActionStatusProgress.Maximum; }
            set { ActionStatusProgress.Maximum = value; }
        }
        public int ActionProgressMin
        {
            get { return ActionStatusProgress.Minimum; }
            set { ActionStatusProgress.Minimum = value; }
        }
        public int ActionProgressCurrent
        {
            get { return ActionStatusProgress.Value; }
            set { ActionStatusProgress.Value = value; }
        }

        public void HideStatusText()
        {
            ActionStatusLabel.Visible = false;
        }
        public void ShowStatusText()
        {
            ActionStatusLabel.Visible = true;
        }

        /// <summary>
        /// Hides the animation item at WaitingAnimationIndex and the progress bar, and restores the
        /// default cursor. This depends on the index having been set when the form loaded.
        /// </summary>
        public void HideWaitingAnimation()
        {
            ActionStatus.Items[WaitingAnimationIndex].Visible = false;
            ActionStatusProgress.Visible = false;
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Only switches to the wait cursor. The animation item and the progress bar stay as they
        /// are.
        /// </summary>
        public void ShowWaitingAnimation()
        {
            Cursor = Cursors.WaitCursor;
        }

        public void HideStatusProgress()
        {
            ActionStatusProgress.Visible = false;
        }
        public void ShowStatusProgress()
        {
            ActionStatusProgress.Visible = true;
        }

        public CurrentActions CurrentAction
        {
            get { return _currentaction; }
            set { _currentaction = value; }
        }


        private void ShowError(string errormessage)
        {
            MessageBox.Show(errormessage, "An error has occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        private void ShowInformation(string infomessage)
        {
            MessageBox.Show(infomessage, "For your information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void ShowWarning(string warningmessage)
        {
            MessageBox.Show(warningmessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }


        /// <summary>
        /// Keeps one shared connection in _connection. A new connection is opened only when none
        /// exists, the current one is not open, or forcenew is true. Otherwise the existing
        /// connection is reused and the server argument is not read at all.
        /// </summary>
        private void CheckConnection(ConnectedServer server, bool forcenew)
        {
            // With forcenew false and an open connection, the handlers below keep talking to
            // whichever server was connected last.
            if (_connection == null || _connection.State != ConnectionState.Open || forcenew)
            {
                if (server.EndPoint.IntegratedAuthentication == true)
                {
                    string connectionstring = "Server=" + server.EndPoint.Server +
                    ";Port=" + server.EndPoint.Port.ToString() +
                    ";Protocol=" + server.EndPoint.EndpointType.ToString() +
                    ";Timeout=" + server.TimeOut.ToString() +
                    ";Admin=True;User ID=" + Environment.UserDomainName + "\\" + Environment.UserName +
                    ";Integrated Security=true;";
                    _connection = new CubedConnection(connectionstring);
                    _connection.Open();
                }
                else
                {
                    string connectionstring = "Server=" + server.EndPoint.Server +
                    ";Port=" + server.EndPoint.Port.ToString() +
                    ";Protocol=" + server.EndPoint.EndpointType.ToString() +
                    ";Timeout=" + server.TimeOut.ToString() +
                    ";Admin=True;User ID=" + server.Username +
                    ";Password=" + server.Password.ToString() +
                    ";Integrated Security=false" +
                    ";Certificate=" + server.EndPoint.CertificateFileName +
                    ";CertificatePassword=" + server.EndPoint.CertificatePassword;
                    // CertificateDNS is appended only when it is not empty, so an empty value adds
                    // no key to the connection string.
                    if (server.EndPoint.CertificateDNS != string.Empty)
                    {
                        connectionstring = connectionstring + ";CertificateDNS=" + server.EndPoint.CertificateDNS + ";";
                    }
                    _connection = new CubedConnection(connectionstring);
                    _connection.Open();
                }
                // After every new open, the global SettingsManager.Settings is replaced with the
                // settings of the server just connected. Anything reading it afterwards sees that
                // server's settings.
                SettingsManager.Settings = _connection.Administration.Settings;
            }
        }
        /// <summary>
        /// Closes the shared connection only when it exists and is open. Otherwise it does nothing
        /// and does not throw.
        /// </summary>
        private void CloseConnection()
        {
            if (_connection != null)
            {
                if (_connection.State == ConnectionState.Open)
                {
                    _connection.Close();
                }
            }
        }


        /// <summary>
        /// Drives the action tool strip and status bar from _currentaction. Every case first hides
        /// all tool strip items, then shows only the buttons that action uses, so a button left
        /// visible by an earlier action never carries over. Values with no matching case change
        /// nothing.
        /// </summary>
        private void CustomiseScreen()
        {
            // The action screens are a stack whose last control is the one shown; the others
            // would otherwise cover it, as the first control added is drawn on top.
            foreach (Control screen in ActionPanel.Controls)
                screen.Visible = screen == ActionPanel.Controls[ActionPanel.Controls.Count - 1];
            switch (_currentaction)
            {
                //NONE
                case CurrentActions.None:
                    ActionStatus.Text = "Welcome to Cubed.";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //WAITING ANIMATION
                    HideWaitingAnimation();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = false;
                    //NO OTHER CHANGES
                    break;
                //ADD NEW SERVER
                case CurrentActions.AddNewServer:
                    ActionStatus.Text = "Adding new Server";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Save and add the new server.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "This cancels without adding the new server.";
                    break;
                //CONFIGURE SERVER
                case CurrentActions.ConfigureServer:
                    ActionStatus.Text = "Managing Server Settings";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Save the general settings for this server.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "This cancels without saving the settings.";
                    break;
                //MANAGING ROOT USERS
                case CurrentActions.ManageRootUsers:
                    ActionStatus.Text = "Managing Root Users";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Save the list of root users for this server.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "This cancels without saving the root users.";
                    AddButton.Visible = true;
                    AddButton.ToolTipText = "This adds a new root user to the collection.";
                    // Remove is shown only while a root user is selected. This reads rootusers, so
                    // that control must exist before this case runs.
                    RemoveButton.Visible = rootusers.UserSelected;
                    RemoveButton.ToolTipText = "This removes the currently selected root user.";
                    break;
                //MANAGING STORAGE PROVIDERS
                case CurrentActions.StorageProviders:
                    ActionStatus.Text = "Managing Storage Provider";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Save the storage provider settings for this server.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "This cancels without saving the storage provider settings.";
                    break;
                //MANAGING AVAILABLE FUNCTIONS
                case CurrentActions.Functions:
                    ActionStatus.Text = "Managing Available Functions";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Save the list of available functions for this server.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "This cancels without saving the available function settings.";
                    AddButton.Visible = true;
                    AddButton.ToolTipText = "This adds the currently selected function Add In to the available collection.";
                    // Remove is shown only while a function is selected. This reads
                    // functionsettings, which must already exist.
                    RemoveButton.Visible = functionsettings.FunctionSelected();
                    RemoveButton.ToolTipText = "This removes the currently selected available function.";
                    break;
                //MANAGING AVAILABLE PARSERS
                case CurrentActions.QueryParsers:
                    ActionStatus.Text = "Managing Available Query Parsers";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Save the list of available parsers for this server.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "This cancels without saving the available parser settings.";
                    AddButton.Visible = true;
                    AddButton.ToolTipText = "This adds the currently selected Parser Add In to the available collection.";
                    // Remove is shown only while a parser is selected. This reads parsersettings,
                    // which must already exist.
                    RemoveButton.Visible = parsersettings.ParserSelected();
                    RemoveButton.ToolTipText = "This removes the currently selected available parser.";
                    break;
                //CONSOLIDATIONS
                case CurrentActions.Consolidations:
                    ActionStatus.Text = "Managing Consolidations";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    RefreshButton.Visible = true;
                    RefreshButton.ToolTipText = "This refreshes the current consolidations statuses from the server.";
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "This saves any changes made to the Consolidation Intervals.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "This leaves the consolidations screen.";
                    break;
                //NEW CUBE
                case CurrentActions.NewCube:
                    ActionStatus.Text = "Adding a new Cube";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to add the new cube to the server collection.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel adding a new cube.";
                    break;
                //NEW DIMENSION
                case CurrentActions.NewDimension:
                    ActionStatus.Text = "Adding a new Dimension";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to add the new dimension to the selected cube.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel adding a new dimension.";
                    break;
                //NEW MEMBER
                case CurrentActions.NewMember:
                    ActionStatus.Text = "Adding a new Member";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to add the new member to the selected dimension.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel adding a new member.";
                    break;
                //CUBE SETTINGS
                case CurrentActions.CubeSettings:
                    ActionStatus.Text = "Managing Cube Settings";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the settings of the selected cube.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel your changes.";
                    break;
                //DIMENSION SETTINGS
                case CurrentActions.DimensionSettings:
                    ActionStatus.Text = "Managing Dimension Settings";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the settings of the selected dimension.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel your changes.";
                    break;
                //MEMBER SETTINGS
                case CurrentActions.MemberSettings:
                    ActionStatus.Text = "Managing Member Settings";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the settings of the selected member.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel your changes.";
                    break;
                //MANAGING CUBE DATASOURCES
                case CurrentActions.Datasources:
                    ActionStatus.Text = "Managing Cube Datasources";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Save the list of available datasources for this cube.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "This cancels without saving the available datasources.";
                    AddButton.Visible = true;
                    AddButton.ToolTipText = "This adds the currently selected Database Add In as a new data source.";
                    // Remove is shown only while a datasource is selected. This reads
                    // cubedatasourcesettings, which must already exist.
                    RemoveButton.Visible = cubedatasourcesettings.DatasourceSelected();
                    RemoveButton.ToolTipText = "This removes the currently selected available datasource.";
                    break;
                //MANAGING DIMENSION MEMBER GENERATORS
                case CurrentActions.DimensionMemberGenerators:
                    ActionStatus.Text = "Managing Dimension Member Generators";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the member generators of the selected dimension.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel your changes.";
                    AddButton.Visible = true;
                    AddButton.ToolTipText = "This adds a new member generator to the collection.";
                    // Remove is shown only while a generator is selected. This reads
                    // dimensionmembergenerators, which must already exist.
                    RemoveButton.Visible = dimensionmembergenerators.GeneratorSelected();
                    RemoveButton.ToolTipText = "This removes the currently selected member generator.";
                    break;
                //MANAGING CUBE SECURITY ROLES
                case CurrentActions.Roles:
                    ActionStatus.Text = "Managing Security Roles";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the security roles.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel your changes.";
                    break;
                //MANAGING MEASURES
                case CurrentActions.Measures:
                    ActionStatus.Text = "Managing Cube Measures";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save your measures.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel your changes.";
                    AddButton.Visible = true;
                    AddButton.ToolTipText = "Click here to add a new measure to the cube.";
                    // Remove is shown only while a measure is selected. This reads cubemeasures,
                    // which must already exist.
                    RemoveButton.Visible = cubemeasures.MeasureSelected();
                    RemoveButton.ToolTipText = "Click here to remove the selected measure.";
                    break;
                //MANAGING MEASURE LINKS
                case CurrentActions.MeasureLinks:
                    ActionStatus.Text = "Managing Dimension Measure Links";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the dimension measure links.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel your changes.";
                    break;
                //MANAGING LEVELS
                case CurrentActions.Levels:
                    ActionStatus.Text = "Managing Dimension Levels";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the dimension levels.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel your changes.";
                    break;
                //MEMBER FORMULA
                case CurrentActions.MemberFormula:
                    ActionStatus.Text = "Managing Member Formula";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the formula configuration for this member.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel your changes.";
                    // Remove is always shown here, because it clears the formula of the whole
                    // member, not of a selected item.
                    RemoveButton.Visible = true;
                    RemoveButton.ToolTipText = "Click here to remove the member formula on this member.";
                    break;
                //ANALYSIS
                case CurrentActions.Analysis:
                    ActionStatus.Text = "Running Analysis";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the query.";
                    OpenButton.Visible = true;
                    OpenButton.ToolTipText = "Click here to load a previously saved query.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to close this query.";
                    break;
                //MANAGING DIMENSION ATTRIBUTES
                case CurrentActions.Attributes:
                    ActionStatus.Text = "Managing Dimension Attributes";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the attributes for this dimension.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel any changes to the dimension attributes.";
                    AddButton.Visible = true;
                    AddButton.ToolTipText = "Click here to add a new attribute to the dimension.";
                    // Remove is shown only while an attribute is selected. This reads
                    // dimensionattributes, which must already exist.
                    RemoveButton.Visible = dimensionattributes.AttributeSelected();
                    RemoveButton.ToolTipText = "Click here to remove the selected attribute.";
                    break;
                //MANAGING MEMBER ATTRIBUTE VALUES
                case CurrentActions.MemberAttributes:
                    ActionStatus.Text = "Managing Member Attribute Values";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    SaveButton.Visible = true;
                    SaveButton.ToolTipText = "Click here to save the attribute values for this member.";
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to cancel any changes to the member attribute values.";
                    break;
                //CONSOLIDATE
                case CurrentActions.DoConsolidation:
                    ActionStatus.Text = "Consolidating Current Cube";
                    //PROGRESS BAR
                    HideStatusProgress();
                    //STATUS TEXT
                    ShowStatusText();
                    //ACTION TOOL STRIP
                    ActionToolStrip.Visible = true;
                    HideAllChildren(ActionToolStrip);
                    // Only Cancel is offered while a consolidation runs. Its tooltip says that
                    // closing the window also cancels the consolidation.
                    CancelButton.Visible = true;
                    CancelButton.ToolTipText = "Click here to close the consolidation window (and cancel the current consolidation).";
                    break;
            }
        }

        private void HideAllChildren(ToolStrip toolstrip)
        {
            foreach (ToolStripItem item in toolstrip.Items)
            {
                item.Visible = false;
            }
        }
        private void ShowAllChildren(ToolStrip toolstrip)
        {
            foreach (ToolStripItem item in toolstrip.Items)
            {
                item.Visible = true;
            }
        }


        public CubedDesigner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Startup order matters. The form is hidden while it is built. Saved servers are restored
        /// behind the splash screen. The waiting animation item is created. Then the form is shown
        /// in its saved window state.
        /// </summary>
        private void CubedDesigner_Load(object sender, EventArgs e)
        {
            //HIDE THE FORM FROM DISPLAY
            this.Hide();
            //ENSURE WE ARE IN NORMAL STATE BEFORE WE CHANGE THINGS!
            WindowState = FormWindowState.Normal;

            //SETUP CURRENT USER
            _currentuser = Environment.UserDomainName + "\\" + Environment.UserName;

            //BUILD TITLE TEXT
            _titletext = "Cubed Designer " + Information.ReleaseHeader + " (" + Information.ReleaseDetails + ") [" + _currentuser + "]";

            //SETUP TITLE BAR
            Text = _titletext;

            //SETUP VERSION INFORMATION
            VersionHeader.Text = Information.ReleaseHeader;
            VersionDetails.Text = Information.ReleaseDetails + " (" + Information.TrueVersion + ")";

            //CUSTOMISE INITIAL SCREEN
            for (int actionloop = 0; actionloop < ServerActionsStrip.Items.Count; actionloop++)
            {
                ServerActionsStrip.Items[actionloop].Enabled = false;
            }
            CustomiseScreen();
            AddNewServerButton.Enabled = true;
            CubedRibbon.CurrentTabPage = ServerTabPage;

            //CREATE SPLASH SCREEN
            DesignerSplash splashScreen = new DesignerSplash();
            // Refresh paints the splash and the form at once, because the UI thread is about to be
            // busy.
            splashScreen.Show();
            splashScreen.Refresh();
            Refresh();
            //WAIT AROUND FOR SOME TIME
            DateTime starttime = DateTime.Now;

            //LOAD SETTINGS
            LoadFromSettings();

            // The wait spins on the UI thread until 3 seconds have passed since starttime.
            do
            {
            }
            while (DateTime.Now < starttime.AddSeconds(3));
            splashScreen.Close();

            CustomiseScreen();

            // The animation image is added to the status strip here, and its index is kept for
            // HideWaitingAnimation. HideWaitingAnimation must only run once WaitingAnimationIndex
            // is set to this item's position.
            WaitingAnimation = ActionStatus.Items.Add(Properties.Resources.WaitingAnimation_16);
            WaitingAnimationIndex = ActionStatus.Items.IndexOf(WaitingAnimation);

            HideWaitingAnimation();

            // Runs the selection-change handler by hand, because no selection event has fired for
            // the restored list yet.
            ServerList_SelectedIndexChanged(this, new EventArgs());

            //SHOW THING ON SCREEN
            Show();
            // Resets to Normal before applying the saved state, so the saved maximised flag
            // decides the final window state.
            WindowState = FormWindowState.Normal;
            if (DesignerSettingsManager.Settings.WindowMaximised == true)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;
            }
        }

        private void LoadFromSettings()
        {
            //SET CURSOR TO WAIT
            Cursor = Cursors.WaitCursor;
            // Applies the saved maximised state while the form is still hidden. The load handler
            // applies it again after Show.
            if (DesignerSettingsManager.Settings.WindowMaximised == true)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;
            }

            //GET CONNECTED SERVERS
            int connectionerrors = 0;
            // Walks the saved servers from last to first, because a failed server is removed with
            // RemoveAt. Going backwards means removal only shifts entries already visited. With 3
            // servers and index 1 failing, the old index 2 moves to 1, which has already been
            // handled.
            for (int serverloop = DesignerSettingsManager.Settings.ConnectedServers.Count - 1; serverloop > -1; serverloop--)
            {
                // Any exception while connecting counts as a failure. The server is dropped from
                // the saved settings and is not shown in the list.
                try
                {
                    //CHECK CONNECTION ON SERVER
                    CheckConnection(DesignerSettingsManager.Settings.ConnectedServers[serverloop], false);

                    //ADD SERVER TO LIST IF WE CAN CONNECT :)
                    ListViewItem serveritem = new ListViewItem(DesignerSettingsManager.Settings.ConnectedServers[serverloop].EndPoint.Server, 5);
                    if (!ServerList.Items.Contains(serveritem))
                    {
                        ServerList.Items.Add(serveritem);
                    }
                }
                catch
                {
                    connectionerrors = connectionerrors + 1;
                    //WE COULD NOT CONNECT - SO DELETE IT!
                    DesignerSettingsManager.Settings.ConnectedServers.RemoveAt(serverloop);
                }
            }

            //SET CURSOR TO DEFAULT
            Cursor = Cursors.Default;

            // Failures are reported once, as a total, after all servers have been tried, rather
            // than once per server.
            if (connectionerrors > 0)
            {
                ShowError(connectionerrors.ToString() + " of your previous server connections were unable to be restored.");
            }
        }

        /// <summary>
        /// Creates a fresh AddNewServer control around an empty ConnectedServer and docks it into
        /// ActionPanel. The screen is customised after CurrentAction is set, so the Save and Cancel
        /// buttons match.
        /// </summary>
        private void AddNewServerButton_Click(object sender, EventArgs e)
        {
            //ADD THE ADD NEW SERVER CONTROL TO RUN THE SCREEN
            CurrentAction = CurrentActions.AddNewServer;
            newservercontrol = new AddNewServer(new ConnectedServer());
            newservercontrol.Dock = DockStyle.Fill;
            ActionPanel.Controls.Add(newservercontrol);
            CustomiseScreen();
        }
        /// <summary>
        /// Only the first selected item is used. The saved server is matched by name without regard
        /// to case.
        /// </summary>
        private void RemoveServerButton_Click(object sender, EventArgs e)
        {
            //GET TEH SELECTED ITEMS
            if (ServerList.SelectedItems.Count > 0)
            {
                //CHECK IF WE HAVE THIS IN OUR COLLECTION
                if (DesignerSettingsManager.Settings.ConnectedServers.Exists(thisserver => thisserver.EndPoint.Server.ToUpper() == ServerList.SelectedItems[0].Text.ToUpper()))
                {
                    // Removes the first saved server whose name matches, ignoring case.
                    DesignerSettingsManager.Settings.ConnectedServers.RemoveAt(DesignerSettingsManager.Settings.ConnectedServers.FindIndex(thisserver => thisserver.EndPoint.Server.ToUpper() == ServerList.SelectedItems[0].Text.ToUpper()));
                }
                // The list item is removed even when no saved server matched it.
                ServerList.Items.Remove(ServerList.SelectedItems[0]);
            }
        }
        /// <summary>
        /// Shows the general settings of the selected server. CheckConnection runs outside the try
        /// block, so a connection error raised there is not caught by the CubeConnectionException
        /// handler below.
        /// </summary>
        private void GeneralServerSettingsButton_Click(object sender, EventArgs e)
        {
            //GET THE SELECTED ITEMS
            if (ServerList.SelectedItems.Count > 0)
            {
                if (ServerList.SelectedItems[0].Text != string.Empty)
                {
                    // The status text is set before the blocking connect, and Refresh paints it,
                    // because the UI thread does not repaint while it waits on the server.
                    ActionStatusText = "Retrieving general settings from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        CurrentAction = CurrentActions.ConfigureServer;
                        // VERIFY THE SETTINGS ARE OK
                        if (_connection.Administration.Settings.EndPoints.Count < 1)
                        {
                            _connection.Administration.Settings.EndPoints.Add(new ServiceEndPoint());
                        }
                        // The first endpoint is the only one passed to the control. Any further
                        // endpoints are not shown.
                        serversettings = new ManageServerSettings(ServerList.SelectedItems[0].Text,
                            _connection.Administration.Settings.StructuresTableName,
                            _connection.Administration.Settings.DataTablePrefix,
                            _connection.Administration.Settings.LogLevel,
                            _connection.Administration.Settings.LogDirectory,
                            _connection.Administration.Settings.SMTPServer,
                            _connection.Administration.Settings.SMTPPort,
                            _connection.Administration.Settings.SMTPSSL,
                            _connection.Administration.Settings.SMTPAuthenticated,
                            _connection.Administration.Settings.SMTPUser,
                            _connection.Administration.Settings.SMTPPassword,
                            _connection.Administration.Settings.EndPoints[0].EndpointType,
                            _connection.Administration.Settings.EndPoints[0].Server,
                            _connection.Administration.Settings.EndPoints[0].Port,
                            _connection.Administration.Settings.EndPoints[0].IntegratedAuthentication,
                            _connection.Administration.Settings.EndPoints[0].CertificateFileName,
                            _connection.Administration.Settings.EndPoints[0].CertificatePassword,
                            _connection.Administration.Settings.EndPoints[0].CertificateDNS,
                            _connection.Administration.Settings.MaxMemory,
                            _connection.Administration.Settings.AddInsDirectory);
                        serversettings.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(serversettings);
                        // The status text and the cursor are reset only after the control is
                        // docked. On failure the catch block resets them instead.
                        ActionStatusText = "Settings Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    catch (CubeConnectionException connectex)
                    {
                        ShowError("Could not connect to the specified server. " + connectex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving general settings failed.";
                    }
                }
            }
        }
        /// <summary>
        /// Loads the root users of the connected server into ManageRootUsers.
        /// </summary>
        private void RootUsersButton_Click(object sender, EventArgs e)
        {
            //GET THE SELECTED ITEMS
            if (ServerList.SelectedItems.Count > 0)
            {
                if (ServerList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Retrieving root users from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        CurrentAction = CurrentActions.ManageRootUsers;
                        rootusers = new ManageRootUsers(_connection.Administration.Settings.RootUsers);
                        // Subscribed so that selection changes can update the Remove button, which
                        // CustomiseScreen shows only while a user is selected.
                        rootusers.CurrentRootUsers.SelectedIndexChanged += CurrentRootUsers_SelectedIndexChanged;
                        rootusers.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(rootusers);
                        ActionStatusText = "Root Users Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    catch (CubeConnectionException connectex)
                    {
                        ShowError("Could not connect to the specified server. " + connectex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving root users failed.";
                    }
                }
            }
        }
        /// <summary>
        /// Loads the storage provider settings. This uses the same pattern as the other handlers:
        /// status text, then connect, then dock the control, then customise the screen.
        /// </summary>
        private void StorageProviderButton_Click(object sender, EventArgs e)
        {
            //GET THE SELECTED ITEMS
            if (ServerList.SelectedItems.Count > 0)
            {
                if (ServerList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Retrieving current storage provider settings from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        CurrentAction = CurrentActions.StorageProviders;
                        storageprovidersettings = new StorageProviderSettings(_connection.Administration.Settings.StorageProvider);
                        storageprovidersettings.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(storageprovidersettings);
                        ActionStatusText = "Current Storage Provider Settings Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    catch (CubeConnectionException connectex)
                    {
                        ShowError("Could not connect to the specified server. " + connectex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving current storage provider settings failed.";
                    }
                }
            }
        }
        /// <summary>
        /// Loads the available functions into FunctionSettings.
        /// </summary>
        private void FunctionsButton_Click(object sender, EventArgs e)
        {
            //GET THE SELECTED ITEMS
            if (ServerList.SelectedItems.Count > 0)
            {
                if (ServerList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Retrieving current available function settings from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        CurrentAction = CurrentActions.Functions;
                        functionsettings = new FunctionSettings(_connection.Administration.Settings.Functions);
                        // Subscribed so that selection changes can update the Remove button, which
                        // is visible only while a function is selected.
                        functionsettings.CurrentFunctionsGrid.SelectionChanged += CurrentFunctionsGrid_SelectionChanged;
                        functionsettings.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(functionsettings);
                        ActionStatusText = "Current Available Function Settings Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    catch (CubeConnectionException connectex)
                    {
                        ShowError("Could not connect to the specified server. " + connectex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving current available function settings failed.";
                    }
                }
            }
        }
        /// <summary>
        /// Loads the available query parsers into ParserSettings.
        /// </summary>
        private void ParsersButton_Click(object sender, EventArgs e)
        {
            //GET THE SELECTED ITEMS
            if (ServerList.SelectedItems.Count > 0)
            {
                if (ServerList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Retrieving current available parser settings from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        CurrentAction = CurrentActions.QueryParsers;
                        parsersettings = new ParserSettings(_connection.Administration.Settings.Parsers);
                        // Subscribed so that selection changes can update the Remove button, which
                        // is visible only while a parser is selected.
                        parsersettings.CurrentParsersGrid.SelectionChanged += CurrentParsersGrid_SelectionChanged;
                        parsersettings.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(parsersettings);
                        ActionStatusText = "Current Available Parser Settings Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    catch (CubeConnectionException connectex)
                    {
                        ShowError("Could not connect to the specified server. " + connectex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving current available parser settings failed.";
                    }
                }
            }
        }
        /// <summary>
        /// Builds the consolidations view from the cube headers, the settings and the live
        /// connection. The control is given the shared connection, so closing or replacing
        /// _connection affects it.
        /// </summary>
        private void ConsolidationsButton_Click(object sender, EventArgs e)
        {
            //GET THE SELECTED ITEMS
            if (ServerList.SelectedItems.Count > 0)
            {
                if (ServerList.SelectedItems[0].Text != string.Empty)
                {
                    ActionStatusText = "Retrieving current consolidation information from server...";
                    ShowStatusText();
                    CustomiseScreen();
                    ShowWaitingAnimation();
                    Refresh();
                    try
                    {
                        CheckConnection(_connectedserver, false);
                        CurrentAction = CurrentActions.Consolidations;
                        activeconsolidations = new ActiveConsolidations(_connection.Administration.CubeHeaders, _connection.Administration.Settings, _connection);
                        activeconsolidations.Dock = DockStyle.Fill;
                        ActionPanel.Controls.Add(activeconsolidations);
                        ActionStatusText = "Current Available Consolidation Information Loaded.";
                        HideWaitingAnimation();
                        CustomiseScreen();
                    }
                    catch (CubeConnectionException connectex)
                    {
                        ShowError("Could not connect to the specified server. " + connectex.ToString());
                        HideWaitingAnimation();
                        ActionStatusText = "Retrieving current available consolidation information failed.";
                    }
                }
            }
        }
    }
}
