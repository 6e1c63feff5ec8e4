/*
 * A WinForms user control that collects a new member's name, description, roll-up flag, signage,
 * aggregation type and consolidation type, then adds that member to one dimension of a cube. The
 * constructor stores the cube, the dimension id and a parent member id. It also fills the three
 * drop-downs with enum names, so AddMemberToCubeDimension can read the selected text back with
 * Enum.Parse. AddMemberToCubeDimension is called after construction. It builds the member under
 * the parent when that parent is found in the dimension, and otherwise as a root member. It
 * returns false instead of adding when an existing member's name matches after ToUpper.
 */
using System;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// Control allowing the user to add a new Member
    /// to the specified Cube Dimension
    /// </summary>
    public class AddNewMember : UserControl
    {
        /// <summary>
        /// The dimension is looked up here to build the header text, so the cube and dimension id
        /// have to be valid before the control is created.
        /// </summary>
        public AddNewMember(Cube editingcube, Guid editingdimensionid, Guid parentmemberid)
        {
            InitializeComponent();

            this._editingcube = editingcube;
            this._editingdimensionid = editingdimensionid;
            this._parentmemberid = parentmemberid;

            // Build the form
            this.HeaderLabel.Text = this.HeaderLabel.Text + " " + editingcube.Dimensions[editingdimensionid].Name;

            // Load the Member MemberSignage
            this.MemberSignage.Items.Clear();
            // Each item's text is exactly an enum member name, which is what lets Enum.Parse in
            // AddMemberToCubeDimension convert the selection back without any mapping table.
            foreach (string SignageType in Enum.GetNames(typeof(Signage)))
            {
                this.MemberSignage.Items.Add(SignageType);
            }
            // Preselecting the first item keeps the combo's Text non-empty, since Enum.Parse on an
            // empty string throws; the DropDownList style also limits Text to these items.
            if (this.MemberSignage.Items.Count > 0)
            {
                this.MemberSignage.SelectedIndex = 0;
            }

            // Load the Member AggregationType
            this.MemberAggregationType.Items.Clear();
            foreach (string AggregationType in Enum.GetNames(typeof(AggregationTypes)))
            {
                this.MemberAggregationType.Items.Add(AggregationType);
            }
            if (this.MemberAggregationType.Items.Count > 0)
            {
                this.MemberAggregationType.SelectedIndex = 0;
            }

            // Load the Member ConsolidationType
            this.MemberConsolidationType.Items.Clear();
            foreach (string ConsolidationType in Enum.GetNames(typeof(ConsolidationTypes)))
            {
                this.MemberConsolidationType.Items.Add(ConsolidationType);
            }
            if (this.MemberConsolidationType.Items.Count > 0)
            {
                this.MemberConsolidationType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Gets/sets the cube being modified/designed
        /// </summary>
        public Cube EditingCube
        {
            get
            {
                return _editingcube;
            }
            set
            {
                this._editingcube = value;
            }
        }
        /// <summary>
        /// Gets/sets the Guid for the dimension being edited/modified
        /// </summary>
        public Guid EditingDimensionID
        {
            get
            {
                return _editingdimensionid;
            }
            set
            {
                this._editingdimensionid = value;
            }
        }

        /// <summary>
        /// Method adds the member to the dimension
        /// </summary>
        /// <returns>Bool, true for successful, false for failures</returns>
        public bool AddMemberToCubeDimension()
        {
            // Input is rejected only when both fields are empty, so a blank name with description
            // "Totals" still goes on to build a member.
            if (!(this.MemberName.Text == string.Empty && this.MemberDescription.Text == string.Empty))
            {
                // Add this as a child member to the parent
                Guid ParentMemberGuid = new Guid();
                // ParentMemberGuid comes from new Guid(), which equals Guid.Empty. A parent id
                // equal to it, or one not among the dimension's members, sends the code to the
                // root-member branch.
                Member NewMember = null; 
                // First check for adding a member to a hierachy other an a Dimension's root member
                if (_parentmemberid != ParentMemberGuid && _editingcube.Dimensions[_editingdimensionid].Members.Contains(_parentmemberid))
                {
                    // The parent is passed as the Member object looked up by id, together with the
                    // dimension that will own the new member.
                    NewMember = new Member(this.MemberName.Text, _editingcube.Dimensions[_editingdimensionid].Members[_parentmemberid], _editingcube.Dimensions[_editingdimensionid]);
                }
                else
                {
                    // A null parent makes the new member a root of the dimension.
                    NewMember = new Member(this.MemberName.Text, null, _editingcube.Dimensions[_editingdimensionid]);
                }
                if (NewMember != null)
                {
                    NewMember.Description = this.MemberDescription.Text;
                    // These parses depend on the combo texts loaded in the constructor; each text
                    // must still match a name in its enum.
                    NewMember.Aggregation = (AggregationTypes)Enum.Parse(typeof(AggregationTypes), this.MemberAggregationType.Text);
                    NewMember.Consolidation = (ConsolidationTypes)Enum.Parse(typeof(ConsolidationTypes), this.MemberConsolidationType.Text);
                    // The designer sets the check box to checked, so new members roll up unless
                    // the user clears it.
                    NewMember.RollUp = this.MemberRollup.Checked;
                    NewMember.Sign = (Signage)Enum.Parse(typeof(Signage), this.MemberSignage.Text);
                }
                // The name clash check runs after the member is built but before Members.Add. For
                // example, an existing "Sales" makes a new "sales" return false.
                foreach (Member CheckMember in _editingcube.Dimensions[_editingdimensionid].Members)
                {
                    if (CheckMember.Name.ToUpper().Equals(NewMember.Name.ToUpper())) return false;
                }
                // The member is added only when no clash was found, and true is returned.
                _editingcube.Dimensions[_editingdimensionid].Members.Add(NewMember);
                return true;
            }
            // Reached only when both name and description are empty.
            return false;
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.MemberNameLabel = new System.Windows.Forms.Label();
            this.MemberName = new System.Windows.Forms.TextBox();
            this.MemberDescriptionLabel = new System.Windows.Forms.Label();
            this.MemberRollup = new System.Windows.Forms.CheckBox();
            this.MemberRollupHint = new System.Windows.Forms.Label();
            this.SignageLabel = new System.Windows.Forms.Label();
            this.MemberSignage = new System.Windows.Forms.ComboBox();
            this.MemberAggregationType = new System.Windows.Forms.ComboBox();
            this.AggregationTypeLabel = new System.Windows.Forms.Label();
            this.MemberConsolidationType = new System.Windows.Forms.ComboBox();
            this.ConsolidationTypeLabel = new System.Windows.Forms.Label();
            this.MemberDescription = new System.Windows.Forms.RichTextBox();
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
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddMember_22;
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
            this.HeaderLabel.Size = new System.Drawing.Size(246, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Add a new Member to dimension: ";
            // 
            // MemberNameLabel
            // 
            this.MemberNameLabel.AutoSize = true;
            this.MemberNameLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberNameLabel.Location = new System.Drawing.Point(3, 39);
            this.MemberNameLabel.Name = "MemberNameLabel";
            this.MemberNameLabel.Size = new System.Drawing.Size(95, 17);
            this.MemberNameLabel.TabIndex = 1;
            this.MemberNameLabel.Text = "Member Name";
            // 
            // MemberName
            // 
            this.MemberName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MemberName.Font = new System.Drawing.Font("Calibri", 10F);
            this.MemberName.Location = new System.Drawing.Point(7, 62);
            this.MemberName.Name = "MemberName";
            this.MemberName.Size = new System.Drawing.Size(525, 24);
            this.MemberName.TabIndex = 2;
            this.MemberName.Text = "New Member";
            // 
            // MemberDescriptionLabel
            // 
            this.MemberDescriptionLabel.AutoSize = true;
            this.MemberDescriptionLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberDescriptionLabel.Location = new System.Drawing.Point(5, 93);
            this.MemberDescriptionLabel.Name = "MemberDescriptionLabel";
            this.MemberDescriptionLabel.Size = new System.Drawing.Size(76, 17);
            this.MemberDescriptionLabel.TabIndex = 3;
            this.MemberDescriptionLabel.Text = "Description";
            // 
            // MemberRollup
            // 
            this.MemberRollup.AutoSize = true;
            this.MemberRollup.Checked = true;
            this.MemberRollup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MemberRollup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberRollup.Location = new System.Drawing.Point(8, 203);
            this.MemberRollup.Name = "MemberRollup";
            this.MemberRollup.Size = new System.Drawing.Size(399, 21);
            this.MemberRollup.TabIndex = 10;
            this.MemberRollup.Text = "Does this member roll up to its parent (contribute to its value?)";
            this.MemberRollup.UseVisualStyleBackColor = true;
            // 
            // MemberRollupHint
            // 
            this.MemberRollupHint.AutoSize = true;
            this.MemberRollupHint.Font = new System.Drawing.Font("Calibri", 10F);
            this.MemberRollupHint.Location = new System.Drawing.Point(24, 222);
            this.MemberRollupHint.Name = "MemberRollupHint";
            this.MemberRollupHint.Size = new System.Drawing.Size(338, 17);
            this.MemberRollupHint.TabIndex = 11;
            this.MemberRollupHint.Text = "Members which do not roll up are ignored in consolidations";
            // 
            // SignageLabel
            // 
            this.SignageLabel.AutoSize = true;
            this.SignageLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.SignageLabel.Location = new System.Drawing.Point(5, 243);
            this.SignageLabel.Name = "SignageLabel";
            this.SignageLabel.Size = new System.Drawing.Size(154, 17);
            this.SignageLabel.TabIndex = 12;
            this.SignageLabel.Text = "Member Natural Signage";
            // 
            // MemberSignage
            // 
            this.MemberSignage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MemberSignage.FormattingEnabled = true;
            this.MemberSignage.Location = new System.Drawing.Point(8, 263);
            this.MemberSignage.Name = "MemberSignage";
            this.MemberSignage.Size = new System.Drawing.Size(137, 23);
            this.MemberSignage.TabIndex = 13;
            // 
            // MemberAggregationType
            // 
            this.MemberAggregationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MemberAggregationType.FormattingEnabled = true;
            this.MemberAggregationType.Location = new System.Drawing.Point(268, 263);
            this.MemberAggregationType.Name = "MemberAggregationType";
            this.MemberAggregationType.Size = new System.Drawing.Size(207, 23);
            this.MemberAggregationType.TabIndex = 15;
            // 
            // AggregationTypeLabel
            // 
            this.AggregationTypeLabel.AutoSize = true;
            this.AggregationTypeLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.AggregationTypeLabel.Location = new System.Drawing.Point(265, 243);
            this.AggregationTypeLabel.Name = "AggregationTypeLabel";
            this.AggregationTypeLabel.Size = new System.Drawing.Size(165, 17);
            this.AggregationTypeLabel.TabIndex = 14;
            this.AggregationTypeLabel.Text = "Member Aggregation Type";
            // 
            // MemberConsolidationType
            // 
            this.MemberConsolidationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MemberConsolidationType.FormattingEnabled = true;
            this.MemberConsolidationType.Location = new System.Drawing.Point(8, 309);
            this.MemberConsolidationType.Name = "MemberConsolidationType";
            this.MemberConsolidationType.Size = new System.Drawing.Size(207, 23);
            this.MemberConsolidationType.TabIndex = 17;
            // 
            // ConsolidationTypeLabel
            // 
            this.ConsolidationTypeLabel.AutoSize = true;
            this.ConsolidationTypeLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ConsolidationTypeLabel.Location = new System.Drawing.Point(5, 289);
            this.ConsolidationTypeLabel.Name = "ConsolidationTypeLabel";
            this.ConsolidationTypeLabel.Size = new System.Drawing.Size(175, 17);
            this.ConsolidationTypeLabel.TabIndex = 16;
            this.ConsolidationTypeLabel.Text = "Member Consolidation Type";
            // 
            // MemberDescription
            // 
            this.MemberDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MemberDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MemberDescription.Location = new System.Drawing.Point(8, 113);
            this.MemberDescription.Name = "MemberDescription";
            this.MemberDescription.Size = new System.Drawing.Size(524, 91);
            this.MemberDescription.TabIndex = 22;
            this.MemberDescription.Text = "Enter a brief description";
            // 
            // AddNewMember
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MemberDescription);
            this.Controls.Add(this.MemberConsolidationType);
            this.Controls.Add(this.ConsolidationTypeLabel);
            this.Controls.Add(this.MemberAggregationType);
            this.Controls.Add(this.AggregationTypeLabel);
            this.Controls.Add(this.MemberSignage);
            this.Controls.Add(this.SignageLabel);
            this.Controls.Add(this.MemberRollupHint);
            this.Controls.Add(this.MemberRollup);
            this.Controls.Add(this.MemberDescriptionLabel);
            this.Controls.Add(this.MemberName);
            this.Controls.Add(this.MemberNameLabel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "AddNewMember";
            this.Size = new System.Drawing.Size(545, 342);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Windows Form Designer Variables
        private System.ComponentModel.IContainer components;
        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.Label MemberNameLabel;
        private System.Windows.Forms.TextBox MemberName;
        private System.Windows.Forms.Label MemberDescriptionLabel;
        private System.Windows.Forms.CheckBox MemberRollup;
        private System.Windows.Forms.Label MemberRollupHint;
        private System.Windows.Forms.Label SignageLabel;
        private System.Windows.Forms.ComboBox MemberSignage;
        private System.Windows.Forms.ComboBox MemberAggregationType;
        private System.Windows.Forms.Label AggregationTypeLabel;
        private System.Windows.Forms.ComboBox MemberConsolidationType;
        private System.Windows.Forms.Label ConsolidationTypeLabel;
        private RichTextBox MemberDescription;
        #endregion
        
        /// <summary>
        /// Cube under design
        /// </summary>
        Cube _editingcube;
        /// <summary>
        /// Dimension being edited
        /// </summary>
        Guid _editingdimensionid;
        /// <summary>
        /// Parent Member id for the new member
        /// </summary>
        Guid _parentmemberid;



    }
}
