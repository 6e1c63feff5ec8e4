/*
 * Lets a user map each measure of a cube to the database columns that join it to one dimension: a
 * filter field and an ID column in the measure's table, plus a linking table and two of its
 * columns. The constructor gives every cube measure a link on the dimension. It lists those links
 * in SelectedMeasure and fills the table and column combos from the dimension's datasource
 * connector. _activemeasureid names the one link the combos show. Switching measures saves the
 * combos into the old link first, then reloads the lists for the new one. Picking a linking table
 * stores it on the link at once and refreshes only the two linking-table column lists; the other
 * values reach the cube only through SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Obdetec.Cubed.Structures;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Utilities;
using Ascend;
using Ascend.Windows.Forms;

namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// Edits the measure links of one dimension, one measure at a time. Opening it adds any missing
    /// links to the cube, and edits are written back only through SaveChanges.
    /// </summary>
    public class DimensionMeasureLinks : UserControl
    {
        #region constructors

        /// <summary>
        /// Control for linking the measures of a cube to one of its dimensions
        /// </summary>
        /// <param name="editingcube">Cube whose measure links are being edited</param>
        /// <param name="dimensionid">Dimension the measure links belong to</param>
        public DimensionMeasureLinks(Cube editingcube, Guid dimensionid)
        {
            // InitializeComponent must run first, because the lines below set HeaderLabel and bind
            // the combos that it creates.
            InitializeComponent();
            _editingcube = editingcube;
            _dimensionid = dimensionid;
            HeaderLabel.Text = "Dimension Measure Links for: " + editingcube.Dimensions[_dimensionid].Name;
            // Keeps the SelectedIndexChanged handlers idle while the lists are bound. Otherwise
            // binding and selecting index 0 would call SaveChanges with no active link yet.
            _isloading = true;
            //bind to the measures currently defined on the cube
            OpenMeasures();
            // Runs while _isloading is still true, so the LinkingTable handler stays idle while
            // the table list is filled for the link that OpenMeasures selected. With no measures,
            // _activemeasureid is still Guid.Empty at this point.
            PrepareTables();
            _isloading = false;
        }
        #endregion

        #region private variables
        /// <summary>
        /// True during construction and briefly inside the catch of PrepareTables. Both
        /// SelectedIndexChanged handlers do nothing while it is set.
        /// </summary>
        private bool _isloading;
        private Cube _editingcube;
        /// <summary>
        /// Picks the dimension in every lookup, and through its Datasource also the connector used
        /// for each database read.
        /// </summary>
        private Guid _dimensionid;
        /// <summary>
        /// This holds a MeasureLink ID, because SelectedMeasure's ValueMember is MeasureLinkID. It
        /// is not a Measure ID and is used only to index MeasureLinks.
        /// </summary>
        private Guid _activemeasureid;

        #endregion

        #region public properties
        //called when the user clicks the SAVE button in the parent form
        public void SaveChanges()
        {
            // Only the active link is written. The combo Text is saved, so a typed value that is
            // not in the list is stored as it is.
            if (_activemeasureid == Guid.Empty)
            {
                // Guid.Empty means no link was ever selected, as when the cube has no measures, so
                // there is nothing to write to.
                return;
            }
            // Combo names and link property names differ. MeasureTableMeasureIDColumn feeds
            // MeasureTableMemberIDColumn and LinkingTableMeasureIDColumn feeds
            // LinkingTableMeasureLinkIDColumn, the same pairing that PrepareFields uses when it
            // reads them back.
            _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].FilterFieldColumn = FilterField.Text;
            _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].MeasureTableMemberIDColumn = MeasureTableMeasureIDColumn.Text;
            // LinkingTable is also written as soon as a table is picked in
            // LinkingTable_SelectedIndexChanged. This line also catches a name that was typed
            // rather than picked.
            _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTable = LinkingTable.Text;
            _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTableMeasureLinkIDColumn = LinkingTableMeasureIDColumn.Text;
            _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTableMemberIDColumn = LinkingTableMemberIDColumn.Text;
        }

        /// <summary>
        /// Setting this after construction does not rebuild the lists.
        /// </summary>
        public Cube EditingCube
        {
            get { return _editingcube; }
            set { _editingcube = value; }
        }

        /// <summary>
        /// Like EditingCube, a new value is not applied to the lists that are already bound.
        /// </summary>
        public Guid DimensionID
        {
            get { return _dimensionid; }
            set { _dimensionid = value; }
        }

        #endregion

        #region private methods
        //prepare the Measures node to be displayed
        private void OpenMeasures()
        {
            // Reset for each measure, and set once a link whose Measure equals the measure's ID is
            // found.
            bool exists;
            foreach (Measure measure in _editingcube.Measures)
            {
                // Makes sure every measure of the cube has a link on this dimension, so
                // MeasureLinks[_activemeasureid] can be looked up later. Existing links are never
                // replaced.
                exists = false;
                foreach (MeasureLink link in _editingcube.Dimensions[_dimensionid].MeasureLinks)
                {
                    if (measure.ID == link.Measure)
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    // Static dimensions get the two-value link and all others the five-value link.
                    // In both cases every value starts empty.
                    if (_editingcube.Dimensions[_dimensionid].MemberType == MemberTypes.Identifier)
                    {
                        MeasureLink newlink = new MeasureLink(measure, string.Empty);
                        _editingcube.Dimensions[_dimensionid].MeasureLinks.Add(newlink);
                    }
                    else
                    {
                        MeasureLink newlink = new MeasureLink(measure, string.Empty, string.Empty, string.Empty, string.Empty);
                        _editingcube.Dimensions[_dimensionid].MeasureLinks.Add(newlink);
                    }
                }
            }

            // Lists only links whose measure still exists on the cube. Links to removed measures
            // stay on the dimension but cannot be picked.
            SelectedMeasure.DataSource = CurrentMeasureLinks();
            // The combo shows the measure name, while SelectedValue returns the link's ID as a
            // string.
            SelectedMeasure.DisplayMember = "MeasureName";
            SelectedMeasure.ValueMember = "MeasureLinkID";
            if (SelectedMeasure.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which _isloading keeps idle, so
                // _activemeasureid has to be set by hand on the next line.
                SelectedMeasure.SelectedIndex = 0;
                // The untyped DataTable column holds the ID as a string, so it is parsed back into
                // a Guid.
                _activemeasureid = new Guid(SelectedMeasure.SelectedValue.ToString());
                PrepareTables();
            }
            else
            {
                // When there are no measures, _activemeasureid stays Guid.Empty and both panels
                // are disabled so nothing can be edited.
                MessageBox.Show("There are no measures defined in the cube. Before defining measure links please define your measures on your cube.", "No measures defined", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Nothing in this control enables the panels again, so they stay disabled for as
                // long as it is shown.
                DimensionMeasureLinksPanel.Enabled = false;
                SelectMeasurePanel.Enabled = false;
            }
        }

        //perpare the list of tables in the database associated with the dimension
        private void PrepareTables()
        {
            try
            {
                // The connector is found through the dimension's datasource. Its Provider gives
                // both the add-in ConnectorID and the configuration applied on the next line.
                CubedDatabaseConnector dbprovider = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;
                dbprovider.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
                dbprovider.Open();
                List<string> tables = dbprovider.DatabaseTables();
                // Cleared first, so that reloading for another measure does not add a second copy
                // of every table name.
                LinkingTable.Items.Clear();
                foreach (string tablename in tables)
                {
                    LinkingTable.Items.Add(tablename);
                }
                // A saved table is shown only if the database still has it. Otherwise the text is
                // cleared so that a stale name is not saved back.
                if (LinkingTable.Items.Contains(_editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTable))
                {
                    LinkingTable.Text = _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTable;
                }
                else if (LinkingTable.Items.Count > 0)
                {
                    // Example: the link stores Orders, but the database lists only Sales and
                    // Items, so Text becomes empty. When the list is empty, neither branch runs
                    // and Text keeps what it held.
                    LinkingTable.Text = string.Empty;
                }
                // Passed true because another measure may use another measure table, so all four
                // column combos are rebound. It reads LinkingTable.Text, which is why that is
                // settled above first.
                PrepareFields(dbprovider, true);
                // The connection is used only for reading and is ended with Rollback, so nothing
                // is committed.
                dbprovider.Rollback();
            }
            catch
            {
                // Any failure, such as a missing connector or an unreachable database, is
                // swallowed here. The column lists are left unbound and the panel stays open.
                LinkingTable.DataSource = null;
                FilterField.DataSource = null;
                MeasureTableMeasureIDColumn.DataSource = null;
                LinkingTableMeasureIDColumn.DataSource = null;
                LinkingTableMemberIDColumn.DataSource = null;
                // The combos show the active link's own stored values.
                if (_activemeasureid != Guid.Empty)
                {
                    // A selection change caused by setting LinkingTable.Text below would otherwise
                    // run LinkingTable_SelectedIndexChanged and try the connection again.
                    // wasloading restores the constructor's true value.
                    bool wasloading = _isloading;
                    _isloading = true;
                    // These values are shown as stored, because no column list could be read to
                    // check them against.
                    LinkingTable.Text = _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTable;
                    FilterField.Text = _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].FilterFieldColumn;
                    MeasureTableMeasureIDColumn.Text = _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].MeasureTableMemberIDColumn;
                    LinkingTableMeasureIDColumn.Text = _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTableMeasureLinkIDColumn;
                    LinkingTableMemberIDColumn.Text = _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTableMemberIDColumn;
                    _isloading = wasloading;
                }
            }
        }

        //and the fields for the tables defined
        private void PrepareFields(CubedDatabaseConnector dbprovider, bool preparemeasurecolumns)
        {
            dbprovider.Open();
            // Each combo gets its own list, even when two lists come from the same table. Binding
            // one list to two combos would share a CurrencyManager, and picking in one combo would
            // change the other.
            List<string> columnsmeasurefilterfield = dbprovider.DatabaseTableFields(_editingcube.Measures[_editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].Measure].TableName);
            List<string> columnsmeasuretablemeasureid = dbprovider.DatabaseTableFields(_editingcube.Measures[_editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].Measure].TableName);
            List<string> columnsLinkingTableMeasureLinkID = dbprovider.DatabaseTableFields(LinkingTable.Text);
            List<string> columnsLinkingTableMemberID = dbprovider.DatabaseTableFields(LinkingTable.Text);
            // False when only the linking table changed, because the measure table's columns
            // cannot have changed.
            if (preparemeasurecolumns)
            {
                FilterField.DataSource = columnsmeasurefilterfield;
                // Example: stored FilterFieldColumn Region with columns ID, Region and Amount
                // selects Region. A stored value of Area is not in that list, so the selection is
                // cleared.
                if (columnsmeasurefilterfield.Contains(_editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].FilterFieldColumn))
                {
                    FilterField.Text = _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].FilterFieldColumn;
                }
                else
                {
                    // Binding a DataSource selects the first column by itself. Clearing the
                    // selection keeps that default from being saved as if the user had picked it.
                    FilterField.SelectedIndex = -1;
                }
                MeasureTableMeasureIDColumn.DataSource = columnsmeasuretablemeasureid;
                if (columnsmeasuretablemeasureid.Contains(_editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].MeasureTableMemberIDColumn))
                {
                    MeasureTableMeasureIDColumn.Text = _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].MeasureTableMemberIDColumn;
                }
                else
                {
                    MeasureTableMeasureIDColumn.SelectedIndex = -1;
                }
            }
            // The linking-table combos are rebound on every call, because they follow LinkingTable
            // and not the measure.
            LinkingTableMeasureIDColumn.DataSource = columnsLinkingTableMeasureLinkID;
            if (columnsLinkingTableMeasureLinkID.Contains(_editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTableMeasureLinkIDColumn))
            {
                LinkingTableMeasureIDColumn.Text = _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTableMeasureLinkIDColumn;
            }
            else
            {
                LinkingTableMeasureIDColumn.SelectedIndex = -1;
            }
            LinkingTableMemberIDColumn.DataSource = columnsLinkingTableMemberID;
            if (columnsLinkingTableMemberID.Contains(_editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTableMemberIDColumn))
            {
                LinkingTableMemberIDColumn.Text = _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTableMemberIDColumn;
            }
            else
            {
                LinkingTableMemberIDColumn.SelectedIndex = -1;
            }

        }

        //create a list of measurelinks
        private DataTable CurrentMeasureLinks()
        {
            // The columns are added without a type, so every value, including the Guid IDs, is
            // stored as a string.
            DataTable measures = new DataTable();
            measures.Columns.Add("MeasureLinkID");
            measures.Columns.Add("MeasureName");
            measures.Columns.Add("MeasureID");
            measures.Columns.Add("FilterFieldColumn");
            measures.Columns.Add("MeasureTableMemberIDColumn");
            measures.Columns.Add("LinkingTable");
            measures.Columns.Add("LinkingTableMeasureLinkIDColumn");
            measures.Columns.Add("LinkingTableMemberIDColumn");
            // The outer loop keeps the dimension's link order, so SelectedMeasure lists measures
            // in that order. The inner loop drops links whose measure is not among the cube's
            // measures.
            foreach (MeasureLink link in _editingcube.Dimensions[_dimensionid].MeasureLinks)
            {
                foreach (Measure measure in _editingcube.Measures)
                {
                    if (measure.ID == link.Measure)
                    {
                        DataRow row = measures.NewRow();
                        // link.ID becomes the ValueMember that SelectedMeasure hands back through
                        // SelectedValue.
                        row["MeasureLinkID"] = link.ID;
                        row["MeasureName"] = _editingcube.Measures[link.Measure].Name;
                        row["MeasureID"] = link.Measure;
                        row["FilterFieldColumn"] = link.FilterFieldColumn;
                        row["MeasureTableMemberIDColumn"] = link.MeasureTableMemberIDColumn;
                        row["LinkingTable"] = link.LinkingTable;
                        row["LinkingTableMeasureLinkIDColumn"] = link.LinkingTableMeasureLinkIDColumn;
                        row["LinkingTableMemberIDColumn"] = link.LinkingTableMemberIDColumn;
                        measures.Rows.Add(row);
                    }
                }
            }
            // Has no rows when no link matches a cube measure, which OpenMeasures treats as a cube
            // with no measures.
            return measures;
        }
        #endregion

        #region private events
        //selecting a different Measure
        private void SelectedMeasure_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isloading)
            {
                // The order matters here. The edits are saved to the previous link before
                // _activemeasureid moves to the new one, and the lists are then reloaded for it.
                SaveChanges();
                // SelectedValue is the MeasureLinkID string written by CurrentMeasureLinks.
                _activemeasureid = new Guid(SelectedMeasure.SelectedValue.ToString());
                PrepareTables();
            }
        }

        //selecting a different linking table
        private void LinkingTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            //save so that we know whats loaded
            if (!_isloading)
            {
                // Stored before the columns are read, and kept even if reading them fails below.
                _editingcube.Dimensions[_dimensionid].MeasureLinks[_activemeasureid].LinkingTable = LinkingTable.Text;
                // The connector is resolved the same way as in PrepareTables, from the dimension's
                // datasource.
                CubedDatabaseConnector dbprovider = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;
                dbprovider.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
                try
                {
                    dbprovider.Open();
                    try
                    {
                        PrepareFields(dbprovider, false);
                    }
                    finally
                    {
                        // Runs even when PrepareFields throws, and that exception still reaches
                        // the outer catch.
                        dbprovider.Rollback();
                    }
                }
                catch
                {
                    // Only the two lists that depend on the linking table are unbound. FilterField
                    // and MeasureTableMeasureIDColumn were not touched by the call above.
                    LinkingTableMeasureIDColumn.DataSource = null;
                    LinkingTableMemberIDColumn.DataSource = null;
                }
            }
        }
        #endregion

        #region designer

        /// <summary>
        /// Owns ToolTips and Images, which are created with it, so Dispose releases them.
        /// </summary>
        private IContainer components = null;
        private GradientPanel HeaderPanel;
        private Label HeaderLabel;
        private PictureBox HeaderImage;
        private ToolTip ToolTips;
        private ImageList Images;
        private Panel MainPanel;
        private Panel MeasureLinksPanel;
        private Panel SelectMeasurePanel;
        private ComboBox SelectedMeasure;
        private Label SelectMeasureLinkLabel;
        private Panel DimensionMeasureLinksPanel;
        private ComboBox LinkingTable;
        private Label LinkingTableLabel;
        private ComboBox MeasureTableMeasureIDColumn;
        private Label MeasureTableMeasureIDColumnLabel;
        private ComboBox FilterField;
        private Label FilterFieldLabel;
        private ComboBox LinkingTableMeasureIDColumn;
        private Label LinkingTableMeasureIDColumnLabel;
        private ComboBox LinkingTableMemberIDColumn;
        private Label LinkingTableMemberIDLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SelectedMeasure is a DropDownList, so only listed links can be chosen. The five edit
        /// combos keep the default style and accept typed text, which SaveChanges stores. Only
        /// SelectedMeasure and LinkingTable are given SelectedIndexChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DimensionMeasureLinks));
            this.HeaderPanel = new GradientPanel();
            this.HeaderImage = new PictureBox();
            this.HeaderLabel = new Label();
            this.ToolTips = new ToolTip(this.components);
            this.Images = new ImageList(this.components);
            this.MainPanel = new Panel();
            this.MeasureLinksPanel = new Panel();
            this.DimensionMeasureLinksPanel = new Panel();
            this.LinkingTableMemberIDColumn = new ComboBox();
            this.LinkingTableMemberIDLabel = new Label();
            this.LinkingTableMeasureIDColumn = new ComboBox();
            this.LinkingTableMeasureIDColumnLabel = new Label();
            this.LinkingTable = new ComboBox();
            this.LinkingTableLabel = new Label();
            this.MeasureTableMeasureIDColumn = new ComboBox();
            this.MeasureTableMeasureIDColumnLabel = new Label();
            this.FilterField = new ComboBox();
            this.FilterFieldLabel = new Label();
            this.SelectMeasurePanel = new Panel();
            this.SelectedMeasure = new ComboBox();
            this.SelectMeasureLinkLabel = new Label();
            this.HeaderPanel.SuspendLayout();
            ((ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.MainPanel.SuspendLayout();
            this.MeasureLinksPanel.SuspendLayout();
            this.DimensionMeasureLinksPanel.SuspendLayout();
            this.SelectMeasurePanel.SuspendLayout();
            this.SuspendLayout();
            //
            // HeaderPanel
            //
            this.HeaderPanel.Controls.Add(this.HeaderImage);
            this.HeaderPanel.Controls.Add(this.HeaderLabel);
            this.HeaderPanel.Dock = DockStyle.Top;
            this.HeaderPanel.Location = new Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new Size(410, 31);
            this.HeaderPanel.TabIndex = 0;
            //
            // HeaderImage
            //
            this.HeaderImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.HeaderImage.Image = Properties.Resources.MeasureLinks_22;
            this.HeaderImage.Location = new Point(384, 4);
            this.HeaderImage.Name = "HeaderImage";
            this.HeaderImage.Size = new Size(23, 23);
            this.HeaderImage.TabIndex = 1;
            this.HeaderImage.TabStop = false;
            //
            // HeaderLabel
            //
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new Font("Calibri", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new Point(3, 6);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new Size(210, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Dimension Measure Links for:";
            //
            // ToolTips
            //
            this.ToolTips.ToolTipIcon = ToolTipIcon.Info;
            this.ToolTips.ToolTipTitle = "Cubed Assistance";
            //
            // Images
            //
            this.Images.ImageStream = ((ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = Color.Transparent;
            this.Images.Images.SetKeyName(0, "RootUsers-16.png");
            //
            // MainPanel
            //
            this.MainPanel.Controls.Add(this.MeasureLinksPanel);
            this.MainPanel.Dock = DockStyle.Fill;
            this.MainPanel.Location = new Point(0, 31);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new Size(410, 289);
            this.MainPanel.TabIndex = 1;
            //
            // MeasureLinksPanel
            //
            this.MeasureLinksPanel.Controls.Add(this.DimensionMeasureLinksPanel);
            this.MeasureLinksPanel.Controls.Add(this.SelectMeasurePanel);
            this.MeasureLinksPanel.Dock = DockStyle.Fill;
            this.MeasureLinksPanel.Location = new Point(0, 0);
            this.MeasureLinksPanel.Name = "MeasureLinksPanel";
            this.MeasureLinksPanel.Size = new Size(410, 289);
            this.MeasureLinksPanel.TabIndex = 1;
            //
            // DimensionMeasureLinksPanel
            //
            this.DimensionMeasureLinksPanel.Controls.Add(this.LinkingTableMemberIDColumn);
            this.DimensionMeasureLinksPanel.Controls.Add(this.LinkingTableMemberIDLabel);
            this.DimensionMeasureLinksPanel.Controls.Add(this.LinkingTableMeasureIDColumn);
            this.DimensionMeasureLinksPanel.Controls.Add(this.LinkingTableMeasureIDColumnLabel);
            this.DimensionMeasureLinksPanel.Controls.Add(this.LinkingTable);
            this.DimensionMeasureLinksPanel.Controls.Add(this.LinkingTableLabel);
            this.DimensionMeasureLinksPanel.Controls.Add(this.MeasureTableMeasureIDColumn);
            this.DimensionMeasureLinksPanel.Controls.Add(this.MeasureTableMeasureIDColumnLabel);
            this.DimensionMeasureLinksPanel.Controls.Add(this.FilterField);
            this.DimensionMeasureLinksPanel.Controls.Add(this.FilterFieldLabel);
            this.DimensionMeasureLinksPanel.Dock = DockStyle.Fill;
            this.DimensionMeasureLinksPanel.Font = new Font("Calibri", 9F);
            this.DimensionMeasureLinksPanel.Location = new Point(0, 57);
            this.DimensionMeasureLinksPanel.Name = "DimensionMeasureLinksPanel";
            this.DimensionMeasureLinksPanel.Size = new Size(410, 232);
            this.DimensionMeasureLinksPanel.TabIndex = 4;
            //
            // LinkingTableMemberIDColumn
            //
            this.LinkingTableMemberIDColumn.Font = new Font("Calibri", 9F);
            this.LinkingTableMemberIDColumn.FormattingEnabled = true;
            this.LinkingTableMemberIDColumn.Location = new Point(11, 206);
            this.LinkingTableMemberIDColumn.Name = "LinkingTableMemberIDColumn";
            this.LinkingTableMemberIDColumn.Size = new Size(387, 22);
            this.LinkingTableMemberIDColumn.TabIndex = 27;
            //
            // LinkingTableMemberIDLabel
            //
            this.LinkingTableMemberIDLabel.AutoSize = true;
            this.LinkingTableMemberIDLabel.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.LinkingTableMemberIDLabel.Location = new Point(8, 186);
            this.LinkingTableMemberIDLabel.Name = "LinkingTableMemberIDLabel";
            this.LinkingTableMemberIDLabel.Size = new Size(201, 17);
            this.LinkingTableMemberIDLabel.TabIndex = 26;
            this.LinkingTableMemberIDLabel.Text = "Linking Table Member ID Column";
            //
            // LinkingTableMeasureIDColumn
            //
            this.LinkingTableMeasureIDColumn.Font = new Font("Calibri", 9F);
            this.LinkingTableMeasureIDColumn.FormattingEnabled = true;
            this.LinkingTableMeasureIDColumn.Location = new Point(11, 161);
            this.LinkingTableMeasureIDColumn.Name = "LinkingTableMeasureIDColumn";
            this.LinkingTableMeasureIDColumn.Size = new Size(387, 22);
            this.LinkingTableMeasureIDColumn.TabIndex = 25;
            //
            // LinkingTableMeasureIDColumnLabel
            //
            this.LinkingTableMeasureIDColumnLabel.AutoSize = true;
            this.LinkingTableMeasureIDColumnLabel.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.LinkingTableMeasureIDColumnLabel.Location = new Point(8, 141);
            this.LinkingTableMeasureIDColumnLabel.Name = "LinkingTableMeasureIDColumnLabel";
            this.LinkingTableMeasureIDColumnLabel.Size = new Size(203, 17);
            this.LinkingTableMeasureIDColumnLabel.TabIndex = 24;
            this.LinkingTableMeasureIDColumnLabel.Text = "Linking Table Measure ID Column";
            //
            // LinkingTable
            //
            this.LinkingTable.Font = new Font("Calibri", 9F);
            this.LinkingTable.FormattingEnabled = true;
            this.LinkingTable.Location = new Point(11, 116);
            this.LinkingTable.Name = "LinkingTable";
            this.LinkingTable.Size = new Size(387, 22);
            this.LinkingTable.TabIndex = 23;
            this.LinkingTable.SelectedIndexChanged += new EventHandler(this.LinkingTable_SelectedIndexChanged);
            //
            // LinkingTableLabel
            //
            this.LinkingTableLabel.AutoSize = true;
            this.LinkingTableLabel.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.LinkingTableLabel.Location = new Point(8, 96);
            this.LinkingTableLabel.Name = "LinkingTableLabel";
            this.LinkingTableLabel.Size = new Size(84, 17);
            this.LinkingTableLabel.TabIndex = 22;
            this.LinkingTableLabel.Text = "Linking Table";
            //
            // MeasureTableMeasureIDColumn
            //
            this.MeasureTableMeasureIDColumn.Font = new Font("Calibri", 9F);
            this.MeasureTableMeasureIDColumn.FormattingEnabled = true;
            this.MeasureTableMeasureIDColumn.Location = new Point(11, 71);
            this.MeasureTableMeasureIDColumn.Name = "MeasureTableMeasureIDColumn";
            this.MeasureTableMeasureIDColumn.Size = new Size(387, 22);
            this.MeasureTableMeasureIDColumn.TabIndex = 21;
            //
            // MeasureTableMeasureIDColumnLabel
            //
            this.MeasureTableMeasureIDColumnLabel.AutoSize = true;
            this.MeasureTableMeasureIDColumnLabel.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.MeasureTableMeasureIDColumnLabel.Location = new Point(8, 51);
            this.MeasureTableMeasureIDColumnLabel.Name = "MeasureTableMeasureIDColumnLabel";
            this.MeasureTableMeasureIDColumnLabel.Size = new Size(213, 17);
            this.MeasureTableMeasureIDColumnLabel.TabIndex = 20;
            this.MeasureTableMeasureIDColumnLabel.Text = "Measure Table Measure ID Column";
            //
            // FilterField
            //
            this.FilterField.Font = new Font("Calibri", 9F);
            this.FilterField.FormattingEnabled = true;
            this.FilterField.Location = new Point(11, 26);
            this.FilterField.Name = "FilterField";
            this.FilterField.Size = new Size(387, 22);
            this.FilterField.TabIndex = 19;
            //
            // FilterFieldLabel
            //
            this.FilterFieldLabel.AutoSize = true;
            this.FilterFieldLabel.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.FilterFieldLabel.Location = new Point(8, 6);
            this.FilterFieldLabel.Name = "FilterFieldLabel";
            this.FilterFieldLabel.Size = new Size(122, 17);
            this.FilterFieldLabel.TabIndex = 18;
            this.FilterFieldLabel.Text = "Measure Filter Field";
            //
            // SelectMeasurePanel
            //
            this.SelectMeasurePanel.Controls.Add(this.SelectedMeasure);
            this.SelectMeasurePanel.Controls.Add(this.SelectMeasureLinkLabel);
            this.SelectMeasurePanel.Dock = DockStyle.Top;
            this.SelectMeasurePanel.Location = new Point(0, 0);
            this.SelectMeasurePanel.Name = "SelectMeasurePanel";
            this.SelectMeasurePanel.Size = new Size(410, 57);
            this.SelectMeasurePanel.TabIndex = 1;
            //
            // SelectedMeasure
            //
            this.SelectedMeasure.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SelectedMeasure.Font = new Font("Calibri", 9F);
            this.SelectedMeasure.FormattingEnabled = true;
            this.SelectedMeasure.Location = new Point(11, 27);
            this.SelectedMeasure.Name = "SelectedMeasure";
            this.SelectedMeasure.Size = new Size(387, 22);
            this.SelectedMeasure.TabIndex = 14;
            this.SelectedMeasure.SelectedIndexChanged += new EventHandler(this.SelectedMeasure_SelectedIndexChanged);
            //
            // SelectMeasureLinkLabel
            //
            this.SelectMeasureLinkLabel.AutoSize = true;
            this.SelectMeasureLinkLabel.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.SelectMeasureLinkLabel.Location = new Point(8, 7);
            this.SelectMeasureLinkLabel.Name = "SelectMeasureLinkLabel";
            this.SelectMeasureLinkLabel.Size = new Size(195, 17);
            this.SelectMeasureLinkLabel.TabIndex = 13;
            this.SelectMeasureLinkLabel.Text = "Select Measure to define link to";
            //
            // DimensionMeasureLinks
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new Font("Calibri", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DimensionMeasureLinks";
            this.Size = new Size(410, 320);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((ISupportInitialize)(this.HeaderImage)).EndInit();
            this.MainPanel.ResumeLayout(false);
            this.MeasureLinksPanel.ResumeLayout(false);
            this.DimensionMeasureLinksPanel.ResumeLayout(false);
            this.DimensionMeasureLinksPanel.PerformLayout();
            this.SelectMeasurePanel.ResumeLayout(false);
            this.SelectMeasurePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
