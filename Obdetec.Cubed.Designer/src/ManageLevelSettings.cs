/*
 * A WinForms user control that lists the levels of one cube dimension in a grid and writes name
 * and description edits back to the matching Level objects. The constructor stores the cube and
 * dimension id, sets the header, and then calls BindGrids, which binds the grid to a DataTable
 * built by GetLevels. Depth, ID and member count are read-only; Name and Description can be
 * edited. CellEndEdit finds the level again through the hidden LevelID cell, so that column must
 * stay bound to each level's ID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// Control for managing level settings
    /// </summary>
    public class ManageLevelSettings : UserControl
    {
        /// <summary>
        /// Cube under design
        /// </summary>
        Cube _editingcube;
        /// <summary>
        /// Dimension being edited
        /// </summary>
        Guid _dimensionid;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ManageLevelSettings(Cube editingcube, Guid dimensionid)
        {
            // This must run first, because HeaderLabel and LevelGrid are created inside it.
            InitializeComponent();
            this._editingcube = editingcube;
            this._dimensionid = dimensionid;
            this.HeaderLabel.Text = "Manage dimension levels for: " + _editingcube.Dimensions[dimensionid].Name;
            // The grid is filled only here; later changes made to the cube elsewhere appear only
            // if BindGrids runs again.
            BindGrids();
        }

        /// <summary>
        /// Gets/sets the cube under design
        /// </summary>
        public Cube EditingCube
        {
            get
            {
                return _editingcube;
            }
            set
            {
                _editingcube = value;
            }
        }
        /// <summary>
        /// Gets/sets the guid of the dimension being edited
        /// </summary>
        public Guid DimensionID
        {
            get
            {
                return _dimensionid;
            }
            set
            {
                _dimensionid = value;
            }
        }

        /// <summary>
        /// Binds levels
        /// </summary>
        private void BindGrids()
        {
            // Any exception while building or binding the table is swallowed, so construction goes
            // on with the grid left without data.
            try
            {
                // With auto-generation off, only the five designer columns appear, each matched by
                // its DataPropertyName to a table column of the same name.
                this.LevelGrid.AutoGenerateColumns = false;
                // Clearing the source before assigning the new table drops any earlier binding.
                this.LevelGrid.DataSource = null;
                this.LevelGrid.DataSource = GetLevels();
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Returns levels for the cube being edited
        /// </summary>
        /// <returns>DataTable with level information</returns>
        private DataTable GetLevels()
        {
            // Columns added by name alone are string columns, so LevelID holds the Guid's text
            // form and has to be parsed back in CellEndEdit.
            DataTable LevelTable = new DataTable();
            LevelTable.Columns.Add("LevelID");
            LevelTable.Columns.Add("LevelDepth");
            LevelTable.Columns.Add("LevelName");
            LevelTable.Columns.Add("LevelDescription");
            LevelTable.Columns.Add("LevelMemberCount");
                    
            // Produces one row per level; a dimension with no levels yields a table with columns
            // but no rows.
            foreach (Level DimensionLevel in _editingcube.Dimensions[_dimensionid].Levels)
            {
                DataRow NewLevelRow = LevelTable.NewRow();
                NewLevelRow["LevelID"] = DimensionLevel.ID;
                NewLevelRow["LevelDepth"] = DimensionLevel.Depth;
                NewLevelRow["LevelName"] = DimensionLevel.Name;
                NewLevelRow["LevelDescription"] = DimensionLevel.Description;
                // The count is a snapshot taken when the grid is bound.
                NewLevelRow["LevelMemberCount"] = DimensionLevel.Members.Count;
                LevelTable.Rows.Add(NewLevelRow);
            }
            
            return LevelTable;
        }

        private void LevelGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The column index check skips negative indexes. The designer column names match the
            // bound field names, so comparing Name picks the edited field.
            if (e.ColumnIndex > -1 && this.LevelGrid.Columns[e.ColumnIndex].Name == "LevelName")
            {
                // Reads the hidden LevelID cell's text, turns it back into a Guid, finds that
                // Level and assigns the edited name.
                _editingcube.Dimensions[_dimensionid].Levels[new Guid(this.LevelGrid.Rows[e.RowIndex].Cells["LevelID"].Value.ToString())].Name = this.LevelGrid.Rows[e.RowIndex].Cells["LevelName"].Value.ToString();
            }
            else if (e.ColumnIndex > -1 && this.LevelGrid.Columns[e.ColumnIndex].Name == "LevelDescription")
            {
                // Same lookup as for names, but assigns the edited description instead.
                _editingcube.Dimensions[_dimensionid].Levels[new Guid(this.LevelGrid.Rows[e.RowIndex].Cells["LevelID"].Value.ToString())].Description = this.LevelGrid.Rows[e.RowIndex].Cells["LevelDescription"].Value.ToString();
            }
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
            this.components = new System.ComponentModel.Container();
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.LogDirectoryBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.LevelGrid = new System.Windows.Forms.DataGridView();
            this.LevelID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelMemberCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LevelGrid)).BeginInit();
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
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Levels_22;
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
            this.HeaderLabel.Size = new System.Drawing.Size(186, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Manage Level settings for:";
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
            // LevelGrid
            // 
            this.LevelGrid.AllowUserToAddRows = false;
            this.LevelGrid.AllowUserToDeleteRows = false;
            this.LevelGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LevelGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LevelID,
            this.LevelDepth,
            this.LevelName,
            this.LevelDescription,
            this.LevelMemberCount});
            this.LevelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LevelGrid.Location = new System.Drawing.Point(0, 36);
            this.LevelGrid.Name = "LevelGrid";
            this.LevelGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LevelGrid.Size = new System.Drawing.Size(518, 213);
            this.LevelGrid.TabIndex = 1;
            this.LevelGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.LevelGrid_CellEndEdit);
            // 
            // LevelID
            // 
            this.LevelID.DataPropertyName = "LevelID";
            this.LevelID.HeaderText = "Level ID";
            this.LevelID.Name = "LevelID";
            this.LevelID.ReadOnly = true;
            this.LevelID.Visible = false;
            // 
            // LevelDepth
            // 
            this.LevelDepth.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LevelDepth.DataPropertyName = "LevelDepth";
            this.LevelDepth.FillWeight = 19F;
            this.LevelDepth.HeaderText = "Level Depth";
            this.LevelDepth.Name = "LevelDepth";
            this.LevelDepth.ReadOnly = true;
            // 
            // LevelName
            // 
            this.LevelName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LevelName.DataPropertyName = "LevelName";
            this.LevelName.FillWeight = 15F;
            this.LevelName.HeaderText = "Name";
            this.LevelName.Name = "LevelName";
            // 
            // LevelDescription
            // 
            this.LevelDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LevelDescription.DataPropertyName = "LevelDescription";
            this.LevelDescription.FillWeight = 30F;
            this.LevelDescription.HeaderText = "Description";
            this.LevelDescription.Name = "LevelDescription";
            // 
            // LevelMemberCount
            // 
            this.LevelMemberCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LevelMemberCount.DataPropertyName = "LevelMemberCount";
            this.LevelMemberCount.FillWeight = 16F;
            this.LevelMemberCount.HeaderText = "# Members";
            this.LevelMemberCount.Name = "LevelMemberCount";
            this.LevelMemberCount.ReadOnly = true;
            // 
            // ManageLevelSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LevelGrid);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "ManageLevelSettings";
            this.Size = new System.Drawing.Size(518, 249);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LevelGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Windows Form Designer Variables
        private System.ComponentModel.IContainer components;
        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.FolderBrowserDialog LogDirectoryBrowser;
        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.DataGridView LevelGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelID;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelDepth;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelMemberCount;
        #endregion

    }
}
