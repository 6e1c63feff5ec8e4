namespace Obdetec.Cubed.Designer
{
    partial class AddNewServer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ServerAddressLabel = new System.Windows.Forms.Label();
            this.ServerAddress = new System.Windows.Forms.TextBox();
            this.TimeoutLabel = new System.Windows.Forms.Label();
            this.Timeout = new System.Windows.Forms.NumericUpDown();
            this.Port = new System.Windows.Forms.NumericUpDown();
            this.PortLabel = new System.Windows.Forms.Label();
            this.ProtocolLabel = new System.Windows.Forms.Label();
            this.Protocol = new System.Windows.Forms.ComboBox();
            this.IntegratedSecurityCheckBox = new System.Windows.Forms.CheckBox();
            this.UserNameTextBox = new System.Windows.Forms.TextBox();
            this.UsernameLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.EncryptionCertificate = new System.Windows.Forms.TextBox();
            this.CertificateLabel = new System.Windows.Forms.Label();
            this.FindCertificateButton = new System.Windows.Forms.Button();
            this.EncryptionCertificatePassword = new System.Windows.Forms.TextBox();
            this.CertificatePasswordLabel = new System.Windows.Forms.Label();
            this.EncryptionCertificateDNS = new System.Windows.Forms.TextBox();
            this.CertificateDNSLabel = new System.Windows.Forms.Label();
            this.OpenCertificateDialog = new System.Windows.Forms.OpenFileDialog();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Timeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Port)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.HeaderImage);
            this.HeaderPanel.Controls.Add(this.HeaderLabel);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(574, 36);
            this.HeaderPanel.TabIndex = 0;
            // 
            // HeaderImage
            // 
            this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Connect_22;
            this.HeaderImage.Location = new System.Drawing.Point(545, 3);
            this.HeaderImage.Name = "HeaderImage";
            this.HeaderImage.Size = new System.Drawing.Size(27, 27);
            this.HeaderImage.TabIndex = 1;
            this.HeaderImage.TabStop = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(3, 7);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(224, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Connect to a new Cubed Server";
            // 
            // ServerAddressLabel
            // 
            this.ServerAddressLabel.AutoSize = true;
            this.ServerAddressLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ServerAddressLabel.Location = new System.Drawing.Point(3, 39);
            this.ServerAddressLabel.Name = "ServerAddressLabel";
            this.ServerAddressLabel.Size = new System.Drawing.Size(97, 17);
            this.ServerAddressLabel.TabIndex = 1;
            this.ServerAddressLabel.Text = "Server Address";
            // 
            // ServerAddress
            // 
            this.ServerAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ServerAddress.Font = new System.Drawing.Font("Calibri", 10F);
            this.ServerAddress.Location = new System.Drawing.Point(7, 62);
            this.ServerAddress.Name = "ServerAddress";
            this.ServerAddress.Size = new System.Drawing.Size(548, 24);
            this.ServerAddress.TabIndex = 2;
            this.ServerAddress.Text = "http://localhost/Cubed/";
            // 
            // TimeoutLabel
            // 
            this.TimeoutLabel.AutoSize = true;
            this.TimeoutLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.TimeoutLabel.Location = new System.Drawing.Point(5, 93);
            this.TimeoutLabel.Name = "TimeoutLabel";
            this.TimeoutLabel.Size = new System.Drawing.Size(57, 17);
            this.TimeoutLabel.TabIndex = 3;
            this.TimeoutLabel.Text = "Timeout";
            // 
            // Timeout
            // 
            this.Timeout.Font = new System.Drawing.Font("Calibri", 10F);
            this.Timeout.Location = new System.Drawing.Point(7, 117);
            this.Timeout.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.Timeout.Name = "Timeout";
            this.Timeout.Size = new System.Drawing.Size(83, 24);
            this.Timeout.TabIndex = 4;
            // 
            // Port
            // 
            this.Port.Font = new System.Drawing.Font("Calibri", 10F);
            this.Port.Location = new System.Drawing.Point(129, 117);
            this.Port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Port.Name = "Port";
            this.Port.Size = new System.Drawing.Size(83, 24);
            this.Port.TabIndex = 6;
            this.Port.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // PortLabel
            // 
            this.PortLabel.AutoSize = true;
            this.PortLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.PortLabel.Location = new System.Drawing.Point(127, 93);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.Size = new System.Drawing.Size(33, 17);
            this.PortLabel.TabIndex = 5;
            this.PortLabel.Text = "Port";
            // 
            // ProtocolLabel
            // 
            this.ProtocolLabel.AutoSize = true;
            this.ProtocolLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ProtocolLabel.Location = new System.Drawing.Point(246, 93);
            this.ProtocolLabel.Name = "ProtocolLabel";
            this.ProtocolLabel.Size = new System.Drawing.Size(58, 17);
            this.ProtocolLabel.TabIndex = 7;
            this.ProtocolLabel.Text = "Protocol";
            // 
            // Protocol
            // 
            this.Protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Protocol.Font = new System.Drawing.Font("Calibri", 10F);
            this.Protocol.FormattingEnabled = true;
            this.Protocol.Location = new System.Drawing.Point(250, 118);
            this.Protocol.Name = "Protocol";
            this.Protocol.Size = new System.Drawing.Size(180, 23);
            this.Protocol.TabIndex = 8;
            // 
            // IntegratedSecurityCheckBox
            // 
            this.IntegratedSecurityCheckBox.AutoSize = true;
            this.IntegratedSecurityCheckBox.Checked = true;
            this.IntegratedSecurityCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IntegratedSecurityCheckBox.Font = new System.Drawing.Font("Calibri", 10F);
            this.IntegratedSecurityCheckBox.Location = new System.Drawing.Point(6, 151);
            this.IntegratedSecurityCheckBox.Name = "IntegratedSecurityCheckBox";
            this.IntegratedSecurityCheckBox.Size = new System.Drawing.Size(462, 21);
            this.IntegratedSecurityCheckBox.TabIndex = 9;
            this.IntegratedSecurityCheckBox.Text = "Use Integrated Security (the credentials you logged onto the computer with)?";
            this.IntegratedSecurityCheckBox.UseVisualStyleBackColor = true;
            this.IntegratedSecurityCheckBox.CheckedChanged += new System.EventHandler(this.IntegratedSecurityCheckBox_CheckedChanged);
            // 
            // UserNameTextBox
            // 
            this.UserNameTextBox.Enabled = false;
            this.UserNameTextBox.Font = new System.Drawing.Font("Calibri", 10F);
            this.UserNameTextBox.Location = new System.Drawing.Point(7, 194);
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.Size = new System.Drawing.Size(271, 24);
            this.UserNameTextBox.TabIndex = 11;
            // 
            // UsernameLabel
            // 
            this.UsernameLabel.AutoSize = true;
            this.UsernameLabel.Enabled = false;
            this.UsernameLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.UsernameLabel.Location = new System.Drawing.Point(3, 171);
            this.UsernameLabel.Name = "UsernameLabel";
            this.UsernameLabel.Size = new System.Drawing.Size(75, 17);
            this.UsernameLabel.TabIndex = 10;
            this.UsernameLabel.Text = "User name:";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Enabled = false;
            this.PasswordTextBox.Font = new System.Drawing.Font("Calibri", 10F);
            this.PasswordTextBox.Location = new System.Drawing.Point(284, 194);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new System.Drawing.Size(271, 24);
            this.PasswordTextBox.TabIndex = 13;
            this.PasswordTextBox.UseSystemPasswordChar = true;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Enabled = false;
            this.PasswordLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.PasswordLabel.Location = new System.Drawing.Point(280, 171);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(69, 17);
            this.PasswordLabel.TabIndex = 12;
            this.PasswordLabel.Text = "Password:";
            // 
            // EncryptionCertificate
            // 
            this.EncryptionCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EncryptionCertificate.Enabled = false;
            this.EncryptionCertificate.Font = new System.Drawing.Font("Calibri", 10F);
            this.EncryptionCertificate.Location = new System.Drawing.Point(9, 246);
            this.EncryptionCertificate.Name = "EncryptionCertificate";
            this.EncryptionCertificate.Size = new System.Drawing.Size(509, 24);
            this.EncryptionCertificate.TabIndex = 15;
            // 
            // CertificateLabel
            // 
            this.CertificateLabel.AutoSize = true;
            this.CertificateLabel.Enabled = false;
            this.CertificateLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.CertificateLabel.Location = new System.Drawing.Point(5, 223);
            this.CertificateLabel.Name = "CertificateLabel";
            this.CertificateLabel.Size = new System.Drawing.Size(140, 17);
            this.CertificateLabel.TabIndex = 14;
            this.CertificateLabel.Text = "Encryption Certificate:";
            // 
            // FindCertificateButton
            // 
            this.FindCertificateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FindCertificateButton.Location = new System.Drawing.Point(522, 245);
            this.FindCertificateButton.Name = "FindCertificateButton";
            this.FindCertificateButton.Size = new System.Drawing.Size(33, 23);
            this.FindCertificateButton.TabIndex = 16;
            this.FindCertificateButton.Text = "...";
            this.FindCertificateButton.UseVisualStyleBackColor = true;
            this.FindCertificateButton.Click += new System.EventHandler(this.FindCertificateButton_Click);
            // 
            // EncryptionCertificatePassword
            // 
            this.EncryptionCertificatePassword.Enabled = false;
            this.EncryptionCertificatePassword.Font = new System.Drawing.Font("Calibri", 10F);
            this.EncryptionCertificatePassword.Location = new System.Drawing.Point(286, 298);
            this.EncryptionCertificatePassword.Name = "EncryptionCertificatePassword";
            this.EncryptionCertificatePassword.Size = new System.Drawing.Size(271, 24);
            this.EncryptionCertificatePassword.TabIndex = 20;
            this.EncryptionCertificatePassword.UseSystemPasswordChar = true;
            // 
            // CertificatePasswordLabel
            // 
            this.CertificatePasswordLabel.AutoSize = true;
            this.CertificatePasswordLabel.Enabled = false;
            this.CertificatePasswordLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.CertificatePasswordLabel.Location = new System.Drawing.Point(282, 275);
            this.CertificatePasswordLabel.Name = "CertificatePasswordLabel";
            this.CertificatePasswordLabel.Size = new System.Drawing.Size(132, 17);
            this.CertificatePasswordLabel.TabIndex = 19;
            this.CertificatePasswordLabel.Text = "Certificate Password:";
            // 
            // EncryptionCertificateDNS
            // 
            this.EncryptionCertificateDNS.Enabled = false;
            this.EncryptionCertificateDNS.Font = new System.Drawing.Font("Calibri", 10F);
            this.EncryptionCertificateDNS.Location = new System.Drawing.Point(9, 298);
            this.EncryptionCertificateDNS.Name = "EncryptionCertificateDNS";
            this.EncryptionCertificateDNS.Size = new System.Drawing.Size(271, 24);
            this.EncryptionCertificateDNS.TabIndex = 18;
            // 
            // CertificateDNSLabel
            // 
            this.CertificateDNSLabel.AutoSize = true;
            this.CertificateDNSLabel.Enabled = false;
            this.CertificateDNSLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.CertificateDNSLabel.Location = new System.Drawing.Point(5, 275);
            this.CertificateDNSLabel.Name = "CertificateDNSLabel";
            this.CertificateDNSLabel.Size = new System.Drawing.Size(157, 17);
            this.CertificateDNSLabel.TabIndex = 17;
            this.CertificateDNSLabel.Text = "Certificate DNS (Domain):";
            // 
            // OpenCertificateDialog
            // 
            this.OpenCertificateDialog.DefaultExt = "*.pfx";
            this.OpenCertificateDialog.FileName = "Certificate";
            this.OpenCertificateDialog.Filter = "Private Key Files|*.PFX|Domain Certificates|*.cer";
            this.OpenCertificateDialog.Title = "Please select your certificate used to encrypt the connection with the server";
            // 
            // AddNewServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.EncryptionCertificatePassword);
            this.Controls.Add(this.CertificatePasswordLabel);
            this.Controls.Add(this.EncryptionCertificateDNS);
            this.Controls.Add(this.CertificateDNSLabel);
            this.Controls.Add(this.FindCertificateButton);
            this.Controls.Add(this.EncryptionCertificate);
            this.Controls.Add(this.CertificateLabel);
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.UserNameTextBox);
            this.Controls.Add(this.UsernameLabel);
            this.Controls.Add(this.IntegratedSecurityCheckBox);
            this.Controls.Add(this.Protocol);
            this.Controls.Add(this.ProtocolLabel);
            this.Controls.Add(this.Port);
            this.Controls.Add(this.PortLabel);
            this.Controls.Add(this.Timeout);
            this.Controls.Add(this.TimeoutLabel);
            this.Controls.Add(this.ServerAddress);
            this.Controls.Add(this.ServerAddressLabel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "AddNewServer";
            this.Size = new System.Drawing.Size(574, 333);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Timeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Port)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.Label ServerAddressLabel;
        private System.Windows.Forms.TextBox ServerAddress;
        private System.Windows.Forms.Label TimeoutLabel;
        private System.Windows.Forms.NumericUpDown Timeout;
        private System.Windows.Forms.NumericUpDown Port;
        private System.Windows.Forms.Label PortLabel;
        private System.Windows.Forms.Label ProtocolLabel;
        private System.Windows.Forms.ComboBox Protocol;
        private System.Windows.Forms.CheckBox IntegratedSecurityCheckBox;
        private System.Windows.Forms.TextBox UserNameTextBox;
        private System.Windows.Forms.Label UsernameLabel;
        private System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox EncryptionCertificate;
        private System.Windows.Forms.Label CertificateLabel;
        private System.Windows.Forms.Button FindCertificateButton;
        private System.Windows.Forms.TextBox EncryptionCertificatePassword;
        private System.Windows.Forms.Label CertificatePasswordLabel;
        private System.Windows.Forms.TextBox EncryptionCertificateDNS;
        private System.Windows.Forms.Label CertificateDNSLabel;
        private System.Windows.Forms.OpenFileDialog OpenCertificateDialog;
    }
}
