namespace Obdetec.Cubed.Designer
{
    partial class DoConsolidation
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoConsolidation));
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ConsolidationInfoLabel = new System.Windows.Forms.Label();
            this.ConsolidatingWarningLabel = new System.Windows.Forms.Label();
            this.BackgroundConsolidationInfoLabel = new System.Windows.Forms.Label();
            this.BeginConsolidationButton = new System.Windows.Forms.Button();
            this.CancelConsolidationButton = new System.Windows.Forms.Button();
            this.ConsolidationProgress = new System.Windows.Forms.ProgressBar();
            this.ConsolidationStatus = new System.Windows.Forms.RichTextBox();
            this.ProgressUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.PointConsolidationCheckBox = new System.Windows.Forms.CheckBox();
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
            this.HeaderPanel.Size = new System.Drawing.Size(596, 31);
            this.HeaderPanel.TabIndex = 0;
            // 
            // HeaderImage
            // 
            this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Consolidate_22;
            this.HeaderImage.Location = new System.Drawing.Point(571, 3);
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
            this.HeaderLabel.Size = new System.Drawing.Size(147, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Consolidating Cube: ";
            // 
            // ConsolidationInfoLabel
            // 
            this.ConsolidationInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ConsolidationInfoLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.ConsolidationInfoLabel.Location = new System.Drawing.Point(3, 34);
            this.ConsolidationInfoLabel.Name = "ConsolidationInfoLabel";
            this.ConsolidationInfoLabel.Size = new System.Drawing.Size(578, 38);
            this.ConsolidationInfoLabel.TabIndex = 1;
            this.ConsolidationInfoLabel.Text = "By starting a consolidation on this cube, you will re-load all of its\' information from source databases immediately.";
            // 
            // ConsolidatingWarningLabel
            // 
            this.ConsolidatingWarningLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ConsolidatingWarningLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.ConsolidatingWarningLabel.ForeColor = System.Drawing.Color.Maroon;
            this.ConsolidatingWarningLabel.Location = new System.Drawing.Point(4, 72);
            this.ConsolidatingWarningLabel.Name = "ConsolidatingWarningLabel";
            this.ConsolidatingWarningLabel.Size = new System.Drawing.Size(578, 55);
            this.ConsolidatingWarningLabel.TabIndex = 2;
            this.ConsolidatingWarningLabel.Text = resources.GetString("ConsolidatingWarningLabel.Text");
            // 
            // BackgroundConsolidationInfoLabel
            // 
            this.BackgroundConsolidationInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.BackgroundConsolidationInfoLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.BackgroundConsolidationInfoLabel.Location = new System.Drawing.Point(3, 127);
            this.BackgroundConsolidationInfoLabel.Name = "BackgroundConsolidationInfoLabel";
            this.BackgroundConsolidationInfoLabel.Size = new System.Drawing.Size(578, 38);
            this.BackgroundConsolidationInfoLabel.TabIndex = 3;
            this.BackgroundConsolidationInfoLabel.Text = "To run or schedule a consolidation in the background, please click on \"Consolidations\" under the server menu.";
            // 
            // BeginConsolidationButton
            // 
            this.BeginConsolidationButton.Font = new System.Drawing.Font("Calibri", 10F);
            this.BeginConsolidationButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Play_16;
            this.BeginConsolidationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BeginConsolidationButton.Location = new System.Drawing.Point(7, 168);
            this.BeginConsolidationButton.Name = "BeginConsolidationButton";
            this.BeginConsolidationButton.Size = new System.Drawing.Size(152, 27);
            this.BeginConsolidationButton.TabIndex = 4;
            this.BeginConsolidationButton.Text = "Begin Consolidation";
            this.BeginConsolidationButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BeginConsolidationButton.UseVisualStyleBackColor = true;
            this.BeginConsolidationButton.Click += new System.EventHandler(this.BeginConsolidationButton_Click);
            // 
            // CancelConsolidationButton
            // 
            this.CancelConsolidationButton.Font = new System.Drawing.Font("Calibri", 10F);
            this.CancelConsolidationButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Cancel_16;
            this.CancelConsolidationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CancelConsolidationButton.Location = new System.Drawing.Point(165, 168);
            this.CancelConsolidationButton.Name = "CancelConsolidationButton";
            this.CancelConsolidationButton.Size = new System.Drawing.Size(152, 27);
            this.CancelConsolidationButton.TabIndex = 5;
            this.CancelConsolidationButton.Text = "Cancel Consolidation";
            this.CancelConsolidationButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CancelConsolidationButton.UseVisualStyleBackColor = true;
            this.CancelConsolidationButton.MouseLeave += new System.EventHandler(this.CancelConsolidationButton_MouseLeave);
            this.CancelConsolidationButton.Click += new System.EventHandler(this.CancelConsolidationButton_Click);
            this.CancelConsolidationButton.MouseEnter += new System.EventHandler(this.CancelConsolidationButton_MouseEnter);
            // 
            // ConsolidationProgress
            // 
            this.ConsolidationProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ConsolidationProgress.Enabled = false;
            this.ConsolidationProgress.Location = new System.Drawing.Point(7, 201);
            this.ConsolidationProgress.MarqueeAnimationSpeed = 50;
            this.ConsolidationProgress.Name = "ConsolidationProgress";
            this.ConsolidationProgress.Size = new System.Drawing.Size(575, 23);
            this.ConsolidationProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.ConsolidationProgress.TabIndex = 6;
            // 
            // ConsolidationStatus
            // 
            this.ConsolidationStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ConsolidationStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ConsolidationStatus.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConsolidationStatus.Location = new System.Drawing.Point(7, 230);
            this.ConsolidationStatus.Name = "ConsolidationStatus";
            this.ConsolidationStatus.Size = new System.Drawing.Size(574, 203);
            this.ConsolidationStatus.TabIndex = 22;
            this.ConsolidationStatus.Text = "";
            // 
            // ProgressUpdateTimer
            // 
            this.ProgressUpdateTimer.Interval = 5000;
            this.ProgressUpdateTimer.Tick += new System.EventHandler(this.ProgressUpdateTimer_Tick);
            // 
            // PointConsolidationCheckBox
            // 
            this.PointConsolidationCheckBox.AutoSize = true;
            this.PointConsolidationCheckBox.Font = new System.Drawing.Font("Calibri", 10F);
            this.PointConsolidationCheckBox.Location = new System.Drawing.Point(323, 172);
            this.PointConsolidationCheckBox.Name = "PointConsolidationCheckBox";
            this.PointConsolidationCheckBox.Size = new System.Drawing.Size(211, 21);
            this.PointConsolidationCheckBox.TabIndex = 23;
            this.PointConsolidationCheckBox.Text = "Perform Point Consolidation Only";
            this.PointConsolidationCheckBox.UseVisualStyleBackColor = true;
            // 
            // DoConsolidation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PointConsolidationCheckBox);
            this.Controls.Add(this.ConsolidationStatus);
            this.Controls.Add(this.ConsolidationProgress);
            this.Controls.Add(this.CancelConsolidationButton);
            this.Controls.Add(this.BeginConsolidationButton);
            this.Controls.Add(this.BackgroundConsolidationInfoLabel);
            this.Controls.Add(this.ConsolidatingWarningLabel);
            this.Controls.Add(this.ConsolidationInfoLabel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DoConsolidation";
            this.Size = new System.Drawing.Size(596, 436);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.Label ConsolidationInfoLabel;
        private System.Windows.Forms.Label ConsolidatingWarningLabel;
        private System.Windows.Forms.Label BackgroundConsolidationInfoLabel;
        private System.Windows.Forms.Button BeginConsolidationButton;
        private System.Windows.Forms.Button CancelConsolidationButton;
        private System.Windows.Forms.ProgressBar ConsolidationProgress;
        private System.Windows.Forms.RichTextBox ConsolidationStatus;
        private System.Windows.Forms.Timer ProgressUpdateTimer;
        private System.Windows.Forms.CheckBox PointConsolidationCheckBox;
    }
}
