/*
 * A Windows Forms control that shows and edits the attribute values of one member of one dimension
 * of a Cube. The constructor stores the cube and the two IDs and calls BindGrids, which asks
 * CurrentAttributes to reconcile the member's values with the dimension's attributes and build the
 * grid's table. Clicking a row's edit button hides the grid, stores the value's ID in
 * _editingattributeid and fills the one editor panel that matches the attribute's value type. Save
 * writes that editor back as strings into the same value and rebinds. Cancel only swaps the views
 * back. Save depends on a click having set _editingattributeid first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer {

	/// <summary>
	/// The grid and the editing panel are swapped together on every change, so at most one of them
	/// is visible at a time.
	/// </summary>
	public class DimensionAttributeValues : UserControl {
		
		#region Designer Components	
		/// <summary>
		/// Owns the ToolTip created in InitializeComponent and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Ascend.Windows.Forms.GradientPanel HeaderPanel;
		private Label HeaderLabel;
		private PictureBox HeaderImage;
		private ToolTip ToolTips;
		private Panel AttributesPanel;
		private DataGridView AttributesGrid;
		private Panel AttributeValuesPanel;
		private DataGridViewTextBoxColumn AttributeID;
		private DataGridViewTextBoxColumn AttributeName;
		private DataGridViewTextBoxColumn AttributeValues;
		private DataGridViewButtonColumn EditAttributeValues;
		private Panel EditingAttributeValuesHeaderPanel;
		private Label EditingAttributeLabel;
		private Button CancelAttributeValuesButton;
		private Button SaveAttributeValuesButton;
		/// <summary>
		/// Holds six sub-panels, one per value type. The click handler shows the one for the edited
		/// attribute and hides the other five.
		/// </summary>
		private Panel EditingAttributeValuesPanel;
		private Panel TextAttributeValuePanel;
		private TextBox TextAttributeValue;
		private Panel ListAttributeValuesPanel;
		private Panel NumberAttributeValuePanel;
		private ComboBox ListAttributeValue;
		private Panel BooleanAttributeValuePanel;
		/// <summary>
		/// Its maximum is set to 100000000 and its minimum stays at the control's default of 0,
		/// with no decimal places.
		/// </summary>
		private NumericUpDown NumberAttributeValue;
		private RadioButton FalseAttributeValue;
		private RadioButton TrueAttributeValue;
		private Panel DateTimeAttributeValuePanel;
		private DateTimePicker DateTimeAttributeValue;
		private Panel MultiSelectListAttributeValuePanel;
		private ListView MultiSelectListAttributeValue;		
		/// <summary>
		/// Builds the control tree and wires the grid's CellContentClick and the two buttons' Click
		/// events. The constructor calls it before touching any control field.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
			this.HeaderImage = new System.Windows.Forms.PictureBox();
			this.HeaderLabel = new System.Windows.Forms.Label();
			this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
			this.AttributesPanel = new System.Windows.Forms.Panel();
			this.AttributesGrid = new System.Windows.Forms.DataGridView();
			this.AttributeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AttributeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AttributeValues = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.EditAttributeValues = new System.Windows.Forms.DataGridViewButtonColumn();
			this.AttributeValuesPanel = new System.Windows.Forms.Panel();
			this.EditingAttributeValuesPanel = new System.Windows.Forms.Panel();
			this.MultiSelectListAttributeValuePanel = new System.Windows.Forms.Panel();
			this.MultiSelectListAttributeValue = new System.Windows.Forms.ListView();
			this.DateTimeAttributeValuePanel = new System.Windows.Forms.Panel();
			this.DateTimeAttributeValue = new System.Windows.Forms.DateTimePicker();
			this.BooleanAttributeValuePanel = new System.Windows.Forms.Panel();
			this.FalseAttributeValue = new System.Windows.Forms.RadioButton();
			this.TrueAttributeValue = new System.Windows.Forms.RadioButton();
			this.NumberAttributeValuePanel = new System.Windows.Forms.Panel();
			this.NumberAttributeValue = new System.Windows.Forms.NumericUpDown();
			this.ListAttributeValuesPanel = new System.Windows.Forms.Panel();
			this.ListAttributeValue = new System.Windows.Forms.ComboBox();
			this.TextAttributeValuePanel = new System.Windows.Forms.Panel();
			this.TextAttributeValue = new System.Windows.Forms.TextBox();
			this.EditingAttributeValuesHeaderPanel = new System.Windows.Forms.Panel();
			this.EditingAttributeLabel = new System.Windows.Forms.Label();
			this.CancelAttributeValuesButton = new System.Windows.Forms.Button();
			this.SaveAttributeValuesButton = new System.Windows.Forms.Button();
			this.HeaderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
			this.AttributesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AttributesGrid)).BeginInit();
			this.AttributeValuesPanel.SuspendLayout();
			this.EditingAttributeValuesPanel.SuspendLayout();
			this.MultiSelectListAttributeValuePanel.SuspendLayout();
			this.DateTimeAttributeValuePanel.SuspendLayout();
			this.BooleanAttributeValuePanel.SuspendLayout();
			this.NumberAttributeValuePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumberAttributeValue)).BeginInit();
			this.ListAttributeValuesPanel.SuspendLayout();
			this.TextAttributeValuePanel.SuspendLayout();
			this.EditingAttributeValuesHeaderPanel.SuspendLayout();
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
			this.HeaderLabel.Size = new System.Drawing.Size(206, 19);
			this.HeaderLabel.TabIndex = 0;
			this.HeaderLabel.Text = "Manage Attribute Values for:";
			// 
			// ToolTips
			// 
			this.ToolTips.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.ToolTips.ToolTipTitle = "Cubed Assistance";
			// 
			// AttributesPanel
			// 
			this.AttributesPanel.Controls.Add(this.AttributesGrid);
			this.AttributesPanel.Controls.Add(this.AttributeValuesPanel);
			this.AttributesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AttributesPanel.Location = new System.Drawing.Point(0, 36);
			this.AttributesPanel.Name = "AttributesPanel";
			this.AttributesPanel.Size = new System.Drawing.Size(518, 356);
			this.AttributesPanel.TabIndex = 1;
			// 
			// AttributesGrid
			// 
			this.AttributesGrid.AllowUserToAddRows = false;
			this.AttributesGrid.AllowUserToDeleteRows = false;
			this.AttributesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.AttributesGrid.Columns.AddRange(
				new System.Windows.Forms.DataGridViewColumn[] {
            this.AttributeID,
            this.AttributeName,
            this.AttributeValues,
            this.EditAttributeValues});
			this.AttributesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AttributesGrid.Location = new System.Drawing.Point(0, 263);
			this.AttributesGrid.Name = "AttributesGrid";
			this.AttributesGrid.ReadOnly = true;
			this.AttributesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.AttributesGrid.Size = new System.Drawing.Size(518, 93);
			this.AttributesGrid.TabIndex = 2;
			this.AttributesGrid.CellContentClick += CurrentAttributesGrid_CellContentClick;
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
			this.AttributeName.FillWeight = 30F;
			this.AttributeName.HeaderText = "Attribute Name";
			this.AttributeName.Name = "AttributeName";
			this.AttributeName.ReadOnly = true;
			// 
			// AttributeValues
			// 
			this.AttributeValues.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.AttributeValues.DataPropertyName = "AttributeValues";
			this.AttributeValues.FillWeight = 40F;
			this.AttributeValues.HeaderText = "Attribute Values";
			this.AttributeValues.Name = "AttributeValues";
			this.AttributeValues.ReadOnly = true;
			this.AttributeValues.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// EditAttributeValues
			// 
			this.EditAttributeValues.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.EditAttributeValues.DataPropertyName = "EditAttributeValues";
			this.EditAttributeValues.FillWeight = 30F;
			this.EditAttributeValues.HeaderText = "";
			this.EditAttributeValues.Name = "EditAttributeValues";
			this.EditAttributeValues.ReadOnly = true;
			this.EditAttributeValues.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.EditAttributeValues.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.EditAttributeValues.Text = "Edit Values...";
			this.EditAttributeValues.UseColumnTextForButtonValue = true;
			// 
			// AttributeValuesPanel
			// 
			this.AttributeValuesPanel.Controls.Add(this.EditingAttributeValuesPanel);
			this.AttributeValuesPanel.Controls.Add(this.EditingAttributeValuesHeaderPanel);
			this.AttributeValuesPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.AttributeValuesPanel.Location = new System.Drawing.Point(0, 0);
			this.AttributeValuesPanel.Name = "AttributeValuesPanel";
			this.AttributeValuesPanel.Size = new System.Drawing.Size(518, 263);
			this.AttributeValuesPanel.TabIndex = 0;
			this.AttributeValuesPanel.Visible = false;
			// 
			// EditingAttributeValuesPanel
			// 
			this.EditingAttributeValuesPanel.Controls.Add(this.MultiSelectListAttributeValuePanel);
			this.EditingAttributeValuesPanel.Controls.Add(this.DateTimeAttributeValuePanel);
			this.EditingAttributeValuesPanel.Controls.Add(this.BooleanAttributeValuePanel);
			this.EditingAttributeValuesPanel.Controls.Add(this.NumberAttributeValuePanel);
			this.EditingAttributeValuesPanel.Controls.Add(this.ListAttributeValuesPanel);
			this.EditingAttributeValuesPanel.Controls.Add(this.TextAttributeValuePanel);
			this.EditingAttributeValuesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EditingAttributeValuesPanel.Location = new System.Drawing.Point(0, 29);
			this.EditingAttributeValuesPanel.Name = "EditingAttributeValuesPanel";
			this.EditingAttributeValuesPanel.Size = new System.Drawing.Size(518, 234);
			this.EditingAttributeValuesPanel.TabIndex = 1;
			// 
			// MultiSelectListAttributeValuePanel
			// 
			this.MultiSelectListAttributeValuePanel.Controls.Add(this.MultiSelectListAttributeValue);
			this.MultiSelectListAttributeValuePanel.Location = new System.Drawing.Point(2, 161);
			this.MultiSelectListAttributeValuePanel.Name = "MultiSelectListAttributeValuePanel";
			this.MultiSelectListAttributeValuePanel.Size = new System.Drawing.Size(515, 70);
			this.MultiSelectListAttributeValuePanel.TabIndex = 5;
			// 
			// MultiSelectListAttributeValue
			// 
			this.MultiSelectListAttributeValue.CheckBoxes = true;
			this.MultiSelectListAttributeValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MultiSelectListAttributeValue.GridLines = true;
			this.MultiSelectListAttributeValue.Location = new System.Drawing.Point(0, 0);
			this.MultiSelectListAttributeValue.Name = "MultiSelectListAttributeValue";
			this.MultiSelectListAttributeValue.Size = new System.Drawing.Size(515, 70);
			this.MultiSelectListAttributeValue.TabIndex = 0;
			this.MultiSelectListAttributeValue.UseCompatibleStateImageBehavior = false;
			this.MultiSelectListAttributeValue.View = System.Windows.Forms.View.List;
			// 
			// DateTimeAttributeValuePanel
			// 
			this.DateTimeAttributeValuePanel.Controls.Add(this.DateTimeAttributeValue);
			this.DateTimeAttributeValuePanel.Location = new System.Drawing.Point(2, 128);
			this.DateTimeAttributeValuePanel.Name = "DateTimeAttributeValuePanel";
			this.DateTimeAttributeValuePanel.Size = new System.Drawing.Size(515, 30);
			this.DateTimeAttributeValuePanel.TabIndex = 4;
			// 
			// DateTimeAttributeValue
			// 
			this.DateTimeAttributeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.DateTimeAttributeValue.Location = new System.Drawing.Point(5, 3);
			this.DateTimeAttributeValue.Name = "DateTimeAttributeValue";
			this.DateTimeAttributeValue.Size = new System.Drawing.Size(507, 24);
			this.DateTimeAttributeValue.TabIndex = 0;
			// 
			// BooleanAttributeValuePanel
			// 
			this.BooleanAttributeValuePanel.Controls.Add(this.FalseAttributeValue);
			this.BooleanAttributeValuePanel.Controls.Add(this.TrueAttributeValue);
			this.BooleanAttributeValuePanel.Location = new System.Drawing.Point(0, 96);
			this.BooleanAttributeValuePanel.Name = "BooleanAttributeValuePanel";
			this.BooleanAttributeValuePanel.Size = new System.Drawing.Size(515, 30);
			this.BooleanAttributeValuePanel.TabIndex = 3;
			// 
			// FalseAttributeValue
			// 
			this.FalseAttributeValue.AutoSize = true;
			this.FalseAttributeValue.Checked = true;
			this.FalseAttributeValue.Location = new System.Drawing.Point(64, 5);
			this.FalseAttributeValue.Name = "FalseAttributeValue";
			this.FalseAttributeValue.Size = new System.Drawing.Size(54, 21);
			this.FalseAttributeValue.TabIndex = 1;
			this.FalseAttributeValue.TabStop = true;
			this.FalseAttributeValue.Text = "False";
			this.FalseAttributeValue.UseVisualStyleBackColor = true;
			// 
			// TrueAttributeValue
			// 
			this.TrueAttributeValue.AutoSize = true;
			this.TrueAttributeValue.Checked = true;
			this.TrueAttributeValue.Location = new System.Drawing.Point(7, 5);
			this.TrueAttributeValue.Name = "TrueAttributeValue";
			this.TrueAttributeValue.Size = new System.Drawing.Size(51, 21);
			this.TrueAttributeValue.TabIndex = 0;
			this.TrueAttributeValue.TabStop = true;
			this.TrueAttributeValue.Text = "True";
			this.TrueAttributeValue.UseVisualStyleBackColor = true;
			// 
			// NumberAttributeValuePanel
			// 
			this.NumberAttributeValuePanel.Controls.Add(this.NumberAttributeValue);
			this.NumberAttributeValuePanel.Location = new System.Drawing.Point(2, 63);
			this.NumberAttributeValuePanel.Name = "NumberAttributeValuePanel";
			this.NumberAttributeValuePanel.Size = new System.Drawing.Size(515, 30);
			this.NumberAttributeValuePanel.TabIndex = 2;
			// 
			// NumberAttributeValue
			// 
			this.NumberAttributeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.NumberAttributeValue.Location = new System.Drawing.Point(5, 3);
			this.NumberAttributeValue.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
			this.NumberAttributeValue.Name = "NumberAttributeValue";
			this.NumberAttributeValue.Size = new System.Drawing.Size(508, 24);
			this.NumberAttributeValue.TabIndex = 0;
			// 
			// ListAttributeValuesPanel
			// 
			this.ListAttributeValuesPanel.Controls.Add(this.ListAttributeValue);
			this.ListAttributeValuesPanel.Location = new System.Drawing.Point(3, 33);
			this.ListAttributeValuesPanel.Name = "ListAttributeValuesPanel";
			this.ListAttributeValuesPanel.Size = new System.Drawing.Size(515, 30);
			this.ListAttributeValuesPanel.TabIndex = 1;
			// 
			// ListAttributeValue
			// 
			this.ListAttributeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ListAttributeValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ListAttributeValue.FormattingEnabled = true;
			this.ListAttributeValue.Location = new System.Drawing.Point(4, 3);
			this.ListAttributeValue.Name = "ListAttributeValue";
			this.ListAttributeValue.Size = new System.Drawing.Size(507, 23);
			this.ListAttributeValue.TabIndex = 0;
			// 
			// TextAttributeValuePanel
			// 
			this.TextAttributeValuePanel.Controls.Add(this.TextAttributeValue);
			this.TextAttributeValuePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TextAttributeValuePanel.Location = new System.Drawing.Point(0, 0);
			this.TextAttributeValuePanel.Name = "TextAttributeValuePanel";
			this.TextAttributeValuePanel.Size = new System.Drawing.Size(518, 32);
			this.TextAttributeValuePanel.TabIndex = 0;
			// 
			// TextAttributeValue
			// 
			this.TextAttributeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.TextAttributeValue.Location = new System.Drawing.Point(7, 3);
			this.TextAttributeValue.Name = "TextAttributeValue";
			this.TextAttributeValue.Size = new System.Drawing.Size(507, 24);
			this.TextAttributeValue.TabIndex = 0;
			// 
			// EditingAttributeValuesHeaderPanel
			// 
			this.EditingAttributeValuesHeaderPanel.Controls.Add(this.EditingAttributeLabel);
			this.EditingAttributeValuesHeaderPanel.Controls.Add(this.CancelAttributeValuesButton);
			this.EditingAttributeValuesHeaderPanel.Controls.Add(this.SaveAttributeValuesButton);
			this.EditingAttributeValuesHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.EditingAttributeValuesHeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.EditingAttributeValuesHeaderPanel.Name = "EditingAttributeValuesHeaderPanel";
			this.EditingAttributeValuesHeaderPanel.Size = new System.Drawing.Size(518, 29);
			this.EditingAttributeValuesHeaderPanel.TabIndex = 0;
			// 
			// EditingAttributeLabel
			// 
			this.EditingAttributeLabel.AutoSize = true;
			this.EditingAttributeLabel.Location = new System.Drawing.Point(4, 5);
			this.EditingAttributeLabel.Name = "EditingAttributeLabel";
			this.EditingAttributeLabel.Size = new System.Drawing.Size(163, 17);
			this.EditingAttributeLabel.TabIndex = 11;
			this.EditingAttributeLabel.Text = "Editing Values for Attribute:";
			// 
			// CancelAttributeValuesButton
			// 
			this.CancelAttributeValuesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.CancelAttributeValuesButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Cancel_16;
			this.CancelAttributeValuesButton.Location = new System.Drawing.Point(491, 3);
			this.CancelAttributeValuesButton.Name = "CancelAttributeValuesButton";
			this.CancelAttributeValuesButton.Size = new System.Drawing.Size(24, 24);
			this.CancelAttributeValuesButton.TabIndex = 10;
			this.CancelAttributeValuesButton.UseVisualStyleBackColor = true;
			this.CancelAttributeValuesButton.Click += CancelAttributeValuesButton_Click;
			// 
			// SaveAttributeValuesButton
			// 
			this.SaveAttributeValuesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.SaveAttributeValuesButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Save_16;
			this.SaveAttributeValuesButton.Location = new System.Drawing.Point(466, 3);
			this.SaveAttributeValuesButton.Name = "SaveAttributeValuesButton";
			this.SaveAttributeValuesButton.Size = new System.Drawing.Size(24, 24);
			this.SaveAttributeValuesButton.TabIndex = 9;
			this.SaveAttributeValuesButton.UseVisualStyleBackColor = true;
			this.SaveAttributeValuesButton.Click += SaveAttributeValuesButton_Click;
			// 
			// DimensionAttributeValues
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.AttributesPanel);
			this.Controls.Add(this.HeaderPanel);
			this.Font = new System.Drawing.Font("Calibri", 10F);
			this.Name = "DimensionAttributeValues";
			this.Size = new System.Drawing.Size(518, 392);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
			this.AttributesPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AttributesGrid)).EndInit();
			this.AttributeValuesPanel.ResumeLayout(false);
			this.EditingAttributeValuesPanel.ResumeLayout(false);
			this.MultiSelectListAttributeValuePanel.ResumeLayout(false);
			this.DateTimeAttributeValuePanel.ResumeLayout(false);
			this.BooleanAttributeValuePanel.ResumeLayout(false);
			this.BooleanAttributeValuePanel.PerformLayout();
			this.NumberAttributeValuePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NumberAttributeValue)).EndInit();
			this.ListAttributeValuesPanel.ResumeLayout(false);
			this.TextAttributeValuePanel.ResumeLayout(false);
			this.TextAttributeValuePanel.PerformLayout();
			this.EditingAttributeValuesHeaderPanel.ResumeLayout(false);
			this.EditingAttributeValuesHeaderPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Disposing the base control also disposes its child controls. The container disposed here
		/// covers the components it owns, such as the ToolTip.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Private Members

		/// <summary>
		/// All edits go into this cube through the dimension and member IDs below. Every handler
		/// reaches the edited member through these three fields.
		/// </summary>
		private Cube _editingcube;
		private Guid _dimensionid;
		private Guid _memberid;
		/// <summary>
		/// Set only by the grid click handler and read by Save. It stays Guid.Empty until the first
		/// edit click.
		/// </summary>
		private Guid _editingattributeid;

		#endregion

		#region Initialization Routines

		/// <summary>
		/// The cube passed in must contain the dimension, and that dimension must contain the
		/// member.
		/// </summary>
		public DimensionAttributeValues(Cube editingcube, Guid dimensionid, Guid memberid) {

			InitializeComponent();

			_editingcube = editingcube;
			_dimensionid = dimensionid;
			_memberid = memberid;

			// The dimension and member must already exist in the cube; the indexers are used
			// without checks.
			HeaderLabel.Text = "Manage attribute values for: " + _editingcube.Dimensions[dimensionid].Members[_memberid].Name;

			// Filling replaces the designer's Top dock. The panel takes the space the hidden grid
			// leaves.
			AttributeValuesPanel.Dock = DockStyle.Fill;
			AttributeValuesPanel.AutoSize = true;
			AttributeValuesPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;

			// This is the starting view: the grid is shown and the editor is hidden.
			AttributeValuesPanel.Visible = false;
			AttributesGrid.Visible = true;

			// Binding also changes the member through CurrentAttributes, so merely opening this
			// control can add placeholders to the cube or remove values from it.
			BindGrids();

		}


		#endregion

		#region Properties

		/// <summary>
		/// The setters neither rebind the grid nor update the header.
		/// </summary>
		public Cube EditingCube {
			get { return _editingcube; }
			set { _editingcube = value; }
		}

		public Guid DimensionID {
			get { return _dimensionid; }
			set { _dimensionid = value; }
		}

		public Guid MemberID {
			get { return _memberid; }
			set { _memberid = value; }
		}

		#endregion

		#region Common Routines

		/// <summary>
		/// Turning off AutoGenerateColumns keeps only the four designer columns. Each of them takes
		/// its data from the table column named in its DataPropertyName.
		/// </summary>
		private void BindGrids() {

			// Any exception leaves the grid without data and is not reported.
			try {

				AttributesGrid.AutoGenerateColumns = false;
				// Clearing the source first drops the old table's binding before the new table is
				// attached.
				AttributesGrid.DataSource = null;
				AttributesGrid.DataSource = CurrentAttributes();

			}
			catch {
			}

		}

		/// <summary>
		/// Builds the grid rows and also changes the member in place. Every dimension attribute
		/// without a value gets an empty placeholder, and every value whose attribute is gone is
		/// removed. These changes stay even if the user cancels.
		/// </summary>
		private DataTable CurrentAttributes() {

			// Columns added by name only are typed string, so the Guid put into AttributeID is
			// stored as text. The click handler parses that text back with new Guid.
			DataTable attributes = new DataTable();

			attributes.Columns.Add("AttributeID");
			attributes.Columns.Add("AttributeName");
			attributes.Columns.Add("AttributeValues");
			attributes.Columns.Add("EditAttributeValues");

			bool found;

			// Add a slot for an attribute value for any attribute this member does not already have one for
			foreach (Obdetec.Cubed.Structures.Attribute currentdimensionattribute in _editingcube.Dimensions[_dimensionid].Attributes) {

				found = false;

				// The inner loop does not stop at a match. found only records whether any value of
				// the member points at this attribute.
				foreach (AttributeValue currentattributevalue in _editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues) {
					if (currentattributevalue.Attribute == currentdimensionattribute.ID) {
						found = true;
					}
				}

				if (!found) {

					// Add a placeholder attribute for this member
					AttributeValue newattributevalue = new AttributeValue(currentdimensionattribute, new System.Collections.Generic.List<string>());

					_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues.Add(newattributevalue);

				}

			}

			// Remove any attribute values for attributes that no longer exist
			System.Collections.Generic.List<Guid> attributestoremove = new System.Collections.Generic.List<Guid>();

			// The IDs are collected first and removed in a separate loop, so the collection is not
			// changed while it is being enumerated.
			foreach (AttributeValue currentattributevalue in _editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues) {

				found = false;

				foreach (Obdetec.Cubed.Structures.Attribute currentdimensionattribute in _editingcube.Dimensions[_dimensionid].Attributes) {
					if (currentdimensionattribute.ID == currentattributevalue.Attribute) {
						found = true;
					}
				}

				if (!found) {
					attributestoremove.Add(currentattributevalue.ID);
				}

			}

			foreach (Guid currentattributeid in attributestoremove) {
				// Removal is keyed by the value's own ID, not by the ID of its attribute.
				_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues.Remove(currentattributeid);
			}

			// Prepare the grid
			foreach (AttributeValue currentattributevalue in _editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues) {

				// After the two passes, every remaining value refers to an existing attribute, so
				// the Attributes lookup below finds a name.
				DataRow newrow = attributes.NewRow();

				newrow["AttributeID"] = currentattributevalue.ID;
				newrow["AttributeName"] = _editingcube.Dimensions[_dimensionid].Attributes[currentattributevalue.Attribute].Name;

				string attributevalues = String.Empty;

				foreach (string currentvalue in currentattributevalue.Values) {
					attributevalues += currentvalue + ", ";
				}

				// Values ["a", "b"] build "a, b, ", which trims to "a, b". Trimming removes every
				// trailing space and comma, so a last value ending in either loses those
				// characters in the display only.
				attributevalues = attributevalues.TrimEnd(' ');
				attributevalues = attributevalues.TrimEnd(',');

				newrow["AttributeValues"] = attributevalues;
				// The grid does not show this text. The button column has
				// UseColumnTextForButtonValue set, so every button shows the column's "Edit
				// Values..." instead.
				newrow["EditAttributeValues"] = "Edit Attribute Values...";

				attributes.Rows.Add(newrow);

			}

			return attributes;

		}

		#endregion

		#region Event Processing

		/// <summary>
		/// Negative indices come from header cells and are skipped. Only clicks in the button
		/// column open the editor.
		/// </summary>
		private void CurrentAttributesGrid_CellContentClick(object sender, DataGridViewCellEventArgs e) {

			// Start of editing an existing attribute
			if (e.ColumnIndex > -1 && e.RowIndex > -1 && AttributesGrid.Columns[e.ColumnIndex].Name == "EditAttributeValues") {

				// The grid is hidden while editing, so only one value is edited at a time, tracked
				// by _editingattributeid.
				AttributeValuesPanel.Visible = true;
				AttributesGrid.Visible = false;

				// The hidden AttributeID column holds the AttributeValue's own ID, set in
				// CurrentAttributes, not the dimension attribute's ID. Save looks the value up
				// with this same key.
				_editingattributeid = new Guid(AttributesGrid.Rows[e.RowIndex].Cells["AttributeID"].Value.ToString());

				// The type is found in two steps: from the value's Attribute ID to the dimension's
				// attribute, and from there to its ValueType.
				AttributeValueTypes attributeType = _editingcube.Dimensions[_dimensionid].Attributes[_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Attribute].ValueType;
				string[] values = _editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Values.ToArray();

				// Every case below reads only values[0], except MultiSelectList, which reads them
				// all.
				switch (attributeType) {

					case AttributeValueTypes.Boolean:

						BooleanAttributeValuePanel.Visible = true;

						bool istrue = false;
						// An unparseable or empty value shows as False. bool.TryParse accepts the
						// "true"/"false" written by save in any case.
						if (values.Length > 0) { bool.TryParse(values[0], out istrue); }

						// Both buttons are set because the designer marks both as checked.
						TrueAttributeValue.Checked = istrue;
						FalseAttributeValue.Checked = !istrue;

						TextAttributeValuePanel.Visible = false;
						ListAttributeValuesPanel.Visible = false;
						NumberAttributeValuePanel.Visible = false;
						DateTimeAttributeValuePanel.Visible = false;
						MultiSelectListAttributeValuePanel.Visible = false;

						break;

					case AttributeValueTypes.DateTime:

						DateTimeAttributeValuePanel.Visible = true;

						DateTime datevalue = DateTime.Now;
						// When TryParse fails it sets datevalue to DateTime.MinValue, which is
						// below the picker's minimum date and would throw on assignment. That is
						// why datevalue is reset to Now. An empty value list also keeps Now.
						if (values.Length > 0 && !DateTime.TryParse(values[0], out datevalue)) { datevalue = DateTime.Now; }

						DateTimeAttributeValue.Value = datevalue;

						TextAttributeValuePanel.Visible = false;
						ListAttributeValuesPanel.Visible = false;
						NumberAttributeValuePanel.Visible = false;
						BooleanAttributeValuePanel.Visible = false;
						MultiSelectListAttributeValuePanel.Visible = false;

						break;

					case AttributeValueTypes.List:

						ListAttributeValuesPanel.Visible = true;

						// Clearing first keeps the items of an earlier edit from piling up in the
						// list.
						ListAttributeValue.Items.Clear();
						foreach (string currentattributevalue in _editingcube.Dimensions[_dimensionid].Attributes[_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Attribute].Values) {
							ListAttributeValue.Items.Add(currentattributevalue);
						}

						string selectedvalue = string.Empty;
						if (values.Length > 0) { selectedvalue = values[0]; }
						// A stored value that is no longer among the attribute's allowed values
						// falls back to the first item. With no items, nothing is selected and
						// save stores an empty string.
						if (ListAttributeValue.Items.Contains(selectedvalue)) {
							// On a DropDownList combo box, setting Text selects the item with
							// matching text.
							ListAttributeValue.Text = selectedvalue;
						}
						else if (ListAttributeValue.Items.Count > 0) {
							ListAttributeValue.SelectedIndex = 0;
						}

						TextAttributeValuePanel.Visible = false;
						DateTimeAttributeValuePanel.Visible = false;
						NumberAttributeValuePanel.Visible = false;
						BooleanAttributeValuePanel.Visible = false;
						MultiSelectListAttributeValuePanel.Visible = false;

						break;

					case AttributeValueTypes.MultiSelectList:

						MultiSelectListAttributeValuePanel.Visible = true;

						// Same as the single list: the allowed values are reloaded on every edit.
						MultiSelectListAttributeValue.Items.Clear();
						foreach (string currentattributevalue in _editingcube.Dimensions[_dimensionid].Attributes[_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Attribute].Values) {
							MultiSelectListAttributeValue.Items.Add(currentattributevalue);
						}

						foreach (ListViewItem currentitem in MultiSelectListAttributeValue.Items) {
							currentitem.Checked = false;
						}

						// Each stored value is compared with every item. A stored value that
						// matches two items differing only in case checks both of them.
						foreach (string selectedvalue2 in values) {
							foreach (ListViewItem currentitem in MultiSelectListAttributeValue.Items) {
								// Matching ignores case. Save writes the item's own text, so a
								// stored "RED" comes back as the list's "Red".
								if (currentitem.Text.ToUpper().Equals(selectedvalue2.ToUpper())) {
									currentitem.Checked = true;
								}
							}
						}

						TextAttributeValuePanel.Visible = false;
						DateTimeAttributeValuePanel.Visible = false;
						NumberAttributeValuePanel.Visible = false;
						BooleanAttributeValuePanel.Visible = false;
						ListAttributeValuesPanel.Visible = false;

						break;

					case AttributeValueTypes.Number:

						NumberAttributeValuePanel.Visible = true;
						int numbervalue = 0;
						// A failed parse leaves 0.
						if (values.Length > 0) { Int32.TryParse(values[0], out numbervalue); }
						// Value accepts only numbers from 0 to 100000000, so a stored number
						// outside that range throws ArgumentOutOfRangeException here.
						NumberAttributeValue.Value = Convert.ToInt32(numbervalue);

						TextAttributeValuePanel.Visible = false;
						ListAttributeValuesPanel.Visible = false;
						DateTimeAttributeValuePanel.Visible = false;
						BooleanAttributeValuePanel.Visible = false;
						MultiSelectListAttributeValuePanel.Visible = false;

						break;

					case AttributeValueTypes.Text:

						TextAttributeValuePanel.Visible = true;
						// Only the first stored value is shown. Save then replaces all stored
						// values with this single text.
						if (values.Length > 0) {
							TextAttributeValue.Text = values[0];
						}
						else {
							TextAttributeValue.Text = string.Empty;
						}

						NumberAttributeValuePanel.Visible = false;
						ListAttributeValuesPanel.Visible = false;
						DateTimeAttributeValuePanel.Visible = false;
						BooleanAttributeValuePanel.Visible = false;
						MultiSelectListAttributeValuePanel.Visible = false;

						break;

				}

			}

		}

		#endregion

		#region User Interface Routines

		/// <summary>
		/// Nothing is written to the cube. The editor controls keep what was typed until the next
		/// edit click reloads them.
		/// </summary>
		private void CancelAttributeValuesButton_Click(object sender, EventArgs e) {

			AttributeValuesPanel.Visible = false;
			AttributesGrid.Visible = true;

		}

		/// <summary>
		/// Writes to the value chosen by the last edit click. The editor controls still hold what
		/// that click loaded, plus the user's changes.
		/// </summary>
		private void SaveAttributeValuesButton_Click(object sender, EventArgs e) {

			AttributeValuesPanel.Visible = false;
			AttributesGrid.Visible = true;

			// The old values are cleared before the switch. Each type then adds exactly one value,
			// except the multi-select list, which adds one per checked item and leaves the list
			// empty if none are checked.
			_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Values.Clear();

			// The type is read again here, the same way as when editing began, so it picks the
			// same case that filled the editor.
			AttributeValueTypes attributeType = _editingcube.Dimensions[_dimensionid].Attributes[_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Attribute].ValueType;

			switch (attributeType) {

				case AttributeValueTypes.Boolean:

					if (TrueAttributeValue.Checked) {
						_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Values.Add("true");
					}
					else {
						_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Values.Add("false");
					}

					break;

				case AttributeValueTypes.DateTime:

					// ToString and the TryParse used when editing both follow the current culture,
					// so the stored date reads back only under a matching culture.
					_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Values.Add(DateTimeAttributeValue.Value.ToString());

					break;

				case AttributeValueTypes.List:

					_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Values.Add(ListAttributeValue.Text);

					break;

				case AttributeValueTypes.MultiSelectList:

					// Values are added in list order, not in the order the user checked them.
					foreach (ListViewItem currentitem in MultiSelectListAttributeValue.Items) {
						if (currentitem.Checked) {
							_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Values.Add(currentitem.Text);
						}
					}

					break;

				case AttributeValueTypes.Number:

					// The control has no decimal places, so the conversion only drops the decimal
					// type.
					_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Values.Add(Convert.ToInt32(NumberAttributeValue.Value).ToString());

					break;

				case AttributeValueTypes.Text:

					// The text is stored exactly as typed. An empty box still adds one empty
					// string, which shows as an empty cell after rebinding.
					_editingcube.Dimensions[_dimensionid].Members[_memberid].AttributeValues[_editingattributeid].Values.Add(TextAttributeValue.Text);

					break;

			}

			// Rebinding rebuilds the displayed value text from the saved values.
			BindGrids();

		}

		#endregion



	}
}
