namespace Obdetec.Cubed.Designer
{
    partial class MemberFormulaSettings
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
            this.FormulaSelectorPanel = new System.Windows.Forms.Panel();
            this.FormulaProviderDescriptionLabel = new System.Windows.Forms.Label();
            this.FormulaProvider = new System.Windows.Forms.ComboBox();
            this.SelectFormulaProviderLabel = new System.Windows.Forms.Label();
            this.FormulaConfigurationPanel = new System.Windows.Forms.Panel();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.FormulaSelectorPanel.SuspendLayout();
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
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Formulas_22;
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
            this.HeaderLabel.Size = new System.Drawing.Size(200, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Manage formula for member:";
            // 
            // FormulaSelectorPanel
            // 
            this.FormulaSelectorPanel.Controls.Add(this.FormulaProviderDescriptionLabel);
            this.FormulaSelectorPanel.Controls.Add(this.FormulaProvider);
            this.FormulaSelectorPanel.Controls.Add(this.SelectFormulaProviderLabel);
            this.FormulaSelectorPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FormulaSelectorPanel.Location = new System.Drawing.Point(0, 36);
            this.FormulaSelectorPanel.Name = "FormulaSelectorPanel";
            this.FormulaSelectorPanel.Size = new System.Drawing.Size(545, 70);
            this.FormulaSelectorPanel.TabIndex = 1;
            // 
            // FormulaProviderDescriptionLabel
            // 
            this.FormulaProviderDescriptionLabel.AutoSize = true;
            this.FormulaProviderDescriptionLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.FormulaProviderDescriptionLabel.Location = new System.Drawing.Point(4, 46);
            this.FormulaProviderDescriptionLabel.Name = "FormulaProviderDescriptionLabel";
            this.FormulaProviderDescriptionLabel.Size = new System.Drawing.Size(89, 17);
            this.FormulaProviderDescriptionLabel.TabIndex = 2;
            this.FormulaProviderDescriptionLabel.Text = "None Selected";
            // 
            // FormulaProvider
            // 
            this.FormulaProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FormulaProvider.Font = new System.Drawing.Font("Calibri", 9F);
            this.FormulaProvider.FormattingEnabled = true;
            this.FormulaProvider.Location = new System.Drawing.Point(7, 23);
            this.FormulaProvider.Name = "FormulaProvider";
            this.FormulaProvider.Size = new System.Drawing.Size(349, 22);
            this.FormulaProvider.TabIndex = 1;
            this.FormulaProvider.SelectedIndexChanged += new System.EventHandler(this.FormulaProvider_SelectedIndexChanged);
            // 
            // SelectFormulaProviderLabel
            // 
            this.SelectFormulaProviderLabel.AutoSize = true;
            this.SelectFormulaProviderLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.SelectFormulaProviderLabel.Location = new System.Drawing.Point(4, 3);
            this.SelectFormulaProviderLabel.Name = "SelectFormulaProviderLabel";
            this.SelectFormulaProviderLabel.Size = new System.Drawing.Size(160, 17);
            this.SelectFormulaProviderLabel.TabIndex = 0;
            this.SelectFormulaProviderLabel.Text = "Select Formula Evaluator";
            // 
            // FormulaConfigurationPanel
            // 
            this.FormulaConfigurationPanel.AutoScroll = true;
            this.FormulaConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FormulaConfigurationPanel.Location = new System.Drawing.Point(0, 106);
            this.FormulaConfigurationPanel.Name = "FormulaConfigurationPanel";
            this.FormulaConfigurationPanel.Size = new System.Drawing.Size(545, 264);
            this.FormulaConfigurationPanel.TabIndex = 2;
            // 
            // MemberFormulaSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FormulaConfigurationPanel);
            this.Controls.Add(this.FormulaSelectorPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "MemberFormulaSettings";
            this.Size = new System.Drawing.Size(545, 370);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.FormulaSelectorPanel.ResumeLayout(false);
            this.FormulaSelectorPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.Panel FormulaSelectorPanel;
        private System.Windows.Forms.Label FormulaProviderDescriptionLabel;
        private System.Windows.Forms.ComboBox FormulaProvider;
        private System.Windows.Forms.Label SelectFormulaProviderLabel;
        private System.Windows.Forms.Panel FormulaConfigurationPanel;
    }
}
