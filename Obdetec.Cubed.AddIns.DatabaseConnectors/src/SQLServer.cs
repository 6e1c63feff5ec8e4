/*
 * Connects the add-in framework to Microsoft SQL Server through one connection and one transaction
 * per instance. Open builds the connection from the properties set by WriteConfiguration and
 * starts the transaction. Each schema and record method then runs its commands on that connection
 * inside that transaction, until Commit or Rollback ends it and closes the connection. The one
 * exception is the CREATE DATABASE issued by CreateDatabase, which runs between two transactions.
 * Each of those methods first issues USE for the configured database, then builds T-SQL text with
 * bracketed identifiers and values passed as named parameters. GenerateSQLQuery turns a
 * query-generator description into a parameterized SELECT that the select methods run, and that
 * CreateFunction reuses as a function body once ParameterizeFunctionQuery has rewritten its
 * placeholders.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    #region SQLServer Database Connector
    /// <summary>
    /// Microsoft SQL Server 2000 and Microsoft SQL Server 2005 Database Connector Class
    /// </summary>
    [XmlRoot("SQLServer")]
    public class SQLServer : CubedDatabaseConnector
    {
        #region Local Variables

        /// <summary>
        /// Open reads Server, Instance, AuthenticationMode, UserID and Password from this object,
        /// and every other database method reads Database for its USE statement. The Properties
        /// setter replaces it wholesale.
        /// </summary>
        private SQLServerProperties _properties; // contains database connection info

        /// <summary>
        /// Null until Open first creates it. Commit and Rollback close it but keep the reference,
        /// so State then reports the closed connection's own state.
        /// </summary>
        private SqlConnection Connection = null; // SQL Server connection object
        /// <summary>
        /// Each command the class runs passes this transaction, because SqlClient refuses to
        /// execute a command on a connection with a pending local transaction unless the command
        /// carries that transaction. The exception is CREATE DATABASE, which runs after this
        /// transaction is committed and before a new one starts.
        /// </summary>
        private SqlTransaction ManagedTransaction = null; // SQL Server transaction object

        #endregion

        #region Constructor / Plugin Information

        /// <summary>
        /// Initializes a new instance of the <see cref="SQLServer"/> class.
        /// </summary>
        public SQLServer()
        {
            _properties = new SQLServerProperties();

            // Starts from an empty configuration string tagged with version 1, the same number
            // CurrentVersion reports.
            InitialiseProperties(string.Empty, 1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SQLServer"/> class.
        /// </summary>
        /// <param name="configurationxml">The configuration xml.</param>
        /// <param name="configurationversion">The configuration version.</param>
        public SQLServer(string configurationxml, double configurationversion)
        {
            _properties = new SQLServerProperties();

            InitialiseProperties(configurationxml, configurationversion);
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [XmlElement("ID")]
        public override Guid ID { get { return new Guid("E9ED3FC3-BE76-4de3-9022-67F766800509"); } }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlElement("Name")]
        public override string Name { get { return "SQL Server 2000/2005"; } }
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        [XmlElement("Description")]
        public override string Description { get { return "Provides access to Microsoft SQL Server 2000 or 2005."; } }

        /// <summary>
        /// Gets the current version.
        /// </summary>
        /// <value>The current version.</value>
        [XmlElement("CurrentVersion")]
        public override double CurrentVersion { get { return 1; } }

        /// <summary>
        /// Gets the configuration control.
        /// </summary>
        /// <value>The configuration control.</value>
        [XmlElement("ConfigurationControl")]
        public override CubedDatabaseConnectorConfiguration ConfigurationControl
        {
            get
            {
                // A new configuration control is created on every read, so a caller that needs to
                // keep one must hold its own reference.
                return new SQLServerConfiguration();
            }
        }

        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        public SQLServerProperties Properties
        {
            get
            {
                return _properties;
            }
            set
            {
                // A replacement takes effect on the next call that reads it. A connection that is
                // already open keeps the settings Open built it with.
                _properties = value;
            }
        }

        #endregion

        #region Initial Configuration / Updating Configuration

        /// <summary>
        /// Writes the configuration.
        /// </summary>
        /// <param name="configurationstring">The configurationstring.</param>
        /// <returns></returns>
        public override bool WriteConfiguration(string configurationstring)
        {
            // Parses a semicolon-separated string in the order authentication mode, database,
            // instance, password, server, user ID. It returns false without touching the
            // properties when the string is empty or has fewer than six parts. The string must not
            // be null, since its Length is read first.
            if (configurationstring.Length > 0)
            {
                string[] fields = configurationstring.Split(';');

                // Six parts is the minimum because the password sits between three fixed leading
                // parts and two fixed trailing parts. The check happens before any property is
                // assigned.
                if (fields.Length >= 6)
                {
                    // This overload of Enum.Parse matches the first part against the
                    // AuthenticationModes member names case-sensitively and throws for an unknown
                    // name. The exception is not caught here, and because this is the first
                    // assignment, a throw leaves every property unchanged.
                    _properties.AuthenticationMode = (AuthenticationModes)Enum.Parse(typeof(AuthenticationModes), fields[0]);
                    _properties.Database = fields[1];
                    _properties.Instance = fields[2];
                    // A password may hold ';': the parts between the fields before and after it are all its own.
                    _properties.Password = string.Join(";", fields, 3, fields.Length - 5);
                    // Counting the last two parts from the end lets the password absorb extra
                    // separators. For "Integrated;Sales;SQLEXPRESS;pa;ss;db01;sa" there are seven
                    // parts, so the password joins parts 3 and 4 (7 - 5 = 2 of them) into "pa;ss",
                    // the server is "db01" and the user ID is "sa". Database, instance, server and
                    // user ID therefore cannot contain ';' themselves.
                    _properties.Server = fields[fields.Length - 2];
                    _properties.UserID = fields[fields.Length - 1];
                    
                    return true;
                }
                else { return false; }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Updates the configuration.
        /// </summary>
        /// <param name="currentconfiguration">The currentconfiguration.</param>
        /// <param name="configurationversion">The configurationversion.</param>
        /// <returns></returns>
        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            // The stored string is returned unchanged for any version number, so no conversion
            // between configuration formats takes place.
            return currentconfiguration;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the left wrapping character.
        /// </summary>
        /// <value>The left wrapping character.</value>
        public override string LeftWrappingCharacter { get { return "["; } }
        
        /// <summary>
        /// Gets the right wrapping character.
        /// </summary>
        /// <value>The right wrapping character.</value>
        public override string RightWrappingCharacter { get { return "]"; } }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        public override ConnectionState State
        {
            get
            {
                // Before the first Open there is no connection object, so Closed is reported
                // instead of dereferencing null. After Commit or Rollback, the closed connection
                // reports its own state.
                if (Connection == null) { return ConnectionState.Closed; }
                return Connection.State;
            }
        }

        #endregion

        #region Transaction Handling

        /// <summary>
        /// Opens this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Open()
        {
            try
            {
                // Each call builds a new connection from the current properties and immediately
                // starts a transaction on it. Every later method relies on both fields being set,
                // so Open must come before any other database call.
                SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();
                
                // An empty instance addresses the server's default instance by server name alone.
                // Otherwise the data source takes the form server\instance: Server "db01" with
                // Instance "SQLEXPRESS" gives "db01\SQLEXPRESS".
                if (_properties.Instance == string.Empty)
                {
                    connectionStringBuilder.DataSource = _properties.Server;
                }
                else
                {
                    connectionStringBuilder.DataSource = _properties.Server + @"\" + _properties.Instance;
                }

                // Integrated mode logs in with the Windows identity of the running process and
                // ignores the stored user ID and password. Any other mode sends both as a SQL
                // Server login.
                if (_properties.AuthenticationMode == AuthenticationModes.Integrated)
                {
                    connectionStringBuilder.IntegratedSecurity = true;
                }
                else
                {
                    connectionStringBuilder.IntegratedSecurity = false;
                    connectionStringBuilder.UserID = _properties.UserID;
                    connectionStringBuilder.Password = _properties.Password;
                }
                
                Connection = new SqlConnection(connectionStringBuilder.ConnectionString);
                Connection.Open();

                // The transaction starts as soon as the connection opens, so everything done until
                // Commit or Rollback forms one unit of work, apart from a database created by
                // CreateDatabase.
                ManagedTransaction = Connection.BeginTransaction();
                
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, from building the string through opening to starting the
                // transaction, is rethrown as an ApplicationException that carries only the
                // original message text. Every other method here wraps its errors the same way.
                throw new ApplicationException("Error opening connection to data source: " + ex.Message);
            }
        }

        /// <summary>
        /// Commits this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Commit()
        {
            try
            {
                // Commits everything done since Open, or since CreateDatabase last restarted the
                // transaction, then closes the connection. Both fields still point at finished
                // objects afterwards, so Open must be called again before any other operation. If
                // Open was never called, the null transaction makes this fail with an
                // ApplicationException.
                ManagedTransaction.Commit();
                Connection.Close();
                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error commiting changes to data source: " + ex.Message);
            }
        }

        /// <summary>
        /// Rollbacks this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Rollback()
        {
            try
            {
                // Discards all work in the current transaction and closes the connection. A
                // database created by CreateDatabase stays, because it was committed separately.
                // As after Commit, the next operation needs a fresh Open.
                ManagedTransaction.Rollback();
                Connection.Close();
                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error during rollback: " + ex.Message);
            }
        }

        #endregion

        #region Database / Table Creation / Deletion

        /// <summary>
        /// Creates the database.
        /// </summary>
        /// <param name="checkifexists">if set to <c>true</c> [checkifexists].</param>
        /// <returns></returns>
        public override bool CreateDatabase(bool checkifexists)
        {
            try
            {
                // Only when checkifexists is true does this method create anything. With false it
                // just switches to the configured database, and the USE fails if that database
                // does not exist.
                bool dbexists;

                if (checkifexists)
                {
                    dbexists = false;

                    string sqlstring = "SELECT NAME FROM sys.databases WHERE (name = @name)";

                    SqlCommand sqlcommand = new SqlCommand(sqlstring, this.Connection, this.ManagedTransaction);
                    // The name goes into the lookup as a parameter but has to be wrapped for
                    // CREATE DATABASE and USE, since identifiers cannot be parameters. A null
                    // database name is looked up as an empty string.
                    sqlcommand.Parameters.AddWithValue("@name", _properties.Database ?? string.Empty);
                    SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                    DataSet sqldataset = new DataSet();
                    sqladapter.Fill(sqldataset);

                    // Any returned row means a database of that name exists on the server; an
                    // empty result leaves dbexists false.
                    if (sqldataset.Tables[0].Rows.Count > 0)
                    {
                        dbexists = true;
                    }

                    if (!dbexists)
                    {
                        // WrapIdentifier brackets the name and doubles any ']' inside it, so
                        // "Sales]2" is sent as "[Sales]]2]".
                        string sqlcreatestring = "CREATE DATABASE " + WrapIdentifier(_properties.Database);

                        // CREATE DATABASE may not run inside a transaction: the check's transaction
                        // ends first, and a new one takes its place for the work that follows.
                        this.ManagedTransaction.Commit();
                        // This command carries no transaction because the one it would carry has
                        // just been committed. Anything done since Open is therefore permanent by
                        // this point, and a later Rollback cannot undo it.
                        SqlCommand sqlcreatecommand = new SqlCommand(sqlcreatestring, this.Connection);
                        sqlcreatecommand.ExecuteNonQuery();
                        // The new transaction is stored back in the shared field, so the USE below
                        // and every later method enlist in it.
                        this.ManagedTransaction = this.Connection.BeginTransaction();
                    }
                }

                // USE sets the connection's current database for the statements that follow. Each
                // other method still repeats its own USE before working.
                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating database: " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="fieldnames">The fieldnames.</param>
        /// <param name="fieldtypes">The fieldtypes.</param>
        /// <param name="primarykeyfield">The primarykeyfield.</param>
        /// <param name="checkifexists">if set to <c>true</c> [checkifexists].</param>
        /// <returns></returns>
        public override bool CreateTable(string table, string[] fieldnames, DataCreationTypes[] fieldtypes, string primarykeyfield, bool checkifexists)
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                // The sys.tables lookup below only sees the current database, and the table names
                // in CREATE and DROP also resolve there, so this USE has to run first.
                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: check for the existance of the table if required

                bool tableexists = false;

                // With true, an existing table is left untouched and only a missing one is
                // created. With false (the else branch), any table of that name is dropped and
                // created anew without its rows.
                if (checkifexists)
                {
                    string sqlstring = "SELECT NAME FROM sys.tables WHERE (name = @name) ";

                    SqlCommand sqlcommand = new SqlCommand(sqlstring, this.Connection, this.ManagedTransaction);
                    // The lookup compares the name only, so a table of that name in any schema
                    // counts as existing.
                    sqlcommand.Parameters.AddWithValue("@name", table ?? string.Empty);
                    SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                    DataSet sqldataset = new DataSet();
                    sqladapter.Fill(sqldataset);

                    if (sqldataset.Tables[0].Rows.Count > 0)
                    {
                        tableexists = true;
                    }
                }
                else
                {
                    string sqlstring = "SELECT NAME FROM sys.tables WHERE (name = @name)";

                    SqlCommand sqlcommand = new SqlCommand(sqlstring, this.Connection, this.ManagedTransaction);
                    sqlcommand.Parameters.AddWithValue("@name", table ?? string.Empty);
                    SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                    DataSet sqldataset = new DataSet();
                    sqladapter.Fill(sqldataset);

                    if (sqldataset.Tables[0].Rows.Count > 0)
                    {
                        // The drop runs inside the shared transaction together with the CREATE
                        // below, so a Rollback brings back the old table and its rows.
                        string sqlremovestring = "DROP TABLE " + WrapIdentifier(table);

                        SqlCommand sqlremovecommand = new SqlCommand(sqlremovestring, this.Connection, this.ManagedTransaction);
                        sqlremovecommand.ExecuteNonQuery();

                        tableexists = false;
                    }
                }

                if (!tableexists)
                {
                    // The statement is assembled column by column. Names {"ID","Amount"}, types
                    // {UniqueIdentifier, ValueField} and key "id" give CREATE TABLE [T] ([ID]
                    // [uniqueidentifier] NOT NULL PRIMARY KEY, [Amount] [money] NOT NULL).
                    string sqlcreatestring = "CREATE TABLE " + WrapIdentifier(table) + " (";

                    int j;
                    // fieldtypes is indexed in step with fieldnames, so it needs at least as many
                    // entries. A shorter array throws inside the loop, which surfaces as the
                    // ApplicationException below.
                    for (j = 0; j < fieldnames.Length; j++)
                    {
                        if (j != 0) { sqlcreatestring += ", "; }

                        sqlcreatestring += WrapIdentifier(fieldnames[j]) + " ";

                        // Every column is created NOT NULL, so each later insert must supply a
                        // value for every column. A type value that matches no case here adds no
                        // type text to its column.
                        switch (fieldtypes[j])
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                sqlcreatestring += "[uniqueidentifier] NOT NULL";
                                break;
                            case DataCreationTypes.ValueField:
                                sqlcreatestring += "[money] NOT NULL";
                                break;
                            case DataCreationTypes.StringField:
                                sqlcreatestring += "[varchar] (1000) NOT NULL";
                                break;
                            case DataCreationTypes.Binary:
                                sqlcreatestring += "[varbinary] (MAX) NOT NULL";
                                break;
                            case DataCreationTypes.NumberField:
                                sqlcreatestring += "[bigint] NOT NULL";
                                break;
                            case DataCreationTypes.YesNoField:
                                sqlcreatestring += "[bit] NOT NULL";
                                break;
                            case DataCreationTypes.DateTimeField:
                                sqlcreatestring += "[datetime] NOT NULL";
                                break;
                            case DataCreationTypes.LargeStringField:
                                sqlcreatestring += "[varchar] (MAX) NOT NULL";
                                break;
                        }

                        // The comparison ignores case. When no name matches, the table is created
                        // without a primary key. primarykeyfield must not be null, since ToUpper
                        // is called on it for every column.
                        if (fieldnames[j].ToUpper() == primarykeyfield.ToUpper())
                        {
                            sqlcreatestring += " PRIMARY KEY";
                        }
                    }

                    sqlcreatestring += ")";

                    SqlCommand sqlcreatecommand = new SqlCommand(sqlcreatestring, this.Connection, this.ManagedTransaction);
                    sqlcreatecommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating table: " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <returns></returns>
        public override bool DeleteTable(string table)
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                // The sys.tables lookup and the DROP both act on the current database, which is
                // why the USE comes first.
                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: check for the existance of the table

                string sqlstring = "SELECT NAME FROM sys.tables WHERE (name = @name)";

                SqlCommand sqlcommand = new SqlCommand(sqlstring, this.Connection, this.ManagedTransaction);
                sqlcommand.Parameters.AddWithValue("@name", table ?? string.Empty);
                SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                DataSet sqldataset = new DataSet();
                sqladapter.Fill(sqldataset);

                // Dropping only when the lookup finds the table makes deleting a missing table a
                // no-op. The method returns true in both cases, so the result does not tell
                // whether anything was dropped.
                if (sqldataset.Tables[0].Rows.Count > 0)
                {
                    string sqlremovestring = "DROP TABLE " + WrapIdentifier(table);

                    SqlCommand sqlremovecommand = new SqlCommand(sqlremovestring, this.Connection, this.ManagedTransaction);
                    sqlremovecommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing table: " + ex.Message);
            }
        }

        #endregion

        #region Function Handling

        /// <summary>
        /// Creates the function.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <param name="functiontype">The functiontype.</param>
        /// <param name="parameternames">The parameternames.</param>
        /// <param name="parametertypes">The parametertypes.</param>
        /// <param name="code">The code.</param>
        /// <param name="leftwrappingcharacter">The leftwrappingcharacter.</param>
        /// <param name="rightwrappingcharacter">The rightwrappingcharacter.</param>
        /// <param name="tablegenerator">The tablegenerator.</param>
        /// <param name="returntype">The returntype.</param>
        /// <param name="checkifexists">if set to <c>true</c> [checkifexists].</param>
        /// <returns></returns>
        public override bool CreateFunction(string function, SQLFunctionTypes functiontype, string[] parameternames, DataCreationTypes[] parametertypes, string code, string leftwrappingcharacter, string rightwrappingcharacter, Structures.SQLQueryGenerator tablegenerator, DataCreationTypes returntype, bool checkifexists)
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: check for the existance of the function if required

                bool functionexists = false;

                // As in CreateTable, true keeps an existing object and false drops it first. The
                // lookup uses sys.objects, so an object of any kind with this name counts as
                // present.
                if (checkifexists)
                {
                    string sqlstring = "SELECT NAME FROM sys.objects WHERE (name = @name) ";

                    SqlCommand sqlcommand = new SqlCommand(sqlstring, this.Connection, this.ManagedTransaction);
                    sqlcommand.Parameters.AddWithValue("@name", function ?? string.Empty);
                    SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                    DataSet sqldataset = new DataSet();
                    sqladapter.Fill(sqldataset);

                    if (sqldataset.Tables[0].Rows.Count > 0)
                    {
                        functionexists = true;
                    }
                }
                else
                {
                    string sqlstring = "SELECT NAME FROM sys.objects WHERE (name = @name)";

                    SqlCommand sqlcommand = new SqlCommand(sqlstring, this.Connection, this.ManagedTransaction);
                    sqlcommand.Parameters.AddWithValue("@name", function ?? string.Empty);
                    SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                    DataSet sqldataset = new DataSet();
                    sqladapter.Fill(sqldataset);

                    if (sqldataset.Tables[0].Rows.Count > 0)
                    {
                        // The drop shares the transaction with the CREATE below, so a Rollback
                        // restores the previous function.
                        string sqlremovestring = "DROP FUNCTION " + WrapIdentifier(function);

                        SqlCommand sqlremovecommand = new SqlCommand(sqlremovestring, this.Connection, this.ManagedTransaction);
                        sqlremovecommand.ExecuteNonQuery();

                        functionexists = false;
                    }
                }

                if (!functionexists)
                {
                    string sqlcreatestring = "CREATE FUNCTION " + WrapIdentifier(function) + " (";

                    // Parameter names are written exactly as given, without wrapping or an added
                    // @, so callers must pass valid T-SQL parameter names such as "@year". Types
                    // map as for CreateTable's columns but without NOT NULL, and parametertypes
                    // must be at least as long as parameternames.
                    for (int j = 0; j < parameternames.Length; j++)
                    {
                        if (j > 0) { sqlcreatestring += ", "; }
                        sqlcreatestring += parameternames[j] + " ";
                        switch (parametertypes[j])
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                sqlcreatestring += "[uniqueidentifier]";
                                break;
                            case DataCreationTypes.ValueField:
                                sqlcreatestring += "[money]";
                                break;
                            case DataCreationTypes.StringField:
                                sqlcreatestring += "[varchar] (1000)";
                                break;
                            case DataCreationTypes.Binary:
                                sqlcreatestring += "[varbinary] (MAX)";
                                break;
                            case DataCreationTypes.NumberField:
                                sqlcreatestring += "[bigint]";
                                break;
                            case DataCreationTypes.YesNoField:
                                sqlcreatestring += "[bit]";
                                break;
                            case DataCreationTypes.DateTimeField:
                                sqlcreatestring += "[datetime]";
                                break;
                            case DataCreationTypes.LargeStringField:
                                sqlcreatestring += "[varchar] (MAX)";
                                break;
                        }
                    }

                    sqlcreatestring += ") ";

                    // function - returns table or returns type?
                    if (functiontype == SQLFunctionTypes.InlineTable)
                    {
                        // An inline table function's body is a single SELECT inside RETURN ( ...
                        // ). With neither code nor a generator holding tables and fields, the
                        // parentheses stay empty and the server rejects the statement.
                        sqlcreatestring += "RETURNS TABLE AS RETURN (";
                        if (code != string.Empty)
                        {
                            // Hand-written code has the caller's wrapping characters swapped for
                            // square brackets: with "{" and "}", the text {Sales}.{Total} becomes
                            // [Sales].[Total]. Code takes precedence over tablegenerator whenever
                            // it is not empty.
                            sqlcreatestring += code.Replace(leftwrappingcharacter, LeftWrappingCharacter).Replace(rightwrappingcharacter, RightWrappingCharacter);
                        }
                        else if (tablegenerator != null)
                        {
                            if (tablegenerator.Tables.Count > 0 && tablegenerator.Fields.Count > 0)
                            {
                                // The query is generated into a throwaway command whose parameters
                                // are never sent, because the stored function body cannot refer to
                                // them. ParameterizeFunctionQuery instead replaces the generated
                                // @placeholders with the function's own parameters or with
                                // literals.
                                SqlCommand functioncommand = new SqlCommand();
                                GenerateSQLQuery(tablegenerator, ref functioncommand);
                                string functionquery = ParameterizeFunctionQuery(functioncommand.CommandText, function, tablegenerator, parameternames);
                                sqlcreatestring += functionquery;
                            }
                        }
                        sqlcreatestring += ")";
                    }
                    else if (functiontype == SQLFunctionTypes.Scalar)
                    {
                        // A scalar function takes its return type from returntype, using the same
                        // mapping as the parameters, and wraps its body in BEGIN ... END. One @a
                        // NumberField parameter, returntype ValueField and a generated query give
                        // CREATE FUNCTION [F] (@a [bigint]) RETURNS [money] AS BEGIN  RETURN
                        // (SELECT ...) END.
                        sqlcreatestring += "RETURNS ";
                        switch (returntype)
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                sqlcreatestring += "[uniqueidentifier]";
                                break;
                            case DataCreationTypes.ValueField:
                                sqlcreatestring += "[money]";
                                break;
                            case DataCreationTypes.StringField:
                                sqlcreatestring += "[varchar] (1000)";
                                break;
                            case DataCreationTypes.Binary:
                                sqlcreatestring += "[varbinary] (MAX)";
                                break;
                            case DataCreationTypes.NumberField:
                                sqlcreatestring += "[bigint]";
                                break;
                            case DataCreationTypes.YesNoField:
                                sqlcreatestring += "[bit]";
                                break;
                            case DataCreationTypes.DateTimeField:
                                sqlcreatestring += "[datetime]";
                                break;
                            case DataCreationTypes.LargeStringField:
                                sqlcreatestring += "[varchar] (MAX)";
                                break;
                        }
                        sqlcreatestring += " AS BEGIN ";
                        // Code given here must be a complete T-SQL body with its own RETURN, since
                        // nothing but BEGIN and END is added around it.
                        if (code != string.Empty)
                        {
                            sqlcreatestring += code.Replace(leftwrappingcharacter, LeftWrappingCharacter).Replace(rightwrappingcharacter, RightWrappingCharacter);
                        }
                        else if (tablegenerator != null)
                        {
                            if (tablegenerator.Tables.Count > 0 && tablegenerator.Fields.Count > 0)
                            {
                                SqlCommand functioncommand = new SqlCommand();
                                GenerateSQLQuery(tablegenerator, ref functioncommand);
                                // The generated query becomes the returned expression, so it has
                                // to produce a single value.
                                sqlcreatestring += " RETURN (" + ParameterizeFunctionQuery(functioncommand.CommandText, function, tablegenerator, parameternames) + ")";
                            }
                        }
                        sqlcreatestring += " END";
                    }

                    // Only InlineTable and Scalar add a RETURNS clause. The finished statement
                    // runs inside the shared transaction.
                    SqlCommand sqlcreatecommand = new SqlCommand(sqlcreatestring, this.Connection, this.ManagedTransaction);
                    sqlcreatecommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating function: " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the function.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <returns></returns>
        public override bool DeleteFunction(string function)
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: check for the existance of the function

                string sqlstring = "SELECT NAME FROM sys.objects WHERE (name = @name)";

                SqlCommand sqlcommand = new SqlCommand(sqlstring, this.Connection, this.ManagedTransaction);
                sqlcommand.Parameters.AddWithValue("@name", function ?? string.Empty);
                SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                DataSet sqldataset = new DataSet();
                sqladapter.Fill(sqldataset);

                // A missing name is a no-op, and true is returned whether or not anything was
                // dropped.
                if (sqldataset.Tables[0].Rows.Count > 0)
                {
                    string sqlremovestring = "DROP FUNCTION " + WrapIdentifier(function);

                    SqlCommand sqlremovecommand = new SqlCommand(sqlremovestring, this.Connection, this.ManagedTransaction);
                    sqlremovecommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing function: " + ex.Message);
            }
        }

        #endregion

        #region Auxiliary Functions

        /// <summary>
        /// Databases the tables.
        /// </summary>
        /// <returns></returns>
        public override List<string> DatabaseTables()
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: retrieve list of tables in the database

                string sqlstring = @"SELECT NAME FROM sys.tables
                    UNION
                    SELECT NAME FROM sys.views";

                // UNION merges base tables and views into one list and removes duplicate names,
                // such as a table and a view with the same name in different schemas. No ORDER BY
                // is given, so the names come in whatever order the server returns.
                SqlCommand sqlcommand = new SqlCommand(sqlstring, this.Connection, this.ManagedTransaction);
                SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                DataSet sqldataset = new DataSet();
                sqladapter.Fill(sqldataset);

                List<string> result = new List<string>();
                foreach (DataRow row in sqldataset.Tables[0].Rows)
                {
                    // Each row's NAME value is converted to text. The list is empty when the
                    // database holds neither tables nor views.
                    result.Add(row["NAME"].ToString());
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error retrieving tables list: " + ex.Message);
            }
        }

        /// <summary>
        /// Databases the table fields.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <returns></returns>
        public override List<string> DatabaseTableFields(string table)
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: retrieve list of fields in the table

                string sqlstring = "SELECT NAME FROM sys.columns WHERE (object_name(object_id) = @table) ORDER BY NAME";

                // object_name resolves ids in the current database, which is why the USE above
                // must come first. The match is by bare name, so columns of a view, or of
                // same-named objects in other schemas, are included. An unknown name gives an
                // empty list.
                SqlCommand sqlcommand = new SqlCommand(sqlstring, this.Connection, this.ManagedTransaction);
                sqlcommand.Parameters.AddWithValue("@table", table ?? string.Empty);
                SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                DataSet sqldataset = new DataSet();
                sqladapter.Fill(sqldataset);

                List<string> result = new List<string>();
                foreach (DataRow row in sqldataset.Tables[0].Rows)
                {
                    result.Add(row["NAME"].ToString());
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error retrieving fields list: " + ex.Message);
            }
        }

        #endregion

        #region Record Insert / Update / Delete / Select

        /// <summary>
        /// Inserts the record.
        /// </summary>
        /// <param name="tablename">The tablename.</param>
        /// <param name="fieldnames">The fieldnames.</param>
        /// <param name="fieldvalues">The fieldvalues.</param>
        /// <param name="fieldtypes">The fieldtypes.</param>
        /// <param name="keyfield">The keyfield.</param>
        /// <param name="checkifexists">if set to <c>true</c> [checkifexists].</param>
        /// <returns></returns>
        public override bool InsertRecord(string tablename, string[] fieldnames, object[] fieldvalues, DataCreationTypes[] fieldtypes, string keyfield, bool checkifexists)
        {
            // Writes one record keyed by keyfield, which must name exactly one entry of fieldnames
            // (compared case-insensitively). With checkifexists true, it looks the key up and
            // updates a found row or inserts a new one. With false, it deletes any row with that
            // key and always inserts, so the row is rebuilt from the given fields alone.
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: if required see whether a record exists based on the passed key value

                bool recordexists = false;

                if (checkifexists)
                {
                    string sqlcheckstring = "SELECT * FROM " + WrapIdentifier(tablename) + " WHERE (";

                    // The empty parameter is replaced once the key field is found. If keyfield
                    // matches none of the names, the WHERE clause stays empty and the server
                    // rejects the statement, which is reported as the ApplicationException below.
                    SqlParameter sqlcheckparameter = new SqlParameter();

                    for (int j = 0; j < fieldnames.Length; j++)
                    {
                        if (fieldnames[j].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            // With fieldnames {"ID","Name"} and keyfield "id", this produces
                            // SELECT * FROM [T] WHERE ([id] = @ID) plus one parameter @ID holding
                            // fieldvalues[0]. The column takes keyfield's spelling and the
                            // parameter takes the field name's.
                            sqlcheckstring += WrapIdentifier(keyfield) + " = " + ParameterName(fieldnames[j]);

                            sqlcheckparameter = GetParameter(fieldnames[j], fieldvalues[j]);
                        }
                    }

                    sqlcheckstring += ")";

                    SqlCommand sqlcheckcommand = new SqlCommand(sqlcheckstring, this.Connection, this.ManagedTransaction);
                    sqlcheckcommand.Parameters.Add(sqlcheckparameter);

                    SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcheckcommand);

                    DataSet sqldataset = new DataSet();
                    sqladapter.Fill(sqldataset);

                    // Only whether any row came back matters here; the fetched columns are not
                    // read.
                    if (sqldataset.Tables[0].Rows.Count > 0)
                    {
                        recordexists = true;
                    }
                }
                else
                {
                    // Without the existence check, the old row is removed by key first, so the
                    // insert below always runs. Deleting a key that is absent simply affects no
                    // rows.
                    string sqlcheckstring = "DELETE FROM " + WrapIdentifier(tablename) + " WHERE (";

                    SqlParameter sqlcheckparameter = new SqlParameter();

                    for (int j = 0; j < fieldnames.Length; j++)
                    {
                        if (fieldnames[j].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            sqlcheckstring += WrapIdentifier(keyfield) + " = " + ParameterName(fieldnames[j]);

                            sqlcheckparameter = GetParameter(fieldnames[j], fieldvalues[j]);
                        }
                    }

                    sqlcheckstring += ")";

                    SqlCommand sqlcheckcommand = new SqlCommand(sqlcheckstring, this.Connection, this.ManagedTransaction);
                    sqlcheckcommand.Parameters.Add(sqlcheckparameter);
                    sqlcheckcommand.ExecuteNonQuery();

                    recordexists = false;
                }

                if (!recordexists) // insert a new record
                {
                    // Builds INSERT INTO [T] ([ID], [Name]) VALUES (@ID, @Name). Each name passes
                    // through ParameterName, so a field "Order Date" gets @Order_Date. Two field
                    // names that differ only in non-alphanumeric characters would share one
                    // parameter name.
                    string sqlinsertstring = "INSERT INTO " + WrapIdentifier(tablename) + " (";

                    // set field names to insert

                    int j;
                    for (j = 0; j < fieldnames.Length; j++)
                    {
                        if (j != 0) { sqlinsertstring += ", "; }
                        sqlinsertstring += WrapIdentifier(fieldnames[j]);
                    }

                    sqlinsertstring += ") VALUES (";

                    // set parameter names to insert

                    for (j = 0; j < fieldnames.Length; j++)
                    {
                        if (j != 0) { sqlinsertstring += ", "; }
                        sqlinsertstring += ParameterName(fieldnames[j]);
                    }

                    sqlinsertstring += ")";

                    SqlCommand sqlinsertcommand = new SqlCommand(sqlinsertstring, this.Connection, this.ManagedTransaction);

                    // set parameter values to insert

                    GetParameters(fieldnames, fieldvalues, ref sqlinsertcommand);

                    // Values are bound by position, fieldvalues[j] to fieldnames[j]. GetParameters
                    // stops at the shorter array, so a field without a value has no parameter and
                    // the server rejects the statement.
                    sqlinsertcommand.ExecuteNonQuery();
                }
                else // update the existing record
                {
                    // The update sets every listed field, the key included, and finds the row
                    // through the key's own parameter: UPDATE [T] SET [ID] = @ID, [Name] = @Name
                    // WHERE ([id] = @ID). Since both uses share one value, the key itself never
                    // changes.
                    string sqlupdatestring = "UPDATE " + WrapIdentifier(tablename) + " SET ";

                    // set field -> parameter values for the update

                    int j;
                    for (j = 0; j < fieldnames.Length; j++)
                    {
                        if (j != 0) { sqlupdatestring += ", "; }
                        sqlupdatestring += WrapIdentifier(fieldnames[j]) + " = " + ParameterName(fieldnames[j]);
                    }

                    sqlupdatestring += " WHERE (";

                    // set the key value to determinethe record to update based on the field name

                    for (j = 0; j < fieldnames.Length; j++)
                    {
                        if (fieldnames[j].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            sqlupdatestring += WrapIdentifier(keyfield) + " = " + ParameterName(fieldnames[j]);
                        }
                    }

                    sqlupdatestring += ")";

                    SqlCommand sqlupdatecommand = new SqlCommand(sqlupdatestring, this.Connection, this.ManagedTransaction);

                    // set parameter values to insert

                    GetParameters(fieldnames, fieldvalues, ref sqlupdatecommand);

                    sqlupdatecommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error inserting or updating record: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects the records.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public override DataSet SelectRecords(string query)
        {
            try
            {
                DataSet result = new DataSet();

                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: run the SQL query

                SqlCommand sqlcommand = new SqlCommand(query, this.Connection, this.ManagedTransaction);
                // The query text runs as given, with no parameters. Fill adds one DataTable per
                // result set, so a batch of several SELECTs yields several tables.
                SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                sqladapter.Fill(result);

                return result;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the record.
        /// </summary>
        /// <param name="tablename">The tablename.</param>
        /// <param name="filterfieldnames">The filterfieldnames.</param>
        /// <param name="filterfieldvalues">The filterfieldvalues.</param>
        /// <returns></returns>
        public override bool DeleteRecord(string tablename, string[] filterfieldnames, object[] filterfieldvalues)
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: run SQL command

                string sqldeletestring = "DELETE FROM " + WrapIdentifier(tablename) + " WHERE (";

                int j;
                // Each filter field adds an equality joined with AND: names {"Region","Year"} give
                // DELETE FROM [T] WHERE ([Region] = @Region AND [Year] = @Year). With no filter
                // names the text becomes WHERE (), and the server rejects the statement instead of
                // deleting every row.
                for (j = 0; j < filterfieldnames.Length; j++)
                {
                    if (j != 0) { sqldeletestring += " AND "; }
                    sqldeletestring += WrapIdentifier(filterfieldnames[j]) + " = " + ParameterName(filterfieldnames[j]);
                }

                sqldeletestring += ")";

                SqlCommand sqldeletecommand = new SqlCommand(sqldeletestring, this.Connection, this.ManagedTransaction);
                GetParameters(filterfieldnames, filterfieldvalues, ref sqldeletecommand);

                sqldeletecommand.ExecuteNonQuery();

                // True is returned whether or not any row matched the filter.
                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing record(s): " + ex.Message);
            }
        }

        /// <summary>
        /// Selects the records.
        /// </summary>
        /// <param name="generator">The generator.</param>
        /// <returns></returns>
        public override DataSet SelectRecords(SQLQueryGenerator generator)
        {
            try
            {
                DataSet result = new DataSet();

                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: generate the SQL query

                SqlCommand sqlcommand = new SqlCommand(string.Empty, this.Connection, this.ManagedTransaction);
                // GenerateSQLQuery fills both the text and the parameters of this command, so the
                // adapter runs it with every value bound. Its exceptions, including the
                // AddInSecurityException for an invalid generator, are caught below and rewrapped.
                GenerateSQLQuery(generator, ref sqlcommand);

                SqlDataAdapter sqladapter = new SqlDataAdapter(sqlcommand);

                // third: run the SQL query

                sqladapter.Fill(result);

                return result;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects the reader.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public override IDataReader SelectReader(string query)
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: execute the query

                SqlCommand sqlcommand = new SqlCommand(query, this.Connection, this.ManagedTransaction);
                
                // The reader stays open on the shared connection and transaction, and closing it
                // does not close the connection. With multiple active result sets left off, as in
                // the connection string Open builds, SqlClient allows only one open reader per
                // connection, so the caller must close it before the next operation.
                return sqlcommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects the reader.
        /// </summary>
        /// <param name="generator">The generator.</param>
        /// <returns></returns>
        public override IDataReader SelectReader(SQLQueryGenerator generator)
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: generate the SQL query

                SqlCommand sqlcommand = new SqlCommand(string.Empty, this.Connection, this.ManagedTransaction);
                // Same as the string overload, except that the query text and its parameters come
                // from the generator.
                GenerateSQLQuery(generator, ref sqlcommand);

                // third: execute the query

                return sqlcommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects the adapter.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public override IDataAdapter SelectAdapter(string query)
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: execute the query

                SqlCommand sqlcommand = new SqlCommand(query, this.Connection, this.ManagedTransaction);
                SqlDataAdapter sqldataadapter = new SqlDataAdapter(sqlcommand);
                // Constructing the builder registers it with the adapter. When Update is later
                // called, the adapter derives INSERT, UPDATE and DELETE commands from the SELECT,
                // which needs a single-table result containing a primary key or unique column.
                // Nothing runs here; the query executes when the caller fills the adapter.
                SqlCommandBuilder builder = new SqlCommandBuilder(sqldataadapter);

                return sqldataadapter;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects the adapter.
        /// </summary>
        /// <param name="generator">The generator.</param>
        /// <returns></returns>
        public override IDataAdapter SelectAdapter(SQLQueryGenerator generator)
        {
            try
            {
                // first: select the correct database

                string sqlusestring = "USE " + WrapIdentifier(_properties.Database);

                SqlCommand sqlusecommand = new SqlCommand(sqlusestring, this.Connection, this.ManagedTransaction);
                sqlusecommand.ExecuteNonQuery();

                // second: generate the SQL query

                SqlCommand sqlcommand = new SqlCommand(string.Empty, this.Connection, this.ManagedTransaction);
                GenerateSQLQuery(generator, ref sqlcommand);

                SqlDataAdapter sqldataadapter = new SqlDataAdapter(sqlcommand);
                // A generated query with joins spans several tables, so the builder can derive no
                // write commands for it. Such an adapter can fill but not update.
                SqlCommandBuilder builder = new SqlCommandBuilder(sqldataadapter);

                return sqldataadapter;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        private string GetFieldTableName(SQLQueryField field, Structures.SQLQueryGenerator generator)
        {
            // Finds the generator table with the field's table name, case-insensitively, and
            // returns the name the FROM clause gives that table: its alias when set, else its own
            // name. A table "Orders" aliased "o" makes a field on "orders" print as [o].[Total].
            SQLQueryTable fieldtable = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == field.Tablename.ToUpper());

            // A field whose table is not in the generator keeps its table name as given, which
            // then must be valid in the query on its own.
            if (fieldtable == null) { return field.Tablename; }
            if (fieldtable.TableAlias != null && fieldtable.TableAlias != string.Empty)
            {
                return fieldtable.TableAlias;
            }
            else
            {
                return fieldtable.Tablename;
            }
        }

        private string GetFilterTableName(SQLQueryFilter filter, Structures.SQLQueryGenerator generator)
        {
            // Same resolution as GetFieldTableName, applied to a filter's table.
            // ParameterizeFunctionQuery calls it too, so the text it searches for matches what
            // GenerateSQLQuery wrote.
            SQLQueryTable filtertable = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == filter.TableName.ToUpper());

            if (filtertable == null) { return filter.TableName; }
            if (filtertable.TableAlias != null && filtertable.TableAlias != string.Empty)
            {
                return filtertable.TableAlias;
            }
            else
            {
                return filtertable.Tablename;
            }
        }

        private string GetLinkedTableName(SQLQueryTable table, Structures.SQLQueryGenerator generator)
        {
            // Resolves the table a join points back to, so the ON clause names it by its alias
            // when it has one. SQL Server no longer accepts the plain table name for columns once
            // the table is aliased.
            SQLQueryTable linkedtable = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == table.LinkingTable.ToUpper());

            if (linkedtable == null) { return table.LinkingTable; }
            if (linkedtable.TableAlias != null && linkedtable.TableAlias != string.Empty)
            {
                return linkedtable.TableAlias;
            }
            else
            {
                return linkedtable.Tablename;
            }
        }

        private string GetTableName(SQLQueryTable table)
        {
            // Gives the name a joined table uses for itself in its own ON clause, matching the AS
            // alias written just before it.
            if (table.TableAlias != null && table.TableAlias != string.Empty)
            {
                return table.TableAlias;
            }
            else
            {
                return table.Tablename;
            }
        }

        /// <summary>
        /// Generates the query.
        /// </summary>
        /// <param name="generator">The generator.</param>
        /// <param name="command">The command.</param>
        public void GenerateSQLQuery(SQLQueryGenerator generator, ref SqlCommand command)
        {
            // Builds the SELECT text and its parameters onto the given command in a fixed order:
            // column list, FROM with the primary table, joins, WHERE, GROUP BY in the aggregate
            // case, then ORDER BY. Parameters are added as their placeholders are written,
            // following name patterns that ParameterizeFunctionQuery rebuilds, so a name changed
            // here must be changed there too.
            if (generator.Fields.Count > 0 && generator.Tables.Count > 0)
            {
                if (generator.Aggregate) // process aggregate query
                {
                    // Assigning CommandText discards any earlier text. Parameters already on the
                    // command are kept, and the new ones are added to them.
                    command.CommandText = "SELECT ";

                    bool first = true;
                    foreach (SQLQueryField field in generator.Fields)
                    {
                        if (field.IsUserFunction)
                        {
                            if (first) { first = false; } else { command.CommandText += ", "; }
                            // A user function field calls dbo.function with one parameter per
                            // argument, named function name + "_functionparameter_" + index.
                            // Function "Tax" with two arguments gives
                            // [dbo].[Tax](@Tax_functionparameter_0, @Tax_functionparameter_1). The
                            // same function used in two fields produces the same names twice.
                            command.CommandText += LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapIdentifier(field.UserFunctionName) + "(";
                            for (int i = 0; i < field.FunctionParameters.Count; i++)
                            {
                                if (i > 0) { command.CommandText += ", "; }
                                command.CommandText += ParameterName(field.UserFunctionName + "_functionparameter_" + i.ToString());

                                command.Parameters.Add(GetParameter(field.UserFunctionName + "_functionparameter_" + i.ToString(), field.FunctionParameters[i]));
                            }
                            command.CommandText += ")";
                            // The alias, when set, names the result column and is also the text
                            // ParameterizeFunctionQuery expects right after the call.
                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + WrapIdentifier(field.Alias);
                            }
                        }
                        else if (field.Function != SQLFieldFunctionTypes.GROUP)
                        {
                            if (first) { first = false; } else { command.CommandText += ","; }
                            // Any function other than GROUP is written as its enum member's name
                            // in upper case around the qualified column, so a member named Sum
                            // would give SUM([o].[Total]). Each such member name must therefore be
                            // a T-SQL aggregate function.
                            command.CommandText += field.Function.ToString().ToUpper() + "(" + WrapIdentifier(GetFieldTableName(field, generator)) + "." + WrapIdentifier(field.FieldName) + ")";
                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + WrapIdentifier(field.Alias);
                            }
                        }
                        else
                        {
                            if (first) { first = false; } else { command.CommandText += ","; }
                            // GROUP fields are selected as plain columns and are the same ones
                            // listed again in the GROUP BY clause below.
                            command.CommandText += WrapIdentifier(GetFieldTableName(field, generator)) + "." + WrapIdentifier(field.FieldName);
                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + WrapIdentifier(field.Alias);
                            }
                        }
                    }

                    string primarytablename = string.Empty; // used to determine the linkages between the various tables

                    // The first table without a linking table becomes the FROM table and the loop
                    // stops there, so the order of generator.Tables decides which table is
                    // primary. Later unlinked tables are ignored. The primary's name is what the
                    // join loop compares against.
                    foreach (SQLQueryTable table in generator.Tables)
                    {
                        // this is the start of the main (primary) table, which will probably not have anything specified in the linking table/field
                        if (table.LinkingTable == null || table.LinkingTable == string.Empty)
                        {
                            // A table marked as a function is written as a call to dbo.name, with
                            // its arguments as parameters named table name + "_functionparameter_"
                            // + index.
                            if (table.IsFunction)
                            {
                                primarytablename = table.Tablename;
                                command.CommandText += " FROM " + LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapIdentifier(table.Tablename);
                                command.CommandText += "(";
                                for (int i = 0; i < table.TableFunctionParameters.Count; i++)
                                {
                                    if (i > 0) { command.CommandText += ", "; }
                                    command.CommandText += ParameterName(table.Tablename + "_functionparameter_" + i.ToString());

                                    command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + i.ToString(), table.TableFunctionParameters[i]));
                                }
                                command.CommandText += ")";
                            }
                            else
                            {
                                primarytablename = table.Tablename;
                                command.CommandText += " FROM " + WrapIdentifier(table.Tablename);
                            }

                            // The alias is written only when it differs from the table name, since
                            // AS with the same name would add nothing.
                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + WrapIdentifier(table.TableAlias);
                            }

                            break;
                        }
                    }

                    if (primarytablename == string.Empty)
                    {
                        // When tables exist but each one has a linking table, nothing can start
                        // the FROM clause, so generation stops with this exception.
                        throw new AddInSecurityException("Error generating query: no primary table was found.", null, string.Empty);
                    }

                    // this is the additional tables, which should all have the linking table/field set

                    foreach (SQLQueryTable table in generator.Tables)
                    {
                        // A table joins only when its name differs from the primary's (compared
                        // case-insensitively) and its linking table, linking field and primary key
                        // are all set. A table lacking any of these is left out without an error,
                        // and joins follow the order of generator.Tables.
                        if (table.Tablename.ToUpper() != primarytablename.ToUpper() && table.LinkingTable != null && table.LinkingTable != string.Empty && table.LinkingTableField != null && table.LinkingTableField != string.Empty && table.PrimaryKey != null && table.PrimaryKey != string.Empty)
                        {
                            switch (table.JoinType)
                            {
                                case SQLJoinTypes.Inner:
                                    command.CommandText += " INNER JOIN ";
                                    break;
                                case SQLJoinTypes.LeftOuter:
                                    command.CommandText += " LEFT OUTER JOIN ";
                                    break;
                                case SQLJoinTypes.RightOuter:
                                    command.CommandText += " RIGHT OUTER JOIN ";
                                    break;
                                case SQLJoinTypes.FullOuter:
                                    command.CommandText += " FULL OUTER JOIN ";
                                    break;
                            }
                            
                            if (table.IsFunction)
                            {
                                command.CommandText += LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapIdentifier(table.Tablename);
                                command.CommandText += "(";
                                for (int i = 0; i < table.TableFunctionParameters.Count; i++)
                                {
                                    if (i > 0) { command.CommandText += ", "; }
                                    command.CommandText += ParameterName(table.Tablename + "_functionparameter_" + i.ToString());

                                    command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + i.ToString(), table.TableFunctionParameters[i]));
                                }
                                command.CommandText += ")";
                            }
                            else
                            {
                                command.CommandText += WrapIdentifier(table.Tablename);
                            }

                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + WrapIdentifier(table.TableAlias);
                            }

                            // With primary Orders, a Customers table with LinkingTable "Orders",
                            // LinkingTableField "CustomerID", PrimaryKey "ID" and a left outer
                            // join gives LEFT OUTER JOIN [Customers] ON [Customers].[ID] =
                            // [Orders].[CustomerID].
                            command.CommandText += " ON " + WrapIdentifier(GetTableName(table)) + "." + WrapIdentifier(table.PrimaryKey) + " = " + WrapIdentifier(GetLinkedTableName(table, generator)) + "." + WrapIdentifier(table.LinkingTableField);
                        }
                    }

                    // Filters are combined with AND, each written as one condition in parentheses.
                    bool firstfilter = true;
                    foreach (Structures.SQLQueryFilter filter in generator.Filters)
                    {
                        if (firstfilter)
                        {
                            firstfilter = false;
                            command.CommandText += " WHERE ";
                        }
                        else
                        {
                            command.CommandText += " AND ";
                        }

                        // A list filter ORs one equality per accepted value, using parameters
                        // named table + "_" + field + "_value" + index. Values {"North","South"}
                        // on Sales.Region give ([Sales].[Region] = @Sales_Region_value0 OR
                        // [Sales].[Region] = @Sales_Region_value1). The names use the filter's
                        // table name rather than its alias, and an empty value list leaves "()".
                        if (filter.FilterType == FilterTypes.List)
                        {
                            command.CommandText += "(";

                            bool firstvalue = true;
                            for (int i = 0; i < filter.AcceptableValues.Count; i++)
                            {
                                if (firstvalue)
                                {
                                    firstvalue = false;
                                }
                                else
                                {
                                    command.CommandText += " OR ";
                                }

                                command.CommandText += WrapIdentifier(GetFilterTableName(filter, generator)) + "." + WrapIdentifier(filter.FieldName) + " = " + ParameterName(filter.TableName + "_" + filter.FieldName + "_value" + i.ToString());
                                SqlParameter sqlparameter = GetParameter(filter.TableName + "_" + filter.FieldName + "_value" + i.ToString(), filter.AcceptableValues[i]);
                                command.Parameters.Add(sqlparameter);
                            }

                            command.CommandText += ")";
                        }
                        else
                        {
                            // A range filter keeps only values strictly between the bounds: with
                            // LowerValue 10 and UpperValue 20, rows holding 10 or 20 are excluded.
                            // The bounds go in as parameters ending in "_lowervalue" and
                            // "_uppervalue".
                            command.CommandText += "(" + WrapIdentifier(GetFilterTableName(filter, generator)) + "." + WrapIdentifier(filter.FieldName) + " > " + ParameterName(filter.TableName + "_" + filter.FieldName + "_lowervalue") + " AND " + WrapIdentifier(GetFilterTableName(filter, generator)) + "." + WrapIdentifier(filter.FieldName) + " < " + ParameterName(filter.TableName + "_" + filter.FieldName + "_uppervalue") + ")";
                            SqlParameter sqllowerparameter = GetParameter(filter.TableName + "_" + filter.FieldName + "_lowervalue", filter.LowerValue);
                            SqlParameter sqlupperparameter = GetParameter(filter.TableName + "_" + filter.FieldName + "_uppervalue", filter.UpperValue);
                            command.Parameters.Add(sqllowerparameter);
                            command.Parameters.Add(sqlupperparameter);
                        }
                    }

                    // GROUP BY lists the fields whose function is GROUP, in the order of
                    // generator.Fields. With none, no GROUP BY clause is written.
                    bool firstgroupfield = true;
                    foreach (SQLQueryField field in generator.Fields)
                    {
                        if (field.Function == SQLFieldFunctionTypes.GROUP)
                        {
                            if (firstgroupfield) { firstgroupfield = false; command.CommandText += " GROUP BY "; } else { command.CommandText += ", "; }
                            command.CommandText += WrapIdentifier(GetFieldTableName(field, generator)) + "." + WrapIdentifier(field.FieldName);
                        }
                    }

                    // Sort fields are qualified like select fields and written without a
                    // direction, so each one sorts ascending.
                    if (generator.SortFields.Count > 0)
                    {
                        command.CommandText += " ORDER BY ";
                        bool firstsortfield = true;

                        foreach (SQLQueryField sortfield in generator.SortFields)
                        {
                            if (firstsortfield) { firstsortfield = false; } else { command.CommandText += ", "; }
                            command.CommandText += WrapIdentifier(GetFieldTableName(sortfield, generator)) + "." + WrapIdentifier(sortfield.FieldName);
                        }
                    }
                }
                else // process non-aggregate query
                {
                    // set arguments for query (if select then all fields and from, and distinct if required)

                    command.CommandText = "SELECT ";
                    // DISTINCT is applied only in this non-aggregate branch; the aggregate branch
                    // ignores UniqueValues.
                    if (generator.UniqueValues)
                    {
                        command.CommandText += "DISTINCT ";
                    }

                    bool first = true;
                    // Each field's Function is not consulted here, so every field that is not a
                    // user function is selected as a plain qualified column.
                    foreach (SQLQueryField field in generator.Fields)
                    {
                        if (field.IsUserFunction)
                        {
                            if (first) { first = false; } else { command.CommandText += ", "; }
                            command.CommandText += LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapIdentifier(field.UserFunctionName) + "(";
                            for (int i = 0; i < field.FunctionParameters.Count; i++)
                            {
                                if (i > 0) { command.CommandText += ", "; }
                                command.CommandText += ParameterName(field.UserFunctionName + "_functionparameter_" + i.ToString());

                                command.Parameters.Add(GetParameter(field.UserFunctionName + "_functionparameter_" + i.ToString(), field.FunctionParameters[i]));
                            }
                            command.CommandText += ")";
                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + WrapIdentifier(field.Alias);
                            }
                        }
                        else
                        {
                            if (first) { first = false; } else { command.CommandText += ","; }
                            command.CommandText += WrapIdentifier(GetFieldTableName(field, generator)) + "." + WrapIdentifier(field.FieldName);
                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + WrapIdentifier(field.Alias);
                            }
                        }
                    }

                    // From here on, the FROM, join, filter and sort steps repeat the aggregate
                    // branch, so a change to either copy has to be made in both.
                    string primarytablename = string.Empty; // used to determine the linkages between the various tables

                    foreach (SQLQueryTable table in generator.Tables)
                    {
                        // this is the start of the main (primary) table, which will probably not have anything specified in the linking table/field
                        if (table.LinkingTable == null || table.LinkingTable == string.Empty)
                        {
                            if (table.IsFunction)
                            {
                                primarytablename = table.Tablename;
                                command.CommandText += " FROM " + LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapIdentifier(table.Tablename);
                                command.CommandText += "(";
                                for (int i = 0; i < table.TableFunctionParameters.Count; i++)
                                {
                                    if (i > 0) { command.CommandText += ", "; }
                                    command.CommandText += ParameterName(table.Tablename + "_functionparameter_" + i.ToString());

                                    command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + i.ToString(), table.TableFunctionParameters[i]));
                                }
                                command.CommandText += ")";
                            }
                            else
                            {
                                primarytablename = table.Tablename;
                                command.CommandText += " FROM " + WrapIdentifier(table.Tablename);
                            }

                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + WrapIdentifier(table.TableAlias);
                            }

                            break;
                        }
                    }

                    if (primarytablename == string.Empty)
                    {
                        throw new AddInSecurityException("Error generating query: no primary table was found.", null, string.Empty);
                    }

                    // this is the additional tables, which should all have the linking table/field set

                    foreach (SQLQueryTable table in generator.Tables)
                    {
                        if (table.Tablename.ToUpper() != primarytablename.ToUpper() && table.LinkingTable != null && table.LinkingTable != string.Empty && table.LinkingTableField != null && table.LinkingTableField != string.Empty && table.PrimaryKey != null && table.PrimaryKey != string.Empty)
                        {
                            switch (table.JoinType)
                            {
                                case SQLJoinTypes.Inner:
                                    command.CommandText += " INNER JOIN ";
                                    break;
                                case SQLJoinTypes.LeftOuter:
                                    command.CommandText += " LEFT OUTER JOIN ";
                                    break;
                                case SQLJoinTypes.RightOuter:
                                    command.CommandText += " RIGHT OUTER JOIN ";
                                    break;
                                case SQLJoinTypes.FullOuter:
                                    command.CommandText += " FULL OUTER JOIN ";
                                    break;
                            }
                            
                            if (table.IsFunction)
                            {
                                command.CommandText += LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapIdentifier(table.Tablename);
                                command.CommandText += "(";
                                for (int i = 0; i < table.TableFunctionParameters.Count; i++)
                                {
                                    if (i > 0) { command.CommandText += ", "; }
                                    command.CommandText += ParameterName(table.Tablename + "_functionparameter_" + i.ToString());

                                    command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + i.ToString(), table.TableFunctionParameters[i]));
                                }
                                command.CommandText += ")";
                            }
                            else
                            {
                                command.CommandText += WrapIdentifier(table.Tablename);
                            }

                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + WrapIdentifier(table.TableAlias);
                            }

                            command.CommandText += " ON " + WrapIdentifier(GetTableName(table)) + "." + WrapIdentifier(table.PrimaryKey) + " = " + WrapIdentifier(GetLinkedTableName(table, generator)) + "." + WrapIdentifier(table.LinkingTableField);
                        }
                    }

                    bool firstfilter = true;
                    foreach (Structures.SQLQueryFilter filter in generator.Filters)
                    {
                        // The filter text and parameter names match the aggregate branch exactly.
                        // ParameterizeFunctionQuery depends on the " = " plus parameter-name
                        // layout written here.
                        if (firstfilter) { firstfilter = false; command.CommandText += " WHERE "; } else { command.CommandText += " AND "; }
                        if (filter.FilterType == FilterTypes.List)
                        {
                            command.CommandText += "(";

                            bool firstvalue = true;
                            for (int i = 0; i < filter.AcceptableValues.Count; i++)
                            {
                                if (firstvalue) { firstvalue = false; } else { command.CommandText += " OR "; }
                                command.CommandText += WrapIdentifier(GetFilterTableName(filter, generator)) + "." + WrapIdentifier(filter.FieldName) + " = " + ParameterName(filter.TableName + "_" + filter.FieldName + "_value" + i.ToString());

                                SqlParameter sqlparameter = GetParameter(filter.TableName + "_" + filter.FieldName + "_value" + i.ToString(), filter.AcceptableValues[i]);
                                command.Parameters.Add(sqlparameter);
                            }

                            command.CommandText += ")";
                        }
                        else
                        {
                            command.CommandText += "(" + WrapIdentifier(GetFilterTableName(filter, generator)) + "." + WrapIdentifier(filter.FieldName) + " > " + ParameterName(filter.TableName + "_" + filter.FieldName + "_lowervalue") + " AND " + WrapIdentifier(GetFilterTableName(filter, generator)) + "." + WrapIdentifier(filter.FieldName) + " < " + ParameterName(filter.TableName + "_" + filter.FieldName + "_uppervalue") + ")";
                            SqlParameter sqllowerparameter = GetParameter(filter.TableName + "_" + filter.FieldName + "_lowervalue", filter.LowerValue);
                            SqlParameter sqlupperparameter = GetParameter(filter.TableName + "_" + filter.FieldName + "_uppervalue", filter.UpperValue);
                            command.Parameters.Add(sqllowerparameter);
                            command.Parameters.Add(sqlupperparameter);
                        }
                    }

                    if (generator.SortFields.Count > 0)
                    {
                        command.CommandText += " ORDER BY ";
                        bool firstsortfield = true;

                        foreach (SQLQueryField sortfield in generator.SortFields)
                        {
                            if (firstsortfield) { firstsortfield = false; } else { command.CommandText += ", "; }
                            command.CommandText += WrapIdentifier(GetFieldTableName(sortfield, generator)) + "." + WrapIdentifier(sortfield.FieldName);
                        }
                    }
                }
            }
            else
            {
                // An empty field or table list is rejected before any text is written, so the
                // command is left as it was.
                throw new Obdetec.Cubed.AddIns.AddInSecurityException("The query was invalid.", null, string.Empty);
            }
        }

        #endregion

        #region SQL Auxiliary Functions

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <param name="fieldnames">The fieldnames.</param>
        /// <param name="fieldvalues">The fieldvalues.</param>
        /// <param name="command">The command.</param>
        private void GetParameters(string[] fieldnames, object[] fieldvalues, ref SqlCommand command)
        {
            // Pairs names and values by index up to the shorter array, and leaves out any surplus
            // silently: three names and two values add only two parameters.
            int length = fieldnames.Length;
            if (fieldvalues.Length < fieldnames.Length) { length = fieldvalues.Length; }

            for (int j = 0; j < length; j++)
            {
                command.Parameters.Add(GetParameter(fieldnames[j], fieldvalues[j]));
            }
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <param name="fieldname">The fieldname.</param>
        /// <param name="fieldvalue">The fieldvalue.</param>
        /// <returns></returns>
        private SqlParameter GetParameter(string fieldname, object fieldvalue)
        {
            // Picks the SQL type from the value's runtime type: byte[] becomes VarBinary, string
            // NVarChar, Guid UniqueIdentifier, double Float, short, int and long SmallInt, Int and
            // BigInt, bool Bit, and DateTime DateTime. Anything else, decimal and null included,
            // is declared NVarChar.
            SqlParameter result = new SqlParameter();

            if (fieldvalue is byte[])
            {
                result = new SqlParameter(ParameterName(fieldname), SqlDbType.VarBinary);
            }
            else if (fieldvalue is string)
            {
                result = new SqlParameter(ParameterName(fieldname), SqlDbType.NVarChar);
            }
            else if (fieldvalue is Guid)
            {
                result = new SqlParameter(ParameterName(fieldname), SqlDbType.UniqueIdentifier);
            }
            else if (fieldvalue is double)
            {
                result = new SqlParameter(ParameterName(fieldname), SqlDbType.Float);
            }
            else if (fieldvalue is short)
            {
                result = new SqlParameter(ParameterName(fieldname), SqlDbType.SmallInt);
            }
            else if (fieldvalue is int)
            {
                result = new SqlParameter(ParameterName(fieldname), SqlDbType.Int);
            }
            else if (fieldvalue is long)
            {
                result = new SqlParameter(ParameterName(fieldname), SqlDbType.BigInt);
            }
            else if (fieldvalue is bool)
            {
                result = new SqlParameter(ParameterName(fieldname), SqlDbType.Bit);
            }
            else if (fieldvalue is DateTime)
            {
                result = new SqlParameter(ParameterName(fieldname), SqlDbType.DateTime);
            }
            else
            {
                result = new SqlParameter(ParameterName(fieldname), SqlDbType.NVarChar);
            }
            // The value is stored as given; SqlClient converts it to the declared type when the
            // command runs, so a decimal declared NVarChar is sent as text.
            result.Value = fieldvalue;

            return result;
        }

        /// <summary>
        /// Wraps an identifier in the wrapping characters, doubling any closing wrapping character it contains.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns></returns>
        private string WrapIdentifier(string identifier)
        {
            // Doubling the closing bracket keeps it inside the name, so "Sales]2" becomes
            // "[Sales]]2]" and the name cannot end the bracketed identifier early. A null
            // identifier wraps as "[]".
            return LeftWrappingCharacter + (identifier ?? string.Empty).Replace(RightWrappingCharacter, RightWrappingCharacter + RightWrappingCharacter) + RightWrappingCharacter;
        }

        /// <summary>
        /// Builds a parameter name, replacing characters that are not letters or digits with underscores.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private string ParameterName(string name)
        {
            // "Order Date" becomes "@Order_Date" and "Sales.Region" becomes "@Sales_Region".
            // char.IsLetterOrDigit also accepts letters of other scripts, so those are kept.
            // Distinct inputs can map to the same name, and null gives "@".
            char[] characters = (name ?? string.Empty).ToCharArray();
            for (int i = 0; i < characters.Length; i++)
            {
                if (!char.IsLetterOrDigit(characters[i])) { characters[i] = '_'; }
            }
            return "@" + new string(characters);
        }

        /// <summary>
        /// Turns a query produced by GenerateSQLQuery into text that can stand inside a function
        /// body. It finds each placeholder the generator wrote and substitutes the function's own
        /// parameter or a literal. This works by plain string replacement, so the text rebuilt here
        /// must match GenerateSQLQuery's output character for character. User-function fields and
        /// list filters with at least one value are the parts rewritten.
        /// </summary>
        private string ParameterizeFunctionQuery(string query, string functionname, Structures.SQLQueryGenerator generator, string[] parameternames)
        {
            // first, look for fields and use parameter names if they match
            string result = query;
            foreach (SQLQueryField field in generator.Fields.Where(testfield => testfield.IsUserFunction))
            {
                // Rebuilds the call exactly as the SELECT list holds it, including any alias, so
                // the Replace below can find it.
                string functioninstance = LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapIdentifier(field.UserFunctionName) + "(";
                for (int i = 0; i < field.FunctionParameters.Count; i++)
                {
                    if (i > 0) { functioninstance += ", "; }
                    functioninstance += ParameterName(field.UserFunctionName + "_functionparameter_" + i.ToString());
                }
                // The query names the field only when it has an alias.
                string alias = (field.Alias != null && field.Alias != string.Empty) ? " AS " + WrapIdentifier(field.Alias) : string.Empty;
                functioninstance += ")" + alias;

                string replacewith = LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapIdentifier(field.UserFunctionName) + "(";
                for (int i = 0; i < field.FunctionParameters.Count; i++)
                {
                    if (i > 0) { replacewith += ", "; }
                    // An argument whose text equals one of the function's parameter names passes
                    // straight through, such as "@year". Any other argument is treated as a column
                    // name and wrapped, so "Total" becomes [Total].
                    if (parameternames.Contains(field.FunctionParameters[i].ToString()))
                    {
                        replacewith += field.FunctionParameters[i].ToString();
                    }
                    else
                    {
                        replacewith += WrapIdentifier(field.FunctionParameters[i].ToString());
                    }
                }
                replacewith += ")" + alias;

                // Replace changes every occurrence, so the same call written twice with the same
                // alias is rewritten in one pass.
                result = result.Replace(functioninstance, replacewith);
            }

            // second, just look for filters
            foreach (Structures.SQLQueryFilter filter in generator.Filters.Where(testfilter => testfilter.FilterType == FilterTypes.List && testfilter.AcceptableValues.Count > 0))
            {
                // Each accepted value, under the table's alias as the query names it; the last first, so "_value1" is not taken out of "_value10".
                string filterfield = WrapIdentifier(GetFilterTableName(filter, generator)) + "." + WrapIdentifier(filter.FieldName);
                for (int i = filter.AcceptableValues.Count - 1; i >= 0; i--)
                {
                    string filterinstance = filterfield + " = " + ParameterName(filter.TableName + "_" + filter.FieldName + "_value" + i.ToString());
                    // A value that is no parameter goes in as a quoted literal, as the function body cannot take parameters.
                    string replacewith = filterfield + " = " + (parameternames.Contains(filter.AcceptableValues[i].ToString()) ? filter.AcceptableValues[i].ToString() : "'" + filter.AcceptableValues[i].ToString().Replace("'", "''") + "'");
                    // With parameternames {"@region"} and values {"@region","North"},
                    // [Sales].[Region] = @Sales_Region_value0 becomes [Sales].[Region] = @region,
                    // and the _value1 placeholder becomes [Sales].[Region] = 'North'. A value
                    // O'Brien is written as 'O''Brien'.
                    result = result.Replace(filterinstance, replacewith);
                }
            }
            
            return result;
        }

        #endregion
    }
    #endregion
}
