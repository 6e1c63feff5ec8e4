/*
 * Implements a MySQL connector for the Cubed add-in framework. It turns a configuration string
 * into connection settings, opens one connection and transaction per thread, and runs table and
 * function DDL, record writes and queries inside that transaction. Callers must call Open first,
 * then any table, function, record or select call, and end with Commit or Rollback, which both
 * close the connection. Most commands first set ANSI_QUOTES and switch to the configured database,
 * because QuoteIdentifier writes double-quoted names. Report queries are built by GenerateSQLQuery
 * as backtick-quoted SQL with @ parameters, and ParameterizeFunctionQuery rewrites that text when
 * it becomes a function body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.AddIns;
using MySql.Data.MySqlClient;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    /// <summary>
    /// Database connector providing access to MySQL databases.
    /// </summary>
    [XmlRootAttribute("MySQL")]
    public class MySQL : CubedDatabaseConnector
    {
        #region Member Variables        
        /// <summary>
        /// Holds the four connection settings. WriteConfiguration fills it and Open reads it, and
        /// every command that issues USE reads Database again. Replacing it through Properties
        /// between calls therefore changes which database later commands switch to.
        /// </summary>
        private MySQLProperties _properties;

        // One connection a thread, whichever instance opens it, as in the PostgreSQL connector: a
        // full consolidation reads each cube's sources on a thread of its own.
        [ThreadStatic] private static MySqlConnection Connection;
        /// <summary>
        /// The transaction Open begins on this thread's connection. Every command in this class is
        /// created with it, so all work between Open and Commit or Rollback runs in one
        /// transaction. It keeps referring to the finished transaction after Commit or Rollback
        /// until the next Open replaces it.
        /// </summary>
        [ThreadStatic] private static MySqlTransaction ManagedTransaction;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new MySQLConnector object.
        /// </summary>
        public MySQL()
        {
            // The properties object is created before InitialiseProperties is called, so anything
            // that call reaches finds it set rather than null.
            _properties = new MySQLProperties();
            // The default constructor passes an empty configuration string tagged with
            // CurrentVersion, so no stored settings are supplied at construction.
            InitialiseProperties(string.Empty, CurrentVersion);
        }

        /// <summary>
        /// Creates a new MySQLConnector object with given configuration information.
        /// </summary>
        /// <param name="configurationxml">Configuration string.</param>
        /// <param name="configurationversion">Version of configuration string.</param>
        public MySQL(string configurationxml, double configurationversion)
        {
            _properties = new MySQLProperties();
            // The configuration text and its version go to InitialiseProperties unchanged, after
            // the properties object exists.
            InitialiseProperties(configurationxml, configurationversion);
        }
        #endregion

        #region Class Properties        
        /// <summary>
        /// Gets the ID of the AddIn.
        /// </summary>
        [XmlElement("ID")]
        public override Guid ID
        {
            // A new Guid is parsed from the same constant text on each read, so every instance and
            // every call reports an equal ID.
            get { return new Guid("{85ae9ba4-27ff-4782-bcbd-4ba79cc2fad2}"); }
        }

        /// <summary>
        /// Gets the Name of the AddIn.
        /// </summary>
        [XmlElement("Name")]
        public override string Name
        {
            get { return "MySQL 5"; }
        }

        /// <summary>
        /// Gets the Description of the AddIn.
        /// </summary>
        [XmlElement("Description")]
        public override string Description
        {
            get { return "Provides access to MySQL 5 databases."; }
        }

        /// <summary>
        /// Gets the current version of the AddIn.
        /// </summary>
        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            // 1.0F is a float literal widened to double. 1.0 converts exactly, so comparisons
            // against 1.0 hold.
            get { return 1.0F; }
        }

        /// <summary>
        /// Gets or sets the configuration control for the addin.
        /// </summary>
        [XmlElement("ConfigurationControl")]
        public override CubedDatabaseConnectorConfiguration ConfigurationControl
        {
            // A new MySQLConfiguration control is created on each read, so two reads return two
            // distinct controls. Keep a reference if the same control is needed twice.
            get { return new MySQLConfiguration(); }
        }

        /// <summary>
        /// Gets or sets the connector properties.
        /// </summary>
        public MySQLProperties Properties
        {
            get { return _properties; }
            // Replacing the whole properties object affects only later calls. A connection that is
            // already open keeps the settings it was built with, while later USE statements read
            // the new Database value.
            set { _properties = value; }
        }

        /// <summary>
        /// Reads the addin configuration from the given string.
        /// </summary>
        /// <param name="configurationstring">String containing addin configuration information.</param>
        public override bool WriteConfiguration(string configurationstring)
        {
            //The properties stored in the configuration string are;
            //Database;Password;Server;UserID
            if (configurationstring.Length > 0)
            {
                // Split keeps empty parts, so a blank field such as an empty password still takes
                // a slot. For example, "sales;;localhost;admin" yields four parts with an empty
                // password.
                string[] configvals = configurationstring.Split(new char[] { ';' });
                // With fewer than four parts, Database, Password, Server and UserID cannot all be
                // filled, so false is returned and the properties are left as they were.
                if (configvals.Length >= 4)
                {
                    // Only the password absorbs extra parts. A ';' inside Database, Server or
                    // UserID would shift the split and put text into the wrong property.
                    _properties.Database = configvals[0];
                    // A password may hold ';': the parts between the fields before and after it are all its own.
                    _properties.Password = string.Join(";", configvals, 1, configvals.Length - 3);
                    _properties.Server = configvals[configvals.Length - 2];
                    _properties.UserID = configvals[configvals.Length - 1];
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // An empty string returns false without changing the properties. A null string
                // throws when its Length is read, before this check can return.
                return false;
            }
        }

        /// <summary>
        /// Converts an old version configuration string to the current format.
        /// </summary>
        /// <param name="currentconfiguration">Configuration string from old version.</param>
        /// <param name="configurationversion">Version of configuration string to convert.</param>
        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            // The string is returned unchanged for any version passed, so every stored
            // configuration is read with the Database;Password;Server;UserID layout.
            return currentconfiguration;
        }
        #endregion

        #region Instance Properties        
        /// <summary>
        /// Gets the left wrapping character for each system.
        /// </summary>
        public override string LeftWrappingCharacter
        {
            // The backtick is MySQL's own identifier quote and works whatever sql_mode is set.
            // WrapName quotes with it, and CreateFunction swaps a caller's wrapping characters for
            // it.
            get { return "`"; }
        }

        /// <summary>
        /// Gets the right wrapping character for each system.
        /// </summary>
        public override string RightWrappingCharacter
        {
            // This is the same character as the left one, so WrapName escapes a backtick inside a
            // name by doubling it.
            get { return "`"; }
        }
        #endregion

        #region Class Properties        
        /// <summary>
        /// Gets the current ConnectionState for the connector.
        /// </summary>
        public override ConnectionState State
        {
            get
            {
                // The connection is static per thread, so this reports the connection opened on
                // the calling thread, whichever instance opened it. A thread that never called
                // Open gets Closed.
                if (Connection == null)
                {
                    return ConnectionState.Closed;
                }
                else
                {
                    // After Commit or Rollback the connection object remains but is closed, so
                    // Closed is reported through its own State.
                    return Connection.State;
                }
            }
        }
        #endregion

        #region Connection Handling
        /// <summary>
        /// Opens a database connection to the specified database information.
        /// </summary>
        /// <returns>A bool indicating a successful operation.</returns>
        public override bool Open()
        {
            try
            {
                // Only server, database, user and password are set. Every other connection option
                // keeps the driver's default. Any failure, whether building the string, connecting
                // or starting the transaction, comes back as an ApplicationException carrying the
                // driver's message.
                MySqlConnectionStringBuilder connectionbuilder = new MySqlConnectionStringBuilder();
                connectionbuilder.Server = _properties.Server;
                connectionbuilder.Database = _properties.Database;
                connectionbuilder.UserID = _properties.UserID;
                connectionbuilder.Password = _properties.Password;

                // The new connection is stored in the thread-static field, so every instance of
                // this connector on the thread uses it from now on.
                Connection = new MySqlConnection(connectionbuilder.ConnectionString);
                //Open the connection.
                Connection.Open();
                // A transaction starts as soon as the connection opens. Every later command on
                // this thread is created with it, until Commit or Rollback ends it.
                ManagedTransaction = Connection.BeginTransaction();

                return true;

            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error opening connection to data source: " + ex.Message);
            }
        }
        
        /// <summary>
        /// Commit the transaction.
        /// </summary>
        /// <returns>A bool indicating a successful operation.</returns>
        public override bool Commit()
        {
            try
            {
                // Commit requires an earlier Open on this thread; otherwise the null transaction
                // throws, and the error is rethrown as ApplicationException. The transaction ends
                // before the connection closes. After that, another Open is needed before any
                // further command.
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
        /// Roll back the changed made within the transation.
        /// </summary>
        /// <returns>A bool indicating a successful operation.</returns>
        public override bool Rollback()
        {
            try
            {
                // Rollback mirrors Commit. It needs an earlier Open on this thread and leaves the
                // connection closed, so a new Open is required before more work.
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

        #region Database Handling
        /// <summary>
        /// Creates a new database within the specified database.
        /// </summary>
        /// <param name="checkifexists">Switch stating whether to create the database if it doesn't exist. If false and the database exists, the data is deleted.</param>
        /// <returns>A bool indicating a successful operation.</returns>
        public override bool CreateDatabase(bool checkifexists)
        {
            try
            {
                // ANSI_QUOTES makes MySQL read double-quoted text as an identifier, which the
                // quoted database names below depend on. The statement sets the session's mode to
                // that single flag. Most methods in this class run it first.
                string query = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(query, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                // With checkifexists true, an existing database and its contents are kept. With
                // false, the database is dropped and created empty.
                if (checkifexists)
                {
                    //Create the database if it doesn't exist
                    query = "CREATE DATABASE IF NOT EXISTS \"" + _properties.Database + "\"";
                    MySqlCommand command = new MySqlCommand(query, Connection, ManagedTransaction);
                    command.ExecuteNonQuery();
                }
                else
                {
                    //Delete the database
                    query = "DROP DATABASE IF EXISTS \"" + _properties.Database + "\"";
                    // The drop runs before the create, so the database always starts empty. IF
                    // EXISTS lets the drop succeed when there is nothing to drop.
                    MySqlCommand deletecommand = new MySqlCommand(query, Connection, ManagedTransaction);
                    deletecommand.ExecuteNonQuery();

                    //Create the new database
                    query = "CREATE DATABASE \"" + _properties.Database + "\"";
                    MySqlCommand command = new MySqlCommand(query, Connection, ManagedTransaction);
                    command.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating database: " + ex.Message);
            }
        }
        #endregion

        #region Table Handling
        /// <summary>
        /// Creates a new table in the connected database.
        /// </summary>
        /// <param name="table">The name of the table.</param>
        /// <param name="fieldnames">An array containing the column names in the table.</param>
        /// <param name="fieldtypes">An array containing the data types of the columns in the table.</param>
        /// <param name="primarykeyfield">The name of the primary key field.</param>
        /// <param name="checkifexists">Switch stating whether to create the table if it doesn't exist. If false and the table exists, the data is deleted.</param>
        /// <returns>A bool indicating a successful operation.</returns>
        public override bool CreateTable(string table, string[] fieldnames, DataCreationTypes[] fieldtypes, string primarykeyfield, bool checkifexists)
        {
            string query;
            MySqlCommand command;
            
            try
            {
                // The mode is set first because both the USE statement and the table name below
                // are written in double quotes.
                query = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(query, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                // USE makes the configured database the session default. Without it, the
                // unqualified table name would land in whatever database the session last used.
                query = "USE \"" + _properties.Database + "\"";
                MySqlCommand use = new MySqlCommand(query, Connection, ManagedTransaction);
                use.ExecuteNonQuery();

                // Example: table "Facts", fields ["ID","Amount"], types [UniqueIdentifier,
                // ValueField] and key "id" give CREATE TABLE IF NOT EXISTS "Facts" ("ID"
                // varchar(40) NOT NULL PRIMARY KEY, "Amount" double NOT NULL).
                if (checkifexists)
                {
                    //Create the table if it doesn't exist
                    query = "CREATE TABLE IF NOT EXISTS " + QuoteIdentifier(table) + " (";
                    // fieldtypes is read at the same index as fieldnames, so it must be at least
                    // as long. A shorter array throws, and the error is rethrown as
                    // ApplicationException.
                    for (int index = 0; index < fieldnames.Length; index++)
                    {
                        if (index != 0)
                        {
                            query += ", ";
                        }

                        query = query + QuoteIdentifier(fieldnames[index]) + " ";

                        // Each abstract type maps to a fixed MySQL column type, and every column
                        // is NOT NULL. A type with no case here adds no type text after the column
                        // name.
                        switch (fieldtypes[index])
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                query += "varchar(40) NOT NULL";
                                break;
                            case DataCreationTypes.ValueField:
                                query += "double NOT NULL";
                                break;
                            case DataCreationTypes.StringField:
                                query += "varchar(1000) NOT NULL";
                                break;
                            case DataCreationTypes.Binary:
                                query += "longblob NOT NULL";
                                break;
                            case DataCreationTypes.NumberField:
                                query += "bigint NOT NULL";
                                break;
                            case DataCreationTypes.YesNoField:
                                query += "boolean NOT NULL";
                                break;
                            case DataCreationTypes.DateTimeField:
                                query += "datetime NOT NULL";
                                break;
                            case DataCreationTypes.LargeStringField:
                                query += "varchar(8000) NOT NULL";
                                break;

                        }

                        //Check if the field is meant to be the primary key
                        if (fieldnames[index].ToUpper() == primarykeyfield.ToUpper())
                        {
                            // The key comparison ignores case through ToUpper, so a key given as
                            // "id" marks the column named "ID".
                            query += " PRIMARY KEY";
                        }
                    }

                    query += ")";

                    command = new MySqlCommand(query, Connection, ManagedTransaction);
                    // When the table already exists the statement does nothing. The table keeps
                    // its rows and its old columns even if fieldnames now differ.
                    command.ExecuteNonQuery();
                }
                else
                {
                    //Delete table if it already exists
                    query = "DROP TABLE IF EXISTS " + QuoteIdentifier(table);
                    // Dropping first makes the new column list always take effect, and all
                    // previous rows are lost.
                    MySqlCommand deletecommand = new MySqlCommand(query, Connection, ManagedTransaction);
                    deletecommand.ExecuteNonQuery();

                    //Create the new table
                    query = "CREATE TABLE " + QuoteIdentifier(table) + " (";
                    // The column list is built the same way as in the branch above, with the same
                    // type mapping and NOT NULL on every column.
                    for (int index = 0; index < fieldnames.Length; index++)
                    {
                        if (index != 0)
                        {
                            query += ", ";
                        }

                        query = query + QuoteIdentifier(fieldnames[index]) + " ";

                        switch (fieldtypes[index])
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                query += "varchar(40) NOT NULL";
                                break;
                            case DataCreationTypes.ValueField:
                                query += "double NOT NULL";
                                break;
                            case DataCreationTypes.StringField:
                                query += "varchar(1000) NOT NULL";
                                break;
                            case DataCreationTypes.Binary:
                                query += "longblob NOT NULL";
                                break;
                            case DataCreationTypes.NumberField:
                                query += "bigint NOT NULL";
                                break;
                            case DataCreationTypes.YesNoField:
                                query += "boolean NOT NULL";
                                break;
                            case DataCreationTypes.DateTimeField:
                                query += "datetime NOT NULL";
                                break;
                            case DataCreationTypes.LargeStringField:
                                query += "varchar(8000) NOT NULL";
                                break;
                        }
                    }

                    query += ")";

                    command = new MySqlCommand(query, Connection, ManagedTransaction);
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
        /// Delets a table in the connected database.
        /// </summary>
        /// <param name="table">The name of the table.</param>
        /// <returns>A bool indicating a successful operation.</returns>
        public override bool DeleteTable(string table)
        {
            try
            {
                string query = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(query, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                query = "USE \"" + _properties.Database + "\"";
                MySqlCommand use = new MySqlCommand(query, Connection, ManagedTransaction);
                use.ExecuteNonQuery();

                // There is no IF EXISTS here, so dropping a table that is not there makes MySQL
                // raise an error. That error comes back as ApplicationException.
                query = "DROP TABLE " + QuoteIdentifier(table);
                MySqlCommand command = new MySqlCommand(query, Connection, ManagedTransaction);
                command.ExecuteNonQuery();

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
        /// Creates a new function in the connected database.
        /// </summary>
        /// <param name="function">The name of the function.</param>
        /// <param name="functiontype">The type of function to create.</param>
        /// <param name="parameternames">An array of parameter names.</param>
        /// <param name="parametertypes">An array of parameter data types.</param>
        /// <param name="code">The code to create the function body.</param>
        /// <param name="leftwrappingcharacter">The left character wrapping field names.</param>
        /// <param name="rightwrappingcharacter">The right character wrapping field names.</param>
        /// <param name="tablegenerator">A SQLQueryGenerator object containing the generated SQL statement.</param>
        /// <param name="returntype">The type of the data that will be returned.</param>
        /// <param name="checkifexists">Switch stating whether to create the function if it doesn't exist. If false and the function exists it is deleted.</param>
        /// <returns>A bool indicating a successful operation.</returns>
        public override bool CreateFunction(string function, SQLFunctionTypes functiontype, string[] parameternames, DataCreationTypes[] parametertypes, string code, string leftwrappingcharacter, string rightwrappingcharacter, SQLQueryGenerator tablegenerator, DataCreationTypes returntype, bool checkifexists)
        {
            string query;
            MySqlCommand command;
            
            try
            {
                query = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(query, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                query = "USE \"" + _properties.Database + "\"";
                MySqlCommand use = new MySqlCommand(query, Connection, ManagedTransaction);
                use.ExecuteNonQuery();

                if (checkifexists)
                {
                    // The statement is assembled as the name, the parameter list, the RETURNS
                    // clause and then the body. The two branches differ only in whether an
                    // existing function is dropped first.
                    query = "CREATE FUNCTION IF NOT EXISTS " + QuoteIdentifier(function) + " (";
                    
                    for (int index = 0; index < parameternames.Length; index++)
                    {
                        if (index > 0)
                        {
                            query += ", ";
                        }

                        // Parameter names are written as given, without quoting, so the body can
                        // refer to them by the same bare names. ParameterizeFunctionQuery relies
                        // on this when it leaves such names unwrapped.
                        query = query + parameternames[index] + " ";

                        switch (parametertypes[index])
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                query += "varchar(40)";
                                break;
                            case DataCreationTypes.ValueField:
                                query += "double";
                                break;
                            case DataCreationTypes.StringField:
                                query += "varchar(1000)";
                                break;
                            case DataCreationTypes.Binary:
                                query += "longblob";
                                break;
                            case DataCreationTypes.NumberField:
                                query += "bigint";
                                break;
                            case DataCreationTypes.YesNoField:
                                query += "boolean";
                                break;
                            case DataCreationTypes.DateTimeField:
                                query += "datetime";
                                break;
                        }
                    }
                    query += ") ";

                    // InlineTable wraps the body in RETURN ( ... ), and Scalar adds a return type
                    // and BEGIN ... END. Any other function type ends the statement right after
                    // the parameter list.
                    if (functiontype == SQLFunctionTypes.InlineTable)
                    {
                        query += "RETURNS TABLE AS RETURN (";
                        // Hand-written code takes precedence over a generator. Its wrapping
                        // characters are swapped for backticks: with "[" and "]" passed in,
                        // "[Sales].[Amount]" becomes `Sales`.`Amount`.
                        if (code != string.Empty)
                        {
                            query += code.Replace(leftwrappingcharacter, LeftWrappingCharacter).Replace(rightwrappingcharacter, RightWrappingCharacter);
                        }
                        else if (tablegenerator != null && tablegenerator.Tables.Count > 0 && tablegenerator.Fields.Count > 0)
                        {
                            // A separate command only collects the generated text. The @
                            // parameters GenerateSQLQuery adds to it are not carried into the
                            // function, so the text goes through ParameterizeFunctionQuery to put
                            // parameter names or literals where placeholders were. The generator
                            // is used only when it has at least one table and one field, the same
                            // test GenerateSQLQuery applies before it would throw.
                            MySqlCommand tablegeneratorcommand = new MySqlCommand();
                            GenerateSQLQuery(tablegenerator, ref tablegeneratorcommand);
                            query += ParameterizeFunctionQuery(tablegeneratorcommand.CommandText, function, tablegenerator, parameternames);
                        }
                        query += ")";
                    }
                    else if (functiontype == SQLFunctionTypes.Scalar)
                    {
                        query += "RETURNS ";
                        // The return type uses the same mapping as the parameters, without NOT
                        // NULL.
                        switch (returntype)
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                query += "varchar(40)";
                                break;
                            case DataCreationTypes.ValueField:
                                query += "double";
                                break;
                            case DataCreationTypes.StringField:
                                query += "varchar(1000)";
                                break;
                            case DataCreationTypes.Binary:
                                query += "longblob";
                                break;
                            case DataCreationTypes.NumberField:
                                query += "bigint";
                                break;
                            case DataCreationTypes.YesNoField:
                                query += "boolean";
                                break;
                            case DataCreationTypes.DateTimeField:
                                query += "datetime";
                                break;
                        }
                        query += " AS BEGIN";
                        if (code != string.Empty)
                        {
                            query += code.Replace(leftwrappingcharacter, LeftWrappingCharacter).Replace(rightwrappingcharacter, RightWrappingCharacter);
                        }
                        else if (tablegenerator != null && tablegenerator.Tables.Count > 0 && tablegenerator.Fields.Count > 0)
                        {
                            MySqlCommand tablegeneratorcommand = new MySqlCommand();
                            GenerateSQLQuery(tablegenerator, ref tablegeneratorcommand);
                            // The generated query becomes RETURN ( ... ) inside BEGIN ... END,
                            // after the same parameter rewriting as the inline case.
                            query += " RETURN (" + ParameterizeFunctionQuery(tablegeneratorcommand.CommandText, function, tablegenerator, parameternames) + ")";
                        }
                        query += " END";
                    }

                    command = new MySqlCommand(query, Connection, ManagedTransaction);
                    command.ExecuteNonQuery();
                }
                else
                {
                    //Delete function if it already exists
                    query = "DROP FUNCTION IF EXISTS " + QuoteIdentifier(function);
                    // Dropping first makes the new definition replace any earlier function of the
                    // same name. IF EXISTS keeps a first-time creation from failing.
                    MySqlCommand deletecommand = new MySqlCommand(query, Connection, ManagedTransaction);
                    deletecommand.ExecuteNonQuery();

                    //Create the new function
                    query = "CREATE FUNCTION " + QuoteIdentifier(function) + " (";

                    // From here the statement is assembled as in the branch above, starting with
                    // the same unquoted parameter list.
                    for (int index = 0; index < parameternames.Length; index++)
                    {
                        if (index > 0)
                        {
                            query += ", ";
                        }

                        query = query + parameternames[index] + " ";

                        switch (parametertypes[index])
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                query += "varchar(40)";
                                break;
                            case DataCreationTypes.ValueField:
                                query += "double";
                                break;
                            case DataCreationTypes.StringField:
                                query += "varchar(1000)";
                                break;
                            case DataCreationTypes.Binary:
                                query += "longblob";
                                break;
                            case DataCreationTypes.NumberField:
                                query += "bigint";
                                break;
                            case DataCreationTypes.YesNoField:
                                query += "boolean";
                                break;
                            case DataCreationTypes.DateTimeField:
                                query += "datetime";
                                break;
                        }
                    }
                    query += ") ";

                    if (functiontype == SQLFunctionTypes.InlineTable)
                    {
                        query += "RETURNS TABLE AS RETURN (";
                        if (code != string.Empty)
                        {
                            query += code.Replace(leftwrappingcharacter, LeftWrappingCharacter).Replace(rightwrappingcharacter, RightWrappingCharacter);
                        }
                        else if (tablegenerator != null && tablegenerator.Tables.Count > 0 && tablegenerator.Fields.Count > 0)
                        {
                            MySqlCommand tablegeneratorcommand = new MySqlCommand();
                            GenerateSQLQuery(tablegenerator, ref tablegeneratorcommand);
                            query += tablegeneratorcommand.CommandText;
                        }
                        query += ")";
                    }
                    else if (functiontype == SQLFunctionTypes.Scalar)
                    {
                        query += "RETURNS ";
                        switch (returntype)
                        {
                            case DataCreationTypes.UniqueIdentifier:
                                query += "varchar(40)";
                                break;
                            case DataCreationTypes.ValueField:
                                query += "double";
                                break;
                            case DataCreationTypes.StringField:
                                query += "varchar(1000)";
                                break;
                            case DataCreationTypes.Binary:
                                query += "longblob";
                                break;
                            case DataCreationTypes.NumberField:
                                query += "bigint";
                                break;
                            case DataCreationTypes.YesNoField:
                                query += "boolean";
                                break;
                            case DataCreationTypes.DateTimeField:
                                query += "datetime";
                                break;
                        }
                        query += " AS BEGIN";
                        if (code != string.Empty)
                        {
                            query += code.Replace(leftwrappingcharacter, LeftWrappingCharacter).Replace(rightwrappingcharacter, RightWrappingCharacter);
                        }
                        else if (tablegenerator != null && tablegenerator.Tables.Count > 0 && tablegenerator.Fields.Count > 0)
                        {
                            MySqlCommand tablegeneratorcommand = new MySqlCommand();
                            GenerateSQLQuery(tablegenerator, ref tablegeneratorcommand);
                            query += " RETURN (" + ParameterizeFunctionQuery(tablegeneratorcommand.CommandText, function, tablegenerator, parameternames) + ")";
                        }
                        query += " END";
                    }
                    
                    command = new MySqlCommand(query, Connection, ManagedTransaction);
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
        /// Deletes a function in the connected database.
        /// </summary>
        /// <param name="function">The name of the function.</param>
        /// <returns>A bool indicating a successful operation.</returns>
        public override bool DeleteFunction(string function)
        {
            try
            {
                string query = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(query, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                query = "USE \"" + _properties.Database + "\"";
                MySqlCommand use = new MySqlCommand(query, Connection, ManagedTransaction);
                use.ExecuteNonQuery();

                // Like DeleteTable, there is no IF EXISTS, so a function that does not exist
                // raises an error from MySQL.
                query = "DROP FUNCTION " + QuoteIdentifier(function);
                MySqlCommand command = new MySqlCommand(query, Connection, ManagedTransaction);
                command.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing function: " + ex.Message);
            }
        }
        #endregion

        #region Database Querying
        /// <summary>
        /// Returns a list of tables within the connected database.
        /// </summary>
        /// <returns>A List of strings containing the names of tables.</returns>
        public override List<string> DatabaseTables()
        {
            // Unlike most methods here, this neither sets the mode nor issues USE. The schema is
            // matched through the @database parameter against information_schema, so the result
            // does not depend on the current database. There is no try block, so failures reach
            // the caller as the driver's own exceptions. Names come back sorted.
            MySqlCommand command = new MySqlCommand("SELECT table_name FROM information_schema.tables WHERE table_schema = @database ORDER BY table_name", Connection, ManagedTransaction);
            command.Parameters.Add(GetParameter("database", _properties.Database));
            return Names(command);
        }

        /// <summary>
        /// Returns a list of tables within the connected database.
        /// </summary>
        /// <param name="table">The name of the table.</param>
        /// <returns>A List of strings containing the names of fields.</returns>
        public override List<string> DatabaseTableFields(string table)
        {
            MySqlCommand command = new MySqlCommand("SELECT column_name FROM information_schema.columns WHERE table_schema = @database AND table_name = @table ORDER BY column_name", Connection, ManagedTransaction);
            command.Parameters.Add(GetParameter("database", _properties.Database));
            // A null table becomes an empty string, which matches no table, so the result is an
            // empty list rather than an error.
            command.Parameters.Add(GetParameter("table", table ?? string.Empty));
            return Names(command);
        }

        /// <summary>
        /// The first column of each row a command returns; the PostgreSQL connector uses it too.
        /// </summary>
        internal static List<string> Names(IDbCommand command)
        {
            // The using block disposes the reader when reading ends, which frees the connection
            // for the next command.
            List<string> names = new List<string>();
            // GetString(0) reads the first column as text, so the command's first column must hold
            // strings.
            using (IDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    names.Add(reader.GetString(0));
            return names;
        }
        #endregion

        #region DataCommands
        /// <summary>
        /// Inserts or updates a record within the connected database.
        /// </summary>
        /// <param name="tablename">Name of the table to insert or update the record within.</param>
        /// <param name="fieldnames">An array containing the field names.</param>
        /// <param name="fieldvalues">An array containing the field values.</param>
        /// <param name="fieldtypes">An array of DataCreationTypes specifying the data types of the fields.</param>
        /// <param name="keyfield">Name of key field. If this field exists the operation will be an update.</param>
        /// <param name="checkifexists">Boolean stating whether to determine if the record exists and update it instead of inserting it.</param>
        /// <returns>A bool indicating a successful operation.</returns>
        public override bool InsertRecord(string tablename, string[] fieldnames, object[] fieldvalues, DataCreationTypes[] fieldtypes, string keyfield, bool checkifexists)
        {
            try
            {
                string insertquery;
                MySqlCommand insertcommand;
                string updatequery;
                MySqlCommand updatecommand;
                string checkquery;
                MySqlParameter parameter;
                MySqlCommand checkcommand;
                MySqlDataAdapter adapter;
                DataSet checkset;
                string deletequery;
                MySqlCommand deletecommand;
                MySqlParameter deleteparameter;

                // There are two modes. With checkifexists, the key is looked up: a found row is
                // updated, otherwise the row is inserted. Without it, every row with the key is
                // deleted and the row is then inserted, so either way the table ends with the
                // given values under that key.
                string query = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(query, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                query = "USE \"" + _properties.Database + "\"";
                MySqlCommand use = new MySqlCommand(query, Connection, ManagedTransaction);
                use.ExecuteNonQuery();

                bool updaterecord = false;

                if (checkifexists)
                {
                    // Example: table "Facts", fields ["ID","Amount"] and key "ID" build SELECT *
                    // FROM "Facts" WHERE ("ID" = @ID), where @ID holds the ID value.
                    checkquery = "SELECT * FROM " + QuoteIdentifier(tablename) + " WHERE (";
                    parameter = new MySqlParameter();

                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        // The key is found by comparing names without case. The clause uses
                        // keyfield's own spelling for the column and the matching field name for
                        // the placeholder.
                        if (fieldnames[i].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            checkquery += QuoteIdentifier(keyfield) + " = @" + ParameterName(fieldnames[i]);
                            // This parameter replaces the empty one created above, so it carries
                            // the key's value and its mapped type.
                            parameter = GetParameter(fieldnames[i], fieldvalues[i]);
                        }
                    }
                    checkquery += ")";

                    checkcommand = new MySqlCommand(checkquery, Connection, ManagedTransaction);
                    checkcommand.Parameters.Add(parameter);

                    adapter = new MySqlDataAdapter(checkcommand);
                    checkset = new DataSet();
                    // Only whether any row comes back matters here. The rows themselves are not
                    // used.
                    adapter.Fill(checkset);

                    // Tables[0] is the single result the fill produced. One or more rows switches
                    // the write from INSERT to UPDATE.
                    if (checkset.Tables[0].Rows.Count > 0)
                    {
                        updaterecord = true;
                    }
                }
                else
                {
                    // Deleting by key before inserting gives replace semantics. Any existing rows
                    // with this key are removed, and the insert below then adds one row.
                    deletequery = "DELETE FROM " + QuoteIdentifier(tablename) + " WHERE (";
                    deleteparameter = new MySqlParameter();

                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        if (fieldnames[i].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            deletequery += QuoteIdentifier(keyfield) + " = @" + ParameterName(fieldnames[i]);
                            deleteparameter = GetParameter(fieldnames[i], fieldvalues[i]);
                        }
                    }
                    deletequery += ")";

                    deletecommand = new MySqlCommand(deletequery, Connection, ManagedTransaction);
                    deletecommand.Parameters.Add(deleteparameter);
                    deletecommand.ExecuteNonQuery();

                    updaterecord = false;
                }

                // Example: fields ["ID","Amount"] give INSERT INTO "Facts" ("ID", "Amount") VALUES
                // (@ID, @Amount). Columns are quoted, while placeholders go through ParameterName,
                // so "Unit Price" becomes @Unit_Price.
                if (!updaterecord)
                {
                    //Create the insert query
                    insertquery = "INSERT INTO " + QuoteIdentifier(tablename) + " (";

                    for (int index = 0; index < fieldnames.Length; index++)
                    {
                        if (index != 0)
                        {
                            insertquery += ", ";
                        }

                        insertquery = insertquery + QuoteIdentifier(fieldnames[index]);
                    }

                    insertquery += ") VALUES (";

                    for (int index = 0; index < fieldnames.Length; index++)
                    {
                        if (index != 0)
                        {
                            insertquery += ", ";
                        }

                        insertquery = insertquery + "@" + ParameterName(fieldnames[index]);
                    }

                    insertquery += ")";

                    insertcommand = new MySqlCommand(insertquery, Connection, ManagedTransaction);
                    // GetParameters creates one parameter per name and value pair, using the same
                    // ParameterName conversion, so each placeholder above finds its value.
                    GetParameters(fieldnames, fieldvalues, ref insertcommand);

                    insertcommand.ExecuteNonQuery();
                }
                else
                {
                    //Create the update command and execute it
                    updatequery = "UPDATE " + QuoteIdentifier(tablename) + " SET ";

                    // Every field, the key included, is written in the SET list. The key is set to
                    // the value it already has.
                    for (int index = 0; index < fieldnames.Length; index++)
                    {
                        if (index != 0)
                        {
                            updatequery += ", ";
                        }
                        updatequery = updatequery + QuoteIdentifier(fieldnames[index]) + " = @" + ParameterName(fieldnames[index]);
                    }
                    updatequery += " WHERE (";

                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        if (fieldnames[i].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            // The WHERE reuses the key's SET placeholder, so no extra parameter is
                            // needed. For key "ID" the statement ends with WHERE ("ID" = @ID).
                            updatequery += QuoteIdentifier(keyfield) + " = @" + ParameterName(fieldnames[i]);
                        }
                    }

                    updatequery += ")";

                    updatecommand = new MySqlCommand(updatequery, Connection, ManagedTransaction);
                    GetParameters(fieldnames, fieldvalues, ref updatecommand);

                    updatecommand.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error inserting or updating record: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects records from the connected database using a query.
        /// </summary>
        /// <param name="query">Query returning the table rows wanted.</param>
        /// <returns>A DataSet containing the selected values ready for use. Null if an error occured.</returns>
        public override DataSet SelectRecords(string query)
        {
            try
            {
                DataSet dataset = new DataSet();

                string transactionquery = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(transactionquery, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                string use = "USE \"" + _properties.Database + "\"";
                MySqlCommand usecommand = new MySqlCommand(use, Connection, ManagedTransaction);
                usecommand.ExecuteNonQuery();

                // The query text runs exactly as given. Because ANSI_QUOTES is on, double-quoted
                // text in it is read as a name, so string literals in it must use single quotes.
                MySqlCommand commandout = new MySqlCommand(query, Connection, ManagedTransaction);
                MySqlDataAdapter adapter = new MySqlDataAdapter(commandout);
                // Fill places each result set the query returns in its own table of the DataSet.
                adapter.Fill(dataset);

                return dataset;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes record(s) from the connected database that have the specified filters.
        /// </summary>
        /// <param name="tablename">Name of the table to delete record(s) from.</param>
        /// <param name="filterfieldnames">An array containing the field names to filter by.</param>
        /// <param name="filterfieldvalues">An array containing the field values to filter by.</param>
        /// <returns>A bool indicating a successful operation.</returns>
        public override bool DeleteRecord(string tablename, string[] filterfieldnames, object[] filterfieldvalues)
        {
            try
            {
                //Create the delete command and execute it
                string query = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(query, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                query = "USE \"" + _properties.Database + "\"";
                MySqlCommand use = new MySqlCommand(query, Connection, ManagedTransaction);
                use.ExecuteNonQuery();

                // Filters combine with AND, one placeholder per field. ["Cube","Period"] give
                // DELETE FROM "T" WHERE ("Cube" = @Cube AND "Period" = @Period).
                query = "DELETE FROM " + QuoteIdentifier(tablename) + " WHERE (";

                for (int index = 0; index < filterfieldnames.Length; index++)
                {
                    if (index != 0)
                    {
                        query += " AND ";
                    }

                    query = query + QuoteIdentifier(filterfieldnames[index]) + " = @" + ParameterName(filterfieldnames[index]);
                }

                query += ")";

                MySqlCommand command = new MySqlCommand(query, Connection, ManagedTransaction);
                // Values pair with names by position. GetParameters stops at the shorter of the
                // two arrays.
                GetParameters(filterfieldnames, filterfieldvalues, ref command);

                command.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing record(s): " + ex.Message);
            }
        }
        #endregion

        #region DataReporting
        /// <summary>
        /// Selects records from the connected database using the given SQLQueryGenerator.
        /// </summary>
        /// <param name="generator">SQLQueryGenerator object containing the query to input.</param>
        /// <returns>A DataSet containing the selected values ready for use. Null if an error occured.</returns>
        public override DataSet SelectRecords(SQLQueryGenerator generator)
        {
            try
            {
                DataSet dataset = new DataSet();

                string transactionquery = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(transactionquery, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                string use = "USE \"" + _properties.Database + "\"";
                MySqlCommand usecommand = new MySqlCommand(use, Connection, ManagedTransaction);
                usecommand.ExecuteNonQuery();

                //Generat the report command from the SQLQueryGenerator
                MySqlCommand command = new MySqlCommand(string.Empty, Connection, ManagedTransaction);
                // The command starts with empty text. GenerateSQLQuery overwrites CommandText and
                // adds the parameters, while the connection and transaction set here stay in
                // place.
                GenerateSQLQuery(generator, ref command);

                MySqlDataAdapter adapter = new MySqlDataAdapter(command);
                adapter.Fill(dataset);

                return dataset;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects records from the connected database using a query.
        /// </summary>
        /// <param name="query">Query returning the table rows wanted.</param>
        /// <returns>A data reader containing the selected values ready for use. Null if an error occured.</returns>
        public override IDataReader SelectReader(string query)
        {
            try
            {
                string transactionquery = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(transactionquery, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                string use = "USE \"" + _properties.Database + "\"";
                MySqlCommand usecommand = new MySqlCommand(use, Connection, ManagedTransaction);
                usecommand.ExecuteNonQuery();

                //Generate the SQL query command
                MySqlCommand command = new MySqlCommand(query, Connection, ManagedTransaction);

                // The reader is returned open, and the caller must close it. The MySQL driver
                // allows one open reader per connection, so no other command on this thread can
                // run until then.
                return command.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects records from the connected database using the given SQLQueryGenerator.
        /// </summary>
        /// <param name="generator">SQLQueryGenerator object containing the query to input.</param>
        /// <returns>A data reader containing the selected values ready for use. Null if an error occured.</returns>
        public override IDataReader SelectReader(SQLQueryGenerator generator)
        {
            try
            {
                string transactionquery = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(transactionquery, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                string use = "USE \"" + _properties.Database + "\"";
                MySqlCommand usecommand = new MySqlCommand(use, Connection, ManagedTransaction);
                usecommand.ExecuteNonQuery();

                //Generat the report command from the SQLQueryGenerator
                MySqlCommand command = new MySqlCommand(string.Empty, Connection, ManagedTransaction);
                GenerateSQLQuery(generator, ref command);

                // As with the text overload, the reader stays open until the caller closes it, and
                // it holds this thread's connection until then.
                return command.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects records from the connected database using a query.
        /// </summary>
        /// <param name="query">Query returning the table rows wanted.</param>
        /// <returns>A DataAdapter containing the selected values ready for use. Null if an error occured.</returns>
        public override IDataAdapter SelectAdapter(string query)
        {
            try
            {
                string transactionquery = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(transactionquery, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                string use = "USE \"" + _properties.Database + "\"";
                MySqlCommand usecommand = new MySqlCommand(use, Connection, ManagedTransaction);
                usecommand.ExecuteNonQuery();

                //Generate the SQL query command
                MySqlCommand command = new MySqlCommand(query, Connection, ManagedTransaction);
                MySqlDataAdapter adapter = new MySqlDataAdapter(command);
                // The command builder attaches itself to the adapter. This lets the adapter's
                // Update produce INSERT, UPDATE and DELETE statements from the select.
                MySqlCommandBuilder commandbuilder = new MySqlCommandBuilder(adapter);

                // No rows have been read yet. The adapter runs its command when the caller fills
                // from it, inside this thread's open transaction.
                return adapter;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects records from the connected database using the given SQLQueryGenerator.
        /// </summary>
        /// <param name="generator">SQLQueryGenerator object containing the query to input.</param>
        /// <returns>A DataSet containing the selected values ready for use. Null if an error occured.</returns>
        public override IDataAdapter SelectAdapter(SQLQueryGenerator generator)
        {
            try
            {
                string transactionquery = "SET sql_mode='ANSI_QUOTES'";
                MySqlCommand transactioncommand = new MySqlCommand(transactionquery, Connection, ManagedTransaction);
                transactioncommand.ExecuteNonQuery();

                string use = "USE \"" + _properties.Database + "\"";
                MySqlCommand usecommand = new MySqlCommand(use, Connection, ManagedTransaction);
                usecommand.ExecuteNonQuery();

                //Generat the report command from the SQLQueryGenerator
                MySqlCommand command = new MySqlCommand(string.Empty, Connection, ManagedTransaction);
                GenerateSQLQuery(generator, ref command);

                MySqlDataAdapter adapter = new MySqlDataAdapter(command);
                MySqlCommandBuilder commandbuilder = new MySqlCommandBuilder(adapter);

                // As in the text overload, the adapter is returned unfilled, with its select built
                // from the generator and update statements supplied by the builder.
                return adapter;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }
        #endregion

        #region Miscellaneous Private Methods
        /// <summary>
        /// Returns the actual value of a table name based on the query.
        /// </summary>
        /// <param name="field">Field being looked up.</param>
        /// <param name="generator">SQLQueryGenerator object containing the query tables.</param>
        /// <returns>The alias of the table.</returns>
        private string GetFieldTableName(SQLQueryField field, SQLQueryGenerator generator)
        {
            // The field's table is found by name, ignoring case, taking the first match. Its alias
            // is preferred so column references agree with the alias written in the FROM or JOIN
            // clause.
            SQLQueryTable table = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == field.Tablename.ToUpper());
            if (table == null)
            {
                //No table was found - shouldn't happen but just in case...
                return field.Tablename;
            }
            else
            {
                if (table.TableAlias != null && table.TableAlias != string.Empty)
                {
                    return table.TableAlias;
                }
                else
                {
                    return table.Tablename;
                }
            }
        }

        /// <summary>
        /// Returns the actual value of a table name based on the query.
        /// </summary>
        /// <param name="filter">Filter being looked up.</param>
        /// <param name="generator">SQLQueryGenerator object containing the query tables.</param>
        /// <returns>The alias of the table.</returns>
        private string GetFilterTableName(SQLQueryFilter filter, SQLQueryGenerator generator)
        {
            // This is the same lookup as GetFieldTableName, keyed on the filter's TableName. The
            // result qualifies filter columns in the WHERE clause.
            SQLQueryTable table = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == filter.TableName.ToUpper());
            if (table == null)
            {
                //No table was found - shouldn't happen but just in case...
                return filter.TableName;
            }
            else
            {
                if (table.TableAlias != null && table.TableAlias != string.Empty)
                {
                    return table.TableAlias;
                }
                else
                {
                    return table.Tablename;
                }
            }
        }

        /// <summary>
        /// Returns the actual value of a table name based on the query.
        /// </summary>
        /// <param name="table">Table being looked up.</param>
        /// <param name="generator">SQLQueryGenerator object containing the query tables.</param>
        /// <returns>The alias of the table.</returns>
        private string GetLinkedTableName(SQLQueryTable table, SQLQueryGenerator generator)
        {
            // Resolves the table a join links to, through its LinkingTable name, giving the name
            // for the linked side of the ON clause. A linking table not found in the generator is
            // returned as written.
            SQLQueryTable foundtable = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == table.LinkingTable.ToUpper());
            if (foundtable == null)
            {
                return table.LinkingTable;
            }
            else
            {
                if (foundtable.TableAlias != null && foundtable.TableAlias != string.Empty)
                {
                    return foundtable.TableAlias;
                }
                else
                {
                    return foundtable.Tablename;
                }
            }
        }

        /// <summary>
        /// Returns the actual value of a table name based on the query.
        /// </summary>
        /// <param name="table">Table being looked up.</param>
        /// <returns>The alias of the table.</returns>
        private string GetTableName(SQLQueryTable table)
        {
            // Gives the joined table's own side of an ON clause: the alias when one is set,
            // otherwise the table name.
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
        /// Generates an execution command from a SQLQueryGenerator object.
        /// </summary>
        /// <param name="generator">A SQLQueryGenerator object containing the query to generate.</param>
        /// <param name="command">A reference to a command control to add the command into.</param>
        public void GenerateSQLQuery(SQLQueryGenerator generator, ref MySqlCommand command)
        {
            //Check the query is valid
            if (generator.Fields.Count > 0 && generator.Tables.Count > 0)
            {
                //Generate select portion of query
                if (generator.Aggregate)
                {
                    // The aggregate branch applies each field's function and groups by every field
                    // without one. The non-aggregate branch further down selects plain columns.
                    command.CommandText = "SELECT ";

                    bool firstfield = true;
                    foreach (SQLQueryField field in generator.Fields)
                    {
                        // A user-function field is called under the dbo prefix with one
                        // placeholder per argument. For example, function "Rate" with two
                        // arguments gives `dbo`.`Rate`(@Rate_functionparameter_0,
                        // @Rate_functionparameter_1).
                        if (field.IsUserFunction)
                        {
                            if (firstfield)
                            {
                                firstfield = false;
                            }
                            else
                            {
                                command.CommandText += ", ";
                            }
                            command.CommandText += LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapName(field.UserFunctionName) + "(";
                            for (int index = 0; index < field.FunctionParameters.Count; index++)
                            {
                                if (index > 0)
                                {
                                    command.CommandText += ", ";
                                }

                                // ParameterizeFunctionQuery rebuilds this exact text to find and
                                // rewrite it. Any change in spacing or naming here must be made
                                // there as well.
                                command.CommandText += "@" + ParameterName(field.UserFunctionName) + "_functionparameter_" + index.ToString();
                                // The name passed to GetParameter has the same suffix.
                                // GetParameter adds the @ and applies ParameterName itself, so the
                                // parameter matches the placeholder in the text.
                                command.Parameters.Add(GetParameter(field.UserFunctionName + "_functionparameter_" + index.ToString(), field.FunctionParameters[index]));
                            }
                            command.CommandText += ")";

                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + WrapName(field.Alias);
                            }
                        }
                        else if (field.Function != SQLFieldFunctionTypes.None)
                        {
                            if (firstfield)
                            {
                                firstfield = false;
                            }
                            else
                            {
                                command.CommandText += ",";
                            }
                            // The enum value's name, upper-cased, becomes the SQL function name.
                            // It is applied to the table-qualified column, with the table written
                            // through its alias when it has one.
                            command.CommandText += field.Function.ToString().ToUpper() + "(" + WrapName(GetFieldTableName(field, generator)) + "." + WrapName(field.FieldName) + ")";

                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + WrapName(field.Alias);
                            }
                        }
                        else if (field.Function == SQLFieldFunctionTypes.None)
                        {
                            if (firstfield)
                            {
                                firstfield = false;
                            }
                            else
                            {
                                command.CommandText += ",";
                            }
                            command.CommandText += WrapName(GetFieldTableName(field, generator)) + "." + WrapName(field.FieldName);

                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + WrapName(field.Alias);
                            }
                        }
                    }

                    //Add the source tables to the query
                    string primarytable = string.Empty;
                    // The FROM clause uses the first table, in list order, that links to nothing.
                    // The loop stops there, and the join loop skips tables without a linking
                    // table, so any further unlinked table is neither selected from nor joined.
                    foreach (SQLQueryTable table in generator.Tables)
                    {
                        if (table.LinkingTable == null || table.LinkingTable == string.Empty)
                        {
                            if (table.IsFunction)
                            {
                                primarytable = table.Tablename;
                                // A table-valued function is called with positional placeholders
                                // named after the table, in the same form as the user-function
                                // fields above.
                                command.CommandText += " FROM " + LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapName(table.Tablename);

                                command.CommandText += "(";
                                for (int index = 0; index < table.TableFunctionParameters.Count; index++)
                                {
                                    if (index > 0)
                                    {
                                        command.CommandText += ", ";
                                    }

                                    command.CommandText += "@" + ParameterName(table.Tablename) + "_functionparameter_" + index.ToString();
                                    command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + index.ToString(), table.TableFunctionParameters[index]));
                                }
                                command.CommandText += ")";
                            }
                            else
                            {
                                primarytable = table.Tablename;
                                command.CommandText += " FROM " + WrapName(table.Tablename);
                            }

                            // AS is written only when the alias differs from the name. When they
                            // are equal, GetFieldTableName returns that same text, so references
                            // still agree.
                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + WrapName(table.TableAlias);
                            }

                            break;
                        }
                    }
                    // Without an unlinked table there is no FROM clause, so the query is refused.
                    if (primarytable == string.Empty)
                    {
                        //This is bad, the query must contain a primary table containing an ID field
                        throw new AddInSecurityException("Error generating query: no primary table was found.", null, string.Empty);
                    }

                    //Loop back through finding all joined tables
                    foreach (SQLQueryTable table in generator.Tables)
                    {
                        // A table is joined only when it is not the primary table (compared
                        // without case) and has LinkingTable, LinkingTableField and PrimaryKey all
                        // set. Other tables are skipped without error.
                        if (table.Tablename.ToUpper() != primarytable.ToUpper() && table.LinkingTable != null && table.LinkingTable != string.Empty && table.LinkingTableField != null && table.LinkingTableField != string.Empty && table.PrimaryKey != null && table.PrimaryKey != string.Empty)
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
                                command.CommandText += LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapName(table.Tablename);

                                command.CommandText += "(";
                                for (int index = 0; index < table.TableFunctionParameters.Count; index++)
                                {
                                    if (index > 0)
                                    {
                                        command.CommandText += ", ";
                                    }

                                    command.CommandText += "@" + ParameterName(table.Tablename) + "_functionparameter_" + index.ToString();
                                    command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + index.ToString(), table.TableFunctionParameters[index]));
                                }
                                command.CommandText += ")";
                            }
                            else
                            {
                                command.CommandText += WrapName(table.Tablename);
                            }

                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + WrapName(table.TableAlias);
                            }

                            // Example: table Region with alias r and PrimaryKey ID, linking to
                            // Facts with alias f through LinkingTableField RegionID, gives ON
                            // `r`.`ID` = `f`.`RegionID`.
                            command.CommandText += " ON " + WrapName(GetTableName(table)) + "." + WrapName(table.PrimaryKey) + " = " + WrapName(GetLinkedTableName(table, generator)) + "." + WrapName(table.LinkingTableField);
                        }
                    }

                    //Add filters to the query
                    bool firstfilter = true;
                    // Each filter is one parenthesised condition, and filters join with AND. The
                    // first filter writes WHERE.
                    foreach (SQLQueryFilter filter in generator.Filters)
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

                        // A list filter becomes equality tests joined by OR, each value with its
                        // own parameter. For table Sales, field Region and values North and South,
                        // the result is (`s`.`Region` = @Sales_Region_value0 OR `s`.`Region` =
                        // @Sales_Region_value1). Here s is the alias GetFilterTableName finds,
                        // while the placeholder uses the table's name.
                        if (filter.FilterType == FilterTypes.List)
                        {
                            command.CommandText += "(";

                            bool firstvalue = true;
                            for (int valuecount = 0; valuecount < filter.AcceptableValues.Count; valuecount++)
                            {
                                if (firstvalue)
                                {
                                    firstvalue = false;
                                }
                                else
                                {
                                    command.CommandText += " OR ";
                                }

                                command.CommandText += WrapName(GetFilterTableName(filter, generator)) + "." + WrapName(filter.FieldName) + " = @" + ParameterName(filter.TableName) + "_" + ParameterName(filter.FieldName) + "_value" + valuecount.ToString();

                                MySqlParameter valueparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_value" + valuecount.ToString(), filter.AcceptableValues[valuecount]);
                                command.Parameters.Add(valueparam);
                            }

                            command.CommandText += ")";
                        }
                        else
                        {
                            // Any other filter type is an open range. Both bounds are strict, so a
                            // value equal to LowerValue or UpperValue is excluded. The
                            // placeholders end in _lowervalue and _uppervalue.
                            command.CommandText += "(" + WrapName(GetFilterTableName(filter, generator)) + "." + WrapName(filter.FieldName) + " > @" + ParameterName(filter.TableName) + "_" + ParameterName(filter.FieldName) + "_lowervalue AND " + WrapName(GetFilterTableName(filter, generator)) + "." + WrapName(filter.FieldName) + " < @" + ParameterName(filter.TableName) + "_" + ParameterName(filter.FieldName) + "_uppervalue)";

                            MySqlParameter lowerparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_lowervalue", filter.LowerValue);
                            MySqlParameter upperparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_uppervalue", filter.UpperValue);
                            command.Parameters.Add(lowerparam);
                            command.Parameters.Add(upperparam);
                        }
                    }

                    //Add grouping to the query (based on functions)
                    bool firstfunction = true;
                    // GROUP BY lists every field whose Function is None, in field order. Each
                    // plain column in the select list is therefore grouped, and the aggregates are
                    // computed per group.
                    foreach (SQLQueryField field in generator.Fields)
                    {
                        if (field.Function == SQLFieldFunctionTypes.None)
                        {
                            if (firstfunction)
                            {
                                firstfunction = false;
                                command.CommandText += " GROUP BY ";
                            }
                            else
                            {
                                command.CommandText += ", ";
                            }
                            command.CommandText += WrapName(GetFieldTableName(field, generator)) + "." + WrapName(field.FieldName);
                        }
                    }

                    //Add order by to the query
                    if (generator.SortFields.Count > 0)
                    {
                        // Sort fields are table-qualified columns with no direction, so MySQL
                        // sorts them ascending.
                        command.CommandText += " ORDER BY ";
                        bool firstsort = true;
                        foreach (SQLQueryField field in generator.SortFields)
                        {
                            if (firstsort)
                            {
                                firstsort = false;
                            }
                            else
                            {
                                command.CommandText += ", ";
                            }
                            command.CommandText += WrapName(GetFieldTableName(field, generator)) + "." + WrapName(field.FieldName);
                        }
                    }
                }
                else
                {
                    // This branch selects columns as they are, adding DISTINCT when UniqueValues
                    // is set. A field's Function is not applied here, and no GROUP BY is written.
                    command.CommandText = "SELECT ";
                    if (generator.UniqueValues)
                    {
                        command.CommandText += "DISTINCT ";
                    }

                    bool firstfield = true;
                    foreach (SQLQueryField field in generator.Fields)
                    {
                        if (field.IsUserFunction)
                        {
                            if (firstfield)
                            {
                                firstfield = false;
                            }
                            else
                            {
                                command.CommandText += ", ";
                            }
                            command.CommandText += LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapName(field.UserFunctionName) + "(";
                            for (int index = 0; index < field.FunctionParameters.Count; index++)
                            {
                                if (index > 0)
                                {
                                    command.CommandText += ", ";
                                }

                                command.CommandText += "@" + ParameterName(field.UserFunctionName) + "_functionparameter_" + index.ToString();
                                command.Parameters.Add(GetParameter(field.UserFunctionName + "_functionparameter_" + index.ToString(), field.FunctionParameters[index]));
                            }
                            command.CommandText += ")";

                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + WrapName(field.Alias);
                            }
                        }
                        else
                        {
                            if (firstfield)
                            {
                                firstfield = false;
                            }
                            else
                            {
                                command.CommandText += ",";
                            }
                            command.CommandText += WrapName(GetFieldTableName(field, generator)) + "." + WrapName(field.FieldName);

                            if (field.Alias != null && field.Alias != string.Empty)
                            {
                                command.CommandText += " AS " + WrapName(field.Alias);
                            }
                        }
                    }

                    //Add the source tables to the query
                    string primarytable = string.Empty;
                    // The FROM, join, filter and ORDER BY steps below repeat those of the
                    // aggregate branch, so a change to one branch needs the same change in the
                    // other.
                    foreach (SQLQueryTable table in generator.Tables)
                    {
                        if (table.LinkingTable == null || table.LinkingTable == string.Empty)
                        {
                            if (table.IsFunction)
                            {
                                primarytable = table.Tablename;
                                command.CommandText += " FROM " + LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapName(table.Tablename);

                                command.CommandText += "(";
                                for (int index = 0; index < table.TableFunctionParameters.Count; index++)
                                {
                                    if (index > 0)
                                    {
                                        command.CommandText += ", ";
                                    }

                                    command.CommandText += "@" + ParameterName(table.Tablename) + "_functionparameter_" + index.ToString();
                                    command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + index.ToString(), table.TableFunctionParameters[index]));
                                }
                                command.CommandText += ")";
                            }
                            else
                            {
                                primarytable = table.Tablename;
                                command.CommandText += " FROM " + WrapName(table.Tablename);
                            }

                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + WrapName(table.TableAlias);
                            }

                            break;
                        }
                    }
                    if (primarytable == string.Empty)
                    {
                        //This is bad, the query must contain a primary table containing an ID field.
                        throw new AddInSecurityException("Error generating query: no primary table was found.", null, string.Empty);
                    }

                    //Loop back through finding all joined tables
                    foreach (SQLQueryTable table in generator.Tables)
                    {
                        if (table.Tablename.ToUpper() != primarytable.ToUpper() && table.LinkingTable != null && table.LinkingTable != string.Empty && table.LinkingTableField != null && table.LinkingTableField != string.Empty && table.PrimaryKey != null && table.PrimaryKey != string.Empty)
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
                                command.CommandText += LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapName(table.Tablename);

                                command.CommandText += "(";
                                for (int index = 0; index < table.TableFunctionParameters.Count; index++)
                                {
                                    if (index > 0)
                                    {
                                        command.CommandText += ", ";
                                    }

                                    command.CommandText += "@" + ParameterName(table.Tablename) + "_functionparameter_" + index.ToString();
                                    command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + index.ToString(), table.TableFunctionParameters[index]));
                                }
                                command.CommandText += ")";
                            }
                            else
                            {
                                command.CommandText += WrapName(table.Tablename);
                            }

                            if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            {
                                command.CommandText += " AS " + WrapName(table.TableAlias);
                            }

                            command.CommandText += " ON " + WrapName(GetTableName(table)) + "." + WrapName(table.PrimaryKey) + " = " + WrapName(GetLinkedTableName(table, generator)) + "." + WrapName(table.LinkingTableField);
                        }
                    }

                    //Add filters to the query
                    bool firstfilter = true;
                    foreach (SQLQueryFilter filter in generator.Filters)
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

                        if (filter.FilterType == FilterTypes.List)
                        {
                            command.CommandText += "(";

                            bool firstvalue = true;
                            for (int valuecount = 0; valuecount < filter.AcceptableValues.Count; valuecount++)
                            {
                                if (firstvalue)
                                {
                                    firstvalue = false;
                                }
                                else
                                {
                                    command.CommandText += " OR ";
                                }

                                command.CommandText += WrapName(GetFilterTableName(filter, generator)) + "." + WrapName(filter.FieldName) + " = @" + ParameterName(filter.TableName) + "_" + ParameterName(filter.FieldName) + "_value" + valuecount.ToString();

                                MySqlParameter valueparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_value" + valuecount.ToString(), filter.AcceptableValues[valuecount]);
                                command.Parameters.Add(valueparam);
                            }

                            command.CommandText += ")";
                        }
                        else
                        {
                            command.CommandText += "(" + WrapName(GetFilterTableName(filter, generator)) + "." + WrapName(filter.FieldName) + " > @" + ParameterName(filter.TableName) + "_" + ParameterName(filter.FieldName) + "_lowervalue AND " + WrapName(GetFilterTableName(filter, generator)) + "." + WrapName(filter.FieldName) + " < @" + ParameterName(filter.TableName) + "_" + ParameterName(filter.FieldName) + "_uppervalue)";

                            MySqlParameter lowerparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_lowervalue", filter.LowerValue);
                            MySqlParameter upperparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_uppervalue", filter.UpperValue);
                            command.Parameters.Add(lowerparam);
                            command.Parameters.Add(upperparam);
                        }
                    }

                    //Add order by to the query
                    if (generator.SortFields.Count > 0)
                    {
                        command.CommandText += " ORDER BY ";
                        bool firstsort = true;
                        foreach (SQLQueryField field in generator.SortFields)
                        {
                            if (firstsort)
                            {
                                firstsort = false;
                            }
                            else
                            {
                                command.CommandText += ", ";
                            }
                            command.CommandText += WrapName(GetFieldTableName(field, generator)) + "." + WrapName(field.FieldName);
                        }
                    }
                }
            }
            else
            {
                // A generator with no fields or no tables cannot form a SELECT. The command text
                // is left untouched, and the query is rejected.
                throw new AddInSecurityException("The query was invalid.", null, string.Empty);
            }
        }

        /// <summary>
        /// Adds parameters to the execution command based on the lists of field names and field values provided.
        /// </summary>
        /// <param name="fieldnames">Array containing field names.</param>
        /// <param name="fieldvalues">Array containing filter values.</param>
        /// <param name="command">A control containing a command to execute.</param>
        private void GetParameters(string[] fieldnames, object[] fieldvalues, ref MySqlCommand command)
        {
            //Insert field values into the SQL command
            int length = fieldnames.Length;
            // Only as many pairs as the shorter array holds are added. Three names with two values
            // give two parameters, and the third name is ignored.
            if (fieldvalues.Length < fieldnames.Length)
            {
                length = fieldvalues.Length;
            }
            for (int index = 0; index < length; index++)
            {
                // Each parameter is named from its field through GetParameter, which matches the @
                // placeholders the callers build with ParameterName.
                command.Parameters.Add(GetParameter(fieldnames[index], fieldvalues[index]));
            }
        }

        /// <summary>
        /// Creates a new MySQL parameter from the given field name and field value.
        /// </summary>
        /// <param name="fieldname">Name of the field being worked with.</param>
        /// <param name="fieldvalue">Value to set to the field.</param>
        private MySqlParameter GetParameter(string fieldname, object fieldvalue)
        {
            // The MySQL type follows the value's runtime type. Strings and Guids go as VarChar,
            // byte arrays as VarBinary, and double, short, int, long, bool and DateTime map to
            // their own types.
            MySqlParameter param = new MySqlParameter();
            // The @ prefix and the ParameterName cleaning happen here, so callers pass plain field
            // names. "Unit Price" gives @Unit_Price.
            string parametername = "@" + ParameterName(fieldname);
            if (fieldvalue is byte[])
            {
                param = new MySqlParameter(parametername, MySqlDbType.VarBinary);
            }
            else if (fieldvalue is string)
            {
                param = new MySqlParameter(parametername, MySqlDbType.VarChar);
            }
            else if (fieldvalue is Guid)
            {
                // A Guid is declared as VarChar, the same family as the varchar(40) columns
                // CreateTable makes for UniqueIdentifier fields.
                param = new MySqlParameter(parametername, MySqlDbType.VarChar);
            }
            else if (fieldvalue is double)
            {
                param = new MySqlParameter(parametername, MySqlDbType.Double);
            }
            else if (fieldvalue is short)
            {
                param = new MySqlParameter(parametername, MySqlDbType.Int16);
            }
            else if (fieldvalue is int)
            {
                param = new MySqlParameter(parametername, MySqlDbType.Int32);
            }
            else if (fieldvalue is long)
            {
                param = new MySqlParameter(parametername, MySqlDbType.Int64);
            }
            else if (fieldvalue is bool)
            {
                param = new MySqlParameter(parametername, MySqlDbType.Bit);
            }
            else if (fieldvalue is DateTime)
            {
                param = new MySqlParameter(parametername, MySqlDbType.DateTime);
            }
            else
            {
                // Any other runtime type reaches this last branch, and so does a null value,
                // because a null matches none of the type tests above.
                param = new MySqlParameter(parametername, (object)SqlDbType.VarChar);
            }
            // The value is assigned the same way whichever branch chose the parameter, after the
            // type has been decided.
            param.Value = fieldvalue;

            return param;
        }

        /// <summary>
        /// Parameterizes a function query based on the filters.
        /// </summary>
        /// <param name="query">The query to parameterize.</param>
        /// <param name="functionname">The name of the function.</param>
        /// <param name="generator">SQLQueryGenerator containing the query fields and filters.</param>
        /// <param name="parameternames">Array of parameter names.</param>
        /// <returns>The parameterized function query.</returns>
        private string ParameterizeFunctionQuery(string query, string functionname, SQLQueryGenerator generator, string[] parameternames)
        {
            // This works on text only. It finds placeholders GenerateSQLQuery wrote for
            // user-function fields and list filters, and swaps them for function parameter names,
            // column names or quoted literals.
            string newquery = query;

            //Take all SQL functions and replace them with parameters initially and then with values in the case of passed values
            foreach (SQLQueryField field in generator.Fields.Where(testfield => testfield.IsUserFunction))
            {
                // oldstring must match, character for character, what GenerateSQLQuery wrote for
                // this field, including the ", " between arguments. For function Rate with one
                // argument and alias r it is `dbo`.`Rate`(@Rate_functionparameter_0) AS `r`.
                string oldstring = LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapName(field.UserFunctionName) + "(";
                for (int index = 0; index < field.FunctionParameters.Count; index++)
                {
                    if (index > 0)
                    {
                        oldstring += ", ";
                    }

                    oldstring += "@" + ParameterName(field.UserFunctionName) + "_functionparameter_" + index.ToString();
                }
                // The query names the field only when it has an alias.
                string alias = (field.Alias != null && field.Alias != string.Empty) ? " AS " + WrapName(field.Alias) : string.Empty;
                oldstring += ")" + alias;

                string newstring = LeftWrappingCharacter + "dbo" + RightWrappingCharacter + "." + WrapName(field.UserFunctionName) + "(";
                for (int index = 0; index < field.FunctionParameters.Count; index++)
                {
                    if (index > 0)
                    {
                        newstring += ", ";
                    }

                    // An argument whose text is one of the function's parameter names is written
                    // bare, so it refers to that parameter. Any other text is treated as a column
                    // and wrapped. With parameternames ["p_year"], arguments p_year and Year give
                    // `dbo`.`Rate`(p_year, `Year`).
                    if (parameternames.Contains(field.FunctionParameters[index].ToString()))
                    {
                        newstring += field.FunctionParameters[index].ToString();
                    }
                    else
                    {
                        newstring += WrapName(field.FunctionParameters[index].ToString());
                    }
                }
                newstring += ")" + alias;
                
                // Replace rewrites every occurrence, so a user function that appears twice with
                // the same placeholder text is rewritten in both places. Text that does not match
                // is left alone.
                newquery = newquery.Replace(oldstring, newstring);
            }

            //Take all WHERE filters and replace them with values in the case of passed values
            foreach (SQLQueryFilter filter in generator.Filters.Where(testfilter => testfilter.FilterType == FilterTypes.List && testfilter.AcceptableValues.Count > 0))
            {
                // Each accepted value, under the table's alias as the query names it; the last first, so "_value1" is not taken out of "_value10".
                string filterfield = WrapName(GetFilterTableName(filter, generator)) + "." + WrapName(filter.FieldName);
                for (int index = filter.AcceptableValues.Count - 1; index >= 0; index--)
                {
                    string oldstring = filterfield + " = @" + ParameterName(filter.TableName) + "_" + ParameterName(filter.FieldName) + "_value" + index.ToString();
                    // A value that is no parameter goes in as a quoted literal, as the function body cannot take parameters.
                    string newstring = filterfield + " = " + (parameternames.Contains(filter.AcceptableValues[index].ToString()) ? filter.AcceptableValues[index].ToString() : "'" + filter.AcceptableValues[index].ToString().Replace("\\", "\\\\").Replace("'", "''") + "'");

                    // Example: values North and p_region with parameternames ["p_region"].
                    // `s`.`Region` = @Sales_Region_value0 becomes `s`.`Region` = 'North', and the
                    // second test becomes `s`.`Region` = p_region. A value O'Neil would become
                    // 'O''Neil'.
                    newquery = newquery.Replace(oldstring, newstring);
                }
            }

            // Placeholders with no matching field or filter remain in the returned text as they
            // were.
            return newquery;
        }

        /// <summary>
        /// Wraps a name in the wrapping characters, escaping any wrapping characters and backslashes within it.
        /// </summary>
        /// <param name="name">The name to wrap.</param>
        /// <returns>The wrapped name.</returns>
        private string WrapName(string name)
        {
            string value = name ?? string.Empty;
            // Example: a`b gives `a``b`. Backslashes are doubled as well. A null name is treated
            // as empty and gives ``.
            return LeftWrappingCharacter + value.Replace("\\", "\\\\").Replace(RightWrappingCharacter, RightWrappingCharacter + RightWrappingCharacter) + RightWrappingCharacter;
        }

        /// <summary>
        /// Wraps an identifier in double quotes, doubling any double quotes within it.
        /// </summary>
        /// <param name="name">The identifier to quote.</param>
        /// <returns>The quoted identifier.</returns>
        private static string QuoteIdentifier(string name)
        {
            string value = name ?? string.Empty;
            // This relies on ANSI_QUOTES being set on the session, which is why the methods that
            // use it run that statement first. For example, my"tab gives "my""tab".
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Converts a name into a parameter name made of letters, digits and underscores.
        /// </summary>
        /// <param name="name">The name to convert.</param>
        /// <returns>The parameter name.</returns>
        private static string ParameterName(string name)
        {
            // A null name is read as empty and yields an empty parameter name.
            char[] characters = (name ?? string.Empty).ToCharArray();
            for (int index = 0; index < characters.Length; index++)
            {
                // Anything that is not a letter or digit becomes '_', including spaces, hyphens
                // and dots. Letters outside ASCII count as letters and are kept. "Unit Price" and
                // "Unit-Price" both give Unit_Price, so two such fields in one command share a
                // placeholder name.
                if (!char.IsLetterOrDigit(characters[index]))
                {
                    characters[index] = '_';
                }
            }
            // The result always has the same length as the input, one character replaced or kept
            // per position.
            return new string(characters);
        }
        #endregion
    }
}
