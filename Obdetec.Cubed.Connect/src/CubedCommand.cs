using System;
using System.Data;
using System.Data.OleDb;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.Connect
{
    /// <summary>
    /// IDbCommand over an XMLA Command sent through CubedConnection. Only text commands are
    /// accepted. Every execute method requires non-empty CommandText, non-null Properties and an
    /// open connection. A null Properties is reported even when the text is also empty.
    /// </summary>
    public class CubedCommand : IDbCommand
    {
        #region Members
        
        Command _command;
        string _commandtext;
        int _commandtimeout;
        CommandType _commandtype;
        CubedConnection _connection;
        PropertyList _properties;
        RestrictionList _restrictions;
        CubedTransaction _transaction;
        UpdateRowSource _updatedrowsource;
        CubedParameterCollection _parameters;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor that initialises the command to null values
        /// </summary>
        public CubedCommand() 
        {
            _command = new Command();
            _commandtext = string.Empty;
            _connection = null;
            _commandtype = CommandType.Text;
            _commandtimeout = 300;
            _parameters = new CubedParameterCollection();
            _properties = new PropertyList();
            _restrictions = new RestrictionList();
        }

        /// <summary>
        /// Constructor that assigns the connection and command text when
        /// the command is being initialised
        /// </summary>
        /// <param name="commandtext"></param>
        /// <param name="connection"></param>
        public CubedCommand(string commandtext, CubedConnection connection) 
        {
            _command = new Command();
            _commandtext = commandtext;
            _connection = connection;
            _commandtype = CommandType.Text;
            _commandtimeout = 300;
            _parameters = new CubedParameterCollection();
            _properties = new PropertyList();
            _restrictions = new RestrictionList();
        }
        #endregion

        #region Members

        /// <summary>
        /// Method to cancel the execution of an existing command if it exists
        /// </summary>
        public void Cancel() 
        {
            // This clears state only; nothing here interrupts a call already running. Afterwards
            // every execute method throws the empty-text exception until CommandText is set again.
            _command = null;
            _connection = null;
            _commandtext = string.Empty;
        }

        /// <summary>
        /// Property to get and set the XMLA command to execute into the cube
        /// </summary>
        public Command Command 
        {
            set { _command = value; }
            get { return _command; }
        }

        /// <summary>
        /// Property to get and set the text command to be executed
        /// </summary>
        public string CommandText 
        {
            set { _commandtext = value; }
            get {return _commandtext; }
        }

        /// <summary>
        /// The time out period to be used for executing the command
        /// </summary>
        public int CommandTimeout 
        {
            set { _commandtimeout = value; }
            get { return _commandtimeout; }
        }

        /// <summary>
        /// The type of command being executed. Only the text type is supported
        /// </summary>
        public CommandType CommandType 
        {
            set 
            {
                _commandtype = value;
                // The value is reset to Text before throwing, so the property never keeps an
                // unsupported type.
                if (_commandtype != CommandType.Text) 
                {
                    _commandtype = CommandType.Text;
                    throw new CubeConnectionException("Only TEXT commands are supported.");
                }
            }
            get { return _commandtype; }
        }

        /// <summary>
        /// Property to a get and set a connection for the command
        /// </summary>
        public IDbConnection Connection 
        {
            // Throws InvalidCastException for any connection that is not a CubedConnection; null
            // is accepted.
            set { _connection = (CubedConnection)value; }
            get { return _connection; }
        }

        /// <summary>
        /// Method to create parameters
        /// </summary>
        /// <returns></returns>
        public IDbDataParameter CreateParameter() 
        {
            // The new parameter is not added to Parameters; callers must add it themselves.
            return new CubedParameter();
        }

        /// <summary>
        /// Property to a get and set the properties of the command
        /// </summary>
        public PropertyList Properties 
        {
            set { _properties = value; }
            get { return _properties; }
        }

        /// <summary>
        /// Property to a get and set the restrictions on the command
        /// </summary>
        public RestrictionList Restrictions 
        {
            set { _restrictions = value; }
            get { return _restrictions; }
        }

        /// <summary>
        /// Property to a get and set the transaction that this command is to execute within
        /// </summary>
        public IDbTransaction Transaction 
        {
            set { _transaction = (CubedTransaction) value; }
            get { return _transaction; }
        }

        /// <summary>
        /// Method to a get and set the row source for this command
        /// </summary>
        public UpdateRowSource UpdatedRowSource 
        {
            set { _updatedrowsource = value; }
            get { return _updatedrowsource; }
        }

        /// <summary>
        /// Method to cancel execution and remove the data in the command
        /// </summary>
        public void Dispose() 
        {
            // Dispose only clears state through Cancel and can be called repeatedly.
            Cancel();
        }

        /// <summary>
        /// Method to get and set the parameters for the command
        /// </summary>
        public virtual IDataParameterCollection Parameters 
        {
            // Any collection that is not a CubedParameterCollection throws InvalidCastException on
            // assignment.
            set { _parameters = (CubedParameterCollection) value; }
            get { return _parameters; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method to execute a command against the cube and return the number of affected rows
        /// </summary>
        /// <returns></returns>
        public int ExecuteNonQuery() 
        {
            if ((CommandText != null && CommandText != string.Empty) && Properties != null)
            {
                // Prepare stores the upper-cased, parameter-substituted text in the XMLA Command,
                // and this method sends it as is.
                Prepare();
                if (_connection != null && _connection.State == ConnectionState.Open) 
                {
                    // A null result converts to 0; a result that is not numeric makes Convert
                    // throw.
                    return Convert.ToInt32(_connection.Execute(_command, Properties));
                } 
                throw new CubeConnectionException("The connection has not been opened. Please open the connection before trying to execute the command.");
            } 
            else if (Properties == null) 
            {
                throw new CubeConnectionException("The properties of this command have not been set. Please supply them before initiating the command.");
            } 
            else 
            {
                throw new CubeConnectionException("The command text is empty. Please supply a command text before attempting to execute a command.");
            }
        }


        /// <summary>
        /// Method to execute a command against the cube and return the result
        /// in a DataSet. The return format will be a Tabular Dataset.
        /// </summary>
        /// <returns></returns>
        public DataSet ExecuteDataSet() 
        {
            if ((CommandText != null && CommandText != string.Empty) && Properties != null)
            {
                Prepare();
                if (_connection != null && _connection.State == ConnectionState.Open) 
                {
                    // This is the same object as Properties, so the Format and Content set here
                    // remain on the command for later calls. FillSchema relies on a Schema Content
                    // surviving this call.
                    PropertyList properties = Properties;

                    properties.Format = FormatTypes.Tabular;
                    // FillSchema asks for the schema only; every other call asks for data.
                    if (properties.Content != ContentTypes.Schema)
                        properties.Content = ContentTypes.Data;
                    _command.Statement = CommandText;

                    // The response must be a string or null; anything else makes the cast throw.
                    string xmlresult = (string)_connection.Execute(_command, properties);

                    // An empty response gives a DataSet with no tables, so callers must check
                    // Tables.Count before indexing.
                    if (xmlresult == null || xmlresult == string.Empty) 
                    {
                        return new DataSet();
                    } 
                    else 
                    {
                        DataSet dataset = new DataSet();
                        System.IO.StringReader sr = new System.IO.StringReader(xmlresult);

                        // Without an inline schema, ReadXml infers every column as string. Typed
                        // numeric columns appear only if the XML carries a schema.
                        dataset.ReadXml(sr);
                        sr.Close();
                        return dataset;
                    }
                } 
                else 
                {
                    throw new CubeConnectionException("The connection has not been opened. Please open the connection before trying to execute the command.");
                }
            } 
            else if (Properties == null) 
            {
                throw new CubeConnectionException("The properties of this command have not been set. Please supply them before initiating the command.");
            } 
            else 
            {
                throw new CubeConnectionException("The command text is empty. Please supply a command text before attempting to execute a command.");
            }
        }

        /// <summary>
        /// Method to execute a command against the cube and return the result
        /// in a MDDataSet.
        /// </summary>
        /// <returns></returns>
        public MDDataSet ExecuteMDDataSet() 
        {
            if ((CommandText != null && CommandText != string.Empty) && Properties != null) 
            {
                Prepare();
                if (_connection != null && _connection.State == ConnectionState.Open) 
                {
                    PropertyList properties = Properties;

                    // Format and Content are overwritten unconditionally here, unlike
                    // ExecuteDataSet, so a Schema Content set by the caller is replaced by Data.
                    properties.Format = FormatTypes.Multidimensional;
                    properties.Content = ContentTypes.Data;
                    _command.Statement = CommandText;

                    string xmlresult = (string)_connection.Execute(_command,properties);

                    // An empty response gives an empty MDDataSet rather than null.
                    if (xmlresult == null || xmlresult == string.Empty)
                        return new MDDataSet();
                    else
                        return Utilities.XMLManager<MDDataSet>.DeserialiseXML(xmlresult);
                } 
                else 
                {
                    throw new CubeConnectionException("The connection has not been opened. Please open the connection before trying to execute the command.");
                }
            } 
            else if (Properties == null) 
            {
                throw new CubeConnectionException("The properties of this command have not been set. Please supply them before initiating the command.");
            } 
            else 
            {
                throw new CubeConnectionException("The command text is empty. Please supply a command text before attempting to execute a command.");
            }
        }

        /// <summary>
        /// Method to execute a command against the cube and return the
        /// relational result in a DataSet object. The return format will be tabular Dataset.
        /// </summary>
        /// <returns></returns>
        public DataSet ExecuteRelationalDataSet() 
        {
            if ((CommandText != null && CommandText != string.Empty) && Properties != null) 
            {
                Prepare();
                if (_connection != null && _connection.State == ConnectionState.Open) 
                {
                    PropertyList properties = Properties;
                    properties.Format = FormatTypes.Tabular;
                    properties.Content = ContentTypes.Data;
                    _command.Statement = CommandText;

                    // This matches ExecuteDataSet but is sent through ExecuteRelational, and
                    // Content is always forced to Data.
                    string xmlresult = (string)_connection.ExecuteRelational(_command, properties);

                    if (xmlresult == null || xmlresult == string.Empty) 
                    {
                        return new DataSet();
                    } 
                    else 
                    {
                        DataSet dataset = new DataSet();

                        System.IO.StringReader xmlStream = new System.IO.StringReader(xmlresult);

                        dataset.ReadXml(xmlStream);
                        xmlStream.Close();
                        return dataset;
                    }
                } 
                else 
                {
                    throw new CubeConnectionException("The connection has not been opened. Please open the connection before trying to execute the command.");
                }
            } 
            else if (Properties == null) 
            {
                throw new CubeConnectionException("The properties of this command have not been set. Please supply them before initiating the command.");
            } 
            else 
            {
                throw new CubeConnectionException("The command text is empty. Please supply a command text before attempting to execute a command.");
            }
        }

        /// <summary>
        /// Method to execute a command against the cube and return the relational
        /// result in a MDDataSet.
        /// </summary>
        /// <returns></returns>
        public MDDataSet ExecuteRelationalMDDataSet() {
            if ((CommandText != null && CommandText != string.Empty) && Properties != null) 
            {
                Prepare();
                if (_connection != null && _connection.State == ConnectionState.Open) {
                    PropertyList properties = Properties;

                    properties.Format = FormatTypes.Multidimensional;
                    properties.Content = ContentTypes.Data;
                    _command.Statement = CommandText;

                    string xmlresult = (string)_connection.ExecuteRelational(_command, properties);

                    if (xmlresult == null || xmlresult == string.Empty)
                        return new MDDataSet();
                    else
                        return Utilities.XMLManager<MDDataSet>.DeserialiseXML(xmlresult);
                } 
                else 
                {
                    throw new CubeConnectionException("The connection has not been opened. Please open the connection before trying to execute the command.");
                }
            } 
            else if (Properties == null) 
            {
                throw new CubeConnectionException("The properties of this command have not been set. Please supply them before initiating the command.");
            } 
            else 
            {
                throw new CubeConnectionException("The command text is empty. Please supply a command text before attempting to execute a command.");
            }
        }

        /// <summary>
        /// Method to get a schema based on the schema request type
        /// </summary>
        /// <param name="schemarequest"></param>
        /// <returns></returns>
        public DataSet GetSchemaDataSet(RequestTypes schemarequest) 
        {
            // Unlike the execute methods, this needs no CommandText and does not call Prepare. It
            // also requires Restrictions and leaves Format and Content as they are.
            if (Properties != null && Restrictions != null) 
            {
                if (_connection != null && _connection.State == ConnectionState.Open) 
                {
                    string xmlresult = _connection.Discover(schemarequest, Restrictions, Properties);

                    if (xmlresult == null || xmlresult == string.Empty) 
                    {
                        return new DataSet();
                    } 
                    else 
                    {
                        DataSet dataset = new DataSet();
                        System.IO.StringReader sr = new System.IO.StringReader(xmlresult);

                        dataset.ReadXml(sr);
                        sr.Close();
                        return dataset;
                    }
                } 
                else 
                {
                    throw new CubeConnectionException("The connection has not been opened. Please open the connection before trying to execute the command.");
                }
            } 
            else 
            {
                throw new CubeConnectionException("Both the properties and restrictions needs to be specified.");
            }
        }

        /// <summary>
        /// Method to execute a command against the cube and return the result
        /// in a Reader, closing the connection if the behaviour asks for it
        /// </summary>
        /// <param name="behavior"></param>
        /// <returns></returns>
        public IDataReader ExecuteReader(CommandBehavior behavior) 
        {
            DataSet dataset = ExecuteDataSet();
            CubedDataReader cubereader = new CubedDataReader(dataset);

            // The result is already buffered in a DataSet, so the reader stays usable after the
            // connection closes. No other behaviour flag has any effect. _connection is non-null
            // here because ExecuteDataSet checked it.
            if (behavior == CommandBehavior.CloseConnection)
                _connection.Close();

            return cubereader;
        }

        /// <summary>
        /// Method to execute a command against the cube and return the result
        /// in a Reader
        /// </summary>
        /// <returns></returns>
        public IDataReader ExecuteReader() 
        {
            DataSet dataset = ExecuteDataSet();
            CubedDataReader cubereader = new CubedDataReader(dataset);

            return cubereader;
        }

        /// <summary>
        /// Method to execute a command and return the first column
        /// of the first row of the result
        /// </summary>
        /// <returns></returns>
        public object ExecuteScalar() 
        {
            DataSet dataset = ExecuteDataSet();

            // Null means there is no table or no row. A database null in the first cell comes back
            // as DBNull.Value, not null.
            if (dataset.Tables.Count > 0 && dataset.Tables[0].Rows.Count > 0)
                return dataset.Tables[0].Rows[0][0];
            else
                return null;
        }

        /// <summary>
        /// Method to prepare a command by replacing all the parameters
        /// in the command with their respective values
        /// </summary>
        public void Prepare() 
        {
            if ((CommandText != null && CommandText != string.Empty) && Properties != null) 
            {
                if (_connection != null && _connection.State == ConnectionState.Open) 
                {
                    // The whole text is upper-cased, including literals, and names match
                    // regardless of case. For example, "select x where y = @p" with @p = 1.5
                    // becomes "SELECT X WHERE Y = 1.5".
                    _command.Statement = CommandText.ToUpper();

                    // Substitution is plain text replacement in collection order. A name that
                    // begins another name, like @ID handled before @ID2, also rewrites part of the
                    // longer one.
                    foreach (CubedParameter parameter in Parameters) 
                    {
                        if (_command.Statement.Contains(parameter.ParameterName.ToUpper()))
                        {
                            // Values are written with the invariant culture and are not
                            // upper-cased. A null Value becomes an empty string, which removes the
                            // name from the text.
                            _command.Statement = _command.Statement.Replace(parameter.ParameterName.ToUpper(), Convert.ToString(parameter.Value, System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                } 
                else 
                {
                    throw new CubeConnectionException("The connection has not been opened. Please open the connection before trying to execute the command.");
                }
            } 
            else if (Properties == null) 
            {
                throw new CubeConnectionException("The properties of this command have not been set. Please supply them before initiating the command.");
            } 
            else 
            {
                throw new CubeConnectionException("The command text is empty. Please supply a command text before attempting to execute a command.");
            }
        }
        #endregion
    }
}
