/*
 * Connects the add-in host to an Oracle database through System.Data.OracleClient and runs schema
 * changes, record writes and queries for it. A semicolon-separated configuration string fills an
 * OracleProperties object, and Open builds the connection from it and starts a single transaction.
 * Every later command joins that transaction until Commit or Rollback ends it and closes the
 * connection, so Open must run first and again after either of those. Most methods first point the
 * session at the UserID schema. Query generator objects become parameterized SELECT text in
 * GenerateSQLQuery, with GetParameter creating the bind variables, and ParameterizeFunctionQuery
 * turns those binds back into literals or argument names when the query becomes a function body.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obdetec.Cubed.AddIns.DatabaseConnectors;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    /// <summary>
    /// The Cubed Plug-In object for database connectivity.
    /// </summary>
    [XmlRoot("Oracle")]
    public class Oracle : CubedDatabaseConnector
    {
        /// <summary>
        /// Connection settings read by Open and, through UserID, by every method that sets the
        /// session schema; replacing the object through Properties affects the next statement or
        /// the next Open.
        /// </summary>
        private OracleProperties _properties;
		
		#region ADO.NET Database object execution privates
        
		/// <summary>
		/// Null until the first Open, and State reports Closed while it is null; Commit and
		/// Rollback close it but keep the reference.
		/// </summary>
		private OracleConnection Connection;
        /// <summary>
        /// Started by Open and passed to every command this class builds, so all statements share
        /// one transaction; without it OracleClient refuses to run commands on a connection that
        /// has a pending local transaction.
        /// </summary>
        private OracleTransaction ManagedTransaction;

        #endregion
		
		#region Constructors

        /// <summary>
        /// Initializes a new instance of the Oracle class.
        /// </summary>
        public Oracle()
        {
            // Assigned before InitialiseProperties runs, so the property object is already
            // non-null during that call.
            this._properties = new OracleProperties();
            
			// No configuration text is passed, and version 1 equals CurrentVersion.
			this.InitialiseProperties(string.Empty, 1);
        }

        /// <summary>
        /// Initializes a new instance of the Oracle class.
        /// </summary>
        /// <param name="configurationxml"></param>
        /// <param name="configurationversion"></param>
        public Oracle(string configurationxml, double configurationversion)
        {
            this._properties = new OracleProperties();
            
			// The caller's version is passed on as given; UpdateConfiguration in this class
			// returns its input unchanged, so no conversion between versions happens here.
			this.InitialiseProperties(configurationxml, configurationversion);
        }

        #endregion

        #region Add-In object control overrides

        /// <summary>
        /// Gets the Add-In's unique ID.
        /// </summary>
        /// <returns>The Add-In's unique ID.</returns>
        [XmlElement("ID")]
        public override Guid ID
        {
            get
            {
                // A new Guid is built on each read, but always from the same text, so comparisons
                // by value see one fixed ID.
                return new Guid("1700b0e4-b97b-4319-9f98-9c536490022c");
            }
        }

        /// <summary>
        /// Gets the Add-In's name.
        /// </summary>
        /// <returns>The Add-In's name.</returns>
        [XmlElement("Name")]
        public override string Name
        {
            get
            {
                // Fixed display name shown to users of the add-in host.
                return "Oracle 9i/10g";
            }
        }

        /// <summary>
        /// Gets the Add-In's description.
        /// </summary>
        /// <returns>The Add-In's description.</returns>
        [XmlElement("Description")]
        public override string Description
        {
            get
            {
                return "Provides access to Oracle 9i or 10g databases.";
            }
        }

        /// <summary>
        /// Gets the Add-In's most up-to-date version.
        /// </summary>
        /// <returns>The Add-In's most up-to-date version.</returns>
        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get
            {
                // The same value the default constructor passes as the configuration version.
                return 1;
            }
        }

        /// <summary>
        /// Gets the Add-In's configuration control.
        /// </summary>
        /// <returns>The Add-In's configuration control.</returns>
        [XmlElement("ConfigurationControl")]
        public override CubedDatabaseConnectorConfiguration ConfigurationControl
        {
            get
            {
                // Each read creates a fresh configuration control, so two reads never return the
                // same instance.
                return new OracleConfiguration();
            }
        }

        /// <summary>
        /// Gets or Sets the Oracle property object.
        /// </summary>
        /// <value></value>
        /// <returns>The Oracle property object.</returns>
        public OracleProperties Properties
        {
            get
            {
                // Returns the live object, so changes a caller makes to it are seen by the next
                // statement or Open without any further call.
                return this._properties;
            }

            set
            {
                // Replaces the whole settings object; a null value makes Open fail with a
                // NullReferenceException, which Open wraps in an ApplicationException.
                this._properties = value;
            }
        }

        /// <summary>
        /// Writes the Add-In's configuration using the
        /// specifed configuration string.
        /// </summary>
        /// <param name="configurationstring"></param>
        /// <returns>Whether or not the write operation was successful.</returns>
        public override bool WriteConfiguration(string configurationstring)
        {
            // A null string throws at the Length check; an empty string returns false and leaves
            // the properties unchanged.
            if (configurationstring.Length > 0)
            {
                // Expected order is ConnectAs;DatabaseInstance;Password;UserID, split on every
                // ';'.
                var arguments = configurationstring.Split(';');
                // Fewer than four parts returns false before anything is assigned, so the
                // properties keep their old values.
                if (arguments.Length >= 4)
                {
                    // Enum.Parse throws when the first part names no ConnectAsType member or
                    // value; since this is the first assignment, such a failure leaves every
                    // property unchanged.
                    this._properties.ConnectAS = (ConnectAsType)Enum.Parse(typeof(ConnectAsType), arguments[0]);
                    this._properties.DatabaseInstance = arguments[1];
                    // A password may hold ';': the parts between the fields before and after it are all its own.
                    this._properties.Password = string.Join(";", arguments, 2, arguments.Length - 3);
                    // The user ID is always the last part, so it cannot hold ';'. Example: five
                    // parts [c, inst, pa, ss, usr] give DatabaseInstance "inst", Password joined
                    // from index 2 with count 5 - 3 = 2 as "pa;ss", and UserID "usr".
                    this._properties.UserID = arguments[arguments.Length - 1];

                    return true;
                }
                
				// Reached when the string has content but fewer than four parts.
				return false;
            }
            
			return false;
        }

       /// <summary>
       /// Checks the current configuration version against the Add-In's versioning information, and upgrades the configuration accordingly.
       /// </summary>
       /// <param name="currentconfiguration"></param>
       /// <param name="configurationversion"></param>
       /// <returns></returns>
       public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
       {
            // Returns the configuration untouched for any version, since CurrentVersion is 1.
            return currentconfiguration;
        }

        #endregion

        #region Database connector overrides

        /// <summary>
        /// Gets the left wrapping character.
        /// </summary>
        /// <returns>Left wrapping character.</returns>
        public override string LeftWrappingCharacter
        {
            get
            {
                // Identifiers in generated SQL are wrapped in double quotes, which makes Oracle
                // keep their case, so a table created as "Orders" must be named with that exact
                // spelling later.
                return "\"";
            }
        }

        /// <summary>
        /// Gets the right wrapping character.
        /// </summary>
        /// <returns>Right wrapping character.</returns>
        public override string RightWrappingCharacter
        {
            get
            {
                // Same character as the left one; CreateFunction maps the caller's wrapping
                // characters onto these two.
                return "\"";
            }
        }

        /// <summary>
        /// Gets the connection state of the data source.
        /// </summary>
        /// <returns>The connection state of the data source.</returns>
        public override ConnectionState State
        {
            get
            {
                // Before the first Open there is no connection object, so Closed is reported
                // instead of throwing.
                if (this.Connection == null)
                {
                    return ConnectionState.Closed;
                }
                
				// After Commit or Rollback this reads Closed, because both close the connection
				// but keep the object.
				return this.Connection.State;
            }
        }

        /// <summary>
        /// Opens connections to the data source.
        /// </summary>
        /// <returns>True or false if function was successful.</returns>
        public override bool Open()
        {
            try
            {
                // The builder composes the connection string, so each setting lands under its
                // proper key without hand concatenation.
                OracleConnectionStringBuilder builder = new OracleConnectionStringBuilder();
                builder.DataSource = this._properties.DatabaseInstance;
                // Login always uses the stored UserID and Password; ConnectAS is not read by this
                // method.
                builder.IntegratedSecurity = false;
                builder.UserID = this._properties.UserID;
                builder.Password = this._properties.Password;

                // Each call creates a new connection object and replaces the field's reference.
                this.Connection = new OracleConnection(builder.ConnectionString);
                this.Connection.Open();
                
				// The transaction begins right after the connection opens, so nothing done through
				// this connector is visible to other sessions until Commit.
				this.ManagedTransaction = this.Connection.BeginTransaction();
                
				return true;
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as an ApplicationException carrying only the message
                // text, so the method returns true or throws, never false.
                throw new ApplicationException("Error opening connection to data source: " + ex.Message);
            }
        }

        /// <summary>
        /// Commits all changes to the data source.
        /// </summary>
        /// <returns>True or false if function was successful.</returns>
        public override bool Commit()
        {
            try
            {
                // Commit must follow Open: before it the transaction field is null, and the
                // NullReferenceException surfaces as an ApplicationException. The connection is
                // closed afterwards, so further work needs another Open.
                this.ManagedTransaction.Commit();
                this.Connection.Close();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error commiting changes to data source: " + ex.Message);
            }
        }

        /// <summary>
        /// Rolls back all changes prior to a commit.
        /// </summary>
        /// <returns>True of false of function was successful.</returns>
        public override bool Rollback()
        {
            try
            {
                // Discards every statement run since Open, then closes the connection; as with
                // Commit, another Open is needed before further work.
                this.ManagedTransaction.Rollback();
                this.Connection.Close();
                
				return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error during rollback: " + ex.Message);
            }
        }

        /// <summary>
        /// Creates a database.
        /// </summary>
        /// <param name="checkifexists"></param>
        /// <returns></returns>
        public override bool CreateDatabase(bool checkifexists)
        {
            try
            {
                // Decides whether CREATE DATABASE runs at the end; it stays false unless the check
                // finds the name.
                var exists = false; 

                if (checkifexists)
                {
                    // The bound name is upper-cased on the server before it is compared with NAME.
                    var query = "SELECT NAME FROM V$DATABASE WHERE NAME = UPPER(:databasename)";

                    var command = new OracleCommand(query, this.Connection, this.ManagedTransaction);
                    // A null instance name is bound as an empty string, which matches no row, so
                    // creation goes ahead.
                    command.Parameters.AddWithValue("databasename", this._properties.DatabaseInstance ?? string.Empty);
                    var adapter = new OracleDataAdapter(command);
                    var dataset = new DataSet();

                    adapter.Fill(dataset);

                    // Any returned row means the database exists and the CREATE step is skipped.
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
                        exists = true;
                    }
                }
                else
                {
                    // Without the check, the database is dropped first so the CREATE below starts
                    // from nothing; a failing drop ends the method with an ApplicationException.
                    var query = "DROP DATABASE \"" + this._properties.DatabaseInstance + "\"";

                    var command = new OracleCommand(query, this.Connection, this.ManagedTransaction);
                    command.ExecuteNonQuery();

                    exists = false;
                }

                if (!exists)
                {
                    var query = "CREATE DATABASE \"" + this._properties.DatabaseInstance + "\" ";
                    // SYS and SYSTEM both get the connection's password.
                    query += "USER SYS IDENTIFIED BY \"" + this._properties.Password + "\" ";
                    query += "USER SYSTEM IDENTIFIED BY \"" + this._properties.Password + "\" ";

                    var command = new OracleCommand(query, this.Connection, this.ManagedTransaction);
                    command.ExecuteNonQuery();
                }

                // True is returned both when the database was created and when the check found it
                // already present.
                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating database: " + ex.Message);
            }
        }

        /// <summary>
        /// Creates a table.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="fieldnames"></param>
        /// <param name="fieldtypes"></param>
        /// <param name="primarykeyfield"></param>
        /// <param name="checkifexists"></param>
        /// <returns></returns>
        public override bool CreateTable(string table, string[] fieldnames, DataCreationTypes[] fieldtypes, string primarykeyfield, bool checkifexists)
        {
            try
            {
                // The schema name is not wrapped in quotes, so Oracle folds it to upper case;
                // unqualified table names in the statements that follow resolve against that
                // schema.
                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                
				useCommand.ExecuteNonQuery();
                
				// Stays false unless the existence check finds the table, in which case nothing is
				// created.
				var exists = false; 

                if (checkifexists)
                {
                    // The name is compared exactly as passed; CREATE below wraps the name in
                    // quotes, so the stored name keeps the caller's case and this lookup matches
                    // it.
                    var selectString = "SELECT TABLE_NAME FROM USER_TABLES WHERE table_name = :tablename";
                    
					var selectCommand = new OracleCommand(selectString, this.Connection, this.ManagedTransaction);
                    // A null table name is bound as an empty string, which finds no table.
                    selectCommand.Parameters.AddWithValue("tablename", table ?? string.Empty);
                    var selectAdapter = new OracleDataAdapter(selectCommand);
                    var selectDataset = new DataSet();

                    selectAdapter.Fill(selectDataset);

                    if (selectDataset.Tables[0].Rows.Count > 0)
                    {
                        exists = true;
                    }
                }
                else
                {
                    // The block swallows ORA-00942 (table or view does not exist) and re-raises
                    // any other error, so dropping a table that is missing does not fail.
                    var dropString = "BEGIN EXECUTE IMMEDIATE 'DROP TABLE \"" + table + "\"'; EXCEPTION WHEN OTHERS THEN IF SQLCODE != -942 THEN RAISE; END IF; END;";
                    
					var dropCommand = new OracleCommand(dropString, this.Connection, this.ManagedTransaction);
                    dropCommand.ExecuteNonQuery();

                    exists = false;
                }

                if (!exists)
                {
                    // Example: fields ["ID", "Amount"] with types [UniqueIdentifier, ValueField]
                    // and key ID give CREATE TABLE "T" ("ID" VARCHAR2(40) NOT NULL, "Amount"
                    // DOUBLE PRECISION NOT NULL, CONSTRAINT PK_T PRIMARY KEY (ID)).
                    var query = "CREATE TABLE \"" + table + "\" (";

                    // fieldtypes is read at the same index as fieldnames, so it must be at least
                    // as long or the indexer throws.
                    for (var index = 0; index < fieldnames.Length; index++)
                    {
                        if (index != 0)
                        {
                            query += ", ";
                        }

                        query += "\"" + fieldnames[index] + "\" ";
                        // Every column is NOT NULL, so InsertRecord must supply a value for each
                        // one.
                        switch (fieldtypes[index])
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                query += "VARCHAR2(40) NOT NULL";
                                break;

                            case DataCreationTypes.ValueField:
                                query += "DOUBLE PRECISION NOT NULL";
                                break;

                            case DataCreationTypes.StringField:
                                query += "VARCHAR2(1000) NOT NULL";
                                break;

                            case DataCreationTypes.Binary:
                                query += "BLOB NOT NULL";
                                break;

                            case DataCreationTypes.NumberField:
                                query += "NUMBER(19) NOT NULL";
                                break;

                            case DataCreationTypes.YesNoField:
                                query += "SMALLINT NOT NULL";
                                break;

                            case DataCreationTypes.DateTimeField:
                                query += "DATE NOT NULL";
                                break;

                            case DataCreationTypes.LargeStringField:
                                query += "CLOB NOT NULL";
                                break;

                            // A type with no case appends nothing, leaving that column without a
                            // data type in the statement.
                            default:
                                break;
                        }
                    }

                    // Neither the constraint name nor the key column is wrapped in quotes, so
                    // Oracle folds both to upper case.
                    query += ", CONSTRAINT PK_" + table + " PRIMARY KEY (" + primarykeyfield + ")";
                    query += ")";

                    var command = new OracleCommand(query, this.Connection, this.ManagedTransaction);
                    command.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating table: " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes a table.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public override bool DeleteTable(string table)
        {
            try
            {
                // Sets the schema so the unqualified table name below resolves under UserID.
                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;

                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                useCommand.ExecuteNonQuery();

                // A plain DROP with no existence check, so a missing table raises an error that
                // surfaces as an ApplicationException.
                var dropString = "DROP TABLE \"" + table + "\"";

                var dropCommand = new OracleCommand(dropString, this.Connection, this.ManagedTransaction);
                dropCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing table: " + ex.Message);
            }
        }

        /// <summary>
        /// Creates a function.
        /// </summary>
        /// <param name="function"></param>
        /// <param name="functiontype"></param>
        /// <param name="parameternames"></param>
        /// <param name="parametertypes"></param>
        /// <param name="code"></param>
        /// <param name="leftwrappingcharacter"></param>
        /// <param name="rightwrappingcharacter"></param>
        /// <param name="tablegenerator"></param>
        /// <param name="returntype"></param>
        /// <param name="checkifexists"></param>
        /// <returns></returns>
        public override bool CreateFunction(string function, SQLFunctionTypes functiontype, string[] parameternames, DataCreationTypes[] parametertypes, string code, string leftwrappingcharacter, string rightwrappingcharacter, SQLQueryGenerator tablegenerator, DataCreationTypes returntype, bool checkifexists)
        {
            try
            {
                // Sets the schema under which the function is looked up, dropped and created.
                var usequery = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var usecommand = new OracleCommand(usequery, this.Connection, this.ManagedTransaction);
                
				usecommand.ExecuteNonQuery();
                
				var exists = false; 

                if (checkifexists)
                {
                    // Any row found leaves exists true and the function is neither dropped nor
                    // created.
                    var selectquery = "SELECT FUNCTION_NAME FROM USER_FUNCTIONS WHERE function_name = :functionname";
                    
					var selectcommand = new OracleCommand(selectquery, this.Connection, this.ManagedTransaction);
                    // A null function name is bound as an empty string and matches no row.
                    selectcommand.Parameters.AddWithValue("functionname", function ?? string.Empty);
                    var selectAdapter = new OracleDataAdapter(selectcommand);
                    var selectDataset = new DataSet();

                    selectAdapter.Fill(selectDataset);

                    if (selectDataset.Tables[0].Rows.Count > 0)
                    {
                        exists = true;
                    }
                }
                else
                {
                    // Without the check the same lookup runs, but a match is dropped so the CREATE
                    // below replaces it.
                    var selectquery = "SELECT FUNCTION_NAME FROM USER_FUNCTIONS WHERE function_name = :functionname";
                    
					var selectcommand = new OracleCommand(selectquery, this.Connection, this.ManagedTransaction);
                    selectcommand.Parameters.AddWithValue("functionname", function ?? string.Empty);
                    var selectAdapter = new OracleDataAdapter(selectcommand);
                    var selectDataset = new DataSet();

                    selectAdapter.Fill(selectDataset);

                    if (selectDataset.Tables[0].Rows.Count > 0)
                    {
                        exists = true;
                        var dropquery = "DROP FUNCTION \"" + function + "\"";

                        var dropcommand = new OracleCommand(dropquery, this.Connection, this.ManagedTransaction);
                        dropcommand.ExecuteNonQuery();

                        // The flag returns to false after the drop, so creation proceeds just as
                        // it does when nothing was found.
                        exists = false;
                    }
                }

                if (!exists)
                {
                    // The function name is wrapped in quotes, keeping its case; parameter names
                    // below are written bare.
                    var query = "CREATE FUNCTION \"" + function + "\" (";

                    // parametertypes is read at the same index as parameternames and must be at
                    // least as long.
                    for (var index = 0; index < parameternames.Length; index++)
                    {
                        if (index > 0)
                        {
                            query += ", ";
                        }

                        // Written exactly as given; ParameterizeFunctionQuery compares generator
                        // values against these same names to decide what becomes an argument
                        // reference.
                        query += parameternames[index] + " ";
                        // The parameter type mapping differs from CreateTable's column mapping:
                        // NumberField becomes LONG, LargeStringField VARCHAR2(8000), and
                        // ValueField DOUBLE.
                        switch (parametertypes[index])
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                query += "VARCHAR2(40)";
                                break;

                            case DataCreationTypes.ValueField:
                                query += "DOUBLE";
                                break;

                            case DataCreationTypes.StringField:
                                query += "VARCHAR2(1000)";
                                break;

                            case DataCreationTypes.Binary:
                                query += "BLOB";
                                break;

                            case DataCreationTypes.NumberField:
                                query += "LONG";
                                break;

                            case DataCreationTypes.YesNoField:
                                query += "SMALLINT";
                                break;

                            case DataCreationTypes.DateTimeField:
                                query += "DATE";
                                break;

                            case DataCreationTypes.LargeStringField:
                                query += "VARCHAR2(8000)";
                                break;

                            // A type with no case appends nothing, leaving that parameter without
                            // a type.
                            default:
                                break;
                        }
                    }

                    query += ") ";

                    // Only the InlineTable and Scalar types add a return clause and body; any
                    // other type ends the statement after the parameter list.
                    if (functiontype == SQLFunctionTypes.InlineTable)
                    {
                        query += "RETURNS TABLE AS RETURN (";

                        // Caller code takes precedence over the generator; a null code compares
                        // unequal to the empty string and then throws in Replace, which surfaces
                        // as an ApplicationException.
                        if (code != string.Empty)
                        {
                            // The caller's wrapping characters are swapped for double quotes, so
                            // code written as [Amount] with "[" and "]" becomes "Amount";
                            // String.Replace throws if either wrapping argument is empty.
                            query += code.Replace(leftwrappingcharacter, this.LeftWrappingCharacter).Replace(rightwrappingcharacter, this.RightWrappingCharacter);
                        }
                        else if (tablegenerator != null && tablegenerator.Tables.Count > 0 && tablegenerator.Fields.Count > 0)
                        {
                            // This command only collects the generated text; its bind parameters
                            // are discarded, because ParameterizeFunctionQuery writes the values
                            // straight into the text.
                            var generatorCommand = new OracleCommand();
                            this.GenerateSQLQuery(tablegenerator, ref generatorCommand);
                            query += this.ParameterizeFunctionQuery(generatorCommand.CommandText, function, tablegenerator, parameternames);
                        }

                        query += ")";
                    }
                    else if (functiontype == SQLFunctionTypes.Scalar)
                    {
                        query += "RETURNS ";
                        // This switch has no default, so a return type with no case leaves nothing
                        // between RETURNS and AS.
                        switch (returntype)
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                query += "VARCHAR2(40)";
                                break;

                            case DataCreationTypes.ValueField:
                                query += "DOUBLE";
                                break;

                            case DataCreationTypes.StringField:
                                query += "VARCHAR2(1000)";
                                break;

                            case DataCreationTypes.Binary:
                                query += "BLOB";
                                break;

                            case DataCreationTypes.NumberField:
                                query += "LONG";
                                break;

                            case DataCreationTypes.YesNoField:
                                query += "SMALLINT";
                                break;

                            case DataCreationTypes.DateTimeField:
                                query += "DATE";
                                break;

                            case DataCreationTypes.LargeStringField:
                                query += "VARCHAR2(8000)";
                                break;
                        }

                        query += " AS BEGIN";

                        if (code != string.Empty)
                        {
                            // The same wrapping-character swap as for inline table functions.
                            query += code.Replace(leftwrappingcharacter, this.LeftWrappingCharacter).Replace(rightwrappingcharacter, this.RightWrappingCharacter);
                        }
                        else if (tablegenerator != null && tablegenerator.Tables.Count > 0 && tablegenerator.Fields.Count > 0)
                        {
                            var generatorCommand = new OracleCommand();
                            this.GenerateSQLQuery(tablegenerator, ref generatorCommand);
                            // For scalar functions the generated query is wrapped in RETURN ( ...
                            // ).
                            query += " RETURN (" + this.ParameterizeFunctionQuery(generatorCommand.CommandText, function, tablegenerator, parameternames) + ")";
                        }

                        query += " END";
                    }

                    // The whole CREATE statement runs inside the managed transaction.
                    var command = new OracleCommand(query, this.Connection, this.ManagedTransaction);
                    command.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating function: " + ex.Message);
            }
        }

       /// <summary>
       /// Deletes a function.
       /// </summary>
       /// <param name="function"></param>
       /// <returns></returns>
       public override bool DeleteFunction(string function)
       {
            try
            {
                // Sets the schema so the function name below resolves under UserID.
                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                useCommand.ExecuteNonQuery();

                // No existence check, so dropping a missing function surfaces as an
                // ApplicationException.
                var dropString = "DROP FUNCTION \"" + function + "\"";
                OracleCommand dropCommand = new OracleCommand(dropString, this.Connection, this.ManagedTransaction);
                
				dropCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing function: " + ex.Message);
            }
        }

        /// <summary>
        /// Gets a list of database table names.
        /// </summary>
        /// <returns></returns>
        public override List<string> DatabaseTables()
        {
            return new List<string>();
        }

        /// <summary>
        /// Gets a list of database table fieldnames.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public override List<string> DatabaseTableFields(string table)
        {
            return new List<string>();
        }

        /// <summary>
        /// Inserts a record.
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="fieldnames"></param>
        /// <param name="fieldvalues"></param>
        /// <param name="fieldtypes"></param>
        /// <param name="keyfield"></param>
        /// <param name="checkifexists"></param>
        /// <returns></returns>
        public override bool InsertRecord(string tablename, string[] fieldnames, object[] fieldvalues, DataCreationTypes[] fieldtypes, string keyfield, bool checkifexists)
        {
            try
            {
                // Unqualified table names in the select, delete, insert and update statements
                // resolve under UserID's schema.
                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                useCommand.ExecuteNonQuery();
                
				var exists = false; 

                // With the check, an existing key value leads to an UPDATE and a missing one to an
                // INSERT; without it, any row with that key is deleted and a fresh one inserted.
                if (checkifexists)
                {
                    var selectString = "SELECT * FROM \"" + tablename + "\" WHERE (";
                    OracleParameter selectParameter = new OracleParameter();

                    for (var index = 0; index < fieldnames.Length; index++)
                    {
                        // Field names are matched to keyfield regardless of case, and the matching
                        // value becomes the lookup parameter.
                        if (fieldnames[index].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            // The bind name is the field name with spaces turned into underscores,
                            // which is the same change GetParameter makes, so text and parameter
                            // agree; for example "Order Id" gives :Order_Id.
                            selectString += "\"" + keyfield + "\" = :" + fieldnames[index].Replace(' ', '_');
                            selectParameter = this.GetParameter(fieldnames[index], fieldvalues[index]);
                        }
                    }

                    selectString += ")";
                    var selectCommand = new OracleCommand(selectString, this.Connection, this.ManagedTransaction);
                    // Only the key's parameter is bound; the other values are not part of this
                    // lookup.
                    selectCommand.Parameters.Add(selectParameter);
                    
					var selectAdapter = new OracleDataAdapter(selectCommand);
                    var selectDataset = new DataSet();

                    selectAdapter.Fill(selectDataset);

                    // Any returned row means the key already exists, so the update branch runs
                    // instead of the insert.
                    if (selectDataset.Tables[0].Rows.Count > 0)
                    {
                        exists = true;
                    }
                }
                else
                {
                    // Deleting first lets the insert below replace an existing row with the same
                    // key instead of colliding with it.
                    var deleteString = "DELETE FROM \"" + tablename + "\" WHERE (";
                    var deleteParameter = new OracleParameter();

                    for (var index = 0; index < fieldnames.Length; index++)
                    {
                        if (fieldnames[index].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            deleteString += "\"" + keyfield + "\" = :" + fieldnames[index].Replace(' ', '_');
                            deleteParameter = this.GetParameter(fieldnames[index], fieldvalues[index]);
                        }
                    }

                    deleteString += ")";
                    var deleteCommand = new OracleCommand(deleteString, this.Connection, this.ManagedTransaction);
                    deleteCommand.Parameters.Add(deleteParameter);
                    deleteCommand.ExecuteNonQuery();

                    exists = false;
                }

                if (!exists)
                {
                    // Columns and bind names follow fieldnames in the same order. Example: ["ID",
                    // "Name"] gives INSERT INTO "T" ("ID", "Name") VALUES (:ID, :Name).
                    var insertString = "INSERT INTO \"" + tablename + "\" (";

                    for (var index = 0; index < fieldnames.Length; index++)
                    {
                        if (index != 0)
                        {
                            insertString += ", ";
                        }

                        insertString += "\"" + fieldnames[index] + "\"";
                    }

                    insertString += ") VALUES (";
                    for (var index = 0; index < fieldnames.Length; index++)
                    {
                        if (index != 0)
                        {
                            insertString += ", ";
                        }

                        insertString += ":" + fieldnames[index].Replace(' ', '_');
                    }

                    insertString += ")";

                    var insertCommand = new OracleCommand(insertString, this.Connection, this.ManagedTransaction);
                    // Binds one parameter per field, up to the shorter of the name and value
                    // arrays.
                    this.GetParameters(fieldnames, fieldvalues, ref insertCommand);
                    insertCommand.ExecuteNonQuery();
                }
                else
                {
                    // Every field is set, the key included, to its own bind name.
                    var updateString = "UPDATE \"" + tablename + "\" SET ";

                    for (var index = 0; index < fieldnames.Length; index++)
                    {
                        if (index != 0)
                        {
                            updateString += ", ";
                        }

                        updateString += "\"" + fieldnames[index] + "\" = :" + fieldnames[index].Replace(' ', '_');
                    }

                    // The key's bind name appears in both the SET list and the WHERE clause, and
                    // GetParameters adds one parameter under that name.
                    updateString += " WHERE (";
                    for (var index = 0; index < fieldnames.Length; index++)
                    {
                        if (fieldnames[index].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            updateString += "\"" + keyfield + "\" = :" + fieldnames[index].Replace(' ', '_');
                        }
                    }

                    updateString += ")";

                    var updateCommand = new OracleCommand(updateString, this.Connection, this.ManagedTransaction);
                    this.GetParameters(fieldnames, fieldvalues, ref updateCommand);
                    updateCommand.ExecuteNonQuery();
                }

                // True is returned for both the insert and the update path.
                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error inserting or updating record: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects records.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override DataSet SelectRecords(string query)
        {
            try
            {
                var set = new DataSet();

                // Sets the schema so unqualified names in the caller's query resolve under UserID.
                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                useCommand.ExecuteNonQuery();

                // The caller's text runs as given, inside the managed transaction.
                var executeCommand = new OracleCommand(query, this.Connection, this.ManagedTransaction);
                var adapter = new OracleDataAdapter(executeCommand);
                // Fill adds one table to the set for each result set the query returns.
                adapter.Fill(set);

                return set;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes a record.
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="filterfieldnames"></param>
        /// <param name="filterfieldvalues"></param>
        /// <returns></returns>
        public override bool DeleteRecord(string tablename, string[] filterfieldnames, object[] filterfieldvalues)
        {
            try
            {
                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                useCommand.ExecuteNonQuery();

                // Conditions on the filter fields are joined with AND, so only rows that match
                // every pair are deleted.
                var deleteString = "DELETE FROM \"" + tablename + "\" WHERE (";

                for (var index = 0; index < filterfieldnames.Length; index++)
                {
                    if (index != 0)
                    {
                        deleteString += " AND ";
                    }

                    // Filter column names are not wrapped in quotes here, so Oracle folds them to
                    // upper case. Example: ["ID", "Year"] gives DELETE FROM "T" WHERE (ID = :ID
                    // AND Year = :Year). An empty filter array leaves WHERE (), which the database
                    // rejects.
                    deleteString += filterfieldnames[index] + " = :" + filterfieldnames[index].Replace(' ', '_');
                }

                deleteString += ")";

                var deleteCommand = new OracleCommand(deleteString, this.Connection, this.ManagedTransaction);
                this.GetParameters(filterfieldnames, filterfieldvalues, ref deleteCommand);
                deleteCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing record(s): " + ex.Message);
            }
        }

        /// <summary>
        /// Selects records.
        /// </summary>
        /// <param name="generator"></param>
        /// <returns></returns>
        public override DataSet SelectRecords(SQLQueryGenerator generator)
        {
            try
            {
                var set = new DataSet();

                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                useCommand.ExecuteNonQuery();

                // Created with empty text; GenerateSQLQuery fills in both the text and the bind
                // parameters.
                var executeCommand = new OracleCommand(string.Empty, this.Connection, this.ManagedTransaction);
                // An invalid generator makes GenerateSQLQuery throw AddInSecurityException, which
                // reaches the caller wrapped in an ApplicationException.
                this.GenerateSQLQuery(generator, ref executeCommand);

                var adapter = new OracleDataAdapter(executeCommand);
                adapter.Fill(set);

                return set;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects a reader.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override IDataReader SelectReader(string query)
        {
            try
            {
                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                useCommand.ExecuteNonQuery();

                var executeCommand = new OracleCommand(query, this.Connection, this.ManagedTransaction);
                
				// The reader is returned open over the shared connection, and the caller owns
				// closing it.
				return executeCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        ///  Selects a reader.
        /// </summary>
        /// <param name="generator"></param>
        /// <returns></returns>
        public override IDataReader SelectReader(SQLQueryGenerator generator)
        {
            try
            {
                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                useCommand.ExecuteNonQuery();

                // Text and parameters both come from GenerateSQLQuery, as in the generator
                // overload of SelectRecords.
                var executeCommand = new OracleCommand(string.Empty, this.Connection, this.ManagedTransaction);
                this.GenerateSQLQuery(generator, ref executeCommand);
                
				return executeCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects an adapter.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override IDataAdapter SelectAdapter(string query)
        {
            try
            {
                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                useCommand.ExecuteNonQuery();

                var executeCommand = new OracleCommand(query, this.Connection, this.ManagedTransaction);
                var adapter = new OracleDataAdapter(executeCommand);

                // Creating the builder attaches it to the adapter, so the adapter can later
                // generate insert, update and delete commands from this select; the local variable
                // itself is never read again.
                var builder = new OracleCommandBuilder(adapter);

                return adapter;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects an adapter.
        /// </summary>
        /// <param name="generator"></param>
        /// <returns></returns>
        public override IDataAdapter SelectAdapter(SQLQueryGenerator generator)
        {
            try
            {
                var useString = "ALTER SESSION SET CURRENT_SCHEMA = " + this._properties.UserID;
                var useCommand = new OracleCommand(useString, this.Connection, this.ManagedTransaction);
                useCommand.ExecuteNonQuery();

                var executeCommand = new OracleCommand(string.Empty, this.Connection, this.ManagedTransaction);
                GenerateSQLQuery(generator, ref executeCommand);

                var adapter = new OracleDataAdapter(executeCommand);

                // As in the string overload, the builder attaches itself to the adapter so the
                // adapter can write changes back.
                var builder = new OracleCommandBuilder(adapter);

                return adapter;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Gets a field's table name.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="generator"></param>
        /// <returns></returns>
        private string GetFieldTableName(SQLQueryField field, SQLQueryGenerator generator)
        {
            // Matches the field's table to a generator table regardless of case; the first match
            // wins. Example: field table "orders" with generator table "Orders" aliased "o"
            // returns "o".
            var table = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == field.Tablename.ToUpper());
            
			if (table == null)
            {
                // A field whose table is not among the generator's tables keeps its own table
                // name.
                return field.Tablename;
            }
            
			if (table.TableAlias != null && table.TableAlias != string.Empty)
            {
                return table.TableAlias;
            }
            
			// With no alias, the generator's spelling of the name is returned, not the field's.
			return table.Tablename;
        }

        /// <summary>
        /// Gets a filter's table name.
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="generator"></param>
        /// <returns></returns>
        private string GetFilterTableName(SQLQueryFilter filter, SQLQueryGenerator generator)
        {
            // Same lookup as GetFieldTableName, keyed on the filter's table name.
            var table = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == filter.TableName.ToUpper());
            
			if (table == null)
            {
                return filter.TableName;
            }
            
			if (table.TableAlias != null && table.TableAlias != string.Empty)
            {
                return table.TableAlias;
            }
            
			return table.Tablename;
        }

        /// <summary>
        /// Gets a linked table's name.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="generator"></param>
        /// <returns></returns>
        private string GetLinkedTableName(SQLQueryTable table, SQLQueryGenerator generator)
        {
            // Resolves the table a join links to, so the ON clause uses its alias when it has one.
            var linktable = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == table.LinkingTable.ToUpper());
            
			if (linktable == null)
            {
                return table.LinkingTable;
            }
            
			if (linktable.TableAlias != null && linktable.TableAlias != string.Empty)
            {
                return linktable.TableAlias;
            }
            
			return linktable.Tablename;
        }

        /// <summary>
        /// Gets a table name.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private string GetTableName(SQLQueryTable table)
        {
            // No lookup is needed here because the table object itself carries the alias.
            if (table.TableAlias != null && table.TableAlias != string.Empty)
            {
                return table.TableAlias;
            }
            
			return table.Tablename;
        }

        /// <summary>
        /// Generates a query from an SQL query generator object.
        /// </summary>
        /// <param name="generator"></param>
        /// <param name="command"></param>
        public void GenerateSQLQuery(SQLQueryGenerator generator, ref OracleCommand command)
        {
            // At least one field and one table are required; otherwise AddInSecurityException is
            // thrown and no text is written.
            if (generator.Fields.Count > 0 && generator.Tables.Count > 0)
            {
                // In aggregate mode, fields whose Function is not GROUP are wrapped in that
                // function, and GROUP fields are selected plainly and repeated in GROUP BY;
                // UniqueValues is not read in this branch.
                if (generator.Aggregate)
                {
                    command.CommandText = "SELECT ";

                    var first = true;

                    foreach (var field in generator.Fields)
                    {
                        if (field.IsUserFunction)
                        {
                            if (first)
                            {
                                first = false;
                            }
                            else
                            {
                                command.CommandText += ", ";
                            }

                            // Example: a user function "Calc Tax" with two parameters renders
                            // "dbo"."Calc Tax"(:Calc_Tax_functionparameter_0,
                            // :Calc_Tax_functionparameter_1); ParameterizeFunctionQuery searches
                            // for exactly this text.
                            command.CommandText += this.LeftWrappingCharacter + "dbo" + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + field.UserFunctionName + this.RightWrappingCharacter + "(";

                            for (var index = 0; index < field.FunctionParameters.Count; index++)
                            {
                                if (index > 0)
                                {
                                    command.CommandText += ", ";
                                }

                                command.CommandText += ":" + field.UserFunctionName.Replace(' ', '_') + "_functionparameter_" + index.ToString();
                                // The parameter name keeps its spaces, and GetParameter turns them
                                // into underscores so it matches the bind in the text.
                                command.Parameters.Add(this.GetParameter(field.UserFunctionName + "_functionparameter_" + index.ToString(), field.FunctionParameters[index]));
                            }

                            command.CommandText += ")";

                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + this.LeftWrappingCharacter + field.Alias + this.RightWrappingCharacter;
                            }
                        }
                        else if (field.Function != SQLFieldFunctionTypes.GROUP)
                        {
                            if (first)
                            {
                                first = false;
                            }
                            else
                            {
                                command.CommandText += ",";
                            }

                            // The enum member's name, upper-cased, becomes the SQL function
                            // applied to the column, so members must be named after aggregates the
                            // database accepts.
                            command.CommandText += field.Function.ToString().ToUpper() + "(" + this.LeftWrappingCharacter + this.GetFieldTableName(field, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + field.FieldName + this.RightWrappingCharacter + ")";

                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + this.LeftWrappingCharacter + field.Alias + this.RightWrappingCharacter;
                            }
                        }
                        else
                        {
                            if (first)
                            {
                                first = false;
                            }
                            else
                            {
                                command.CommandText += ",";
                            }

                            command.CommandText += this.LeftWrappingCharacter + this.GetFieldTableName(field, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + field.FieldName + this.RightWrappingCharacter;

                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + this.LeftWrappingCharacter + field.Alias + this.RightWrappingCharacter;
                            }
                        }
                    }

                    // The first table without a linking table becomes the FROM source; the loop
                    // stops there, so later unlinked tables are left out.
                    string first_tablename = string.Empty;

                    foreach (var table in generator.Tables)
                    {
                        if (table.LinkingTable == null || table.LinkingTable == string.Empty)
                        {
                            if (table.IsFunction)
                            {
                                first_tablename = table.Tablename;

                                command.CommandText += " FROM " + this.LeftWrappingCharacter + "dbo" + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + table.Tablename + this.RightWrappingCharacter;
                                command.CommandText += "(";
                                for (var index = 0; index < table.TableFunctionParameters.Count; index++)
                                {
                                    if (index > 0)
                                    {
                                        command.CommandText += ", ";
                                    }

                                    command.CommandText += ":" + table.Tablename.Replace(' ', '_') + "_functionparameter_" + index.ToString();
                                    command.Parameters.Add(this.GetParameter(table.Tablename + "_functionparameter_" + index.ToString(), table.TableFunctionParameters[index]));
                                }

                                command.CommandText += ")";
                            }
                            else
                            {
                                first_tablename = table.Tablename;

                                command.CommandText += " FROM " + this.LeftWrappingCharacter + table.Tablename + this.RightWrappingCharacter;
                            }

                            // An alias is written only when it differs from the table name.
                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + this.LeftWrappingCharacter + table.TableAlias + this.RightWrappingCharacter;
                            }

                            break;
                        }
                    }

                    // No table without a linking table means there is no FROM source, and the
                    // query cannot be built.
                    if (first_tablename == string.Empty)
                    {
                        throw new AddInSecurityException("Error generating query: no primary table was found.", null, string.Empty);
                    }

                    foreach (var table in generator.Tables)
                    {
                        // Joins only tables other than the base one that have a linking table, a
                        // linking field and a primary key; any other table is skipped. The name
                        // comparison ignores case.
                        if ((table.Tablename.ToUpper() != first_tablename.ToUpper()) && (table.LinkingTable != null && table.LinkingTable != string.Empty) && (table.LinkingTableField != null && table.LinkingTableField != string.Empty) && (table.PrimaryKey != null && table.PrimaryKey != string.Empty))
                        {
                            // A join type with no case appends no join keyword.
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
                                command.CommandText += this.LeftWrappingCharacter + "dbo" + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + table.Tablename + this.RightWrappingCharacter;
                                command.CommandText += "(";
                                for (var index = 0; index < table.TableFunctionParameters.Count; index++)
                                {
                                    if (index > 0)
                                    {
                                        command.CommandText += ", ";
                                    }

                                    command.CommandText += ":" + table.Tablename.Replace(' ', '_') + "_functionparameter_" + index.ToString();
                                    command.Parameters.Add(this.GetParameter(table.Tablename + "_functionparameter_" + index.ToString(), table.TableFunctionParameters[index]));
                                }

                                command.CommandText += ")";
                            }
                            else
                            {
                                command.CommandText += this.LeftWrappingCharacter + table.Tablename + this.RightWrappingCharacter;
                            }

                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + this.LeftWrappingCharacter + table.TableAlias + this.RightWrappingCharacter;
                            }

                            // Example: table "Lines" aliased "l" with primary key "OrderID",
                            // linked to "Orders" aliased "o" through field "ID", gives ON
                            // "l"."OrderID" = "o"."ID".
                            command.CommandText += " ON " + this.LeftWrappingCharacter + this.GetTableName(table) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + table.PrimaryKey + this.RightWrappingCharacter + " = " + this.LeftWrappingCharacter + this.GetLinkedTableName(table, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + table.LinkingTableField + this.RightWrappingCharacter;
                        }
                    }

                    first = true;

                    // Filters are joined with AND, and the first one adds the WHERE keyword.
                    foreach (var filter in generator.Filters)
                    {
                        if (first)
                        {
                            first = false;

                            command.CommandText += " WHERE ";
                        }
                        else
                        {
                            command.CommandText += " AND ";
                        }

                        // A list filter accepts any of its values, so each value becomes one
                        // equality and the equalities are joined with OR.
                        if (filter.FilterType == FilterTypes.List)
                        {
                            command.CommandText += "(";

                            var innerfirst = true;

                            for (var index = 0; index < filter.AcceptableValues.Count; index++)
                            {
                                if (innerfirst)
                                {
                                    innerfirst = false;
                                }
                                else
                                {
                                    command.CommandText += " OR ";
                                }

                                // Example: table "Sales", field "Region", values ["N", "S"] give
                                // ("Sales"."Region" = :Sales_Region_value0 OR "Sales"."Region" =
                                // :Sales_Region_value1).
                                command.CommandText += this.LeftWrappingCharacter + this.GetFilterTableName(filter, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + filter.FieldName + this.RightWrappingCharacter + " = :" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_value" + index.ToString();

                                var parameter = this.GetParameter(filter.TableName + "_" + filter.FieldName + "_value" + index.ToString(), filter.AcceptableValues[index]);
                                command.Parameters.Add(parameter);
                            }

                            command.CommandText += ")";
                        }
                        else
                        {
                            // Both range bounds are exclusive: a value equal to LowerValue or
                            // UpperValue is not returned.
                            command.CommandText += "(" + this.LeftWrappingCharacter + this.GetFilterTableName(filter, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + filter.FieldName + this.RightWrappingCharacter + " > :" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_lowervalue AND " + this.LeftWrappingCharacter + this.GetFilterTableName(filter, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + filter.FieldName + this.RightWrappingCharacter + " < :" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_uppervalue)";

                            var lowerparameter = this.GetParameter(filter.TableName + "_" + filter.FieldName + "_lowervalue", filter.LowerValue);
                            var upperparameter = this.GetParameter(filter.TableName + "_" + filter.FieldName + "_uppervalue", filter.UpperValue);

                            command.Parameters.Add(lowerparameter);
                            command.Parameters.Add(upperparameter);
                        }
                    }

                    // GROUP BY lists the GROUP fields in field order, resolved to table aliases
                    // the same way as in the SELECT list.
                    var groupfirst = true;

                    foreach (var field in generator.Fields)
                    {
                        if (field.Function == SQLFieldFunctionTypes.GROUP)
                        {
                            if (groupfirst)
                            {
                                groupfirst = false;

                                command.CommandText += " GROUP BY ";
                            }
                            else
                            {
                                command.CommandText += ", ";
                            }

                            command.CommandText += this.LeftWrappingCharacter + this.GetFieldTableName(field, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + field.FieldName + this.RightWrappingCharacter;
                        }
                    }

                    // Sort fields carry no direction, so Oracle sorts each one ascending.
                    if (generator.SortFields.Count > 0)
                    {
                        command.CommandText += " ORDER BY ";

                        var sortfirst = true;

                        foreach (var sortfield in generator.SortFields)
                        {
                            if (sortfirst)
                            {
                                sortfirst = false;
                            }
                            else
                            {
                                command.CommandText += ", ";
                            }

                            command.CommandText += this.LeftWrappingCharacter + this.GetFieldTableName(sortfield, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + sortfield.FieldName + this.RightWrappingCharacter;
                        }
                    }
                }
                else
                {
                    // Without aggregation every field is selected plainly, and UniqueValues adds
                    // DISTINCT; the FROM, join, filter and sort steps below produce the same text
                    // as in the aggregate branch.
                    command.CommandText = "SELECT ";

                    if (generator.UniqueValues)
                    {
                        command.CommandText += "DISTINCT ";
                    }

                    var first = true;

                    foreach (var field in generator.Fields)
                    {
                        // User function calls are written in the same form as in the aggregate
                        // branch, which ParameterizeFunctionQuery depends on.
                        if (field.IsUserFunction)
                        {
                            if (first)
                            {
                                first = false;
                            }
                            else
                            {
                                command.CommandText += ", ";
                            }

                            command.CommandText += this.LeftWrappingCharacter + "dbo" + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + field.UserFunctionName + this.RightWrappingCharacter + "(";

                            for (var index = 0; index < field.FunctionParameters.Count; index++)
                            {
                                if (index > 0)
                                {
                                    command.CommandText += ", ";
                                }

                                command.CommandText += ":" + field.UserFunctionName.Replace(' ', '_') + "_functionparameter_" + index.ToString();
                                command.Parameters.Add(this.GetParameter(field.UserFunctionName + "_functionparameter_" + index.ToString(), field.FunctionParameters[index]));
                            }

                            command.CommandText += ")";

                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + this.LeftWrappingCharacter + field.Alias + this.RightWrappingCharacter;
                            }
                        }
                        else
                        {
                            if (first)
                            {
                                first = false;
                            }
                            else
                            {
                                command.CommandText += ",";
                            }

                            // Fields are selected as table.column, with the table resolved to its
                            // alias through GetFieldTableName.
                            command.CommandText += this.LeftWrappingCharacter + this.GetFieldTableName(field, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + field.FieldName + this.RightWrappingCharacter;

                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + this.LeftWrappingCharacter + field.Alias + this.RightWrappingCharacter;
                            }
                        }
                    }

                    string first_tablename = string.Empty;

                    foreach (var table in generator.Tables)
                    {
                        // As in the aggregate branch, only the first table without a linking table
                        // becomes the FROM source.
                        if (table.LinkingTable == null || table.LinkingTable == string.Empty)
                        {
                            if (table.IsFunction)
                            {
                                first_tablename = table.Tablename;

                                command.CommandText += " FROM " + this.LeftWrappingCharacter + "dbo" + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + table.Tablename + this.RightWrappingCharacter;
                                command.CommandText += "(";
                                for (var index = 0; index < table.TableFunctionParameters.Count; index++)
                                {
                                    if (index > 0)
                                    {
                                        command.CommandText += ", ";
                                    }

                                    command.CommandText += ":" + table.Tablename.Replace(' ', '_') + "_functionparameter_" + index.ToString();
                                    command.Parameters.Add(this.GetParameter(table.Tablename + "_functionparameter_" + index.ToString(), table.TableFunctionParameters[index]));
                                }

                                command.CommandText += ")";
                            }
                            else
                            {
                                first_tablename = table.Tablename;

                                command.CommandText += " FROM " + this.LeftWrappingCharacter + table.Tablename + this.RightWrappingCharacter;
                            }

                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + this.LeftWrappingCharacter + table.TableAlias + this.RightWrappingCharacter;
                            }

                            break;
                        }
                    }

                    if (first_tablename == string.Empty)
                    {
                        throw new AddInSecurityException("Error generating query: no primary table was found.", null, string.Empty);
                    }

                    foreach (var table in generator.Tables)
                    {
                        // Join eligibility is the same as in the aggregate branch: a different
                        // table name with linking table, linking field and primary key all set.
                        if ((table.Tablename.ToUpper() != first_tablename.ToUpper()) && (table.LinkingTable != null && table.LinkingTable != string.Empty) && (table.LinkingTableField != null && table.LinkingTableField != string.Empty) && (table.PrimaryKey != null && table.PrimaryKey != string.Empty))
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
                                command.CommandText += this.LeftWrappingCharacter + "dbo" + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + table.Tablename + this.RightWrappingCharacter;
                                command.CommandText += "(";
                                for (var index = 0; index < table.TableFunctionParameters.Count; index++)
                                {
                                    if (index > 0)
                                    {
                                        command.CommandText += ", ";
                                    }

                                    command.CommandText += ":" + table.Tablename.Replace(' ', '_') + "_functionparameter_" + index.ToString();
                                    command.Parameters.Add(this.GetParameter(table.Tablename + "_functionparameter_" + index.ToString(), table.TableFunctionParameters[index]));
                                }

                                command.CommandText += ")";
                            }
                            else
                            {
                                command.CommandText += this.LeftWrappingCharacter + table.Tablename + this.RightWrappingCharacter;
                            }

                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + this.LeftWrappingCharacter + table.TableAlias + this.RightWrappingCharacter;
                            }

                            // The join condition equates this table's primary key with the linked
                            // table's linking field.
                            command.CommandText += " ON " + this.LeftWrappingCharacter + this.GetTableName(table) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + table.PrimaryKey + this.RightWrappingCharacter + " = " + this.LeftWrappingCharacter + this.GetLinkedTableName(table, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + table.LinkingTableField + this.RightWrappingCharacter;
                        }
                    }

                    first = true;

                    foreach (var filter in generator.Filters)
                    {
                        if (first)
                        {
                            first = false;

                            command.CommandText += " WHERE ";
                        }
                        else
                        {
                            command.CommandText += " AND ";
                        }

                        // List filter values are joined with OR and bound under table_field_valueN
                        // names.
                        if (filter.FilterType == FilterTypes.List)
                        {
                            command.CommandText += "(";

                            var innerfirst = true;

                            for (var index = 0; index < filter.AcceptableValues.Count; index++)
                            {
                                if (innerfirst)
                                {
                                    innerfirst = false;
                                }
                                else
                                {
                                    command.CommandText += " OR ";
                                }

                                command.CommandText += this.LeftWrappingCharacter + this.GetFilterTableName(filter, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + filter.FieldName + this.RightWrappingCharacter + " = :" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_value" + index.ToString();

                                var parameter = this.GetParameter(filter.TableName + "_" + filter.FieldName + "_value" + index.ToString(), filter.AcceptableValues[index]);
                                command.Parameters.Add(parameter);
                            }

                            command.CommandText += ")";
                        }
                        else
                        {
                            // A range filter gets two binds, _lowervalue and _uppervalue, with
                            // exclusive bounds.
                            command.CommandText += "(" + this.LeftWrappingCharacter + this.GetFilterTableName(filter, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + filter.FieldName + this.RightWrappingCharacter + " > :" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_lowervalue AND " + this.LeftWrappingCharacter + this.GetFilterTableName(filter, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + filter.FieldName + this.RightWrappingCharacter + " < :" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_uppervalue)";

                            var lowerparameter = this.GetParameter(filter.TableName + "_" + filter.FieldName + "_lowervalue", filter.LowerValue);
                            var upperparameter = this.GetParameter(filter.TableName + "_" + filter.FieldName + "_uppervalue", filter.UpperValue);

                            command.Parameters.Add(lowerparameter);
                            command.Parameters.Add(upperparameter);
                        }
                    }

                    // No GROUP BY is written in this branch; sorting follows the filters directly.
                    if (generator.SortFields.Count > 0)
                    {
                        command.CommandText += " ORDER BY ";

                        var sortfirst = true;

                        foreach (var sortfield in generator.SortFields)
                        {
                            if (sortfirst)
                            {
                                sortfirst = false;
                            }
                            else
                            {
                                command.CommandText += ", ";
                            }

                            command.CommandText += this.LeftWrappingCharacter + this.GetFieldTableName(sortfield, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + sortfield.FieldName + this.RightWrappingCharacter;
                        }
                    }
                }
            }
            else
            {
                throw new AddInSecurityException("The query was invalid.", null, string.Empty);
            }
        }

        /// <summary>
        /// Adds multiple parameters to a command object for a query.
        /// </summary>
        /// <param name="fieldnames"></param>
        /// <param name="fieldvalues"></param>
        /// <param name="command"></param>
        private void GetParameters(string[] fieldnames, object[] fieldvalues, ref OracleCommand command)
        {
            // Binds up to the shorter of the two arrays. Example: three names and two values bind
            // two parameters, and the third bind in the text is left without a value.
            var length = fieldnames.Length;
            if (fieldvalues.Length < fieldnames.Length)
            {
                length = fieldvalues.Length;
            }

            for (var index = 0; index < length; index++)
            {
                command.Parameters.Add(this.GetParameter(fieldnames[index], fieldvalues[index]));
            }
        }

        /// <summary>
        /// Creates a parameter object from generic field information.
        /// </summary>
        /// <param name="fieldname"></param>
        /// <param name="fieldvalue"></param>
        /// <returns></returns>
        private OracleParameter GetParameter(string fieldname, object fieldvalue)
        {
            // The Oracle type is chosen from the value's runtime type, checked in the order below.
            var parameter = new OracleParameter();

            if (fieldvalue is byte[])
            {
                // Every branch prefixes the name with ':' and turns spaces into underscores,
                // matching the bind names written into the command text.
                parameter = new OracleParameter(":" + fieldname.Replace(' ', '_'), OracleType.Blob);
            }
            else if (fieldvalue is string)
            {
                parameter = new OracleParameter(":" + fieldname.Replace(' ', '_'), OracleType.NVarChar);
            }
            else if (fieldvalue is Guid)
            {
                // A Guid is bound as NVarChar, in line with the VARCHAR2(40) columns CreateTable
                // makes for UniqueIdentifier.
                parameter = new OracleParameter(":" + fieldname.Replace(' ', '_'), OracleType.NVarChar);
            }
            else if (fieldvalue is double)
            {
                parameter = new OracleParameter(":" + fieldname.Replace(' ', '_'), OracleType.Double);
            }
            else if (fieldvalue is short)
            {
                parameter = new OracleParameter(":" + fieldname.Replace(' ', '_'), OracleType.Int16);
            }
            else if (fieldvalue is int)
            {
                parameter = new OracleParameter(":" + fieldname.Replace(' ', '_'), OracleType.Int32);
            }
            else if (fieldvalue is long)
            {
                // A long is bound as Number, in line with the NUMBER(19) columns made for
                // NumberField.
                parameter = new OracleParameter(":" + fieldname.Replace(' ', '_'), OracleType.Number);
            }
            else if (fieldvalue is bool)
            {
                // A bool is bound as Char, although YesNoField columns are created as SMALLINT.
                parameter = new OracleParameter(":" + fieldname.Replace(' ', '_'), OracleType.Char);
            }
            else if (fieldvalue is DateTime)
            {
                parameter = new OracleParameter(":" + fieldname.Replace(' ', '_'), OracleType.DateTime);
            }
            else
            {
                // A null value fails every type test above and is bound as NVarChar.
                parameter = new OracleParameter(":" + fieldname.Replace(' ', '_'), OracleType.NVarChar);
            }

            // The value is assigned as given, so a null value stays null on the parameter.
            parameter.Value = fieldvalue;
            return parameter;
        }

        /// <summary>
        /// Parameterizes an SQL function query using an SQL query generator object, replacing any components of the
        /// query that are constant filters with parameterized arguments.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="functionname"></param>
        /// <param name="generator"></param>
        /// <param name="parameternames"></param>
        /// <returns></returns>
        private string ParameterizeFunctionQuery(string query, string functionname, SQLQueryGenerator generator, string[] parameternames)
        {
            // Rewrites text produced by GenerateSQLQuery for use as a function body: bind
            // variables in user function calls and list filters become literals or references to
            // the function's own arguments.
            var retvalue = query;

            // Only user function fields carry bind variables in the SELECT list.
            var functions = generator.Fields.Where(testfield => testfield.IsUserFunction);
            
			foreach (var function in functions)
            {
                // Rebuilds exactly the text GenerateSQLQuery wrote for this call, so a change to
                // either format must be made in both or the Replace finds nothing.
                var firstfind = this.LeftWrappingCharacter + "dbo" + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + function.UserFunctionName + this.RightWrappingCharacter + "(";
                for (var index = 0; index < function.FunctionParameters.Count; index++)
                {
                    if (index > 0)
                    {
                        firstfind += ", ";
                    }

                    firstfind += ":" + function.UserFunctionName.Replace(' ', '_') + "_functionparameter_" + index.ToString();
                }

                // The query names the field only when it has an alias.
                var alias = (function.Alias != null && function.Alias != string.Empty) ? " AS " + this.LeftWrappingCharacter + function.Alias + this.RightWrappingCharacter : string.Empty;
                firstfind += ")" + alias;

                var secondfind = this.LeftWrappingCharacter + "dbo" + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + function.UserFunctionName + this.RightWrappingCharacter + "(";
                for (var index = 0; index < function.FunctionParameters.Count; index++)
                {
                    if (index > 0)
                    {
                        secondfind += ", ";
                    }

                    // A value equal to one of the new function's parameter names is written bare,
                    // so it refers to that argument; any other value becomes a quoted literal.
                    // Example: names ["p_year"] and values ["p_year", "O'Neil"] give (p_year,
                    // 'O''Neil').
                    if (parameternames.Contains(function.FunctionParameters[index].ToString()))
                    {
                        secondfind += function.FunctionParameters[index].ToString();
                    }
                    else
                    {
                        secondfind += this.QuoteLiteral(function.FunctionParameters[index].ToString());
                    }
                }

                secondfind += ")" + alias;

                // Replaces every occurrence, so the same call appearing twice in the text is
                // rewritten both times.
                retvalue = retvalue.Replace(firstfind, secondfind);
            }

            // Only list filters with values are rewritten; range filters keep their binds.
            var filters = generator.Filters.Where(testfilter => testfilter.FilterType == FilterTypes.List && testfilter.AcceptableValues.Count > 0);
            
			foreach (var filter in filters)
            {
                // Each accepted value, under the table's alias as the query names it; the last first, so "_value1" is not taken out of "_value10".
                var filterfield = this.LeftWrappingCharacter + this.GetFilterTableName(filter, generator) + this.RightWrappingCharacter + "." + this.LeftWrappingCharacter + filter.FieldName + this.RightWrappingCharacter;
                for (var index = filter.AcceptableValues.Count - 1; index >= 0; index--)
                {
                    var firstfind = filterfield + " = :" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_value" + index.ToString();
                    // A null accepted value becomes an empty string and so the literal ''.
                    var filtervalue = filter.AcceptableValues[index] == null ? string.Empty : filter.AcceptableValues[index].ToString();
                    // Example: value "N" gives "Sales"."Region" = 'N'; a value equal to a
                    // parameter name such as p_region gives "Sales"."Region" = p_region.
                    var secondfind = filterfield + " = " + (parameternames.Contains(filtervalue) ? filtervalue : this.QuoteLiteral(filtervalue));

                    retvalue = retvalue.Replace(firstfind, secondfind);
                }
            }

            // Text that matched no pattern is returned unchanged.
            return retvalue;
        }

        /// <summary>
        /// Wraps a value as an SQL string literal, doubling any embedded quotes.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string QuoteLiteral(string value)
        {
            // A null value yields ''. Example: O'Neil becomes 'O''Neil', since each single quote
            // is doubled.
            var text = value ?? string.Empty;
            return "'" + text.Replace("'", "''") + "'";
        }

        #endregion
    }
}
