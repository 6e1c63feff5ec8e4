/*
 * Lets a user edit the member generators of one cube dimension. A grid lists the generators, and
 * each row's Configure button opens either a range editor or a table editor, depending on the
 * dimension's member type. Every save writes straight into the shared Cube held in _editingcube.
 * The object is reached through _dimensionid, the generator id and the member table id recorded by
 * the last button clicks, so those ids must be set before any helper that indexes with them runs.
 * Table and field lists come from the dimension's datasource through a connector add-in that is
 * configured and opened for each call. Panels are shown and hidden in turn, and the shared Save
 * and Cancel toolbar buttons act on whichever sub-panel is visible.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Ascend;
using Ascend.Windows.Forms;
using Obdetec.Cubed.Designer.Properties;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.AddIns;
using Attribute = Obdetec.Cubed.Structures.Attribute;

#endregion

namespace Obdetec.Cubed.Designer
{	
	public partial class DimensionMemberGenerators : UserControl
	{
    #region Variable Declarations
    /// <summary>
    /// Guards MemberTable_SelectedIndexChanged. While this is true, table changes made by code do
    /// not refetch the field lists. The constructor and the Configure click hold it true while they
    /// fill controls, and UpdateRangesPanel clears it briefly to force one refetch.
    /// </summary>
    private bool loading;
    /// <summary>
    /// The cube being edited. Every save in this control writes into this object directly, so a
    /// change is live as soon as its panel is saved; there is no separate commit step here.
    /// </summary>
    private Cube _editingcube;
    /// <summary>
    /// Key of the dimension inside _editingcube.Dimensions. Every lookup of generators, attributes
    /// and the datasource starts from it.
    /// </summary>
    private Guid _dimensionid;
    /// <summary>
    /// Key of the generator whose Configure button was last clicked. CurrentGeneratorTables,
    /// UpdateRelatedTables, the range panel and all table saves index MemberGenerators with it, so
    /// CurrentGeneratorsGrid_CellContentClick must set it first.
    /// </summary>
    private Guid _editinggeneratorid;
    /// <summary>
    /// Key of the member table row whose Attributes, Parent Links or Filters button was last
    /// clicked. The attribute, parent link and filter loads and saves all read it.
    /// </summary>
    private Guid _editingtabledetailsid;
    #endregion

		#region Constructors


    /// <summary>
    /// Setting this only swaps the reference. The grids and combos filled by the constructor are
    /// not rebuilt, so they keep describing the old cube.
    /// </summary>
    public Cube EditingCube
    {
      get { return _editingcube; }
      set { _editingcube = value; }
    }

    /// <summary>
    /// As with EditingCube, changing this reloads nothing: the header text and the grids still
    /// describe the dimension passed to the constructor.
    /// </summary>
    public Guid DimensionID
    {
      get { return _dimensionid; }
      set { _dimensionid = value; }
    }


    /// <summary>
    /// editingcube.Dimensions must contain dimensionid, and that dimension's datasource must name a
    /// registered connector. The header lookup and PrepareComboColumns index them without checks
    /// and throw otherwise.
    /// </summary>
    public DimensionMemberGenerators(Cube editingcube, Guid dimensionid)
    {
      InitializeComponent();

      // Set before any combo is filled, so MemberTable's change handler ignores the
      // SelectedIndexChanged events that data binding raises during construction.
      loading = true;

      _editingcube = editingcube;
      _dimensionid = dimensionid;

      //Load up the details from what's already been configured
      HeaderLabel.Text = "Dimension Member Generators for: " + editingcube.Dimensions[dimensionid].Name;


      //Add the combo columns before loading the grids
      PrepareComboColumns();

      //Update the tables for the member generators that are available from the selected datasource
      UpdateMemberTables();

      //Bind the grid for the current member generators
      BindGrid();

      //Document how the panels need to be displayed
      RangesPanel.Dock = DockStyle.Fill;
      // Both panels are docked Top and hidden in the designer. Docking them Fill lets whichever
      // one a Configure click shows take all of RangesTablesPanel.
      TablesPanel.Dock = DockStyle.Fill;

      //Initialise the editing generator ID to a blank Guid
      _editinggeneratorid = new Guid();

      // From here on, a user change of MemberTable refetches that table's name and description
      // fields.
      loading = false;
    }
		#endregion

    #region Configure Member Generators Subsystem
    /// <summary>
    /// Resets every range control to its defaults and enables the set that matches the range type.
    /// RangeType only ever holds names from Enum.GetNames, so Enum.Parse receives a valid name. Any
    /// type other than UniqueValues or SeededNumber takes the last branch.
    /// </summary>
    private void UpdateRangePanel()
    {
      // With no items or no text, Enum.Parse would throw, so nothing is reset.
      if ((RangeType.Items.Count > 0) &&
          (RangeType.Text != null) &&
          (RangeType.Text != string.Empty))
      {
        RangeTypes selectedrange = (RangeTypes)Enum.Parse(typeof(RangeTypes), RangeType.Text);
        // The three branches differ only in which controls they enable. Each assigns the same
        // defaults: dates from three years ago to one year ahead, year start month 7, numbers 1 to
        // 1000 with seed 1, and format strings from a fresh RangeGenerator.
        if (selectedrange == RangeTypes.UniqueValues)
        {
          //Setup for a Date Range Generator
          MemberNameField.Enabled = true;
          MemberDescriptionField.Enabled = true;
          DateRangeLowerLimit.Enabled = false;
          DateRangeUpperLimit.Enabled = false;
          YearStartMonth.Enabled = false;
          DateFormatString.Enabled = false;
          NumberLowerRange.Enabled = false;
          NumberUpperRange.Enabled = false;
          NumberSeed.Enabled = false;
          NumberFormatString.Enabled = false;

          // Picks the first field when one exists. On an empty list the selection is left alone,
          // since index 0 would be out of range.
          if (MemberNameField.Items.Count > 0)
          {
            MemberNameField.SelectedIndex = 0;
          }

          if (MemberDescriptionField.Items.Count > 0)
          {
            MemberDescriptionField.SelectedIndex = 0;
          }

          // DateTime.Now is read on every call, so the default range moves with the clock. Run on
          // any date in year Y, it spans that date in Y-3 to the same date in Y+1.
          DateRangeLowerLimit.Value = DateTime.Now.AddYears(-3);
          DateRangeUpperLimit.Value = DateTime.Now.AddYears(1);
          YearStartMonth.Value = 7;
          DateFormatString.Text = new RangeGenerator().DateFormatString;
          NumberLowerRange.Value = 1;
          NumberUpperRange.Value = 1000;
          NumberSeed.Value = 1;
          NumberFormatString.Text = new RangeGenerator().NumberFormatString;
        }
        else if (selectedrange == RangeTypes.SeededNumber)
        {
          //Setup for a Number Range Generator
          MemberNameField.Enabled = false;
          // Only the number controls stay enabled here, but the name, description and date
          // controls are still reset to the shared defaults below.
          MemberDescriptionField.Enabled = false;
          DateRangeLowerLimit.Enabled = false;
          DateRangeUpperLimit.Enabled = false;
          YearStartMonth.Enabled = false;
          DateFormatString.Enabled = false;
          NumberLowerRange.Enabled = true;
          NumberUpperRange.Enabled = true;
          NumberSeed.Enabled = true;
          NumberFormatString.Enabled = true;

          if (MemberNameField.Items.Count > 0)
          {
            MemberNameField.SelectedIndex = 0;
          }

          if (MemberDescriptionField.Items.Count > 0)
          {
            MemberDescriptionField.SelectedIndex = 0;
          }

          DateRangeLowerLimit.Value = DateTime.Now.AddYears(-3);
          DateRangeUpperLimit.Value = DateTime.Now.AddYears(1);
          YearStartMonth.Value = 7;
          DateFormatString.Text = new RangeGenerator().DateFormatString;
          NumberLowerRange.Value = 1;
          NumberUpperRange.Value = 1000;
          NumberSeed.Value = 1;
          NumberFormatString.Text = new RangeGenerator().NumberFormatString;
        }
        else
        {
          //Setup for a Date-Number Range Generator
          MemberNameField.Enabled = false;
          // Only the date controls stay enabled. The number controls are reset but cannot be
          // edited.
          MemberDescriptionField.Enabled = false;
          DateRangeLowerLimit.Enabled = true;
          DateRangeUpperLimit.Enabled = true;
          YearStartMonth.Enabled = true;
          DateFormatString.Enabled = true;
          NumberLowerRange.Enabled = false;
          NumberUpperRange.Enabled = false;
          NumberSeed.Enabled = false;
          NumberFormatString.Enabled = false;

          if (MemberNameField.Items.Count > 0)
          {
            MemberNameField.SelectedIndex = 0;
          }

          if (MemberDescriptionField.Items.Count > 0)
          {
            MemberDescriptionField.SelectedIndex = 0;
          }

          DateRangeLowerLimit.Value = DateTime.Now.AddYears(-3);
          DateRangeUpperLimit.Value = DateTime.Now.AddYears(1);
          YearStartMonth.Value = 7;
          DateFormatString.Text = new RangeGenerator().DateFormatString;
          NumberLowerRange.Value = 1;
          NumberUpperRange.Value = 1000;
          NumberSeed.Value = 1;
          NumberFormatString.Text = new RangeGenerator().NumberFormatString;
        }
      }
    }

    #region The Current Generators
    /// <summary>
    /// Builds a fresh untyped table on each call. Its column names match the DataPropertyName of
    /// the designer's grid columns, which is how BindGrid maps them with AutoGenerateColumns off.
    /// </summary>
    private DataTable CurrentGenerators()
    {
      DataTable currentgenerators = new DataTable();
      currentgenerators.Columns.Add("GeneratorID");
      currentgenerators.Columns.Add("GeneratorName");
      // Enum values are stored as their names, so they match the ID column of the combo sources
      // built by PrepareComboColumns.
      currentgenerators.Columns.Add("GeneratorSignage");
      currentgenerators.Columns.Add("GeneratorOverwrite");
      currentgenerators.Columns.Add("GeneratorAggregation");
      currentgenerators.Columns.Add("GeneratorConfiguration");

      DataRow rowitem;

      foreach(MemberGenerator mg in _editingcube.Dimensions[_dimensionid].MemberGenerators)
      {
        rowitem = currentgenerators.NewRow();
        rowitem["GeneratorID"] = mg.ID;
        rowitem["GeneratorName"] = mg.Name;
        rowitem["GeneratorSignage"] = mg.Sign.ToString();
        // The bool lands in a string column as its text form. CurrentGeneratorsGrid_CellEndEdit
        // reads it back with bool.Parse, which accepts that text in either case.
        rowitem["GeneratorOverwrite"] = mg.ReplaceExisting;
        rowitem["GeneratorAggregation"] = mg.Aggregation.ToString();
        // Placeholder value only; the button shows the column's own Text because
        // UseColumnTextForButtonValue is set.
        rowitem["GeneratorConfiguration"] = "Configure...";
        currentgenerators.Rows.Add(rowitem);
      }

      return currentgenerators;
    }

    /// <summary>
    /// Lists the member tables of the generator in _editinggeneratorid. Callers also use just its
    /// row count to tell whether a root table already exists.
    /// </summary>
    private DataTable CurrentGeneratorTables()
    {
      DataTable currentgeneratortables = new DataTable();
      
      currentgeneratortables.Columns.Add("TableName");
      currentgeneratortables.Columns.Add("TableID");
      currentgeneratortables.Columns.Add("PrimaryKeyField");
      currentgeneratortables.Columns.Add("NameField");
      currentgeneratortables.Columns.Add("DescriptionField");
      currentgeneratortables.Columns.Add("RelatedTable");
      currentgeneratortables.Columns.Add("RelatedKeyField");
      currentgeneratortables.Columns.Add("MemberParentTable");
      currentgeneratortables.Columns.Add("MemberFilters");             

      DataRow rowitem;

      // Throws if _editinggeneratorid is not a key of MemberGenerators, so this may only run after
      // a Configure click.
      foreach(MemberTableDetails mt in _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables)
      {
        rowitem = currentgeneratortables.NewRow();
        rowitem["TableName"] = mt.Table;
        rowitem["TableID"] = mt.ID;
        rowitem["PrimaryKeyField"] = mt.PrimaryKey;
        rowitem["NameField"] = mt.Name;
        rowitem["DescriptionField"] = mt.Description;
        rowitem["RelatedTable"] = mt.RelatedTable;
        rowitem["RelatedKeyField"] = mt.RelatedKey;
        rowitem["MemberParentTable"] = "Parent Links...";
        rowitem["MemberFilters"] = "Filters...";
        currentgeneratortables.Rows.Add(rowitem);
      }

      return currentgeneratortables;
    }
    #endregion

    /// <summary>
    /// True whenever at least one row is selected. The grid uses FullRowSelect, so clicking any
    /// cell selects its whole row.
    /// </summary>
    public bool GeneratorSelected()
    {
      if (CurrentGeneratorsGrid.SelectedRows.Count > 0)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Picks a name not yet used, compared case-insensitively, by restarting the scan after every
    /// clash. With "New Generator" and "new generator 1" present, the first pass hits "New
    /// Generator" and tries "New Generator 1". The second pass hits "new generator 1" and tries
    /// "New Generator 2", and the third pass finds no clash.
    /// </summary>
    public bool AddNewEmptyGenerator()
    {
      int generatorcount = 0;
      string newgeneratorname = "New Generator";
      string selectedname = newgeneratorname;

      bool searching = true;
      while (searching)
      {
        searching = false;
        foreach (MemberGenerator mg in _editingcube.Dimensions[_dimensionid].MemberGenerators)
        {
          if (mg.Name.ToUpper().Equals(selectedname.ToUpper()))
          {
            searching = true;
            generatorcount++;
            selectedname = newgeneratorname + " " + generatorcount.ToString();
            // The break restarts the scan from the first generator with the new candidate, so a
            // clash earlier in the list is never missed.
            break;
          }
        }
      }

      // The generator is added to the live cube at once and shows up after the rebind below.
      MemberGenerator newmg = new MemberGenerator(selectedname, _editingcube.Dimensions[_dimensionid]);
      _editingcube.Dimensions[_dimensionid].MemberGenerators.Add(newmg);

      BindGrid();

      // Reports whether any row is selected after rebinding. That is not necessarily the new
      // generator's row, because BindGrid sorts by name.
      if (CurrentGeneratorsGrid.SelectedRows.Count > 0)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Only the first selected row is removed, even if several are selected.
    /// </summary>
    public bool RemoveSelectedGenerator()
    {
      if (CurrentGeneratorsGrid.SelectedRows.Count > 0)
      {
        // The hidden GeneratorID column holds the Guid as text. It is parsed back to find the
        // generator in the model.
        Guid selectedguid = new Guid(CurrentGeneratorsGrid.SelectedRows[0].Cells["GeneratorID"].Value.ToString());
        _editingcube.Dimensions[_dimensionid].MemberGenerators.Remove(selectedguid);

        BindGrid();

        // True only when a row is still selected after the rebind; removing the last generator
        // gives false.
        if (CurrentGeneratorsGrid.SelectedRows.Count > 0)
          return true;
        else
          return false;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Fills every list that does not depend on a selection: the two enum combo columns, the
    /// datasource table lists for new and parent tables, and the range types. It must run before
    /// BindGrid so the combo columns can match the enum names in each row.
    /// </summary>
    private void PrepareComboColumns()
    {
      // ID and Value hold the same enum name, so a cell's stored value and its displayed text are
      // both that name.
      DataTable signagedatatable = new DataTable();
      signagedatatable.Columns.Add("ID");
      signagedatatable.Columns.Add("Value");

      DataRow rowitem;
      foreach (string signage in Enum.GetNames(typeof(Signage)))
      {
        rowitem = signagedatatable.NewRow();
        rowitem["ID"] = signage;
        rowitem["Value"] = signage;
        signagedatatable.Rows.Add(rowitem);
      }
            
      GeneratorSignage.DataSource = signagedatatable;
      GeneratorSignage.ValueMember = "ID";
      GeneratorSignage.DisplayMember = "Value";

      DataTable aggregationsdatatable = new DataTable();
      aggregationsdatatable.Columns.Add("ID");
      aggregationsdatatable.Columns.Add("Value");

      foreach (string aggtype in Enum.GetNames(typeof(AggregationTypes)))
      {
        rowitem = aggregationsdatatable.NewRow();
        rowitem["ID"] = aggtype;
        rowitem["Value"] = aggtype;
        aggregationsdatatable.Rows.Add(rowitem);
      }

      GeneratorAggregation.DataSource = aggregationsdatatable;
      GeneratorAggregation.ValueMember = "ID";
      GeneratorAggregation.DisplayMember = "Value";

      //Setup the tables available on the datasource for a new table generator group
      CubedDatabaseConnector sqltools = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;     
      // The connector is looked up in AddInManager by the datasource's ConnectorID and configured
      // from that datasource's ConnectorConfiguration. Every use in this control calls
      // SetConfiguration before Open.
      sqltools.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
      sqltools.Open();
      
      DataTable newtabledatatable = new DataTable();
      newtabledatatable.Columns.Add("ID");
      newtabledatatable.Columns.Add("Value");

      List<string> datasourcetables = sqltools.DatabaseTables();
      foreach (string tableid in datasourcetables)
      {
        rowitem = newtabledatatable.NewRow();
        rowitem["ID"] = tableid;
        rowitem["Value"] = tableid;
        newtabledatatable.Rows.Add(rowitem);
      }

      NewTable.DataSource = newtabledatatable;
      NewTable.ValueMember = "ID";
      NewTable.DisplayMember = "Value";

      DataTable parenttabletable = new DataTable();
      parenttabletable.Columns.Add("ID");
      parenttabletable.Columns.Add("Value");

      // A second list and DataTable give ParentTableName its own source. Two combos bound to one
      // source in the same BindingContext share a position and would change each other's
      // selection.
      List<string> parenttables = sqltools.DatabaseTables();
      foreach (string tableid in parenttables)
      {
        rowitem = parenttabletable.NewRow();
        rowitem["ID"] = tableid;
        rowitem["Value"] = tableid;
        parenttabletable.Rows.Add(rowitem);
      }

      ParentTableName.DataSource = parenttabletable;
      ParentTableName.ValueMember = "ID";
      ParentTableName.DisplayMember = "Value";

      //Setup the range type combo
      RangeType.Items.Clear();

      // The combo holds plain enum names, so RangeType.Text can go straight into Enum.Parse
      // elsewhere.
      foreach(string val in Enum.GetNames(typeof(RangeTypes)))
      {
        RangeType.Items.Add(val);
      }

      if (RangeType.Items.Count > 0)
      {
        // Selecting index 0 raises RangeType_SelectedIndexChanged. MemberTable is filled only
        // later, in UpdateMemberTables, so that handler finds no member tables to select at this
        // point.
        RangeType.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Rebuilds the generator grid from the model. AutoGenerateColumns off keeps only the
    /// designer's columns, and clearing DataSource first drops the old rows before the new table
    /// binds.
    /// </summary>
    private void BindGrid()
    {
      // Any exception is swallowed, so a failed dimension lookup or sort leaves the grid as far as
      // it got, without an error message.
      try
      {
        CurrentGeneratorsGrid.AutoGenerateColumns = false;
        CurrentGeneratorsGrid.DataSource = null;
        CurrentGeneratorsGrid.DataSource = CurrentGenerators();
        // Columns[0] is GeneratorName, so rows appear in name order rather than in
        // MemberGenerators order.
        CurrentGeneratorsGrid.Sort(CurrentGeneratorsGrid.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Loads MemberTable with the datasource's tables and selects the first. It then fills the name
    /// and description combos for that table, using the same open connector.
    /// </summary>
    private void UpdateMemberTables()
    {
      try
      {
        CubedDatabaseConnector sqltools = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;     
        sqltools.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
        sqltools.Open();
        // Setting DataSource raises MemberTable's change event. During construction loading is
        // true, so that handler does nothing, and the explicit UpdateMemberTableFields call below
        // does the work.
        MemberTable.DataSource = sqltools.DatabaseTables();
        if (MemberTable.Items.Count > 0)
        {
          MemberTable.SelectedIndex = 0;
        }
        else
        {
          MemberTable.SelectedIndex = -1;
        }
        UpdateMemberTableFields(sqltools);
        // Rollback runs only on success. If a query throws, the catch clears the combos and
        // Rollback is skipped.
        sqltools.Rollback();
      }
      catch 
      {
        // On any failure, such as an unreachable datasource, all three combos are unbound rather
        // than left showing stale lists.
        MemberTable.DataSource = null;
        MemberNameField.DataSource = null;
        MemberDescriptionField.DataSource = null;
      }
    }

    /// <summary>
    /// Offers each table already in the selected generator, in MemberTables order, as the relation
    /// target for a new child table. A table added twice appears twice.
    /// </summary>
    private void UpdateRelatedTables()
    {
      NewRelatedTable.DataSource = null;
      List<string> relatedtables = new List<string>();

      foreach(MemberTableDetails mt in _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables)
      {
        relatedtables.Add(mt.Table);
      }

      NewRelatedTable.DataSource = relatedtables;

      if (NewRelatedTable.Items.Count > 0)
      {
        NewRelatedTable.SelectedIndex = 0;
        // Loads the key fields of the preselected table right away, so the key combo matches it.
        UpdateRelatedTableFields(NewRelatedTable.Text);
      }
      else
      {
        // With no tables yet there is nothing to relate to, so the key combo is cleared.
        NewRelatedKeyField.DataSource = null;
      }
    }

    /// <summary>
    /// Opens its own connector session to list the fields of selectedtable in NewRelatedKeyField,
    /// preselecting the first.
    /// </summary>
    private void UpdateRelatedTableFields(string selectedtable)
    {
      CubedDatabaseConnector sqltools = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;     
      sqltools.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
      sqltools.Open();

      List<string> tablefields = sqltools.DatabaseTableFields(selectedtable);
      NewRelatedKeyField.DataSource = tablefields;
      if (NewRelatedKeyField.Items.Count > 0)
      {
        NewRelatedKeyField.SelectedIndex = 0;
      }
      sqltools.Rollback();
    }

    /// <summary>
    /// Reuses the caller's open connector. MemberTable must have both a selected index and text;
    /// otherwise both field combos are unbound.
    /// </summary>
    private void UpdateMemberTableFields(CubedDatabaseConnector dbprovider)
    {
      if (MemberTable.SelectedIndex > -1 && MemberTable.Text != string.Empty)
      {
        List<string> membertablefields = dbprovider.DatabaseTableFields(MemberTable.Text);
        // Fetched a second time so each combo gets its own list. Bound to one list, the name and
        // description combos would share a position and move together.
        List<string> descriptiontablefields = dbprovider.DatabaseTableFields(MemberTable.Text);

        // Both combos follow the name list's count; the description list is bound only when the
        // table has fields.
        if (membertablefields.Count > 0)
        {
          MemberNameField.DataSource = membertablefields;
          MemberDescriptionField.DataSource = descriptiontablefields;
        }
        else
        {
          MemberNameField.DataSource = null;
          MemberDescriptionField.DataSource = null;
        }
      }
      else
      {
        MemberNameField.DataSource = null;
        MemberDescriptionField.DataSource = null;
      }
    }

    /// <summary>
    /// Fills the key, name and description combos of the add-table panel with selectedtable's
    /// fields, through the caller's open connector. Three separate DataTables keep the three
    /// selections independent.
    /// </summary>
    private void UpdateMemberGeneratorTableFields(CubedDatabaseConnector dbprovider, string selectedtable)
    {
      DataTable pkfieldstable = new DataTable();
      pkfieldstable.Columns.Add("ID");
      pkfieldstable.Columns.Add("Value");

      List<string> tablefields = dbprovider.DatabaseTableFields(selectedtable);
      DataRow rowitem;
      foreach (string field in tablefields)
      {
        rowitem = pkfieldstable.NewRow();
        rowitem["ID"] = field;
        rowitem["Value"] = field;
        pkfieldstable.Rows.Add(rowitem);
      }

      NewPrimaryKeyField.DataSource = pkfieldstable;
      NewPrimaryKeyField.ValueMember = "ID";
      NewPrimaryKeyField.DisplayMember = "Value";

      DataTable namefieldstable = new DataTable();
      namefieldstable.Columns.Add("ID");
      namefieldstable.Columns.Add("Value");

      tablefields = dbprovider.DatabaseTableFields(selectedtable);
      foreach (string field in tablefields)
      {
        rowitem = namefieldstable.NewRow();
        rowitem["ID"] = field;
        rowitem["Value"] = field;
        namefieldstable.Rows.Add(rowitem);
      }

      NewNameField.DataSource = namefieldstable;
      NewNameField.ValueMember = "ID";
      NewNameField.DisplayMember = "Value";

      DataTable descriptiontable = new DataTable();
      descriptiontable.Columns.Add("ID");
      descriptiontable.Columns.Add("Value");

      tablefields = dbprovider.DatabaseTableFields(selectedtable);
      foreach (string field in tablefields)
      {
        rowitem = descriptiontable.NewRow();
        rowitem["ID"] = field;
        rowitem["Value"] = field;
        descriptiontable.Rows.Add(rowitem);
      }

      NewDescriptionField.DataSource = descriptiontable;
      NewDescriptionField.ValueMember = "ID";
      NewDescriptionField.DisplayMember = "Value";
    }

    /// <summary>
    /// Shows one row per dimension attribute, holding the field that supplies its value for the
    /// member table in _editingtabledetailsid. It first makes sure every attribute has an entry,
    /// and needs both _editinggeneratorid and _editingtabledetailsid to be set.
    /// </summary>
    private void UpdateAttributesTable(string selectedtable)
    {
      //Update the list of available fields
      CubedDatabaseConnector sqltools = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;     
      sqltools.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
      sqltools.Open();

      List<string> tablefields = sqltools.DatabaseTableFields(selectedtable);
      // The combo column's choices are the fields of selectedtable, fetched before the connector
      // is rolled back.
      AttributeValueField.DataSource = tablefields;

      sqltools.Rollback();

      //Update the list of current attribute generators
      DataTable cataltable = new DataTable();
      cataltable.Columns.Add("AttributeName");
      cataltable.Columns.Add("AttributeValueFieldID");
      cataltable.Columns.Add("AttributeValueField");

      //Add any attributes that don't have a corresponding attribute value field
      bool hasvalue;
      // Adds an entry with an empty FieldName for every attribute that lacks one. This changes the
      // model as soon as the panel opens, and Cancel does not undo it.
      foreach (Attribute a in _editingcube.Dimensions[_dimensionid].Attributes)
      {
        hasvalue = false;
        // hasvalue stays true once any entry points at the attribute, so duplicates add nothing.
        foreach (AttributeValueField avf in _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].AttributeValueFields)
        {
          if (avf.Attribute == a.ID)
            hasvalue = true;
        }
        if (!hasvalue)
        {
          AttributeValueField newavf = new AttributeValueField();
          newavf.Attribute = a.ID;
          newavf.FieldName = string.Empty;
          _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].AttributeValueFields.Add(newavf);
        }
      }

      //Show only the attribute value fields that have a corresponding attribute
      bool foundattribute;
      DataRow rowitem;
      // Entries whose attribute no longer exists in the dimension stay in the model but get no
      // row. SaveAttributeGenerators rebuilds the list from rows only, so such entries are dropped
      // on save.
      foreach (AttributeValueField avf in _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].AttributeValueFields)
      {
        foundattribute = false;
        foreach (Attribute a in _editingcube.Dimensions[_dimensionid].Attributes)
        {
          if (a.ID == avf.Attribute)
            foundattribute = true;
        }
        if (foundattribute)
        {
          rowitem = cataltable.NewRow();
          // Attributes is looked up by the attribute's Guid here, while the save path matches rows
          // back to attributes by name.
          rowitem["AttributeName"] = _editingcube.Dimensions[_dimensionid].Attributes[avf.Attribute].Name;
          rowitem["AttributeValueFieldID"] = avf.ID;
          rowitem["AttributeValueField"] = avf.FieldName;
          cataltable.Rows.Add(rowitem);
        }
      }

      // Same rebinding pattern as BindGrid: only designer columns, and old rows are dropped before
      // the new table binds.
      CurrentAttributeGenerators.AutoGenerateColumns = false;
      CurrentAttributeGenerators.DataSource = null;
      CurrentAttributeGenerators.DataSource = cataltable;
    }

    /// <summary>
    /// Replaces the table's attribute value fields with one new entry per grid row, then returns to
    /// the tables view with Add and Remove enabled again.
    /// </summary>
    private void SaveAttributeGenerators()
    {
      _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].AttributeValueFields.Clear();

      AttributeValueField selectedavf;
      foreach(DataGridViewRow avfrow in CurrentAttributeGenerators.Rows)
      {
        selectedavf = new AttributeValueField();
        foreach (Attribute a in _editingcube.Dimensions[_dimensionid].Attributes)
        {
          // Matches a row to an attribute by name, case-insensitively. If two attributes differ
          // only by case the later one wins, and with no match Attribute keeps the new object's
          // default.
          if (a.Name.ToUpper().Equals(avfrow.Cells["AttributeName"].Value.ToString().ToUpper()))
            selectedavf.Attribute = a.ID;
        }
        // A null or blank cell leaves FieldName at the new object's default instead of storing the
        // cell's text.
        if (avfrow.Cells["AttributeValueField"].Value != null && avfrow.Cells["AttributeValueField"].Value.ToString() != string.Empty)
          selectedavf.FieldName = avfrow.Cells["AttributeValueField"].Value.ToString();
        _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].AttributeValueFields.Add(selectedavf);
      }

      AttributeGeneratorsPanel.Visible = false;
      TablesPanel.Visible = true;
      AddNewTableButton.Enabled = true;
      RemoveSelectedTableButton.Enabled = true;
    }

    #region Column Events
    /// <summary>
    /// Refetches the name and description fields for the newly selected table unless loading is
    /// set. Any connector failure unbinds both combos.
    /// </summary>
    private void MemberTable_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!loading)
      {
        try
        {
          CubedDatabaseConnector sqltools = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;
          sqltools.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
          sqltools.Open();
          UpdateMemberTableFields(sqltools);
          sqltools.Rollback();
        }
        catch { MemberNameField.DataSource = null; MemberDescriptionField.DataSource = null; }
      }
    }

    /// <summary>
    /// Loads the selected generator's stored range settings into the range panel. The type handler
    /// runs first to set enable states and defaults, and the stored values then overwrite those
    /// defaults.
    /// </summary>
    private void UpdateRangesPanel()
    {
      // Relies on the combo holding enum names: the stored RangeType's name selects the matching
      // item.
      RangeType.Text = _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].Ranges.RangeType.ToString();
      // Called directly with null arguments; the handler reads only RangeType.Text, so this sets
      // the enable states for the loaded type.
      RangeType_SelectedIndexChanged(this, null);
      RangeGenerator rg = _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].Ranges;

      // A stored table or field is applied only if it is still in the list. If the datasource no
      // longer has it, the current selection stays.
      if (rg.Table != string.Empty && MemberTable.Items.Contains(rg.Table))
        MemberTable.Text = rg.Table;

      // The caller holds loading true. It is cleared just for this call so the field combos are
      // refetched for the chosen table, then set back so later programmatic changes stay quiet.
      loading = false;
      MemberTable_SelectedIndexChanged(this, null);
      loading = true;

      if (rg.NameField != string.Empty && MemberNameField.Items.Contains(rg.NameField))
        MemberNameField.Text = rg.NameField;

      if (rg.DescriptionField != string.Empty && MemberDescriptionField.Items.Contains(rg.DescriptionField))
        MemberDescriptionField.Text = rg.DescriptionField;

      // DateTimePicker and NumericUpDown throw ArgumentOutOfRangeException for values outside
      // their limits. Here YearStartMonth accepts 1 to 12, the number bounds -10,000,000 to
      // 10,000,000 and the seed -100,000 to 100,000.
      DateRangeLowerLimit.Value = rg.DateLowerRange;

      DateRangeUpperLimit.Value = rg.DateUpperRange;

      YearStartMonth.Value = Convert.ToDecimal(rg.YearStartMonth);

      // An empty stored format string keeps the default set by the type handler.
      if (rg.DateFormatString != string.Empty)
        DateFormatString.Text = rg.DateFormatString;

      NumberLowerRange.Value = Convert.ToDecimal(rg.NumberLowerRange);
      NumberUpperRange.Value = Convert.ToDecimal(rg.NumberUpperRange);
      NumberSeed.Value = Convert.ToDecimal(rg.NumberSeed);

      if (rg.NumberFormatString != string.Empty)
        NumberFormatString.Text = rg.NumberFormatString;
    }
    #endregion

    #region Button Click Events
    /// <summary>
    /// Only the Configure button column opens a generator. Header clicks, with index -1, and clicks
    /// in other columns are ignored.
    /// </summary>
    private void CurrentGeneratorsGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex > -1 && e.RowIndex > -1 && CurrentGeneratorsGrid.Columns[e.ColumnIndex].Name == "GeneratorConfiguration")
      {
        // loading is held true while panels are filled, so MemberTable changes made here do not
        // refetch fields, except where UpdateRangesPanel clears the flag itself.
        loading = true;
        _editinggeneratorid = new Guid(CurrentGeneratorsGrid.Rows[e.RowIndex].Cells["GeneratorID"].Value.ToString());
        // Hides the generator list; Save or Cancel on the shown panel makes it visible again.
        // Dimensions whose MemberType is Filter get the range editor, and every other member type
        // gets the table editor.
        CurrentMemberGeneratorsPanel.Visible = false;

        //Show the configuration panel to match the type of member group and hide the rest        
        if (_editingcube.Dimensions[_dimensionid].MemberType == MemberTypes.Filter)
        {
          //Show the ranges configuration panel
          RangesPanel.Visible = true;
          TablesPanel.Visible = false;

          UpdateRangesPanel();
        }
        else
        {
          //Show the tables configuration panel
          RangesPanel.Visible = false;
          TablesPanel.Visible = true;
          CurrentTablesPanel.Visible = true;
          // All sub-panels are hidden so the table list fills the space; opening a sub-panel later
          // reverses this dock change.
          CurrentTablesPanel.Dock = DockStyle.Fill;
          AddNewTablePanel.Visible = false;
          AttributeGeneratorsPanel.Visible = false;
          // The rows belong to the generator just chosen, because _editinggeneratorid was set
          // above.
          CurrentTablesGrid.DataSource = CurrentGeneratorTables();
        }
        loading = false;
      }
    }

    /// <summary>
    /// Opens the add-table panel and disables Add and Remove, so only Save or Cancel can leave it.
    /// </summary>
    private void AddNewTableButton_Click(object sender, EventArgs e)
    {
      AddNewTablePanel.Visible = true;
      AddNewTableButton.Enabled = false;
      RemoveSelectedTableButton.Enabled = false;
      SaveNewTableButton.Enabled = true;
      CancelNewTableButton.Enabled = true;

      if (NewTable.Items.Count > 0)
      {
        // NewTable is preselected and its fields loaded through one connector, so the key, name
        // and description combos match the preselected table.
        NewTable.SelectedIndex = 0;
        CubedDatabaseConnector sqltools = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;     
        sqltools.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
        sqltools.Open();
        UpdateMemberGeneratorTableFields(sqltools, NewTable.Text);
        sqltools.Rollback();
      }
      else
      {
        NewPrimaryKeyField.DataSource = null;
        NewNameField.DataSource = null;
        NewDescriptionField.DataSource = null;
      }

      // The first table of a generator is the root and needs no relation, so the related-table
      // combos are enabled only once at least one table exists.
      if (CurrentGeneratorTables().Rows.Count > 0)
      {
        NewRelatedTable.Enabled = true;
        NewRelatedKeyField.Enabled = true;
        UpdateRelatedTables();
      }
      else
      {
        NewRelatedTable.Enabled = false;
        NewRelatedKeyField.Enabled = false;
        NewRelatedTable.DataSource = null;
        NewRelatedKeyField.DataSource = null;
      }
    }

    /// <summary>
    /// Leaves whichever sub-panel is open, checked in a fixed order: attributes, add table, parent
    /// link, filter. With none open it leaves the tables editor for the generator list. Model
    /// changes already made, such as the entries UpdateAttributesTable adds, are not undone.
    /// </summary>
    private void CancelNewTableButton_Click(object sender, EventArgs e)
    {
      // Restores the full-height table list that opening a sub-panel shrank to the top.
      CurrentTablesPanel.Dock = DockStyle.Fill;
      if (AttributeGeneratorsPanel.Visible)
      {
        AttributeGeneratorsPanel.Visible = false;
        TablesPanel.Visible = true;
        AddNewTableButton.Enabled = true;
        RemoveSelectedTableButton.Enabled = true;
      }
      else if (AddNewTablePanel.Visible)
      {
        AddNewTablePanel.Visible = false;
        AddNewTableButton.Enabled = true;
        AttributeGeneratorsPanel.Visible = false;
        RemoveSelectedTableButton.Enabled = true;
      }
      else if (MemberParentTablePanel.Visible)
      {
        MemberParentTablePanel.Visible = false;
        TablesPanel.Visible = true;
        AddNewTableButton.Enabled = true;
        RemoveSelectedTableButton.Enabled = true;
      }
      else if (MemberTableFilterPanel.Visible)
      {
        MemberTableFilterPanel.Visible = false;
        TablesPanel.Visible = true;
        AddNewTableButton.Enabled = true;
        RemoveSelectedTableButton.Enabled = true;
      }
      else
      {
        TablesPanel.Visible = false;
        CurrentMemberGeneratorsPanel.Visible = true;
      }
    }

    /// <summary>
    /// Commits whichever sub-panel is open, checked in the same order as Cancel. With none open it
    /// returns to the generator list.
    /// </summary>
    private void SaveNewTableButton_Click(object sender, EventArgs e)
    {
      CurrentTablesPanel.Dock = DockStyle.Fill;
      if (AttributeGeneratorsPanel.Visible)
      {
        SaveAttributeGenerators();
      }
      else if (AddNewTablePanel.Visible)
      {
        // Table, primary key and name must all be chosen; the description is optional.
        if (NewTable.SelectedIndex > -1 && 
            NewTable.Text != string.Empty &&
            NewPrimaryKeyField.SelectedIndex > -1 &&
            NewPrimaryKeyField.Text != string.Empty &&
            NewNameField.SelectedIndex > -1 &&
            NewNameField.Text != string.Empty)
        {
          // Related table and key are required only once a root exists. For an empty generator,
          // the first save adds a root with no relation; for the second table both related combos
          // must be set.
          if (CurrentGeneratorTables().Rows.Count < 1 ||
            (NewRelatedTable.SelectedIndex > -1 &&
            NewRelatedTable.Text != string.Empty &&
            NewRelatedKeyField.SelectedIndex > -1 &&
            NewRelatedKeyField.Text != string.Empty))
          {
            AddNewTablePanel.Visible = false;
            AddNewTableButton.Enabled = true;
            RemoveSelectedTableButton.Enabled = true;
            // Counted before the add, so an empty generator's first table is stored as the root.
            if (CurrentGeneratorTables().Rows.Count < 1)
            {
              //We are adding a root member table
              MemberTableDetails mtd = new MemberTableDetails();
              mtd.Table = NewTable.Text;
              mtd.PrimaryKey = NewPrimaryKeyField.Text;
              mtd.Name = NewNameField.Text;

              if (NewDescriptionField.SelectedIndex > -1 &&
                NewDescriptionField.Text != string.Empty)
                mtd.Description = NewDescriptionField.Text;

              _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables.Add(mtd);
            }
            else
            {
              //We are adding a child member table
              MemberTableDetails mtd = new MemberTableDetails();
              mtd.Table = NewTable.Text;
              mtd.PrimaryKey = NewPrimaryKeyField.Text;
              mtd.Name = NewNameField.Text;
              mtd.RelatedTable = NewRelatedTable.Text;
              mtd.RelatedKey = NewRelatedKeyField.Text;

              if (NewDescriptionField.SelectedIndex > -1 &&
                NewDescriptionField.Text != string.Empty)
                mtd.Description = NewDescriptionField.Text;

              _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables.Add(mtd);
            }
            // Rebinding refreshes the list; the related-table choices are rebuilt the next time
            // Add is clicked.
            BindTablesGrid();
          }
          else
            MessageBox.Show("Not all fields required for a new table have been selected. Please select the fields before saving.", "Not all fields selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
          MessageBox.Show("Not all fields required for a new table have been selected. Please select the fields before saving.", "Not all fields selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      else if (MemberParentTablePanel.Visible)
      {
          // A blank table name removes the parent link. Otherwise the link is saved from the three
          // combo texts as they stand.
          if (ParentTableName.Text != string.Empty)
          {
            MemberTableParent pl = new MemberTableParent();
            pl.ParentTable = ParentTableName.Text;
            pl.MemberIDField = ParentTableMemberID.Text;
            pl.ParentIDField = ParentTableParentID.Text;
            _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].ParentLink = pl;
          }
          else
          {
            _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].ParentLink = null;
          }

          MemberParentTablePanel.Visible = false;
          TablesPanel.Visible = true;
          AddNewTableButton.Enabled = true;
          RemoveSelectedTableButton.Enabled = true;
      }
      else if (MemberTableFilterPanel.Visible)
      {
        // A blank filter field removes the filter. In list mode every listed value is copied, and
        // an empty list still saves a List filter; in range mode both limits are stored as raw
        // text.
        if (MemberFilterField.Text != string.Empty)
        {
          ValueFilter newvf = new ValueFilter();
          newvf.FieldName = MemberFilterField.Text;
          if (FilterListCheckBox.Checked)
          {
            newvf.FilterType = FilterTypes.List;
            foreach (string acceptablevalue in FilterValuesList.Items)
            {
              newvf.AcceptableValues.Add(acceptablevalue);
            }
          }
          else
          {
            newvf.FilterType = FilterTypes.Range;
            newvf.UpperValue = UpperLimit.Text;
            newvf.LowerValue = LowerLimit.Text;
          }
          _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].Filter = newvf;
        }
        else
          _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].Filter = null;

        MemberTableFilterPanel.Visible = false;
        TablesPanel.Visible = true;
        AddNewTableButton.Enabled = true;
        RemoveSelectedTableButton.Enabled = true;
      }
      else
      {
        // Reached when no sub-panel is open, so Save acts as a return to the generator list.
        TablesPanel.Visible = false;
        CurrentMemberGeneratorsPanel.Visible = true;
      }
    }

    /// <summary>
    /// Rebuilds the table grid from the model, clearing DataSource first so the new rows replace
    /// the old ones.
    /// </summary>
    private void BindTablesGrid()
    {
      CurrentTablesGrid.AutoGenerateColumns = false;
      CurrentTablesGrid.DataSource = null;
      CurrentTablesGrid.DataSource = CurrentGeneratorTables();
    }

    /// <summary>
    /// Refetches key fields whenever the related table changes; an empty list unbinds the key
    /// combo.
    /// </summary>
    private void NewRelatedTable_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (NewRelatedTable.Items.Count > 0)
      {
        UpdateRelatedTableFields(NewRelatedTable.Text);
      }
      else
      {
        NewRelatedKeyField.DataSource = null;
      }
    }

    /// <summary>
    /// Refills the key, name and description combos when another table is picked; a cleared
    /// selection unbinds all three.
    /// </summary>
    private void NewTable_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (NewTable.SelectedIndex > -1 && NewTable.Text != string.Empty)
      {
        CubedDatabaseConnector sqltools = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;     
        sqltools.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
        sqltools.Open();
        UpdateMemberGeneratorTableFields(sqltools, NewTable.Text);
      }
      else
      {
        NewPrimaryKeyField.DataSource = null;
        NewNameField.DataSource = null;
        NewDescriptionField.DataSource = null;
      }
    }

    private void RemoveSelectedTableButton_Click(object sender, EventArgs e)
    {
      //Remove any selected tables from the tables for this member generator. Tables that other tables
      //are related to are kept.
      int failedtableprocesses = 0;

      // Walks the selected rows backwards and compares each with every grid row's RelatedTable,
      // case-insensitively. The grid is rebound only after the loop, so a table selected together
      // with its child is kept: with root A and child B both selected, B is removed and A stays,
      // because B's row still names A.
      for (int i = CurrentTablesGrid.SelectedRows.Count - 1; i > -1; i--)
      {
        string checkingtablename = CurrentTablesGrid.SelectedRows[i].Cells["TableName"].Value.ToString();

        //Check if this is a related table for any of the other rows. Omit if it is
        bool isrelatedtable = false;
        foreach(DataGridViewRow currentrow in CurrentTablesGrid.Rows)
        {
          if (currentrow.Cells["RelatedTable"].Value != null && 
              currentrow.Cells["RelatedTable"].Value.ToString().ToUpper() == checkingtablename.ToUpper())
            isrelatedtable = true;
        }

        if (isrelatedtable)
        {
          failedtableprocesses++;
        }
        else
        {
          // Removal uses the hidden TableID Guid, so two rows for the same table are told apart.
          _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables.Remove(new Guid(CurrentTablesGrid.SelectedRows[i].Cells["TableID"].Value.ToString()));
        }
      }

      BindTablesGrid();

      // One message covers every table that was kept.
      if (failedtableprocesses > 0)
      {
        MessageBox.Show("Some tables could not be removed as other tables are related to them. Please remove the related tables first.", "Related tables found", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Each button column first records the clicked row's TableID, because the loaders and the
    /// later save read _editingtabledetailsid.
    /// </summary>
    private void CurrentTablesGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex > -1 && e.RowIndex > -1 && CurrentTablesGrid.Columns[e.ColumnIndex].Name == "AttributesGenerator")
      {
        _editingtabledetailsid = new Guid(CurrentTablesGrid.Rows[e.RowIndex].Cells["TableID"].Value.ToString());

        // The table list shrinks to the top so the sub-panel can fill the rest.
        CurrentTablesPanel.Dock = DockStyle.Top;
        AttributeGeneratorsPanel.Visible = true;
        AttributeGeneratorsPanel.Dock = DockStyle.Fill;
        AddNewTableButton.Enabled = false;
        RemoveSelectedTableButton.Enabled = false;
        SaveNewTableButton.Enabled = true;
        CancelNewTableButton.Enabled = true;
        UpdateAttributesTable(CurrentTablesGrid.Rows[e.RowIndex].Cells["TableName"].Value.ToString());
      }
      else if (e.ColumnIndex > -1 && e.RowIndex > -1 && CurrentTablesGrid.Columns[e.ColumnIndex].Name == "MemberParentTable")
      {
        _editingtabledetailsid = new Guid(CurrentTablesGrid.Rows[e.RowIndex].Cells["TableID"].Value.ToString());

        CurrentTablesPanel.Dock = DockStyle.Top;
        MemberParentTablePanel.Visible = true;
        MemberParentTablePanel.Dock = DockStyle.Fill;
        AddNewTableButton.Enabled = false;
        RemoveSelectedTableButton.Enabled = false;
        SaveNewTableButton.Enabled = true;
        CancelNewTableButton.Enabled = true;
        // A stored link's names go into the combo texts. Without one the combos are blanked, so an
        // immediate Save clears the link.
        if (_editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].ParentLink != null)
        {
          ParentTableName.Text = _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].ParentLink.ParentTable;
          ParentTableMemberID.Text = _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].ParentLink.MemberIDField;
          ParentTableParentID.Text = _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].ParentLink.ParentIDField;
        }
        else
        {
          ParentTableName.Text = string.Empty;
          ParentTableMemberID.Text = string.Empty;
          ParentTableParentID.Text = string.Empty;
        }
      }
      else if (e.ColumnIndex > -1 && e.RowIndex > -1 && CurrentTablesGrid.Columns[e.ColumnIndex].Name == "MemberFilters")
      {
        CurrentTablesPanel.Dock = DockStyle.Top;
        _editingtabledetailsid = new Guid(CurrentTablesGrid.Rows[e.RowIndex].Cells["TableID"].Value.ToString());

        MemberTableFilterPanel.Visible = true;
        MemberTableFilterPanel.Dock = DockStyle.Fill;
        AddNewTableButton.Enabled = false;
        RemoveSelectedTableButton.Enabled = false;
        SaveNewTableButton.Enabled = true;
        CancelNewTableButton.Enabled = true;

        // Loads the member table's fields into MemberFilterField before the stored filter is
        // shown.
        LoadMemberFilterTableFields();
        if (_editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].Filter != null)
        {
          if (_editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].Filter.FilterType == FilterTypes.Range)
          {
            FilterValuesList.Items.Clear();
            AddNewValue.Text = string.Empty;
            // Checking the radio button and calling its handler both clear the value list and
            // limits, so the stored limits are written only afterwards.
            FilterRangeCheckBox.Checked = true;
            FilterRangeCheckBox_CheckedChanged(null, null);
            LowerLimit.Text = _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].Filter.LowerValue;
            UpperLimit.Text = _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].Filter.UpperValue;
          }
          else
          {
            UpperLimit.Text = string.Empty;
            LowerLimit.Text = string.Empty;
            FilterListCheckBox.Checked = true;
            // The handler empties FilterValuesList, so the stored acceptable values are added
            // after it.
            FilterListCheckBox_CheckedChanged(null, null);
            AddNewValue.Text = string.Empty;
            FilterValuesList.Items.Clear();
            foreach (string newavf in _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].Filter.AcceptableValues)
            {
              FilterValuesList.Items.Add(newavf);
            }
          }
        }
        else
        {
          UpperLimit.Text = string.Empty;
          LowerLimit.Text = string.Empty;
          FilterListCheckBox.Checked = true;
          FilterListCheckBox_CheckedChanged(null, null);
          AddNewValue.Text = string.Empty;
          FilterValuesList.Items.Clear();
        }
      }
    }

    /// <summary>
    /// UniqueValues ranges take their members from a table, so only the table and field combos are enabled.
    /// SeededNumber and other types reset their controls to defaults on every change. The last branch
    /// asks a RangeGenerator of the chosen type for that type's default date format.
    /// </summary>
    private void RangeType_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Compares against enum names, because the combo holds the names added in
      // PrepareComboColumns.
      if (RangeType.Text == RangeTypes.UniqueValues.ToString())
      {
        MemberTable.Enabled = true;
        // This branch changes no values; it only selects the first table and fields where the
        // lists have items.
        if (MemberTable.Items.Count > 0)
          MemberTable.SelectedIndex = 0;

        MemberNameField.Enabled = true;
        if (MemberNameField.Items.Count > 0)
          MemberNameField.SelectedIndex = 0;

        MemberDescriptionField.Enabled = true;
        if (MemberDescriptionField.Items.Count > 0)
          MemberDescriptionField.SelectedIndex = 0;

        DateRangeLowerLimit.Enabled = false;
        DateRangeUpperLimit.Enabled = false;
        YearStartMonth.Enabled = false;
        DateFormatString.Enabled = false;

        NumberLowerRange.Enabled = false;
        NumberUpperRange.Enabled = false;
        NumberSeed.Enabled = false;
        NumberFormatString.Enabled = false;
      }
      else if (RangeType.Text == RangeTypes.SeededNumber.ToString())
      {
        NumberLowerRange.Enabled = true;
        NumberLowerRange.Value = 1;
        NumberUpperRange.Enabled = true;
        NumberUpperRange.Value = 1000;
        NumberSeed.Enabled = true;
        NumberSeed.Value = 1;
        NumberFormatString.Enabled = true;
        NumberFormatString.Text = new RangeGenerator().NumberFormatString;

        DateRangeLowerLimit.Enabled = false;
        DateRangeUpperLimit.Enabled = false;
        YearStartMonth.Enabled = false;
        DateFormatString.Enabled = false;
        MemberTable.Enabled = false;
        MemberNameField.Enabled = false;
        MemberDescriptionField.Enabled = false;
      }
      else
      {
        DateRangeLowerLimit.Value = DateTime.Now.AddYears(-3);
        DateRangeLowerLimit.Enabled = true;
        DateRangeUpperLimit.Value = DateTime.Now.AddYears(1);
        DateRangeUpperLimit.Enabled = true;
        YearStartMonth.Value = 7;
        YearStartMonth.Enabled = true;
        // The default date format depends on the chosen type, so a RangeGenerator is built for it.
        // The text must be a RangeTypes name, or Enum.Parse throws.
        DateFormatString.Text = new RangeGenerator((RangeTypes)Enum.Parse(typeof(RangeTypes), RangeType.Text)).DateFormatString;
        DateFormatString.Enabled = true;
        MemberTable.Enabled = false;
        MemberNameField.Enabled = false;
        MemberDescriptionField.Enabled = false;

        NumberLowerRange.Enabled = false;
        NumberUpperRange.Enabled = false;
        NumberSeed.Enabled = false;
        NumberFormatString.Enabled = false;
      }
    }

    /// <summary>
    /// Discards the range edits; nothing was written to the model while the controls changed.
    /// </summary>
    private void CancelRangeGeneratorButton_Click(object sender, EventArgs e)
    {
      RangesPanel.Visible = false;
      CurrentMemberGeneratorsPanel.Visible = true;
    }

    /// <summary>
    /// Writes only the settings of the chosen type. The other settings of the stored RangeGenerator
    /// keep their earlier values.
    /// </summary>
    private void SaveRangeGeneratorButton_Click(object sender, EventArgs e)
    {
      RangesPanel.Visible = false;
      CurrentMemberGeneratorsPanel.Visible = true;

      MemberGenerator thisselectedmg = _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid];
      thisselectedmg.Ranges.RangeType = (RangeTypes)Enum.Parse(typeof(RangeTypes), RangeType.Text);
      if (thisselectedmg.Ranges.RangeType == RangeTypes.UniqueValues)
      {                          
        thisselectedmg.Ranges.Table = MemberTable.Text;
        thisselectedmg.Ranges.NameField = MemberNameField.Text;
        thisselectedmg.Ranges.DescriptionField = MemberDescriptionField.Text;
      }
      else if (thisselectedmg.Ranges.RangeType == RangeTypes.SeededNumber)
      {
        // NumericUpDown values are decimals, and with no decimal places they are whole numbers, so
        // Convert.ToInt32 keeps them unchanged; 1000m becomes 1000.
        thisselectedmg.Ranges.NumberLowerRange = Convert.ToInt32(NumberLowerRange.Value);
        thisselectedmg.Ranges.NumberUpperRange = Convert.ToInt32(NumberUpperRange.Value);
        thisselectedmg.Ranges.NumberSeed = Convert.ToInt32(NumberSeed.Value);
        thisselectedmg.Ranges.NumberFormatString = NumberFormatString.Text;
      }
      else
      {
        thisselectedmg.Ranges.DateLowerRange = DateRangeLowerLimit.Value;
        thisselectedmg.Ranges.DateUpperRange = DateRangeUpperLimit.Value;              
        thisselectedmg.Ranges.YearStartMonth = Convert.ToInt32(YearStartMonth.Value);
        thisselectedmg.Ranges.DateFormatString = DateFormatString.Text;
      }
    }
    #endregion

    #region Datagrid Events

    /// <summary>
    /// Writes the edited cell back to the generator whose Guid is in the hidden GeneratorID column,
    /// then rebinds, which also re-sorts the rows by name.
    /// </summary>
    private void CurrentGeneratorsGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex > -1 && CurrentGeneratorsGrid.Columns[e.ColumnIndex].Name == "GeneratorName")
      {
        _editingcube.Dimensions[_dimensionid].MemberGenerators[new Guid(CurrentGeneratorsGrid.Rows[e.RowIndex].Cells["GeneratorID"].Value.ToString())].Name = CurrentGeneratorsGrid.Rows[e.RowIndex].Cells["GeneratorName"].Value.ToString();
      }
      else if (e.ColumnIndex > -1 && CurrentGeneratorsGrid.Columns[e.ColumnIndex].Name == "GeneratorSignage")
      {
        _editingcube.Dimensions[_dimensionid].MemberGenerators[new Guid(CurrentGeneratorsGrid.Rows[e.RowIndex].Cells["GeneratorID"].Value.ToString())].Sign = (Signage)Enum.Parse(typeof(Signage), CurrentGeneratorsGrid.Rows[e.RowIndex].Cells["GeneratorSignage"].Value.ToString());
      }
      else if (e.ColumnIndex > -1 && CurrentGeneratorsGrid.Columns[e.ColumnIndex].Name == "GeneratorOverwrite")
      {
        // The overwrite cell holds the text form of a bool, which bool.Parse reads
        // case-insensitively.
        _editingcube.Dimensions[_dimensionid].MemberGenerators[new Guid(CurrentGeneratorsGrid.Rows[e.RowIndex].Cells["GeneratorID"].Value.ToString())].ReplaceExisting = bool.Parse(CurrentGeneratorsGrid.Rows[e.RowIndex].Cells["GeneratorOverwrite"].Value.ToString());
      }
      else if (e.ColumnIndex > -1 && CurrentGeneratorsGrid.Columns[e.ColumnIndex].Name == "GeneratorAggregation")
      {
        _editingcube.Dimensions[_dimensionid].MemberGenerators[new Guid(CurrentGeneratorsGrid.Rows[e.RowIndex].Cells["GeneratorID"].Value.ToString())].Aggregation = (AggregationTypes)Enum.Parse(typeof(AggregationTypes), CurrentGeneratorsGrid.Rows[e.RowIndex].Cells["GeneratorAggregation"].Value.ToString());
      }

      BindGrid();
    }

    /// <summary>
    /// Refills both key combos for the chosen parent table; a cleared selection unbinds them.
    /// </summary>
    private void ParentTableName_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (ParentTableName.SelectedIndex > -1 && ParentTableName.Text != string.Empty)
      {
        //Update fields based on selected table
        CubedDatabaseConnector sqltools = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;     
        sqltools.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
        sqltools.Open();
        UpdateParentTableFields(sqltools, ParentTableName.Text);
      }
      else
      {
        ParentTableParentID.DataSource = null;
        ParentTableMemberID.DataSource = null;
      }
    }

    /// <summary>
    /// Lists the fields of the member table being edited, taken from the model by
    /// _editingtabledetailsid, as choices for the filter field.
    /// </summary>
    private void LoadMemberFilterTableFields()
    {
      string selectedmembertable = _editingcube.Dimensions[_dimensionid].MemberGenerators[_editinggeneratorid].MemberTables[_editingtabledetailsid].Table;
      CubedDatabaseConnector sqltools = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;

      sqltools.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
      sqltools.Open();

      DataTable tdt = new DataTable();
      tdt.Columns.Add("ID");
      tdt.Columns.Add("Value");

      List<string> tablefields = sqltools.DatabaseTableFields(selectedmembertable);
      DataRow rowitem;
      foreach (string field in tablefields)
      {
        rowitem = tdt.NewRow();
        rowitem["ID"] = field;
        rowitem["Value"] = field;
        tdt.Rows.Add(rowitem);
      }

      MemberFilterField.DataSource = tdt;
      MemberFilterField.ValueMember = "ID";
      MemberFilterField.DisplayMember = "Value";
      sqltools.Rollback();
    }

    /// <summary>
    /// Fills the member and parent key combos from selectedtable's fields. Separate tables keep the
    /// two selections independent.
    /// </summary>
    private void UpdateParentTableFields(CubedDatabaseConnector dbprovider, string selectedtable)
    {
      DataTable pkfieldstable = new DataTable();
      pkfieldstable.Columns.Add("ID");
      pkfieldstable.Columns.Add("Value");

      List<string> tablefields = dbprovider.DatabaseTableFields(selectedtable);
      DataRow rowitem;
      foreach (string field in tablefields)
      {
        rowitem = pkfieldstable.NewRow();
        rowitem["ID"] = field;
        rowitem["Value"] = field;
        pkfieldstable.Rows.Add(rowitem);
      }

      ParentTableMemberID.DataSource = pkfieldstable;
      ParentTableMemberID.ValueMember = "ID";
      ParentTableMemberID.DisplayMember = "Value";

      DataTable namefieldstable = new DataTable();
      namefieldstable.Columns.Add("ID");
      namefieldstable.Columns.Add("Value");

      tablefields = dbprovider.DatabaseTableFields(selectedtable);
      foreach (string field in tablefields)
      {
        rowitem = namefieldstable.NewRow();
        rowitem["ID"] = field;
        rowitem["Value"] = field;
        namefieldstable.Rows.Add(rowitem);
      }

      ParentTableParentID.DataSource = namefieldstable;
      ParentTableParentID.ValueMember = "ID";
      ParentTableParentID.DisplayMember = "Value";
    }              
    #endregion

    #endregion

    /// <summary>
    /// Switches the filter panel between list mode and range mode, and clears both the value list
    /// and the limit boxes either way.
    /// </summary>
    private void FilterListCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (FilterListCheckBox.Checked)
      {
        FilterValuesList.Enabled = true;
        FilterValuesList.Items.Clear();
        AddFilterValueButton.Enabled = true;
        RemoveValueButton.Enabled = true;
        AddNewValue.Text = string.Empty;
        AddNewValue.Enabled = true;
        UpperLimit.Enabled = false;
        UpperLimitLabel.Enabled = false;
        UpperLimit.Text = string.Empty;
        LowerLimit.Enabled = false;
        LowerLimitLabel.Enabled = false;
        LowerLimit.Text = string.Empty;
      }
      else
      {
        FilterValuesList.Enabled = false;
        FilterValuesList.Items.Clear();
        AddFilterValueButton.Enabled = false;
        RemoveValueButton.Enabled = false;
        AddNewValue.Text = string.Empty;
        AddNewValue.Enabled = false;
        UpperLimit.Enabled = true;
        UpperLimitLabel.Enabled = true;
        UpperLimit.Text = string.Empty;
        LowerLimit.Enabled = true;
        LowerLimitLabel.Enabled = true;
        LowerLimit.Text = string.Empty;
      }
    }

    /// <summary>
    /// Reads FilterListCheckBox rather than its own state. The two radio buttons share a container,
    /// so this handler and FilterListCheckBox_CheckedChanged always reach the same result.
    /// </summary>
    private void FilterRangeCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (FilterListCheckBox.Checked)
      {
        FilterValuesList.Enabled = true;
        FilterValuesList.Items.Clear();
        AddFilterValueButton.Enabled = true;
        RemoveValueButton.Enabled = true;
        AddNewValue.Text = string.Empty;
        AddNewValue.Enabled = true;
        UpperLimit.Enabled = false;
        UpperLimitLabel.Enabled = false;
        UpperLimit.Text = string.Empty;
        LowerLimit.Enabled = false;
        LowerLimitLabel.Enabled = false;
        LowerLimit.Text = string.Empty;
      }
      else
      {
        FilterValuesList.Enabled = false;
        FilterValuesList.Items.Clear();
        AddFilterValueButton.Enabled = false;
        RemoveValueButton.Enabled = false;
        AddNewValue.Text = string.Empty;
        AddNewValue.Enabled = false;
        UpperLimit.Enabled = true;
        UpperLimitLabel.Enabled = true;
        UpperLimit.Text = string.Empty;
        LowerLimit.Enabled = true;
        LowerLimitLabel.Enabled = true;
        LowerLimit.Text = string.Empty;
      }
    }

    /// <summary>
    /// Adds the typed value unless it is blank or already present. Items.Contains compares strings
    /// exactly, so "A" and "a" are both accepted. The box is cleared after a duplicate too.
    /// </summary>
    private void AddFilterValueButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (AddNewValue.Text != string.Empty)
      {
        if (!FilterValuesList.Items.Contains(AddNewValue.Text))
        {
          FilterValuesList.Items.Add(AddNewValue.Text);
        }
        else
        {
          MessageBox.Show("This value has already been added to the list", "Value already added", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        AddNewValue.Text = string.Empty;
      }
      else
      {
        MessageBox.Show("Please enter the new value to add to the acceptable list in the box to the left", "Enter a new value to add", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Removes the highlighted value; with nothing selected it only shows a warning.
    /// </summary>
    private void RemoveValueButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (FilterValuesList.SelectedIndex > -1)
      {
        FilterValuesList.Items.RemoveAt(FilterValuesList.SelectedIndex);
      }
      else
      {
        MessageBox.Show("Please click on the value in the list you want to remove", "Select value to remove", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

	}
}
