namespace Obdetec.Cubed.Designer
{
    partial class DimensionAttributes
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
            this.components = new System.ComponentModel.Container();
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.AttributesPanel = new System.Windows.Forms.Panel();
            this.CurrentAttributesGrid = new System.Windows.Forms.DataGridView();
            this.AttributeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttributeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttributeValueType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.AttributeValues = new System.Windows.Forms.DataGridViewButtonColumn();
            this.AttributeValuesPanel = new System.Windows.Forms.Panel();
            this.CancelAttributeValuesButton = new System.Windows.Forms.Button();
            this.SaveAttributeValuesButton = new System.Windows.Forms.Button();
            this.RemoveSelectedButton = new System.Windows.Forms.Button();
            this.AddNewAttributeButton = new System.Windows.Forms.Button();
            this.AttributeValuesBox = new System.Windows.Forms.ListBox();
            this.NewAttributeValue = new System.Windows.Forms.TextBox();
            this.NewAttributeValueLabel = new System.Windows.Forms.Label();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.AttributesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentAttributesGrid)).BeginInit();
            this.AttributeValuesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.HeaderImage);
            this.HeaderPanel.Controls.Add(this.HeaderLabel);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(518, 36);
            this.HeaderPanel.TabIndex = 0;
            // 
            // HeaderImage
            // 
            this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Attributes_22;
            this.HeaderImage.Location = new System.Drawing.Point(487, 3);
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
            this.HeaderLabel.Size = new System.Drawing.Size(241, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Manage Dimension Attributes for:";
            // 
            // ToolTips
            // 
            this.ToolTips.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ToolTips.ToolTipTitle = "Cubed Assistance";
            // 
            // AttributesPanel
            // 
            this.AttributesPanel.Controls.Add(this.CurrentAttributesGrid);
            this.AttributesPanel.Controls.Add(this.AttributeValuesPanel);
            this.AttributesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AttributesPanel.Location = new System.Drawing.Point(0, 36);
            this.AttributesPanel.Name = "AttributesPanel";
            this.AttributesPanel.Size = new System.Drawing.Size(518, 356);
            this.AttributesPanel.TabIndex = 1;
            // 
            // CurrentAttributesGrid
            // 
            this.CurrentAttributesGrid.AllowUserToAddRows = false;
            this.CurrentAttributesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CurrentAttributesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AttributeID,
            this.AttributeName,
            this.AttributeValueType,
            this.AttributeValues});
            this.CurrentAttributesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentAttributesGrid.Location = new System.Drawing.Point(0, 177);
            this.CurrentAttributesGrid.Name = "CurrentAttributesGrid";
            this.CurrentAttributesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CurrentAttributesGrid.Size = new System.Drawing.Size(518, 179);
            this.CurrentAttributesGrid.TabIndex = 2;
            this.CurrentAttributesGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentAttributesGrid_CellEndEdit);
            this.CurrentAttributesGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentAttributesGrid_CellContentClick);
            // 
            // AttributeID
            // 
            this.AttributeID.DataPropertyName = "AttributeID";
            this.AttributeID.HeaderText = "Attribute ID";
            this.AttributeID.Name = "AttributeID";
            this.AttributeID.ReadOnly = true;
            this.AttributeID.Visible = false;
            // 
            // AttributeName
            // 
            this.AttributeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AttributeName.DataPropertyName = "AttributeName";
            this.AttributeName.FillWeight = 40F;
            this.AttributeName.HeaderText = "Attribute Name";
            this.AttributeName.Name = "AttributeName";
            // 
            // AttributeValueType
            // 
            this.AttributeValueType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AttributeValueType.DataPropertyName = "AttributeValueType";
            this.AttributeValueType.FillWeight = 30F;
            this.AttributeValueType.HeaderText = "Value Type";
            this.AttributeValueType.Name = "AttributeValueType";
            this.AttributeValueType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AttributeValueType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // AttributeValues
            // 
            this.AttributeValues.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AttributeValues.DataPropertyName = "AttributeValues";
            this.AttributeValues.FillWeight = 30F;
            this.AttributeValues.HeaderText = "";
            this.AttributeValues.Name = "AttributeValues";
            this.AttributeValues.ReadOnly = true;
            this.AttributeValues.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AttributeValues.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.AttributeValues.Text = "Acceptable Values...";
            this.AttributeValues.UseColumnTextForButtonValue = true;
            // 
            // AttributeValuesPanel
            // 
            this.AttributeValuesPanel.Controls.Add(this.CancelAttributeValuesButton);
            this.AttributeValuesPanel.Controls.Add(this.SaveAttributeValuesButton);
            this.AttributeValuesPanel.Controls.Add(this.RemoveSelectedButton);
            this.AttributeValuesPanel.Controls.Add(this.AddNewAttributeButton);
            this.AttributeValuesPanel.Controls.Add(this.AttributeValuesBox);
            this.AttributeValuesPanel.Controls.Add(this.NewAttributeValue);
            this.AttributeValuesPanel.Controls.Add(this.NewAttributeValueLabel);
            this.AttributeValuesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AttributeValuesPanel.Location = new System.Drawing.Point(0, 0);
            this.AttributeValuesPanel.Name = "AttributeValuesPanel";
            this.AttributeValuesPanel.Size = new System.Drawing.Size(518, 177);
            this.AttributeValuesPanel.TabIndex = 0;
            this.AttributeValuesPanel.Visible = false;
            // 
            // CancelAttributeValuesButton
            // 
            this.CancelAttributeValuesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelAttributeValuesButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Cancel_16;
            this.CancelAttributeValuesButton.Location = new System.Drawing.Point(486, 150);
            this.CancelAttributeValuesButton.Name = "CancelAttributeValuesButton";
            this.CancelAttributeValuesButton.Size = new System.Drawing.Size(24, 24);
            this.CancelAttributeValuesButton.TabIndex = 6;
            this.CancelAttributeValuesButton.UseVisualStyleBackColor = true;
            this.CancelAttributeValuesButton.Click += new System.EventHandler(this.CancelAttributeValuesButton_Click);
            // 
            // SaveAttributeValuesButton
            // 
            this.SaveAttributeValuesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveAttributeValuesButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Save_16;
            this.SaveAttributeValuesButton.Location = new System.Drawing.Point(461, 150);
            this.SaveAttributeValuesButton.Name = "SaveAttributeValuesButton";
            this.SaveAttributeValuesButton.Size = new System.Drawing.Size(24, 24);
            this.SaveAttributeValuesButton.TabIndex = 5;
            this.SaveAttributeValuesButton.UseVisualStyleBackColor = true;
            this.SaveAttributeValuesButton.Click += new System.EventHandler(this.SaveAttributeValuesButton_Click);
            // 
            // RemoveSelectedButton
            // 
            this.RemoveSelectedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RemoveSelectedButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Remove_16;
            this.RemoveSelectedButton.Location = new System.Drawing.Point(486, 24);
            this.RemoveSelectedButton.Name = "RemoveSelectedButton";
            this.RemoveSelectedButton.Size = new System.Drawing.Size(24, 24);
            this.RemoveSelectedButton.TabIndex = 4;
            this.RemoveSelectedButton.UseVisualStyleBackColor = true;
            this.RemoveSelectedButton.Click += new System.EventHandler(this.RemoveSelectedButton_Click);
            // 
            // AddNewAttributeButton
            // 
            this.AddNewAttributeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddNewAttributeButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Add_16;
            this.AddNewAttributeButton.Location = new System.Drawing.Point(461, 24);
            this.AddNewAttributeButton.Name = "AddNewAttributeButton";
            this.AddNewAttributeButton.Size = new System.Drawing.Size(24, 24);
            this.AddNewAttributeButton.TabIndex = 3;
            this.AddNewAttributeButton.UseVisualStyleBackColor = true;
            this.AddNewAttributeButton.Click += new System.EventHandler(this.AddNewAttributeButton_Click);
            // 
            // AttributeValuesBox
            // 
            this.AttributeValuesBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.AttributeValuesBox.FormattingEnabled = true;
            this.AttributeValuesBox.ItemHeight = 15;
            this.AttributeValuesBox.Location = new System.Drawing.Point(8, 54);
            this.AttributeValuesBox.Name = "AttributeValuesBox";
            this.AttributeValuesBox.ScrollAlwaysVisible = true;
            this.AttributeValuesBox.Size = new System.Drawing.Size(502, 94);
            this.AttributeValuesBox.TabIndex = 2;
            // 
            // NewAttributeValue
            // 
            this.NewAttributeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.NewAttributeValue.Location = new System.Drawing.Point(8, 24);
            this.NewAttributeValue.Name = "NewAttributeValue";
            this.NewAttributeValue.Size = new System.Drawing.Size(447, 24);
            this.NewAttributeValue.TabIndex = 1;
            // 
            // NewAttributeValueLabel
            // 
            this.NewAttributeValueLabel.AutoSize = true;
            this.NewAttributeValueLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NewAttributeValueLabel.Location = new System.Drawing.Point(5, 4);
            this.NewAttributeValueLabel.Name = "NewAttributeValueLabel";
            this.NewAttributeValueLabel.Size = new System.Drawing.Size(125, 17);
            this.NewAttributeValueLabel.TabIndex = 0;
            this.NewAttributeValueLabel.Text = "New Attribute Value";
            // 
            // DimensionAttributes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AttributesPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "DimensionAttributes";
            this.Size = new System.Drawing.Size(518, 392);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.AttributesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentAttributesGrid)).EndInit();
            this.AttributeValuesPanel.ResumeLayout(false);
            this.AttributeValuesPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.Panel AttributesPanel;
        private System.Windows.Forms.DataGridView CurrentAttributesGrid;
        private System.Windows.Forms.Panel AttributeValuesPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn AttributeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn AttributeName;
        private System.Windows.Forms.DataGridViewComboBoxColumn AttributeValueType;
        private System.Windows.Forms.DataGridViewButtonColumn AttributeValues;
        private System.Windows.Forms.Label NewAttributeValueLabel;
        private System.Windows.Forms.Button RemoveSelectedButton;
        private System.Windows.Forms.Button AddNewAttributeButton;
        private System.Windows.Forms.ListBox AttributeValuesBox;
        private System.Windows.Forms.TextBox NewAttributeValue;
        private System.Windows.Forms.Button CancelAttributeValuesButton;
        private System.Windows.Forms.Button SaveAttributeValuesButton;
        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
    }
}
