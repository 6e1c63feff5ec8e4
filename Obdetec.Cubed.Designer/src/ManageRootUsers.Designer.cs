namespace Obdetec.Cubed.Designer
{
    partial class ManageRootUsers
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
            this.NewUserLabel = new System.Windows.Forms.Label();
            this.NewUser = new System.Windows.Forms.TextBox();
            this.CurrentRootUsersLabel = new System.Windows.Forms.Label();
            this.CurrentRootUsers = new System.Windows.Forms.ListBox();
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
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.RootUsers_22;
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
            this.HeaderLabel.Size = new System.Drawing.Size(140, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Manage Root Users";
            // 
            // NewUserLabel
            // 
            this.NewUserLabel.AutoSize = true;
            this.NewUserLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NewUserLabel.Location = new System.Drawing.Point(3, 39);
            this.NewUserLabel.Name = "NewUserLabel";
            this.NewUserLabel.Size = new System.Drawing.Size(300, 17);
            this.NewUserLabel.TabIndex = 1;
            this.NewUserLabel.Text = "New Root User (type the name and click Add)";
            // 
            // NewUser
            // 
            this.NewUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NewUser.Font = new System.Drawing.Font("Calibri", 10F);
            this.NewUser.Location = new System.Drawing.Point(7, 62);
            this.NewUser.Name = "NewUser";
            this.NewUser.Size = new System.Drawing.Size(525, 24);
            this.NewUser.TabIndex = 2;
            // 
            // CurrentRootUsersLabel
            // 
            this.CurrentRootUsersLabel.AutoSize = true;
            this.CurrentRootUsersLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.CurrentRootUsersLabel.Location = new System.Drawing.Point(5, 93);
            this.CurrentRootUsersLabel.Name = "CurrentRootUsersLabel";
            this.CurrentRootUsersLabel.Size = new System.Drawing.Size(120, 17);
            this.CurrentRootUsersLabel.TabIndex = 3;
            this.CurrentRootUsersLabel.Text = "Current Root Users";
            // 
            // CurrentRootUsers
            // 
            this.CurrentRootUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CurrentRootUsers.FormattingEnabled = true;
            this.CurrentRootUsers.ItemHeight = 15;
            this.CurrentRootUsers.Location = new System.Drawing.Point(9, 113);
            this.CurrentRootUsers.Name = "CurrentRootUsers";
            this.CurrentRootUsers.ScrollAlwaysVisible = true;
            this.CurrentRootUsers.Size = new System.Drawing.Size(524, 244);
            this.CurrentRootUsers.TabIndex = 4;
            // 
            // ManageRootUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CurrentRootUsers);
            this.Controls.Add(this.CurrentRootUsersLabel);
            this.Controls.Add(this.NewUser);
            this.Controls.Add(this.NewUserLabel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "ManageRootUsers";
            this.Size = new System.Drawing.Size(545, 370);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.Label NewUserLabel;
        private System.Windows.Forms.TextBox NewUser;
        private System.Windows.Forms.Label CurrentRootUsersLabel;
        public System.Windows.Forms.ListBox CurrentRootUsers;
    }
}
