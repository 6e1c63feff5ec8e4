/*
 * Provides a Windows Forms panel for editing SQL Server connection settings, and converts those
 * settings to and from one semicolon-separated string. The controls and a SQLServerProperties
 * instance are kept in step both ways: UpdateScreen copies the properties into the controls, and
 * the CheckedChanged and TextChanged handlers copy user edits back into the properties. The shared
 * screenupdating flag stops the handlers from writing back while UpdateScreen or construction
 * fills the controls. WriteConfiguration parses a string into the properties and refreshes the
 * screen, and ReadConfiguration builds the string in the same field order.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    /// <summary>
    /// Configuration for SQL Server Connector.
    /// </summary>
    [XmlRoot("SQLServerConfiguration")]
    public class SQLServerConfiguration : CubedDatabaseConnectorConfiguration
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.Label HeaderVersionLabel;
        private System.Windows.Forms.Label HeaderDatabaseCopyright;
        private System.Windows.Forms.Label HeaderAddInCopyright;
        private System.Windows.Forms.GroupBox SettingsBox;
        /// <summary>
        /// Starts checked and shares SettingsBox with IntegratedButton, so checking either one
        /// unchecks the other and both raise CheckedChanged.
        /// </summary>
        private System.Windows.Forms.RadioButton SQLServerButton;
        private System.Windows.Forms.RadioButton IntegratedButton;
        private System.Windows.Forms.Label AuthenticationModeLabel;
        /// <summary>
        /// Masked input; its value is written to the properties only while SQL Server
        /// authentication is selected.
        /// </summary>
        private System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox UserID;
        private System.Windows.Forms.Label UserIDLabel;
        private System.Windows.Forms.TextBox Database;
        private System.Windows.Forms.Label DatabaseLabel;
        private System.Windows.Forms.TextBox DatabaseInstance;
        private System.Windows.Forms.Label InstanceLabel;
        private System.Windows.Forms.TextBox DatabaseServer;
        private System.Windows.Forms.Label ServerLabel;

        /// <summary>
        /// Overriding the default dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, if there is one, before the base control is
            // disposed.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the configuration panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.HeaderVersionLabel = new System.Windows.Forms.Label();
            this.HeaderDatabaseCopyright = new System.Windows.Forms.Label();
            this.HeaderAddInCopyright = new System.Windows.Forms.Label();
            this.SettingsBox = new System.Windows.Forms.GroupBox();
            this.Password = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.UserID = new System.Windows.Forms.TextBox();
            this.UserIDLabel = new System.Windows.Forms.Label();
            this.Database = new System.Windows.Forms.TextBox();
            this.DatabaseLabel = new System.Windows.Forms.Label();
            this.DatabaseInstance = new System.Windows.Forms.TextBox();
            this.InstanceLabel = new System.Windows.Forms.Label();
            this.DatabaseServer = new System.Windows.Forms.TextBox();
            this.ServerLabel = new System.Windows.Forms.Label();
            this.SQLServerButton = new System.Windows.Forms.RadioButton();
            this.IntegratedButton = new System.Windows.Forms.RadioButton();
            this.AuthenticationModeLabel = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SettingsBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            // The logo came from a .resx that the tree does not hold, so the box stays empty.
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(252, 112);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(261, 3);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(211, 18);
            this.HeaderLabel.TabIndex = 1;
            this.HeaderLabel.Text = "SQL Server 2000/2005";
            // 
            // HeaderVersionLabel
            // 
            this.HeaderVersionLabel.AutoSize = true;
            this.HeaderVersionLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderVersionLabel.Location = new System.Drawing.Point(261, 21);
            this.HeaderVersionLabel.Name = "HeaderVersionLabel";
            this.HeaderVersionLabel.Size = new System.Drawing.Size(90, 16);
            this.HeaderVersionLabel.TabIndex = 2;
            this.HeaderVersionLabel.Text = "Version 1.0";
            // 
            // HeaderDatabaseCopyright
            // 
            this.HeaderDatabaseCopyright.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderDatabaseCopyright.Location = new System.Drawing.Point(261, 37);
            this.HeaderDatabaseCopyright.Name = "HeaderDatabaseCopyright";
            this.HeaderDatabaseCopyright.Size = new System.Drawing.Size(294, 36);
            this.HeaderDatabaseCopyright.TabIndex = 3;
            this.HeaderDatabaseCopyright.Text = "SQL Server Copyright © 2007 Microsoft Corporation, All Rights Reserved";
            // 
            // HeaderAddInCopyright
            // 
            this.HeaderAddInCopyright.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderAddInCopyright.Location = new System.Drawing.Point(261, 73);
            this.HeaderAddInCopyright.Name = "HeaderAddInCopyright";
            this.HeaderAddInCopyright.Size = new System.Drawing.Size(294, 54);
            this.HeaderAddInCopyright.TabIndex = 4;
            this.HeaderAddInCopyright.Text = "This Add In Copyright © 2007 Example Vendor and Jane Doe, All Rights Reserve" +
                "d";
            // 
            // SettingsBox
            // 
            this.SettingsBox.Controls.Add(this.Password);
            this.SettingsBox.Controls.Add(this.PasswordLabel);
            this.SettingsBox.Controls.Add(this.UserID);
            this.SettingsBox.Controls.Add(this.UserIDLabel);
            this.SettingsBox.Controls.Add(this.Database);
            this.SettingsBox.Controls.Add(this.DatabaseLabel);
            this.SettingsBox.Controls.Add(this.DatabaseInstance);
            this.SettingsBox.Controls.Add(this.InstanceLabel);
            this.SettingsBox.Controls.Add(this.DatabaseServer);
            this.SettingsBox.Controls.Add(this.ServerLabel);
            this.SettingsBox.Controls.Add(this.SQLServerButton);
            this.SettingsBox.Controls.Add(this.IntegratedButton);
            this.SettingsBox.Controls.Add(this.AuthenticationModeLabel);
            this.SettingsBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SettingsBox.Location = new System.Drawing.Point(3, 121);
            this.SettingsBox.Name = "SettingsBox";
            this.SettingsBox.Size = new System.Drawing.Size(552, 179);
            this.SettingsBox.TabIndex = 5;
            this.SettingsBox.TabStop = false;
            this.SettingsBox.Text = "Settings";
            // 
            // Password
            // 
            this.Password.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Password.Location = new System.Drawing.Point(287, 150);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '*';
            this.Password.Size = new System.Drawing.Size(259, 21);
            this.Password.TabIndex = 15;
            this.Password.UseSystemPasswordChar = true;
            this.Password.TextChanged += new System.EventHandler(this.Password_TextChanged);
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PasswordLabel.Location = new System.Drawing.Point(284, 134);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(179, 13);
            this.PasswordLabel.TabIndex = 14;
            this.PasswordLabel.Text = "Password (blank if integrated)";
            // 
            // UserID
            // 
            this.UserID.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserID.Location = new System.Drawing.Point(9, 150);
            this.UserID.Name = "UserID";
            this.UserID.Size = new System.Drawing.Size(266, 21);
            this.UserID.TabIndex = 13;
            this.UserID.Text = "sa";
            this.UserID.TextChanged += new System.EventHandler(this.UserID_TextChanged);
            // 
            // UserIDLabel
            // 
            this.UserIDLabel.AutoSize = true;
            this.UserIDLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserIDLabel.Location = new System.Drawing.Point(6, 134);
            this.UserIDLabel.Name = "UserIDLabel";
            this.UserIDLabel.Size = new System.Drawing.Size(169, 13);
            this.UserIDLabel.TabIndex = 12;
            this.UserIDLabel.Text = "User ID (blank if integrated)";
            // 
            // Database
            // 
            this.Database.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Database.Location = new System.Drawing.Point(9, 111);
            this.Database.Name = "Database";
            this.Database.Size = new System.Drawing.Size(266, 21);
            this.Database.TabIndex = 11;
            this.Database.Text = "AdventureWorks";
            this.Database.TextChanged += new System.EventHandler(this.Database_TextChanged);
            // 
            // DatabaseLabel
            // 
            this.DatabaseLabel.AutoSize = true;
            this.DatabaseLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DatabaseLabel.Location = new System.Drawing.Point(6, 95);
            this.DatabaseLabel.Name = "DatabaseLabel";
            this.DatabaseLabel.Size = new System.Drawing.Size(61, 13);
            this.DatabaseLabel.TabIndex = 10;
            this.DatabaseLabel.Text = "Database";
            // 
            // DatabaseInstance
            // 
            this.DatabaseInstance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DatabaseInstance.Location = new System.Drawing.Point(287, 71);
            this.DatabaseInstance.Name = "DatabaseInstance";
            this.DatabaseInstance.Size = new System.Drawing.Size(259, 21);
            this.DatabaseInstance.TabIndex = 9;
            this.DatabaseInstance.TextChanged += new System.EventHandler(this.DatabaseInstance_TextChanged);
            // 
            // InstanceLabel
            // 
            this.InstanceLabel.AutoSize = true;
            this.InstanceLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InstanceLabel.Location = new System.Drawing.Point(284, 55);
            this.InstanceLabel.Name = "InstanceLabel";
            this.InstanceLabel.Size = new System.Drawing.Size(166, 13);
            this.InstanceLabel.TabIndex = 8;
            this.InstanceLabel.Text = "Instance (blank for Default)";
            // 
            // DatabaseServer
            // 
            this.DatabaseServer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DatabaseServer.Location = new System.Drawing.Point(9, 71);
            this.DatabaseServer.Name = "DatabaseServer";
            this.DatabaseServer.Size = new System.Drawing.Size(266, 21);
            this.DatabaseServer.TabIndex = 7;
            this.DatabaseServer.Text = "Localhost";
            this.DatabaseServer.TextChanged += new System.EventHandler(this.DatabaseServer_TextChanged);
            // 
            // ServerLabel
            // 
            this.ServerLabel.AutoSize = true;
            this.ServerLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ServerLabel.Location = new System.Drawing.Point(6, 55);
            this.ServerLabel.Name = "ServerLabel";
            this.ServerLabel.Size = new System.Drawing.Size(104, 13);
            this.ServerLabel.TabIndex = 6;
            this.ServerLabel.Text = "Database Server";
            // 
            // SQLServerButton
            // 
            this.SQLServerButton.AutoSize = true;
            this.SQLServerButton.Checked = true;
            this.SQLServerButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SQLServerButton.Location = new System.Drawing.Point(185, 33);
            this.SQLServerButton.Name = "SQLServerButton";
            this.SQLServerButton.Size = new System.Drawing.Size(176, 17);
            this.SQLServerButton.TabIndex = 5;
            this.SQLServerButton.TabStop = true;
            this.SQLServerButton.Text = "SQL Server Authentication";
            this.SQLServerButton.UseVisualStyleBackColor = true;
            this.SQLServerButton.CheckedChanged += new System.EventHandler(this.SQLServerButton_CheckedChanged);
            // 
            // IntegratedButton
            // 
            this.IntegratedButton.AutoSize = true;
            this.IntegratedButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IntegratedButton.Location = new System.Drawing.Point(9, 33);
            this.IntegratedButton.Name = "IntegratedButton";
            this.IntegratedButton.Size = new System.Drawing.Size(170, 17);
            this.IntegratedButton.TabIndex = 4;
            this.IntegratedButton.Text = "Integrated Authentication";
            this.IntegratedButton.UseVisualStyleBackColor = true;
            this.IntegratedButton.CheckedChanged += new System.EventHandler(this.IntegratedButton_CheckedChanged);
            // 
            // AuthenticationModeLabel
            // 
            this.AuthenticationModeLabel.AutoSize = true;
            this.AuthenticationModeLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AuthenticationModeLabel.Location = new System.Drawing.Point(6, 17);
            this.AuthenticationModeLabel.Name = "AuthenticationModeLabel";
            this.AuthenticationModeLabel.Size = new System.Drawing.Size(122, 13);
            this.AuthenticationModeLabel.TabIndex = 3;
            this.AuthenticationModeLabel.Text = "Authentication Mode";
            // 
            // SQLServerConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SettingsBox);
            this.Controls.Add(this.HeaderAddInCopyright);
            this.Controls.Add(this.HeaderDatabaseCopyright);
            this.Controls.Add(this.HeaderVersionLabel);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.pictureBox1);
            this.Name = "SQLServerConfiguration";
            this.Size = new System.Drawing.Size(565, 305);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.SettingsBox.ResumeLayout(false);
            this.SettingsBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Boolean used to handle screen updates to avoid updating more than once when loading.
        /// </summary>
        private bool screenupdating = true;

        /// <summary>
        /// Instance of SQL Server properties.
        /// </summary>
        private SQLServerProperties _properties;

        #region Constructors
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public SQLServerConfiguration()
        {
            // Field initialisers run before this body, so screenupdating is already true and the
            // handlers ignore any events raised while InitializeComponent sets up the controls.
            InitializeComponent();
            // The properties object has to exist before UpdateScreen reads from it.
            _properties = new SQLServerProperties();
            // Passes no configuration text and version 1, which matches CurrentVersion.
            InitialiseProperties(String.Empty, 1D);
            UpdateScreen();
        }

        /// <summary>
        /// Configuration Constructor.
        /// </summary>
        /// <param name="configurationxml">The XML containing the configuration.</param>
        /// <param name="configurationversion">The version number of the configuration.</param>
        public SQLServerConfiguration(string configurationxml, double configurationversion)
        {
            InitializeComponent();
            _properties = new SQLServerProperties();
            // The caller's XML and version are passed on unchanged; UpdateScreen then shows
            // whatever values the properties hold.
            InitialiseProperties(configurationxml, configurationversion);
            UpdateScreen();
        }
        #endregion

        #region Populate Screen
        /// <summary>
        /// Used to populate the fields on screen with the relevant values.
        /// </summary>
        private void UpdateScreen()
        {
            // Raising the flag makes every handler ignore the events fired by the assignments
            // below, so filling the controls never writes back into _properties.
            screenupdating = true;
            if (_properties.AuthenticationMode == AuthenticationModes.Integrated)
            {
                IntegratedButton.Checked = true;
            }
            else
            {
                SQLServerButton.Checked = true;
            }
            DatabaseServer.Text = _properties.Server;
            DatabaseInstance.Text = _properties.Instance;
            Database.Text = _properties.Database;
            // In integrated mode the user and password boxes keep whatever they already show.
            if (_properties.AuthenticationMode != AuthenticationModes.Integrated)
            {
                UserID.Text = _properties.UserID;
                Password.Text = _properties.Password;
            }
            // From here on, user edits flow back into _properties through the handlers.
            screenupdating = false;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The GUID of the database.
        /// </summary>
        [XmlElement("ID")]
        public override Guid ID
        {
            // A fixed GUID, the same on every call, identifying this connector.
            get { return new Guid("E9ED3FC3-BE76-4de3-9022-67F766800509"); }
        }

        /// <summary>
        /// The human readable name of the database.
        /// </summary>
        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "SQL Server 2000/2005"; }
        }

        /// <summary>
        /// Returns the current version of the configuration.
        /// </summary>
        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            // Kept at 1; the default constructor passes the same value.
            get { return 1D; }
        }

        /// <summary>
        /// Public properties class.
        /// </summary>
        public SQLServerProperties Properties
        {
            get { return _properties; }
            // Assigning a new object does not refresh the controls; they show it only after
            // UpdateScreen runs, as in WriteConfiguration.
            set { _properties = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Parses the incoming configuration string into separate properties.
        /// </summary>
        /// <param name="configurationstring">Configuration string that denotes the connection for the database.</param>
        /// <returns>True if the parse is successful, else false.</returns>
        public override bool WriteConfiguration(string configurationstring)
        {
            // A null string throws here on Length; an empty one returns false.
            if (configurationstring.Length > 0)
            {
                // ReadConfiguration writes the values with no escaping; a ';' in the password
                // gives more than six parts, and those between the instance and the server are
                // the password's.
                string[] _splitvalues = configurationstring.Split(';');
                // Six fields are the minimum: mode, database, instance, password, server and user
                // ID, in the order ReadConfiguration writes them.
                if (_splitvalues.Length >= 6)
                {
                    // Enum.Parse is case-sensitive here and throws for a name that
                    // AuthenticationModes lacks, so a bad first field raises an exception rather
                    // than returning false.
                    _properties.AuthenticationMode = (AuthenticationModes)Enum.Parse(typeof(AuthenticationModes), _splitvalues[0]);
                    _properties.Database = _splitvalues[1];
                    _properties.Instance = _splitvalues[2];
                    // The password spans part 3 up to the third-from-last part, a count of length
                    // minus 5. For "Authenticated;db;inst;pa;ss;srv;sa" there are seven parts, so
                    // two are joined to give "pa;ss", Server is part 5 "srv" and UserID is part 6
                    // "sa". With exactly six parts the count is 1 and only part 3 is taken.
                    _properties.Password = string.Join(";", _splitvalues, 3, _splitvalues.Length - 5);
                    _properties.Server = _splitvalues[_splitvalues.Length - 2];
                    _properties.UserID = _splitvalues[_splitvalues.Length - 1];

                    // Runs with screenupdating raised, so refreshing the controls does not feed
                    // the same values back through the handlers.
                    UpdateScreen();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads an object and converts it to a string.
        /// </summary>
        /// <returns>Connection String.</returns>
        public override string ReadConfiguration()
        {
            // The field order must stay in step with the indices WriteConfiguration reads back.
            return _properties.AuthenticationMode.ToString() + ";" + _properties.Database + ";" + _properties.Instance + ";" + _properties.Password + ";" + _properties.Server + ";" + _properties.UserID;
        }

        /// <summary>
        /// Used to update the configuration from an old version to the latest version.
        /// </summary>
        /// <param name="currentconfiguration">The current configuration string.</param>
        /// <param name="configurationversion">The version of the configuration.</param>
        /// <returns>The new configuration if upgraded.</returns>
        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            // CurrentVersion is 1 and no conversion is done; the string comes back unchanged
            // whatever version is given.
            return currentconfiguration;
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Disables the UserId and Password boxes when Integrated Security.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Any relevant event arguments.</param>
        private void IntegratedButton_CheckedChanged(object sender, EventArgs e)
        {
            // Switching radio buttons raises CheckedChanged on both buttons. This handler and
            // SQLServerButton_CheckedChanged both test IntegratedButton.Checked, so the result is
            // the same whichever fires first.
            if (!screenupdating)
            {
                if (IntegratedButton.Checked)
                {
                    _properties.AuthenticationMode = AuthenticationModes.Integrated;
                    this.Password.Enabled = false;
                    this.PasswordLabel.Enabled = false;
                    // Clearing the boxes raises their TextChanged handlers, but those skip the
                    // write while IntegratedButton is checked, so the stored user ID and password
                    // keep their previous values.
                    this.Password.Text = String.Empty;
                    this.UserID.Enabled = false;
                    this.UserIDLabel.Enabled = false;
                    this.UserID.Text = String.Empty;
                }
                else
                {
                    _properties.AuthenticationMode = AuthenticationModes.Authenticated;
                    this.Password.Enabled = true;
                    this.PasswordLabel.Enabled = true;
                    // Because IntegratedButton is now unchecked, the TextChanged handlers copy
                    // these changes into _properties: a changed password becomes empty and the
                    // user ID becomes "sa". TextChanged fires only when the text actually differs,
                    // so an already empty password box leaves the stored password as it was.
                    this.Password.Text = String.Empty;
                    this.UserID.Enabled = true;
                    this.UserIDLabel.Enabled = true;
                    this.UserID.Text = "sa";
                }
            }
        }

        /// <summary>
        /// Disables the UserId and Password boxes when Integrated Security.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Any relevant event arguments.</param>
        private void SQLServerButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
            {
                // Tests IntegratedButton rather than this button, so the outcome matches
                // IntegratedButton_CheckedChanged for the same change.
                if (IntegratedButton.Checked)
                {
                    _properties.AuthenticationMode = AuthenticationModes.Integrated;
                    this.Password.Enabled = false;
                    this.PasswordLabel.Enabled = false;
                    this.Password.Text = String.Empty;
                    this.UserID.Enabled = false;
                    this.UserIDLabel.Enabled = false;
                    this.UserID.Text = String.Empty;
                }
                else
                {
                    _properties.AuthenticationMode = AuthenticationModes.Authenticated;
                    this.Password.Enabled = true;
                    this.PasswordLabel.Enabled = true;
                    this.Password.Text = String.Empty;
                    this.UserID.Enabled = true;
                    this.UserIDLabel.Enabled = true;
                    this.UserID.Text = "sa";
                }
            }
        }

        /// <summary>
        /// Sets the internal property value when the server field changes.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Any relevant event arguments.</param>
        private void DatabaseServer_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
            {
                // Only user edits reach here; the flag skips values placed by UpdateScreen.
                _properties.Server = DatabaseServer.Text;
            }
        }

        /// <summary>
        /// Sets the internal property value when the instance field changes.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Any relevant event arguments.</param>
        private void DatabaseInstance_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
            {
                // Same pattern as the server field: live edits update the stored instance
                // immediately, one keystroke at a time.
                _properties.Instance = DatabaseInstance.Text;
            }
        }

        /// <summary>
        /// Sets the internal property value when the database field changes.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Any relevant event arguments.</param>
        private void Database_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
            {
                // Same pattern as the server field, keeping the stored database name equal to the
                // box after each edit.
                _properties.Database = Database.Text;
            }
        }

        /// <summary>
        /// Sets the internal property value when the userid field changes.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Any relevant event arguments.</param>
        private void UserID_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
            {
                // While integrated mode is selected the stored user ID is not touched, including
                // when the radio handler clears the box.
                if (!IntegratedButton.Checked)
                {
                    _properties.UserID = UserID.Text;
                }
            }
        }

        /// <summary>
        /// Sets the internal property value when the password field changes.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Any relevant event arguments.</param>
        private void Password_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
            {
                // Same guard as for the user ID, so clearing the box on a switch to integrated
                // mode leaves the stored password unchanged.
                if (!IntegratedButton.Checked)
                {
                    _properties.Password = Password.Text;
                }
            }
        }
        #endregion

    }
}
