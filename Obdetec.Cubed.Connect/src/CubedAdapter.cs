using System;
using System.Data;
using System.Data.OleDb;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.Connect
{
    /// <summary>
    /// Adapter over CubedCommand objects. Fill and FillSchema need SelectCommand with an open
    /// connection. Update runs UpdateCommand once per row, or, when that command cannot run, builds
    /// UPDATE statements and sends them through SelectCommand.
    /// </summary>
    public class CubedAdapter : IDbDataAdapter
    {
        #region Members

        CubedCommand _deletecommand;
        CubedCommand _insertcommand;
        CubedCommand _selectcommand;
        CubedCommand _updatecommand;
        MissingMappingAction _missingmappingaction;
        MissingSchemaAction _missingschemaaction;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor that initialises the adapter to no default values
        /// </summary>
        public CubedAdapter() 
        {
            _deletecommand = null;
            _selectcommand = null;
            _insertcommand = null;
            _updatecommand = null;
        }

        /// <summary>
        /// Constructor that initialises the adapter
        /// with a SELECT command
        /// </summary>
        /// <param name="selectcommand"></param>
        public CubedAdapter(CubedCommand selectcommand) 
        {
            _deletecommand = null;
            _selectcommand = selectcommand;
            _insertcommand = null;
            _updatecommand = null;
        }

        #endregion

        #region Members

        /// <summary>
        /// The IDbCommand object for deleting data
        /// </summary>
        public IDbCommand DeleteCommand 
        {
            // The cast lets null through but throws InvalidCastException for any command that is
            // not a CubedCommand. The other three command setters behave the same way.
            set { _deletecommand = (CubedCommand) value; }
            get { return _deletecommand; }
        }

        /// <summary>
        /// The IDbCommand object for inserting data
        /// </summary>
        public IDbCommand InsertCommand 
        {
            set { _insertcommand = (CubedCommand) value; }
            get { return _insertcommand; }
        }
        

        /// <summary>
        /// The IDbCommand object for fetching data
        /// </summary>
        public IDbCommand SelectCommand 
        {
            set { _selectcommand = (CubedCommand)value; }
            get { return _selectcommand; }
        }

        /// <summary>
        /// The IDbCommand object for updating data
        /// </summary>
        public IDbCommand UpdateCommand 
        {
            set { _updatecommand = (CubedCommand) value; }
            get { return _updatecommand; }
        }

        /// <summary>
        /// Method to Fill a DataSet with a result from a SELECT command
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns></returns>
        public int Fill(DataSet dataset) 
        {
            // All three checks must pass. A missing command, or a missing or closed connection,
            // falls to the exceptions below.
            if (_selectcommand != null && _selectcommand.Connection != null && _selectcommand.Connection.State == ConnectionState.Open) 
            {
                // An empty response gives a DataSet with no tables. In that case Fill adds nothing
                // and returns 0.
                DataSet localdataset = _selectcommand.ExecuteDataSet();

                // If the dataset has a table with name, which is already in the dataset, then
                // remove that table from the dataset before copying the result table from the
                // command into the dataset
                if (localdataset.Tables.Count > 0 && localdataset.Tables[0].TableName != string.Empty &&
                    dataset != null && dataset.Tables.Count > 0 && dataset.Tables.Contains(localdataset.Tables[0].TableName))
                    dataset.Tables.Remove(localdataset.Tables[0].TableName);

                // Copy the result table in the local dataset (that is the dataset that was
                // returned from the command execution) into the provided dataset
                if (dataset == null)
                    dataset = new DataSet();

                // Copies are needed because a DataTable can belong to only one DataSet, and these
                // tables still belong to localdataset. Only the first result table's name is
                // cleared beforehand, so any later table whose name already exists makes Add throw
                // DuplicateNameException.
                if (localdataset.Tables.Count > 0) 
                {
                    foreach (DataTable dt in localdataset.Tables) 
                    {
                        DataTable dtcopy = dt.Copy();
                        dataset.Tables.Add(dtcopy);
                    }
                }

                // Return the rowcount of the first result table in the result data set
                if (localdataset.Tables.Count > 0)
                {
                    // Only the first table's row count is returned, however many tables were
                    // copied.
                    return localdataset.Tables[0].Rows.Count;
                }
                else
                    return 0;
            } 
            else 
            {
                // A non-null command here means its connection is null or not open; both cases get
                // the second message.
                if (_selectcommand == null)
                    throw new CubeConnectionException("The SELECT command has not been initialised. Please initialise it before attempting to fill a data set.");
                else
                    throw new CubeConnectionException("The connection for the SELECT command has not been initialised. Please initialise and open the connection before trying to fill a data set.");
            }
        }

        /// <summary>
        /// Method to copy the schema result of the SELECT command into the data set
        /// and return a table of members for each axis of the multidimensional result
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="schematype"></param>
        /// <returns></returns>
        public DataTable[] FillSchema(DataSet dataset, SchemaType schematype) 
        {
            if (_selectcommand != null && _selectcommand.Connection != null && _selectcommand.Connection.State == ConnectionState.Open) 
            {
                // This is the same PropertyList object, not a copy, so reassigning it later does
                // not undo the Content change. ExecuteMDDataSet sets Content back to Data before
                // this method returns.
                PropertyList properties = _selectcommand.Properties;

                // With Content set to Schema, ExecuteDataSet keeps it instead of forcing Data, so
                // this call fetches schema only.
                _selectcommand.Properties.Content = ContentTypes.Schema;

                DataSet localdataset = _selectcommand.ExecuteDataSet();

                // If the dataset has a table with name, which is already in the dataset, then
                // remove that table from the dataset before copying the result table from the
                // command into the dataset
                if (localdataset.Tables.Count > 0 && localdataset.Tables[0].TableName != string.Empty &&
                    dataset != null && dataset.Tables.Count > 0 && dataset.Tables.Contains(localdataset.Tables[0].TableName))
                    dataset.Tables.Remove(localdataset.Tables[0].TableName);

                // Copy the result table in the local dataset (that is the dataset that was
                // returned from the command execution) into the provided dataset
                if (dataset == null)
                    dataset = new DataSet();

                if (localdataset.Tables.Count > 0) 
                {
                    foreach (DataTable dt in localdataset.Tables) {
                        DataTable dtcopy = dt.Copy();
                        dataset.Tables.Add(dtcopy);
                    }
                }

                // A second round trip runs the same text as multidimensional data to read axis
                // members. It must follow the schema call, because it resets Content to Data.
                MDDataSet mddataset = _selectcommand.ExecuteMDDataSet();

                _selectcommand.Properties = properties;

                // With no axes an empty array is returned, never null.
                if (mddataset.Axes.Count > 0) {
                    System.Collections.Generic.List<DataTable> lsttables = new System.Collections.Generic.List<DataTable>();

                    foreach (Axis axis in mddataset.Axes) 
                    {
                        // One table is built per axis, in axis order. The tables are not added to
                        // any DataSet, so two axes with the same name do not clash. Columns added
                        // by name only are of type string.
                        DataTable dt = new DataTable(axis.Name);

                        dt.Columns.Add("MemberName");
                        dt.Columns.Add("MemberUniqueIdentifier");
                        dt.Columns.Add("Description");
                        dt.Columns.Add("Dimension");

                        foreach (MemberType member in axis.Members) 
                        {
                            DataRow row = dt.NewRow();

                            row["MemberName"] = member.Caption;
                            row["MemberUniqueIdentifier"] = member.UName;
                            row["Dimension"] = member.Dimension;
                            // Description holds the member's LName.
                            row["Description"] = member.LName;
                            dt.Rows.Add(row);
                        }
                        lsttables.Add(dt);
                    }

                    return lsttables.ToArray();
                } else {
                    return new DataTable[0];
                }
            } 
            else 
            {
                if (_selectcommand == null)
                    throw new CubeConnectionException("The SELECT command has not been initialised. Please initialise it before attempting to fill a data set.");
                else
                    throw new CubeConnectionException("The connection for the SELECT command has not been initialised. Please initialise and open the connection before trying to fill a data set.");
            }
        }

        /// <summary>
        /// Method to get all the parameters set in the SELECT command
        /// </summary>
        /// <returns></returns>
        public IDataParameter[] GetFillParameters() 
        {
            if (_selectcommand != null) {
                // The array is a new snapshot of the collection. The parameter objects in it are
                // the same instances the command holds, so setting Value on them affects the next
                // execution.
                CubedParameter[] parameters = new CubedParameter[_selectcommand.Parameters.Count];
                _selectcommand.Parameters.CopyTo(parameters, 0);
                return parameters;
            } 
            else 
            {
                throw new CubeConnectionException("The SELECT command has not been initialised. Please initialise the command before attempting to return the parameters.");
            }
        }

        /// <summary>
        /// Property to get and set what to do when missing mapping action is applied
        /// </summary>
        public MissingMappingAction MissingMappingAction 
        {
            set { _missingmappingaction = value; }
            get { return _missingmappingaction; }
        }

        /// <summary>
        /// Property to get and set what to do when missing schema action is applied
        /// </summary>
        public MissingSchemaAction MissingSchemaAction 
        {
            set { _missingschemaaction = value; }
            get { return _missingschemaaction; }
        }

        /// <summary>
        /// Property to get and mappings 
        /// </summary>
        public ITableMappingCollection TableMappings 
        {
            // Assigning mappings always throws and reading them always yields null, so callers
            // must not rely on a mapping collection.
            set { throw new CubeConnectionException("Table Mappings are not supported."); }
            get { return null; }
        }

        /// <summary>
        /// Method to update a data set with the supplied data
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns></returns>
        public int Update(DataSet dataset) 
        {
            // Only the first table is ever read, and it must have at least one row. The
            // value-column detection below reads Rows[0] without checking again.
            if (dataset == null || dataset.Tables.Count < 1 || dataset.Tables[0].Rows.Count < 1) 
            {
                throw new CubeConnectionException("The given data set supplied for update is empty. Please provide a valid data set with at least one table with at least one row for updating.");
            }
            
            // An UpdateCommand with empty text or without an open connection is bypassed, not
            // reported; the SELECT-based path below runs instead.
            if (_updatecommand != null && _updatecommand.CommandText != string.Empty && _updatecommand.Connection != null &&  _updatecommand.Connection.State == ConnectionState.Open) 
            {
                //Setup parameters
                CubedParameterCollection parameters = (CubedParameterCollection)_updatecommand.Parameters;
                int rows = 0;

                foreach (DataRow row in dataset.Tables[0].Rows) 
                {
                    foreach (CubedParameter param in _updatecommand.Parameters) 
                    {
                        // A parameter binds to the column named like the parameter with '@'
                        // stripped from both ends, e.g. "@Amount" binds to column "Amount". A
                        // parameter with no matching column keeps the value it had for the
                        // previous row, or its initial value.
                        if (dataset.Tables[0].Columns.Contains(param.ParameterName.Trim('@'))) 
                        {
                            param.Value = row[param.ParameterName.Trim('@')];
                        }
                    }
                    // There is one execution per row, and the result is the sum of what each
                    // execution reports.
                    rows += _updatecommand.ExecuteNonQuery();
                }
                _updatecommand.Parameters = parameters;
                return rows;
            } 
            else 
            {
                // This path needs SelectCommand both to read the cube's axis members and to send
                // the generated statements.
                if (_selectcommand != null && _selectcommand.Connection != null &&
                    _selectcommand.Connection.State == ConnectionState.Open)
                {
                    int rows = 0;
                    string value = string.Empty;
                    
                    // Picks the measure column. The first column typed Double or Decimal ends the
                    // scan. Otherwise the last column whose first-row text parses as a number
                    // wins, parsed with the current culture. With string columns Region="North",
                    // Year="2020", Sales="12.5", Sales is chosen; put Year last and Year is
                    // chosen.
                    foreach (DataColumn column in dataset.Tables[0].Columns)
                    {
                        if (column.DataType == typeof(Double) || column.DataType == typeof(System.Decimal))
                        {
                            value = column.ColumnName;
                            break;
                        }
                        
                        Double tryconv = 0.0;
                        System.Decimal tryconv2 = 0;
                        if (Double.TryParse(dataset.Tables[0].Rows[0][column.ColumnName].ToString(), out tryconv))
                        {
                            value = column.ColumnName;
                        }
                        else if (System.Decimal.TryParse(dataset.Tables[0].Rows[0][column.ColumnName].ToString(), out tryconv2))
                        {
                            value = column.ColumnName;
                        }
                    }

                    if (value == string.Empty)
                    {
                        throw new CubeConnectionException("No column with a suitable value type was found in the given dataset. Please ensure there is at least one double or decimal column.");
                    }

                    DataSet dataset2 = new DataSet();
                    // FillSchema does not read the schema type, and dataset2 only absorbs the
                    // tabular copy. What is used is the per-axis member tables. This executes the
                    // SELECT text twice more.
                    DataTable[] tables = this.FillSchema(dataset2, SchemaType.Mapped);

                    foreach (DataRow row in dataset.Tables[0].Rows)
                    {
                        System.Collections.Generic.List<string> lstColumns = new System.Collections.Generic.List<string>();
                        //Find the column names (i.e. the hierachy name) in the returned data table.
                        foreach (DataColumn column in dataset.Tables[0].Columns)
                        {
                            // Every other cell is compared with every axis member caption,
                            // ignoring case. Each match adds one coordinate, so a cell matching no
                            // member adds none, and a caption found on several axes adds several.
                            if (column.ColumnName != value)
                            {
                                foreach (DataTable table in tables)
                                {
                                    foreach (DataRow tableRow in table.Rows)
                                    {
                                        string MemberValue = tableRow["MemberName"].ToString().ToUpper();
                                        string MemberName = row[column.ColumnName].ToString().ToUpper();

                                        if (MemberValue == MemberName)
                                        {
                                            // For example, Dimension "Time" and caption "2020"
                                            // give "Time.2020".
                                            lstColumns.Add(tableRow["Dimension"].ToString() + "." + tableRow["MemberName"].ToString());
                                        }
                                    }
                                }
                            }
                        }
                        //The value column is named after the measure written
                        lstColumns.Add("Measures." + value);


                        Double tryDoubleValue = 0.0;
                        System.Decimal tryDecValue = 0;
                        Boolean ValueFound = false;
                        // The cell is parsed with the current culture but written with the
                        // invariant culture, so "12,5" under a comma-decimal culture is sent as
                        // 12.5.
                        if (Double.TryParse(row[value].ToString(), out tryDoubleValue))
                        {
                            ValueFound = true;
                        }
                        else if (System.Decimal.TryParse(row[value].ToString(), out tryDecValue))
                        {
                            ValueFound = true;
                            tryDoubleValue = Convert.ToDouble(tryDecValue);
                        }

                        if (ValueFound)
                        {
                            // The resulting statement looks like "UPDATE <database>", a new line,
                            // then "SET (Time.2020,Measures.Sales).VALUE = 12.5". Trim only strips
                            // the trailing comma left by the loop, since the text starts with
                            // "UPDATE".
                            string updatestring = "UPDATE " + _selectcommand.Connection.Database + Environment.NewLine + "SET (";

                            foreach (string item in lstColumns)
                            {
                                updatestring += item + ",";
                            }

                            updatestring = updatestring.Trim(',');
                            updatestring += ").VALUE = " + tryDoubleValue.ToString(System.Globalization.CultureInfo.InvariantCulture);

                            // SelectCommand stands in as UpdateCommand for one call. Both fields
                            // then point at the same object, so changing the text also changes the
                            // SELECT text. The finally block restores that text and the previous
                            // UpdateCommand even if execution throws.
                            CubedCommand previousupdatecommand = this._updatecommand;
                            string selecttext = this._selectcommand.CommandText;
                            this._updatecommand = this._selectcommand;
                            this._updatecommand.CommandText = updatestring;

                            try
                            {
                                // ExecuteNonQuery runs Prepare, which upper-cases the generated
                                // statement and replaces any occurrence of the SELECT command's
                                // parameter names in it.
                                rows += this._updatecommand.ExecuteNonQuery();
                            }
                            finally
                            {
                                this._selectcommand.CommandText = selecttext;
                                this._updatecommand = previousupdatecommand;
                            }
                        }
                        else
                        {
                            // One unparsable value aborts the whole update; statements for earlier
                            // rows have already been sent.
                            throw new CubeConnectionException("The specified value for the row was invalid.");
                        }
                    }
                    // The result is the sum of what each generated statement reports.
                    return rows;
                }
                else 
                {
                    throw new CubeConnectionException("Neither the UPDATE nor the SELECT commands have been initialised. Please initialise on of these before attempting to update.");
                }
            }
        }
        #endregion
    }
}
