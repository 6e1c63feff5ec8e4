/*
 * A user control for running a typed query against a CubedConnection and showing the first
 * returned table in a grid. The constructor takes the parser list from the connection's settings
 * and binds it, plus one built-in relational entry with ID "0001", to the query type list. It then
 * fills the cube list, opening the connection if needed. Picking a cube reloads that cube's
 * datasource names, and picking a query type enables the datasource list only for the relational
 * entry. Running a query builds a command whose properties depend on that ID, and the ID also
 * decides whether the relational or the multidimensional call is made.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.Designer
{
  public partial class DataSetQueryAnalysis : UserControl
  {
    /// <summary>
    /// Parsers keyed by string, copied from the connection's settings, and the source rows for the
    /// query type list.
    /// </summary>
    private GenericKeyCollection<string, QueryParser> _parsers;
    private string _queryid;
    private CubedConnection _connection;

    public DataSetQueryAnalysis(CubedConnection connection, string queryid)
    {
      InitializeComponent();
      _parsers=connection.Administration.Settings.Parsers;
      _connection=connection;
      // GetQueryTypes iterates _parsers, so this binding must come after _parsers is assigned
      // above.
      QueryType.DataSource=GetQueryTypes();
      QueryType.DisplayMember="Alias";
      QueryType.ValueMember="ParserID";
      _queryid=queryid;

      LoadCubes();
      // Selecting the first entry sets the enabled state of the cube and datasource lists through
      // QueryType_SelectedIndexChanged.
      if(QueryType.Items.Count>0)
        QueryType.SelectedIndex=0;
      else
      {
        MessageBox.Show("There are no parsers available. Please ensure that you're add-ins are installed correctly."
          ,"No parsers available",MessageBoxButtons.OK,MessageBoxIcon.Hand);
        QueryDetailsPanel.Enabled=false;
        QueryTextPanel.Enabled=false;
        ResultsGridPanel.Enabled=false;

      }
    }

    public GenericKeyCollection<string, QueryParser> Parsers
    {
        get { return _parsers; }
        set { _parsers = value; }
    }
    public string QueryID
    {
        get { return _queryid; }
        set { _queryid = value; }
    }
    /// <summary>
    /// Loads a list of cubes that are available within this administration connection
    /// </summary>
    private void LoadCubes()
    {
      CubeName.Items.Clear();
      if(_connection.State!=ConnectionState.Open)
        _connection.Open();

      // Only names are kept in the list, so later lookups match the header by name, and with
      // duplicate names the first header wins.
      foreach (Cube thiscube in _connection.Administration.CubeHeaders)
      {
        CubeName.Items.Add(thiscube.Name);
      }

      if (CubeName.Items.Count > 0)
      {
        // Changing the index raises CubeName_SelectedIndexChanged, which runs the same header
        // lookup and datasource load as the lines below.
        CubeName.SelectedIndex=0;
        // The header is found by its name to get its ID, and GetCube then fetches the full cube
        // whose datasources are listed; with no match the datasource list is disabled.
        if (_connection.Administration.CubeHeaders.FirstOrDefault(thiscube => thiscube.Name==CubeName.Text)!=null)
        LoadDatasources(
          _connection.Administration.GetCube(
            _connection.Administration.CubeHeaders.FirstOrDefault(
              thiscube => thiscube.Name==CubeName.Text).ID));
      else
          DatasourceName.Enabled = false;
      }
      else
      {
        CubeName.Enabled = false;
        DatasourceName.Enabled = false;
      }
    }

    /// <summary>
    /// Loads the datasources of the selected cube.
    /// </summary>
    /// <param name="selectedcube">The cube whose datasources are listed</param>
    private void LoadDatasources(Cube selectedcube)
    {
      // Old entries are cleared first so switching cubes does not mix datasource names.
      DatasourceName.Items.Clear();
      foreach (Datasource thisdatasource in selectedcube.Datasources)
      {
        DatasourceName.Items.Add(thisdatasource.Name);
      }
    }
    /// <summary>
    /// Loads the query text field from a query file selected by the user.
    /// </summary>
    public void LoadFromFile()
    {
      //Open Dialog box for the load function
      if (OpenQueryFile.ShowDialog() == DialogResult.OK)
        if (OpenQueryFile.FileName != string.Empty)
        {
          if (System.IO.File.Exists(OpenQueryFile.FileName))
          {
            System.IO.TextReader thisfile;
            thisfile = new System.IO.StreamReader(OpenQueryFile.FileName);
            // The whole file replaces the current query text.
            QueryText.Text = thisfile.ReadToEnd();
            thisfile.Close();
          }
        }
    }
    /// <summary>
    /// Saves the contents of the query text area to a file specified by the user.
    /// </summary>
    public void SaveToFile()
    {
      //Open Dialog box for the save function
      if (SaveQueryFile.ShowDialog() == DialogResult.OK)
        if (SaveQueryFile.FileName != string.Empty)
        {
          System.IO.TextWriter thisfile;
          thisfile = new System.IO.StreamWriter(SaveQueryFile.FileName);
          // WriteLine puts a line break after every line, including the last one.
          foreach(string thisline in QueryText.Lines)
            thisfile.WriteLine(thisline);
          thisfile.Close();
        }
    }

    /// <summary>
    /// Returns the list of query types
    /// </summary>
    private DataTable GetQueryTypes()
    {
      // Column names must match the DisplayMember and ValueMember set in the constructor.
      DataTable querytypes=new DataTable();
      querytypes.Columns.Add("Alias");
      querytypes.Columns.Add("ParserID");
      DataRow thisrow;
      foreach (QueryParser thisparser in _parsers)
      {
        thisrow = querytypes.NewRow();
        thisrow["Alias"] = thisparser.TypeAlias;
        thisrow["ParserID"] = thisparser.ParserID;
        querytypes.Rows.Add(thisrow);
      }
      // Appended after all parsers, so the relational entry is last, and its ID "0001" is what
      // both handlers compare against.
      DataRow relationalquery = querytypes.NewRow();
      relationalquery["Alias"] = "SQL (Relational)";
      relationalquery["ParserID"] = "0001";
      querytypes.Rows.Add(relationalquery);

      return querytypes;
    }

    #region Control Events

    private void ExecuteQueryButton_Click(object sender, EventArgs e)
    {
      this.Cursor=Cursors.WaitCursor;
      // Clearing first means a failed or empty run leaves no stale rows in the grid.
      ResultsGrid.DataSource=null;
      try
      {
        CubedCommand command = new CubedCommand(QueryText.Text, _connection);
        command.Properties=new PropertyList();
        DataSet results = new DataSet();
        // The relational call sends both cube and datasource names. Other types send the selected
        // alias as CommandType with tabular format and convert the MDDataSet to a DataSet.
        if (QueryType.SelectedValue.ToString()=="0001")
        {
          command.Properties.Cube=CubeName.Text;
          command.Properties.DataSourceInfo=DatasourceName.Text;
          command.CommandText=QueryText.Text;
          results = command.ExecuteRelationalDataSet();
        }
        else
        {
          command.Properties.CommandType=QueryType.Text;
          command.Properties.Cube=CubeName.Text;
          command.Properties.Format=FormatTypes.Tabular;
          command.CommandText=QueryText.Text;
          MDDataSet mdresults = command.ExecuteMDDataSet();
          results=mdresults.ToDataSet();
        }
        // Only the first table is shown, even if the result holds several.
        if (results != null && results.Tables.Count > 0)
          ResultsGrid.DataSource=results.Tables[0];
        else
          MessageBox.Show("No Results Returned.", "No Results", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      catch (Exception error)
      {
        // The full exception text is shown, and the cursor is reset after the catch either way.
        MessageBox.Show("An error occured excuting your query: " + error.ToString(),
          "Error executing query",
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
      this.Cursor=Cursors.Default;
    }

    /// <summary>
    /// Controls the operation of the query details panel.
    /// Relational queries require both the cube and the datasource,
    /// other query types only require the cube's name.
    /// </summary>
    private void QueryType_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The bound value is compared as text, so it only matches a parser whose ID string is
      // exactly "0001".
      if (QueryType.SelectedValue.ToString().Equals("0001"))
      {
        CubeName.Enabled=true;
        DatasourceName.Enabled=true;
      }
      else
      {
        CubeName.Enabled=true;
        DatasourceName.Enabled=false;
      }
    }

    private void CubeName_SelectedIndexChanged(object sender, EventArgs e)
    {
      // CubeHeaders is read from the connection, so it is opened first if it is not already open.
      if (_connection.State!=ConnectionState.Open)
        _connection.Open();
      if (_connection.Administration.CubeHeaders.FirstOrDefault(thiscube => thiscube.Name==CubeName.Text)!=null)
        LoadDatasources(
          _connection.Administration.GetCube(
            _connection.Administration.CubeHeaders.FirstOrDefault(
              thiscube => thiscube.Name==CubeName.Text).ID));
      else
        DatasourceName.Enabled=false;
    }
    #endregion
  }
}
