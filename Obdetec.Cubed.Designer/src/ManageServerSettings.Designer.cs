namespace Obdetec.Cubed.Designer
{
	partial class ManageServerSettings
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
			this.HeaderImage = new System.Windows.Forms.PictureBox();
			this.HeaderLabel = new System.Windows.Forms.Label();
			this.StructuresTableLabel = new System.Windows.Forms.Label();
			this.StructuresTable = new System.Windows.Forms.TextBox();
			this.DataTablePrefix = new System.Windows.Forms.TextBox();
			this.DataPrefixHeader = new System.Windows.Forms.Label();
			this.LoggingLevelHeader = new System.Windows.Forms.Label();
			this.LoggingLevel = new System.Windows.Forms.ComboBox();
			this.LogFileLocation = new System.Windows.Forms.TextBox();
			this.LogLocationLabel = new System.Windows.Forms.Label();
			this.LogDirectoryBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
			this.SMTPServer = new System.Windows.Forms.TextBox();
			this.SMTPServerLabel = new System.Windows.Forms.Label();
			this.SMTPPortLabel = new System.Windows.Forms.Label();
			this.SMTPAuthenticatedLabel = new System.Windows.Forms.Label();
			this.UseSSLLabel = new System.Windows.Forms.Label();
			this.SMTPPort = new System.Windows.Forms.NumericUpDown();
			this.UseAuthentication = new System.Windows.Forms.CheckBox();
			this.UseSSL = new System.Windows.Forms.CheckBox();
			this.SMTPUser = new System.Windows.Forms.TextBox();
			this.SMTPUserLabel = new System.Windows.Forms.Label();
			this.SMTPPassword = new System.Windows.Forms.TextBox();
			this.SMTPPasswordLabel = new System.Windows.Forms.Label();
			this.StructuresHeaderPicture = new System.Windows.Forms.PictureBox();
			this.LoggingPictureHeader = new System.Windows.Forms.PictureBox();
			this.MailPictureHeader = new System.Windows.Forms.PictureBox();
			this.TableSettingsHeaderLabel = new System.Windows.Forms.Label();
			this.LoggingHeaderLabel = new System.Windows.Forms.Label();
			this.EmailHeaderLabel = new System.Windows.Forms.Label();
			this.SecuritySettingsHeaderLabel = new System.Windows.Forms.Label();
			this.SecuritySettingsPictureHeader = new System.Windows.Forms.PictureBox();
			this.IntegratedSecurity = new System.Windows.Forms.CheckBox();
			this.EncryptionCertificatePassword = new System.Windows.Forms.TextBox();
			this.CertificatePasswordLabel = new System.Windows.Forms.Label();
			this.EncryptionCertificateDNS = new System.Windows.Forms.TextBox();
			this.CertificateDNSLabel = new System.Windows.Forms.Label();
			this.EncryptionCertificate = new System.Windows.Forms.TextBox();
			this.CertificateLabel = new System.Windows.Forms.Label();
			this.FindCertificateButton = new System.Windows.Forms.PictureBox();
			this.OpenCertificateDialog = new System.Windows.Forms.OpenFileDialog();
			this.BindingSettingsHeaderLabel = new System.Windows.Forms.Label();
			this.BindingSettingsPictureHeader = new System.Windows.Forms.PictureBox();
			this.EndPointType = new System.Windows.Forms.ComboBox();
			this.EndPointPortLabel = new System.Windows.Forms.Label();
			this.EndPointServerLabel = new System.Windows.Forms.Label();
			this.EndPointTypeLabel = new System.Windows.Forms.Label();
			this.EndPointServer = new System.Windows.Forms.TextBox();
			this.EndPointPort = new System.Windows.Forms.NumericUpDown();
			this.SystemSettingsLabel = new System.Windows.Forms.Label();
			this.SystemSettingsPictureHeader = new System.Windows.Forms.PictureBox();
			this.MaxMemory = new System.Windows.Forms.NumericUpDown();
			this.MaxMemoryLabel = new System.Windows.Forms.Label();
			this.AddInsLocationLabel = new System.Windows.Forms.Label();
			this.AddInsDirectory = new System.Windows.Forms.TextBox();
			this.FindAddInsButton = new System.Windows.Forms.PictureBox();
			this.AddInsDirectoryFinder = new System.Windows.Forms.FolderBrowserDialog();
			this.ChooseLogPathButton = new System.Windows.Forms.PictureBox();
			this.HeaderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SMTPPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.StructuresHeaderPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LoggingPictureHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MailPictureHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SecuritySettingsPictureHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FindCertificateButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BindingSettingsPictureHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EndPointPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SystemSettingsPictureHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChooseLogPathButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxMemory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FindAddInsButton)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.HeaderImage);
			this.HeaderPanel.Controls.Add(this.HeaderLabel);
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(604, 31);
			this.HeaderPanel.TabIndex = 0;
			// 
			// HeaderImage
			// 
			this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Settings_22;
			this.HeaderImage.Location = new System.Drawing.Point(578, 3);
			this.HeaderImage.Name = "HeaderImage";
			this.HeaderImage.Size = new System.Drawing.Size(23, 23);
			this.HeaderImage.TabIndex = 1;
			this.HeaderImage.TabStop = false;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.AutoSize = true;
			this.HeaderLabel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.HeaderLabel.Location = new System.Drawing.Point(3, 6);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(195, 19);
			this.HeaderLabel.TabIndex = 0;
			this.HeaderLabel.Text = "Manage Server settings for:";
			// 
			// StructuresTableLabel
			// 
			this.StructuresTableLabel.AutoSize = true;
			this.StructuresTableLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.StructuresTableLabel.Location = new System.Drawing.Point(3, 60);
			this.StructuresTableLabel.Name = "StructuresTableLabel";
			this.StructuresTableLabel.Size = new System.Drawing.Size(186, 17);
			this.StructuresTableLabel.TabIndex = 1;
			this.StructuresTableLabel.Text = "Cube Structures Storage Table";
			// 
			// StructuresTable
			// 
			this.StructuresTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.StructuresTable.Font = new System.Drawing.Font("Calibri", 10F);
			this.StructuresTable.Location = new System.Drawing.Point(6, 80);
			this.StructuresTable.Name = "StructuresTable";
			this.StructuresTable.Size = new System.Drawing.Size(582, 24);
			this.StructuresTable.TabIndex = 2;
			this.StructuresTable.Text = "Cubed_Structures";
			// 
			// DataTablePrefix
			// 
			this.DataTablePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.DataTablePrefix.Font = new System.Drawing.Font("Calibri", 10F);
			this.DataTablePrefix.Location = new System.Drawing.Point(7, 127);
			this.DataTablePrefix.Name = "DataTablePrefix";
			this.DataTablePrefix.Size = new System.Drawing.Size(582, 24);
			this.DataTablePrefix.TabIndex = 4;
			this.DataTablePrefix.Text = "Cubed_Data";
			// 
			// DataPrefixHeader
			// 
			this.DataPrefixHeader.AutoSize = true;
			this.DataPrefixHeader.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.DataPrefixHeader.Location = new System.Drawing.Point(4, 107);
			this.DataPrefixHeader.Name = "DataPrefixHeader";
			this.DataPrefixHeader.Size = new System.Drawing.Size(120, 17);
			this.DataPrefixHeader.TabIndex = 3;
			this.DataPrefixHeader.Text = "Data Table(s) Prefix";
			// 
			// LoggingLevelHeader
			// 
			this.LoggingLevelHeader.AutoSize = true;
			this.LoggingLevelHeader.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.LoggingLevelHeader.Location = new System.Drawing.Point(4, 178);
			this.LoggingLevelHeader.Name = "LoggingLevelHeader";
			this.LoggingLevelHeader.Size = new System.Drawing.Size(87, 17);
			this.LoggingLevelHeader.TabIndex = 5;
			this.LoggingLevelHeader.Text = "Logging Level";
			// 
			// LoggingLevel
			// 
			this.LoggingLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LoggingLevel.Font = new System.Drawing.Font("Calibri", 10F);
			this.LoggingLevel.FormattingEnabled = true;
			this.LoggingLevel.Location = new System.Drawing.Point(7, 198);
			this.LoggingLevel.Name = "LoggingLevel";
			this.LoggingLevel.Size = new System.Drawing.Size(191, 23);
			this.LoggingLevel.TabIndex = 6;
			this.ToolTips.SetToolTip(this.LoggingLevel, "This is the level of logging required. This should be set to \"Disabled\" or \"Low\" i" +
					"n a production environment.");
			// 
			// LogFileLocation
			// 
			this.LogFileLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.LogFileLocation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.LogFileLocation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
			this.LogFileLocation.Font = new System.Drawing.Font("Calibri", 10F);
			this.LogFileLocation.Location = new System.Drawing.Point(7, 244);
			this.LogFileLocation.Name = "LogFileLocation";
			this.LogFileLocation.Size = new System.Drawing.Size(552, 24);
			this.LogFileLocation.TabIndex = 8;
			this.LogFileLocation.Text = "C:\\Windows\\Temp\\";
			// 
			// LogLocationLabel
			// 
			this.LogLocationLabel.AutoSize = true;
			this.LogLocationLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.LogLocationLabel.Location = new System.Drawing.Point(4, 224);
			this.LogLocationLabel.Name = "LogLocationLabel";
			this.LogLocationLabel.Size = new System.Drawing.Size(105, 17);
			this.LogLocationLabel.TabIndex = 7;
			this.LogLocationLabel.Text = "Log File Location";
			// 
			// LogDirectoryBrowser
			// 
			this.LogDirectoryBrowser.Description = "Choose a directory to store the Cubed log files in";
			this.LogDirectoryBrowser.RootFolder = System.Environment.SpecialFolder.LocalApplicationData;
			// 
			// ToolTips
			// 
			this.ToolTips.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.ToolTips.ToolTipTitle = "Cubed Assistance";
			// 
			// SMTPServer
			// 
			this.SMTPServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SMTPServer.Font = new System.Drawing.Font("Calibri", 10F);
			this.SMTPServer.Location = new System.Drawing.Point(7, 318);
			this.SMTPServer.Name = "SMTPServer";
			this.SMTPServer.Size = new System.Drawing.Size(582, 24);
			this.SMTPServer.TabIndex = 11;
			this.SMTPServer.Text = "smtp.gmail.com";
			this.ToolTips.SetToolTip(this.SMTPServer, "This is the IP Address or name of your network SMTP server");
			// 
			// SMTPServerLabel
			// 
			this.SMTPServerLabel.AutoSize = true;
			this.SMTPServerLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.SMTPServerLabel.Location = new System.Drawing.Point(4, 298);
			this.SMTPServerLabel.Name = "SMTPServerLabel";
			this.SMTPServerLabel.Size = new System.Drawing.Size(133, 17);
			this.SMTPServerLabel.TabIndex = 10;
			this.SMTPServerLabel.Text = "SMTP Server Address";
			// 
			// SMTPPortLabel
			// 
			this.SMTPPortLabel.AutoSize = true;
			this.SMTPPortLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.SMTPPortLabel.Location = new System.Drawing.Point(4, 345);
			this.SMTPPortLabel.Name = "SMTPPortLabel";
			this.SMTPPortLabel.Size = new System.Drawing.Size(69, 17);
			this.SMTPPortLabel.TabIndex = 12;
			this.SMTPPortLabel.Text = "SMTP Port";
			// 
			// SMTPAuthenticatedLabel
			// 
			this.SMTPAuthenticatedLabel.AutoSize = true;
			this.SMTPAuthenticatedLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.SMTPAuthenticatedLabel.Location = new System.Drawing.Point(193, 345);
			this.SMTPAuthenticatedLabel.Name = "SMTPAuthenticatedLabel";
			this.SMTPAuthenticatedLabel.Size = new System.Drawing.Size(122, 17);
			this.SMTPAuthenticatedLabel.TabIndex = 13;
			this.SMTPAuthenticatedLabel.Text = "Use Authentication";
			// 
			// UseSSLLabel
			// 
			this.UseSSLLabel.AutoSize = true;
			this.UseSSLLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.UseSSLLabel.Location = new System.Drawing.Point(392, 345);
			this.UseSSLLabel.Name = "UseSSLLabel";
			this.UseSSLLabel.Size = new System.Drawing.Size(129, 17);
			this.UseSSLLabel.TabIndex = 14;
			this.UseSSLLabel.Text = "Use SSL (Encryption)";
			// 
			// SMTPPort
			// 
			this.SMTPPort.Font = new System.Drawing.Font("Calibri", 10F);
			this.SMTPPort.Location = new System.Drawing.Point(7, 365);
			this.SMTPPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
			this.SMTPPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.SMTPPort.Name = "SMTPPort";
			this.SMTPPort.Size = new System.Drawing.Size(84, 24);
			this.SMTPPort.TabIndex = 15;
			this.ToolTips.SetToolTip(this.SMTPPort, "This is the port of your SMTP server");
			this.SMTPPort.Value = new decimal(new int[] {
            465,
            0,
            0,
            0});
			// 
			// UseAuthentication
			// 
			this.UseAuthentication.AutoSize = true;
			this.UseAuthentication.Checked = true;
			this.UseAuthentication.CheckState = System.Windows.Forms.CheckState.Checked;
			this.UseAuthentication.Location = new System.Drawing.Point(245, 369);
			this.UseAuthentication.Name = "UseAuthentication";
			this.UseAuthentication.Size = new System.Drawing.Size(15, 14);
			this.UseAuthentication.TabIndex = 16;
			this.ToolTips.SetToolTip(this.UseAuthentication, "If checked, your username and password will be sent to your SMTP server when sendin" +
					"g e-mails");
			this.UseAuthentication.UseVisualStyleBackColor = true;
			// 
			// UseSSL
			// 
			this.UseSSL.AutoSize = true;
			this.UseSSL.Checked = true;
			this.UseSSL.CheckState = System.Windows.Forms.CheckState.Checked;
			this.UseSSL.Location = new System.Drawing.Point(449, 369);
			this.UseSSL.Name = "UseSSL";
			this.UseSSL.Size = new System.Drawing.Size(15, 14);
			this.UseSSL.TabIndex = 17;
			this.ToolTips.SetToolTip(this.UseSSL, "If checked, Secure Sockets Layer (SSL) encryption will be used when sending e-mai" +
					"ls");
			this.UseSSL.UseVisualStyleBackColor = true;
			this.UseSSL.CheckedChanged += new System.EventHandler(this.UseSSL_CheckedChanged);
			// 
			// SMTPUser
			// 
			this.SMTPUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SMTPUser.Font = new System.Drawing.Font("Calibri", 10F);
			this.SMTPUser.Location = new System.Drawing.Point(7, 412);
			this.SMTPUser.Name = "SMTPUser";
			this.SMTPUser.Size = new System.Drawing.Size(582, 24);
			this.SMTPUser.TabIndex = 19;
			this.SMTPUser.Text = "user@gmail.com";
			this.ToolTips.SetToolTip(this.SMTPUser, "If you need to specify a username to connect to your server, this is it.");
			// 
			// SMTPUserLabel
			// 
			this.SMTPUserLabel.AutoSize = true;
			this.SMTPUserLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.SMTPUserLabel.Location = new System.Drawing.Point(4, 392);
			this.SMTPUserLabel.Name = "SMTPUserLabel";
			this.SMTPUserLabel.Size = new System.Drawing.Size(228, 17);
			this.SMTPUserLabel.TabIndex = 18;
			this.SMTPUserLabel.Text = "SMTP User Account (if authenticated)";
			// 
			// SMTPPassword
			// 
			this.SMTPPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SMTPPassword.Font = new System.Drawing.Font("Calibri", 10F);
			this.SMTPPassword.Location = new System.Drawing.Point(7, 459);
			this.SMTPPassword.Name = "SMTPPassword";
			this.SMTPPassword.PasswordChar = '*';
			this.SMTPPassword.Size = new System.Drawing.Size(582, 24);
			this.SMTPPassword.TabIndex = 21;
			this.SMTPPassword.Text = "password";
			this.ToolTips.SetToolTip(this.SMTPPassword, "If you need to specify a password to connect to your server, this is it.");
			this.SMTPPassword.UseSystemPasswordChar = true;
			// 
			// SMTPPasswordLabel
			// 
			this.SMTPPasswordLabel.AutoSize = true;
			this.SMTPPasswordLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.SMTPPasswordLabel.Location = new System.Drawing.Point(4, 439);
			this.SMTPPasswordLabel.Name = "SMTPPasswordLabel";
			this.SMTPPasswordLabel.Size = new System.Drawing.Size(206, 17);
			this.SMTPPasswordLabel.TabIndex = 20;
			this.SMTPPasswordLabel.Text = "SMTP Password (if authenticated)";
			// 
			// StructuresHeaderPicture
			// 
			this.StructuresHeaderPicture.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Table_22;
			this.StructuresHeaderPicture.Location = new System.Drawing.Point(7, 37);
			this.StructuresHeaderPicture.Name = "StructuresHeaderPicture";
			this.StructuresHeaderPicture.Size = new System.Drawing.Size(23, 23);
			this.StructuresHeaderPicture.TabIndex = 22;
			this.StructuresHeaderPicture.TabStop = false;
			this.ToolTips.SetToolTip(this.StructuresHeaderPicture, "Click here to choose a new location for the Cubed Log files to be written");
			// 
			// LoggingPictureHeader
			// 
			this.LoggingPictureHeader.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Logging_22;
			this.LoggingPictureHeader.Location = new System.Drawing.Point(7, 155);
			this.LoggingPictureHeader.Name = "LoggingPictureHeader";
			this.LoggingPictureHeader.Size = new System.Drawing.Size(23, 23);
			this.LoggingPictureHeader.TabIndex = 23;
			this.LoggingPictureHeader.TabStop = false;
			this.ToolTips.SetToolTip(this.LoggingPictureHeader, "Click here to choose a new location for the Cubed Log files to be written");
			// 
			// MailPictureHeader
			// 
			this.MailPictureHeader.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Email_22;
			this.MailPictureHeader.Location = new System.Drawing.Point(7, 274);
			this.MailPictureHeader.Name = "MailPictureHeader";
			this.MailPictureHeader.Size = new System.Drawing.Size(23, 23);
			this.MailPictureHeader.TabIndex = 24;
			this.MailPictureHeader.TabStop = false;
			this.ToolTips.SetToolTip(this.MailPictureHeader, "Click here to choose a new location for the Cubed Log files to be written");
			// 
			// TableSettingsHeaderLabel
			// 
			this.TableSettingsHeaderLabel.AutoSize = true;
			this.TableSettingsHeaderLabel.Font = new System.Drawing.Font("Calibri", 11F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
			this.TableSettingsHeaderLabel.Location = new System.Drawing.Point(36, 39);
			this.TableSettingsHeaderLabel.Name = "TableSettingsHeaderLabel";
			this.TableSettingsHeaderLabel.Size = new System.Drawing.Size(204, 18);
			this.TableSettingsHeaderLabel.TabIndex = 25;
			this.TableSettingsHeaderLabel.Text = "Cube Database / Storage Tables";
			// 
			// LoggingHeaderLabel
			// 
			this.LoggingHeaderLabel.AutoSize = true;
			this.LoggingHeaderLabel.Font = new System.Drawing.Font("Calibri", 11F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
			this.LoggingHeaderLabel.Location = new System.Drawing.Point(36, 157);
			this.LoggingHeaderLabel.Name = "LoggingHeaderLabel";
			this.LoggingHeaderLabel.Size = new System.Drawing.Size(197, 18);
			this.LoggingHeaderLabel.TabIndex = 26;
			this.LoggingHeaderLabel.Text = "System Events / Errors Logging";
			// 
			// EmailHeaderLabel
			// 
			this.EmailHeaderLabel.AutoSize = true;
			this.EmailHeaderLabel.Font = new System.Drawing.Font("Calibri", 11F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
			this.EmailHeaderLabel.Location = new System.Drawing.Point(36, 276);
			this.EmailHeaderLabel.Name = "EmailHeaderLabel";
			this.EmailHeaderLabel.Size = new System.Drawing.Size(235, 18);
			this.EmailHeaderLabel.TabIndex = 27;
			this.EmailHeaderLabel.Text = "Email Server for Notification Sending";
			// 
			// SecuritySettingsHeaderLabel
			// 
			this.SecuritySettingsHeaderLabel.AutoSize = true;
			this.SecuritySettingsHeaderLabel.Font = new System.Drawing.Font("Calibri", 11F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
			this.SecuritySettingsHeaderLabel.Location = new System.Drawing.Point(36, 570);
			this.SecuritySettingsHeaderLabel.Name = "SecuritySettingsHeaderLabel";
			this.SecuritySettingsHeaderLabel.Size = new System.Drawing.Size(361, 18);
			this.SecuritySettingsHeaderLabel.TabIndex = 29;
			this.SecuritySettingsHeaderLabel.Text = "Security Settings for Client Connections (primary binding)";
			// 
			// SecuritySettingsPictureHeader
			// 
			this.SecuritySettingsPictureHeader.Image = global::Obdetec.Cubed.Designer.Properties.Resources.ServerSecurity_22;
			this.SecuritySettingsPictureHeader.Location = new System.Drawing.Point(7, 568);
			this.SecuritySettingsPictureHeader.Name = "SecuritySettingsPictureHeader";
			this.SecuritySettingsPictureHeader.Size = new System.Drawing.Size(23, 23);
			this.SecuritySettingsPictureHeader.TabIndex = 28;
			this.SecuritySettingsPictureHeader.TabStop = false;
			this.ToolTips.SetToolTip(this.SecuritySettingsPictureHeader, "Click here to choose a new location for the Cubed Log files to be written");
			// 
			// IntegratedSecurity
			// 
			this.IntegratedSecurity.AutoSize = true;
			this.IntegratedSecurity.Checked = true;
			this.IntegratedSecurity.CheckState = System.Windows.Forms.CheckState.Checked;
			this.IntegratedSecurity.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.IntegratedSecurity.Location = new System.Drawing.Point(7, 597);
			this.IntegratedSecurity.Name = "IntegratedSecurity";
			this.IntegratedSecurity.Size = new System.Drawing.Size(308, 21);
			this.IntegratedSecurity.TabIndex = 30;
			this.IntegratedSecurity.Text = "Use Integrated (Windows Domain) Authentication";
			this.ToolTips.SetToolTip(this.IntegratedSecurity, "If checked, this indicates that you have an active Windows Domain and all client P" +
					"Cs are connected to it.");
			this.IntegratedSecurity.UseVisualStyleBackColor = true;
			this.IntegratedSecurity.CheckedChanged += new System.EventHandler(this.IntegratedSecurity_CheckedChanged);
			// 
			// EncryptionCertificatePassword
			// 
			this.EncryptionCertificatePassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.EncryptionCertificatePassword.Enabled = false;
			this.EncryptionCertificatePassword.Font = new System.Drawing.Font("Calibri", 10F);
			this.EncryptionCertificatePassword.Location = new System.Drawing.Point(335, 696);
			this.EncryptionCertificatePassword.Name = "EncryptionCertificatePassword";
			this.EncryptionCertificatePassword.Size = new System.Drawing.Size(253, 24);
			this.EncryptionCertificatePassword.TabIndex = 37;
			this.ToolTips.SetToolTip(this.EncryptionCertificatePassword, "This is the password for the given certificate");
			this.EncryptionCertificatePassword.UseSystemPasswordChar = true;
			// 
			// CertificatePasswordLabel
			// 
			this.CertificatePasswordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CertificatePasswordLabel.AutoSize = true;
			this.CertificatePasswordLabel.Enabled = false;
			this.CertificatePasswordLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.CertificatePasswordLabel.Location = new System.Drawing.Point(332, 676);
			this.CertificatePasswordLabel.Name = "CertificatePasswordLabel";
			this.CertificatePasswordLabel.Size = new System.Drawing.Size(132, 17);
			this.CertificatePasswordLabel.TabIndex = 36;
			this.CertificatePasswordLabel.Text = "Certificate Password:";
			// 
			// EncryptionCertificateDNS
			// 
			this.EncryptionCertificateDNS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.EncryptionCertificateDNS.Enabled = false;
			this.EncryptionCertificateDNS.Font = new System.Drawing.Font("Calibri", 10F);
			this.EncryptionCertificateDNS.Location = new System.Drawing.Point(8, 696);
			this.EncryptionCertificateDNS.Name = "EncryptionCertificateDNS";
			this.EncryptionCertificateDNS.Size = new System.Drawing.Size(321, 24);
			this.EncryptionCertificateDNS.TabIndex = 35;
			this.ToolTips.SetToolTip(this.EncryptionCertificateDNS, "This is the domain name of the certificate used");
			// 
			// CertificateDNSLabel
			// 
			this.CertificateDNSLabel.AutoSize = true;
			this.CertificateDNSLabel.Enabled = false;
			this.CertificateDNSLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.CertificateDNSLabel.Location = new System.Drawing.Point(5, 676);
			this.CertificateDNSLabel.Name = "CertificateDNSLabel";
			this.CertificateDNSLabel.Size = new System.Drawing.Size(157, 17);
			this.CertificateDNSLabel.TabIndex = 34;
			this.CertificateDNSLabel.Text = "Certificate DNS (Domain):";
			// 
			// EncryptionCertificate
			// 
			this.EncryptionCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.EncryptionCertificate.Enabled = false;
			this.EncryptionCertificate.Font = new System.Drawing.Font("Calibri", 10F);
			this.EncryptionCertificate.Location = new System.Drawing.Point(8, 644);
			this.EncryptionCertificate.Name = "EncryptionCertificate";
			this.EncryptionCertificate.Size = new System.Drawing.Size(551, 24);
			this.EncryptionCertificate.TabIndex = 32;
			this.ToolTips.SetToolTip(this.EncryptionCertificate, "This is the certificate used to encrypt authenticated sessions.");
			// 
			// CertificateLabel
			// 
			this.CertificateLabel.AutoSize = true;
			this.CertificateLabel.Enabled = false;
			this.CertificateLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.CertificateLabel.Location = new System.Drawing.Point(4, 621);
			this.CertificateLabel.Name = "CertificateLabel";
			this.CertificateLabel.Size = new System.Drawing.Size(140, 17);
			this.CertificateLabel.TabIndex = 31;
			this.CertificateLabel.Text = "Encryption Certificate:";
			// 
			// FindCertificateButton
			// 
			this.FindCertificateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.FindCertificateButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Folder_22;
			this.FindCertificateButton.Location = new System.Drawing.Point(566, 644);
			this.FindCertificateButton.Name = "FindCertificateButton";
			this.FindCertificateButton.Size = new System.Drawing.Size(23, 23);
			this.FindCertificateButton.TabIndex = 38;
			this.FindCertificateButton.TabStop = false;
			this.ToolTips.SetToolTip(this.FindCertificateButton, "Click here to find your server certificate");
			this.FindCertificateButton.MouseLeave += new System.EventHandler(this.FindCertificateButton_MouseLeave);
			this.FindCertificateButton.Click += new System.EventHandler(this.FindCertificateButton_Click);
			this.FindCertificateButton.MouseHover += new System.EventHandler(this.FindCertificateButton_MouseHover);
			this.FindCertificateButton.MouseEnter += new System.EventHandler(this.FindCertificateButton_MouseEnter);
			// 
			// OpenCertificateDialog
			// 
			this.OpenCertificateDialog.DefaultExt = "*.pfx";
			this.OpenCertificateDialog.FileName = "Certificate";
			this.OpenCertificateDialog.Filter = "Private Key Files|*.PFX|Domain Certificates|*.cer";
			this.OpenCertificateDialog.Title = "Please select your certificate used to encrypt the connection with the server";
			// 
			// BindingSettingsHeaderLabel
			// 
			this.BindingSettingsHeaderLabel.AutoSize = true;
			this.BindingSettingsHeaderLabel.Font = new System.Drawing.Font("Calibri", 11F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
			this.BindingSettingsHeaderLabel.Location = new System.Drawing.Point(36, 492);
			this.BindingSettingsHeaderLabel.Name = "BindingSettingsHeaderLabel";
			this.BindingSettingsHeaderLabel.Size = new System.Drawing.Size(220, 18);
			this.BindingSettingsHeaderLabel.TabIndex = 40;
			this.BindingSettingsHeaderLabel.Text = "Primary Client Connection Binding";
			// 
			// BindingSettingsPictureHeader
			// 
			this.BindingSettingsPictureHeader.Image = global::Obdetec.Cubed.Designer.Properties.Resources.BindingSettings_22;
			this.BindingSettingsPictureHeader.Location = new System.Drawing.Point(7, 490);
			this.BindingSettingsPictureHeader.Name = "BindingSettingsPictureHeader";
			this.BindingSettingsPictureHeader.Size = new System.Drawing.Size(23, 23);
			this.BindingSettingsPictureHeader.TabIndex = 39;
			this.BindingSettingsPictureHeader.TabStop = false;
			this.ToolTips.SetToolTip(this.BindingSettingsPictureHeader, "Click here to choose a new location for the Cubed Log files to be written");
			// 
			// EndPointType
			// 
			this.EndPointType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EndPointType.Font = new System.Drawing.Font("Calibri", 10F);
			this.EndPointType.FormattingEnabled = true;
			this.EndPointType.Location = new System.Drawing.Point(8, 537);
			this.EndPointType.Name = "EndPointType";
			this.EndPointType.Size = new System.Drawing.Size(164, 23);
			this.EndPointType.TabIndex = 44;
			this.ToolTips.SetToolTip(this.EndPointType, "This is the type of end point (which must match client end point configurations)");
			// 
			// EndPointPortLabel
			// 
			this.EndPointPortLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.EndPointPortLabel.AutoSize = true;
			this.EndPointPortLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.EndPointPortLabel.Location = new System.Drawing.Point(501, 517);
			this.EndPointPortLabel.Name = "EndPointPortLabel";
			this.EndPointPortLabel.Size = new System.Drawing.Size(33, 17);
			this.EndPointPortLabel.TabIndex = 43;
			this.EndPointPortLabel.Text = "Port";
			// 
			// EndPointServerLabel
			// 
			this.EndPointServerLabel.AutoSize = true;
			this.EndPointServerLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.EndPointServerLabel.Location = new System.Drawing.Point(174, 517);
			this.EndPointServerLabel.Name = "EndPointServerLabel";
			this.EndPointServerLabel.Size = new System.Drawing.Size(46, 17);
			this.EndPointServerLabel.TabIndex = 42;
			this.EndPointServerLabel.Text = "Server";
			// 
			// EndPointTypeLabel
			// 
			this.EndPointTypeLabel.AutoSize = true;
			this.EndPointTypeLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.EndPointTypeLabel.Location = new System.Drawing.Point(5, 517);
			this.EndPointTypeLabel.Name = "EndPointTypeLabel";
			this.EndPointTypeLabel.Size = new System.Drawing.Size(97, 17);
			this.EndPointTypeLabel.TabIndex = 41;
			this.EndPointTypeLabel.Text = "End Point Type";
			// 
			// EndPointServer
			// 
			this.EndPointServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.EndPointServer.Font = new System.Drawing.Font("Calibri", 10F);
			this.EndPointServer.Location = new System.Drawing.Point(177, 536);
			this.EndPointServer.Name = "EndPointServer";
			this.EndPointServer.Size = new System.Drawing.Size(321, 24);
			this.EndPointServer.TabIndex = 45;
			this.ToolTips.SetToolTip(this.EndPointServer, "This is the name of the primary server");
			// 
			// EndPointPort
			// 
			this.EndPointPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.EndPointPort.Font = new System.Drawing.Font("Calibri", 10F);
			this.EndPointPort.Location = new System.Drawing.Point(504, 536);
			this.EndPointPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
			this.EndPointPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.EndPointPort.Name = "EndPointPort";
			this.EndPointPort.Size = new System.Drawing.Size(84, 24);
			this.EndPointPort.TabIndex = 46;
			this.ToolTips.SetToolTip(this.EndPointPort, "This is the port number to accept client connections on");
			this.EndPointPort.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			// 
			// SystemSettingsLabel
			// 
			this.SystemSettingsLabel.AutoSize = true;
			this.SystemSettingsLabel.Font = new System.Drawing.Font("Calibri", 11F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
			this.SystemSettingsLabel.Location = new System.Drawing.Point(37, 728);
			this.SystemSettingsLabel.Name = "SystemSettingsLabel";
			this.SystemSettingsLabel.Size = new System.Drawing.Size(170, 18);
			this.SystemSettingsLabel.TabIndex = 48;
			this.SystemSettingsLabel.Text = "System Operating Settings";
			// 
			// SystemSettingsPictureHeader
			// 
			this.SystemSettingsPictureHeader.Image = global::Obdetec.Cubed.Designer.Properties.Resources.MemorySettings_22;
			this.SystemSettingsPictureHeader.Location = new System.Drawing.Point(8, 726);
			this.SystemSettingsPictureHeader.Name = "SystemSettingsPictureHeader";
			this.SystemSettingsPictureHeader.Size = new System.Drawing.Size(23, 23);
			this.SystemSettingsPictureHeader.TabIndex = 47;
			this.SystemSettingsPictureHeader.TabStop = false;
			this.ToolTips.SetToolTip(this.SystemSettingsPictureHeader, "Click here to choose a new location for the Cubed Log files to be written");
			// 
			// MaxMemory
			// 
			this.MaxMemory.Font = new System.Drawing.Font("Calibri", 10F);
			this.MaxMemory.Location = new System.Drawing.Point(7, 779);
			this.MaxMemory.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
			this.MaxMemory.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.MaxMemory.Name = "MaxMemory";
			this.MaxMemory.Size = new System.Drawing.Size(84, 24);
			this.MaxMemory.TabIndex = 50;
			this.ToolTips.SetToolTip(this.MaxMemory, "Click here to adjust the maximum amount of memory Cubed can use");
			this.MaxMemory.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
			// 
			// MaxMemoryLabel
			// 
			this.MaxMemoryLabel.AutoSize = true;
			this.MaxMemoryLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.MaxMemoryLabel.Location = new System.Drawing.Point(4, 759);
			this.MaxMemoryLabel.Name = "MaxMemoryLabel";
			this.MaxMemoryLabel.Size = new System.Drawing.Size(119, 17);
			this.MaxMemoryLabel.TabIndex = 49;
			this.MaxMemoryLabel.Text = "Maximum Memory";
			// 
			// AddInsLocationLabel
			// 
			this.AddInsLocationLabel.AutoSize = true;
			this.AddInsLocationLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.AddInsLocationLabel.Location = new System.Drawing.Point(141, 759);
			this.AddInsLocationLabel.Name = "AddInsLocationLabel";
			this.AddInsLocationLabel.Size = new System.Drawing.Size(111, 17);
			this.AddInsLocationLabel.TabIndex = 51;
			this.AddInsLocationLabel.Text = "Add Ins Directory";
			// 
			// AddInsDirectory
			// 
			this.AddInsDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.AddInsDirectory.Font = new System.Drawing.Font("Calibri", 10F);
			this.AddInsDirectory.Location = new System.Drawing.Point(144, 778);
			this.AddInsDirectory.Name = "AddInsDirectory";
			this.AddInsDirectory.Size = new System.Drawing.Size(415, 24);
			this.AddInsDirectory.TabIndex = 52;
			this.ToolTips.SetToolTip(this.AddInsDirectory, "This is the certificate used to encrypt authenticated sessions.");
			// 
			// FindAddInsButton
			// 
			this.FindAddInsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.FindAddInsButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Folder_22;
			this.FindAddInsButton.Location = new System.Drawing.Point(565, 778);
			this.FindAddInsButton.Name = "FindAddInsButton";
			this.FindAddInsButton.Size = new System.Drawing.Size(23, 23);
			this.FindAddInsButton.TabIndex = 53;
			this.FindAddInsButton.TabStop = false;
			this.ToolTips.SetToolTip(this.FindAddInsButton, "Click here to indicate the location where system Add Ins are stored");
			this.FindAddInsButton.Click += new System.EventHandler(this.FindAddInsButton_Click);
			// 
			// AddInsDirectoryFinder
			// 
			this.AddInsDirectoryFinder.Description = "Please select the location where service Add Ins are located";
			// 
			// ChooseLogPathButton
			// 
			this.ChooseLogPathButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ChooseLogPathButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Folder_22;
			this.ChooseLogPathButton.Location = new System.Drawing.Point(565, 244);
			this.ChooseLogPathButton.Name = "ChooseLogPathButton";
			this.ChooseLogPathButton.Size = new System.Drawing.Size(23, 23);
			this.ChooseLogPathButton.TabIndex = 9;
			this.ChooseLogPathButton.TabStop = false;
			this.ToolTips.SetToolTip(this.ChooseLogPathButton, "Click here to choose a new location for the Cubed Log files to be written");
			this.ChooseLogPathButton.MouseLeave += new System.EventHandler(this.ChooseLogPathButton_MouseLeave);
			this.ChooseLogPathButton.Click += new System.EventHandler(this.ChooseLogPathButton_Click);
			this.ChooseLogPathButton.MouseHover += new System.EventHandler(this.ChooseLogPathButton_MouseHover);
			this.ChooseLogPathButton.MouseEnter += new System.EventHandler(this.ChooseLogPathButton_MouseEnter);
			// 
			// ManageServerSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.FindAddInsButton);
			this.Controls.Add(this.AddInsDirectory);
			this.Controls.Add(this.AddInsLocationLabel);
			this.Controls.Add(this.MaxMemory);
			this.Controls.Add(this.MaxMemoryLabel);
			this.Controls.Add(this.SystemSettingsLabel);
			this.Controls.Add(this.SystemSettingsPictureHeader);
			this.Controls.Add(this.EndPointPort);
			this.Controls.Add(this.EndPointServer);
			this.Controls.Add(this.EndPointType);
			this.Controls.Add(this.EndPointPortLabel);
			this.Controls.Add(this.EndPointServerLabel);
			this.Controls.Add(this.EndPointTypeLabel);
			this.Controls.Add(this.BindingSettingsHeaderLabel);
			this.Controls.Add(this.BindingSettingsPictureHeader);
			this.Controls.Add(this.FindCertificateButton);
			this.Controls.Add(this.EncryptionCertificatePassword);
			this.Controls.Add(this.CertificatePasswordLabel);
			this.Controls.Add(this.EncryptionCertificateDNS);
			this.Controls.Add(this.CertificateDNSLabel);
			this.Controls.Add(this.EncryptionCertificate);
			this.Controls.Add(this.CertificateLabel);
			this.Controls.Add(this.IntegratedSecurity);
			this.Controls.Add(this.SecuritySettingsHeaderLabel);
			this.Controls.Add(this.SecuritySettingsPictureHeader);
			this.Controls.Add(this.EmailHeaderLabel);
			this.Controls.Add(this.LoggingHeaderLabel);
			this.Controls.Add(this.TableSettingsHeaderLabel);
			this.Controls.Add(this.MailPictureHeader);
			this.Controls.Add(this.LoggingPictureHeader);
			this.Controls.Add(this.StructuresHeaderPicture);
			this.Controls.Add(this.SMTPPassword);
			this.Controls.Add(this.SMTPPasswordLabel);
			this.Controls.Add(this.SMTPUser);
			this.Controls.Add(this.SMTPUserLabel);
			this.Controls.Add(this.UseSSL);
			this.Controls.Add(this.UseAuthentication);
			this.Controls.Add(this.SMTPPort);
			this.Controls.Add(this.UseSSLLabel);
			this.Controls.Add(this.SMTPAuthenticatedLabel);
			this.Controls.Add(this.SMTPPortLabel);
			this.Controls.Add(this.SMTPServer);
			this.Controls.Add(this.SMTPServerLabel);
			this.Controls.Add(this.ChooseLogPathButton);
			this.Controls.Add(this.LogFileLocation);
			this.Controls.Add(this.LogLocationLabel);
			this.Controls.Add(this.LoggingLevel);
			this.Controls.Add(this.LoggingLevelHeader);
			this.Controls.Add(this.DataTablePrefix);
			this.Controls.Add(this.DataPrefixHeader);
			this.Controls.Add(this.StructuresTable);
			this.Controls.Add(this.StructuresTableLabel);
			this.Controls.Add(this.HeaderPanel);
			this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ManageServerSettings";
			this.Size = new System.Drawing.Size(604, 813);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SMTPPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StructuresHeaderPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LoggingPictureHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MailPictureHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SecuritySettingsPictureHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FindCertificateButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BindingSettingsPictureHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EndPointPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SystemSettingsPictureHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChooseLogPathButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxMemory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FindAddInsButton)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.ComponentModel.IContainer components;
		private Ascend.Windows.Forms.GradientPanel HeaderPanel;
		private System.Windows.Forms.Label HeaderLabel;
		private System.Windows.Forms.PictureBox HeaderImage;
		private System.Windows.Forms.Label StructuresTableLabel;
		private System.Windows.Forms.TextBox StructuresTable;
		private System.Windows.Forms.TextBox DataTablePrefix;
		private System.Windows.Forms.Label DataPrefixHeader;
		private System.Windows.Forms.Label LoggingLevelHeader;
		private System.Windows.Forms.ComboBox LoggingLevel;
		private System.Windows.Forms.TextBox LogFileLocation;
		private System.Windows.Forms.Label LogLocationLabel;
		private System.Windows.Forms.PictureBox ChooseLogPathButton;
		private System.Windows.Forms.FolderBrowserDialog LogDirectoryBrowser;
		private System.Windows.Forms.ToolTip ToolTips;
		private System.Windows.Forms.TextBox SMTPServer;
		private System.Windows.Forms.Label SMTPServerLabel;
		private System.Windows.Forms.Label SMTPPortLabel;
		private System.Windows.Forms.Label SMTPAuthenticatedLabel;
		private System.Windows.Forms.Label UseSSLLabel;
		private System.Windows.Forms.NumericUpDown SMTPPort;
		private System.Windows.Forms.CheckBox UseAuthentication;
		private System.Windows.Forms.CheckBox UseSSL;
		private System.Windows.Forms.TextBox SMTPUser;
		private System.Windows.Forms.Label SMTPUserLabel;
		private System.Windows.Forms.TextBox SMTPPassword;
		private System.Windows.Forms.Label SMTPPasswordLabel;
		private System.Windows.Forms.PictureBox StructuresHeaderPicture;
		private System.Windows.Forms.PictureBox LoggingPictureHeader;
		private System.Windows.Forms.PictureBox MailPictureHeader;
		private System.Windows.Forms.Label TableSettingsHeaderLabel;
		private System.Windows.Forms.Label LoggingHeaderLabel;
		private System.Windows.Forms.Label EmailHeaderLabel;
		private System.Windows.Forms.Label SecuritySettingsHeaderLabel;
		private System.Windows.Forms.PictureBox SecuritySettingsPictureHeader;
		private System.Windows.Forms.CheckBox IntegratedSecurity;
		private System.Windows.Forms.TextBox EncryptionCertificatePassword;
		private System.Windows.Forms.Label CertificatePasswordLabel;
		private System.Windows.Forms.TextBox EncryptionCertificateDNS;
		private System.Windows.Forms.Label CertificateDNSLabel;
		private System.Windows.Forms.TextBox EncryptionCertificate;
		private System.Windows.Forms.Label CertificateLabel;
		private System.Windows.Forms.PictureBox FindCertificateButton;
		private System.Windows.Forms.OpenFileDialog OpenCertificateDialog;
		private System.Windows.Forms.Label BindingSettingsHeaderLabel;
		private System.Windows.Forms.PictureBox BindingSettingsPictureHeader;
		private System.Windows.Forms.Label EndPointPortLabel;
		private System.Windows.Forms.Label EndPointServerLabel;
		private System.Windows.Forms.Label EndPointTypeLabel;
		private System.Windows.Forms.ComboBox EndPointType;
		private System.Windows.Forms.TextBox EndPointServer;
		private System.Windows.Forms.NumericUpDown EndPointPort;
		private System.Windows.Forms.Label SystemSettingsLabel;
		private System.Windows.Forms.PictureBox SystemSettingsPictureHeader;
		private System.Windows.Forms.NumericUpDown MaxMemory;
		private System.Windows.Forms.Label MaxMemoryLabel;
		private System.Windows.Forms.Label AddInsLocationLabel;
		private System.Windows.Forms.TextBox AddInsDirectory;
		private System.Windows.Forms.PictureBox FindAddInsButton;
		private System.Windows.Forms.FolderBrowserDialog AddInsDirectoryFinder;
	}
}
