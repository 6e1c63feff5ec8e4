using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using Obdetec.Cubed.AddIns;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    /// <summary>
    /// Configuration for MySQL Connector.
    /// </summary>
    [XmlRoot("MySQLConfiguration")]
    public class MySQLConfiguration : CubedDatabaseConnectorConfiguration
    {
        protected System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.GroupBox SettingsBox;
        private System.Windows.Forms.TextBox DatabaseServer;
        private System.Windows.Forms.Label ServerLabel;
        private System.Windows.Forms.TextBox Database;
        private System.Windows.Forms.Label DatabaseLabel;
        private System.Windows.Forms.TextBox UserID;
        private System.Windows.Forms.Label UserIDLabel;
        private System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.Label PasswordLabel;

        /// <summary>
        /// Creates and lays out the controls of the configuration panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.SettingsBox = new System.Windows.Forms.GroupBox();
            this.DatabaseServer = new System.Windows.Forms.TextBox();
            this.ServerLabel = new System.Windows.Forms.Label();
            this.Database = new System.Windows.Forms.TextBox();
            this.DatabaseLabel = new System.Windows.Forms.Label();
            this.UserID = new System.Windows.Forms.TextBox();
            this.UserIDLabel = new System.Windows.Forms.Label();
            this.Password = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.SettingsBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(3, 3);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "MySQL";
            // 
            // SettingsBox
            // 
            this.SettingsBox.Controls.Add(this.DatabaseServer);
            this.SettingsBox.Controls.Add(this.ServerLabel);
            this.SettingsBox.Controls.Add(this.Database);
            this.SettingsBox.Controls.Add(this.DatabaseLabel);
            this.SettingsBox.Controls.Add(this.UserID);
            this.SettingsBox.Controls.Add(this.UserIDLabel);
            this.SettingsBox.Controls.Add(this.Password);
            this.SettingsBox.Controls.Add(this.PasswordLabel);
            this.SettingsBox.Location = new System.Drawing.Point(3, 30);
            this.SettingsBox.Name = "SettingsBox";
            this.SettingsBox.Size = new System.Drawing.Size(552, 110);
            this.SettingsBox.TabIndex = 1;
            this.SettingsBox.TabStop = false;
            this.SettingsBox.Text = "Settings";
            // 
            // ServerLabel, DatabaseServer
            // 
            this.ServerLabel.AutoSize = true;
            this.ServerLabel.Location = new System.Drawing.Point(6, 17);
            this.ServerLabel.Name = "ServerLabel";
            this.ServerLabel.Text = "Database Server";
            this.DatabaseServer.Location = new System.Drawing.Point(9, 33);
            this.DatabaseServer.Name = "DatabaseServer";
            this.DatabaseServer.Size = new System.Drawing.Size(266, 21);
            this.DatabaseServer.TabIndex = 2;
            this.DatabaseServer.TextChanged += new System.EventHandler(this.DatabaseServer_TextChanged);
            // 
            // DatabaseLabel, Database
            // 
            this.DatabaseLabel.AutoSize = true;
            this.DatabaseLabel.Location = new System.Drawing.Point(284, 17);
            this.DatabaseLabel.Name = "DatabaseLabel";
            this.DatabaseLabel.Text = "Database";
            this.Database.Location = new System.Drawing.Point(287, 33);
            this.Database.Name = "Database";
            this.Database.Size = new System.Drawing.Size(259, 21);
            this.Database.TabIndex = 3;
            this.Database.TextChanged += new System.EventHandler(this.Database_TextChanged);
            // 
            // UserIDLabel, UserID
            // 
            this.UserIDLabel.AutoSize = true;
            this.UserIDLabel.Location = new System.Drawing.Point(6, 60);
            this.UserIDLabel.Name = "UserIDLabel";
            this.UserIDLabel.Text = "User ID";
            this.UserID.Location = new System.Drawing.Point(9, 76);
            this.UserID.Name = "UserID";
            this.UserID.Size = new System.Drawing.Size(266, 21);
            this.UserID.TabIndex = 4;
            this.UserID.TextChanged += new System.EventHandler(this.UserID_TextChanged);
            // 
            // PasswordLabel, Password
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(284, 60);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Text = "Password";
            this.Password.Location = new System.Drawing.Point(287, 76);
            this.Password.Name = "Password";
            this.Password.Size = new System.Drawing.Size(259, 21);
            this.Password.TabIndex = 5;
            this.Password.UseSystemPasswordChar = true;
            this.Password.TextChanged += new System.EventHandler(this.Password_TextChanged);
            // 
            // MySQLConfiguration
            // 
            this.Controls.Add(this.SettingsBox);
            this.Controls.Add(this.HeaderLabel);
            this.Name = "MySQLConfiguration";
            this.Size = new System.Drawing.Size(565, 145);
            this.SettingsBox.ResumeLayout(false);
            this.SettingsBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// While true, the change handlers leave the properties alone, so filling the boxes does
        /// not write back into them.
        /// </summary>
        private bool screenupdating = true;

        private MySQLProperties _properties;

        #region Constructors
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public MySQLConfiguration()
        {
            InitializeComponent();
            _properties = new MySQLProperties();
            UpdateScreen();
        }
        #endregion

        #region Populate Screen
        /// <summary>
        /// Used to populate the fields on screen with the relevant values.
        /// </summary>
        private void UpdateScreen()
        {
            screenupdating = true;
            DatabaseServer.Text = _properties.Server;
            Database.Text = _properties.Database;
            UserID.Text = _properties.UserID;
            Password.Text = _properties.Password;
            screenupdating = false;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The GUID of the database, the same as the MySQL connector's.
        /// </summary>
        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("{85ae9ba4-27ff-4782-bcbd-4ba79cc2fad2}"); }
        }

        /// <summary>
        /// The human readable name of the database.
        /// </summary>
        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "MySQL 5"; }
        }

        /// <summary>
        /// Returns the current version of the configuration.
        /// </summary>
        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1D; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Parses the configuration string written by ReadConfiguration:
        /// Database;Password;Server;UserID, the order the MySQL connector reads.
        /// </summary>
        /// <param name="configurationstring">Configuration string that denotes the connection for the database.</param>
        /// <returns>True if the parse is successful, else false.</returns>
        public override bool WriteConfiguration(string configurationstring)
        {
            string[] _splitvalues = configurationstring.Split(';');
            if (_splitvalues.Length < 4)
                return false;

            _properties.Database = _splitvalues[0];
            // A password may hold ';': the parts between the fields before and after it are all its own.
            _properties.Password = string.Join(";", _splitvalues, 1, _splitvalues.Length - 3);
            _properties.Server = _splitvalues[_splitvalues.Length - 2];
            _properties.UserID = _splitvalues[_splitvalues.Length - 1];
            UpdateScreen();
            return true;
        }

        /// <summary>
        /// Writes the properties as Database;Password;Server;UserID.
        /// </summary>
        /// <returns>Connection String.</returns>
        public override string ReadConfiguration()
        {
            return _properties.Database + ";" + _properties.Password + ";" + _properties.Server + ";" + _properties.UserID;
        }

        /// <summary>
        /// Used to update the configuration from an old version to the latest version.
        /// </summary>
        /// <param name="currentconfiguration">The current configuration string.</param>
        /// <param name="configurationversion">The version of the configuration.</param>
        /// <returns>The new configuration if upgraded.</returns>
        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            return currentconfiguration;
        }
        #endregion

        #region Event Handling
        private void DatabaseServer_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
                _properties.Server = DatabaseServer.Text;
        }

        private void Database_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
                _properties.Database = Database.Text;
        }

        private void UserID_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
                _properties.UserID = UserID.Text;
        }

        private void Password_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
                _properties.Password = Password.Text;
        }
        #endregion
    }
}
