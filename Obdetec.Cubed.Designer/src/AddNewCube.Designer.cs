namespace Obdetec.Cubed.Designer
{
    partial class AddNewCube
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
            this.CubeNameLabel = new System.Windows.Forms.Label();
            this.CubeName = new System.Windows.Forms.TextBox();
            this.CubeDescriptionLabel = new System.Windows.Forms.Label();
            this.NotificationUsersLabel = new System.Windows.Forms.Label();
            this.NotificationUsers = new System.Windows.Forms.ListBox();
            this.NewUser = new System.Windows.Forms.TextBox();
            this.AddUserButton = new System.Windows.Forms.Button();
            this.RemoveUserButton = new System.Windows.Forms.Button();
            this.CubeDescription = new System.Windows.Forms.RichTextBox();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.HeaderImage);
            this.HeaderPanel.Controls.Add(this.HeaderLabel);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(545, 36);
            this.HeaderPanel.TabIndex = 0;
            // 
            // HeaderImage
            // 
            this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddCube_22;
            this.HeaderImage.Location = new System.Drawing.Point(517, 4);
            this.HeaderImage.Name = "HeaderImage";
            this.HeaderImage.Size = new System.Drawing.Size(24, 24);
            this.HeaderImage.TabIndex = 1;
            this.HeaderImage.TabStop = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(3, 7);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(120, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Add a new Cube";
            // 
            // CubeNameLabel
            // 
            this.CubeNameLabel.AutoSize = true;
            this.CubeNameLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.CubeNameLabel.Location = new System.Drawing.Point(3, 39);
            this.CubeNameLabel.Name = "CubeNameLabel";
            this.CubeNameLabel.Size = new System.Drawing.Size(75, 17);
            this.CubeNameLabel.TabIndex = 1;
            this.CubeNameLabel.Text = "Cube Name";
            // 
            // CubeName
            // 
            this.CubeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CubeName.Font = new System.Drawing.Font("Calibri", 10F);
            this.CubeName.Location = new System.Drawing.Point(7, 62);
            this.CubeName.Name = "CubeName";
            this.CubeName.Size = new System.Drawing.Size(525, 24);
            this.CubeName.TabIndex = 2;
            this.CubeName.Text = "New Cube";
            // 
            // CubeDescriptionLabel
            // 
            this.CubeDescriptionLabel.AutoSize = true;
            this.CubeDescriptionLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.CubeDescriptionLabel.Location = new System.Drawing.Point(5, 93);
            this.CubeDescriptionLabel.Name = "CubeDescriptionLabel";
            this.CubeDescriptionLabel.Size = new System.Drawing.Size(76, 17);
            this.CubeDescriptionLabel.TabIndex = 3;
            this.CubeDescriptionLabel.Text = "Description";
            // 
            // NotificationUsersLabel
            // 
            this.NotificationUsersLabel.AutoSize = true;
            this.NotificationUsersLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NotificationUsersLabel.Location = new System.Drawing.Point(5, 207);
            this.NotificationUsersLabel.Name = "NotificationUsersLabel";
            this.NotificationUsersLabel.Size = new System.Drawing.Size(114, 17);
            this.NotificationUsersLabel.TabIndex = 5;
            this.NotificationUsersLabel.Text = "Notification Users";
            // 
            // NotificationUsers
            // 
            this.NotificationUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NotificationUsers.FormattingEnabled = true;
            this.NotificationUsers.ItemHeight = 15;
            this.NotificationUsers.Location = new System.Drawing.Point(9, 251);
            this.NotificationUsers.Name = "NotificationUsers";
            this.NotificationUsers.ScrollAlwaysVisible = true;
            this.NotificationUsers.Size = new System.Drawing.Size(524, 109);
            this.NotificationUsers.TabIndex = 6;
            // 
            // NewUser
            // 
            this.NewUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NewUser.Font = new System.Drawing.Font("Calibri", 10F);
            this.NewUser.Location = new System.Drawing.Point(8, 225);
            this.NewUser.Name = "NewUser";
            this.NewUser.Size = new System.Drawing.Size(468, 24);
            this.NewUser.TabIndex = 7;
            this.NewUser.Text = "[Enter new user e-mail address and click Add]";
            // 
            // AddUserButton
            // 
            this.AddUserButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddUserButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Add_16;
            this.AddUserButton.Location = new System.Drawing.Point(482, 223);
            this.AddUserButton.Name = "AddUserButton";
            this.AddUserButton.Size = new System.Drawing.Size(25, 25);
            this.AddUserButton.TabIndex = 8;
            this.AddUserButton.UseVisualStyleBackColor = true;
            this.AddUserButton.Click += new System.EventHandler(this.AddUserButton_Click);
            // 
            // RemoveUserButton
            // 
            this.RemoveUserButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RemoveUserButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Remove_16;
            this.RemoveUserButton.Location = new System.Drawing.Point(509, 223);
            this.RemoveUserButton.Name = "RemoveUserButton";
            this.RemoveUserButton.Size = new System.Drawing.Size(25, 25);
            this.RemoveUserButton.TabIndex = 9;
            this.RemoveUserButton.UseVisualStyleBackColor = true;
            this.RemoveUserButton.Click += new System.EventHandler(this.RemoveUserButton_Click);
            // 
            // CubeDescription
            // 
            this.CubeDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CubeDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CubeDescription.Location = new System.Drawing.Point(9, 113);
            this.CubeDescription.Name = "CubeDescription";
            this.CubeDescription.Size = new System.Drawing.Size(525, 91);
            this.CubeDescription.TabIndex = 10;
            this.CubeDescription.Text = "Enter a cube description";
            // 
            // AddNewCube
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CubeDescription);
            this.Controls.Add(this.RemoveUserButton);
            this.Controls.Add(this.AddUserButton);
            this.Controls.Add(this.NewUser);
            this.Controls.Add(this.NotificationUsers);
            this.Controls.Add(this.NotificationUsersLabel);
            this.Controls.Add(this.CubeDescriptionLabel);
            this.Controls.Add(this.CubeName);
            this.Controls.Add(this.CubeNameLabel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "AddNewCube";
            this.Size = new System.Drawing.Size(545, 370);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        protected System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.Label CubeNameLabel;
        private System.Windows.Forms.TextBox CubeName;
        private System.Windows.Forms.Label CubeDescriptionLabel;
        private System.Windows.Forms.Label NotificationUsersLabel;
        private System.Windows.Forms.ListBox NotificationUsers;
        private System.Windows.Forms.TextBox NewUser;
        private System.Windows.Forms.Button AddUserButton;
        private System.Windows.Forms.Button RemoveUserButton;
        private System.Windows.Forms.RichTextBox CubeDescription;
    }
}
