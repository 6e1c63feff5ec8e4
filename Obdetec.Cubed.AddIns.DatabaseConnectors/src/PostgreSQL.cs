/*
 * Connects the cube add-in to a PostgreSQL server through Npgsql. It stores the connection
 * settings, keeps one connection and one transaction per thread, and turns the host's table,
 * function, record and query requests into PostgreSQL SQL. Open must run first on a thread: the
 * database calls then run their commands on that thread's static Connection inside
 * ManagedTransaction, and Commit or Rollback ends the transaction and closes the connection.
 * Queries described by an SQLQueryGenerator become text plus named parameters in GenerateSQLQuery,
 * which the generator overloads of SelectRecords, SelectReader and SelectAdapter share with
 * CreateFunction. Identifiers are wrapped in double quotes, and values travel as parameters from
 * GetParameter, whose '@' names with spaces turned to underscores the SQL text repeats.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    /// <summary>
    /// Serialised under the element PostgreSQL. An instance holds only its settings. The connection
    /// and transaction are static per thread, so two instances used on one thread share them, and
    /// an Open through either one replaces what the other opened.
    /// </summary>
    [XmlRoot("PostgreSQL")]
    public class PostgreSQL : CubedDatabaseConnector
    {
        #region Variable declarations

        /// <summary>
        /// Server, database, user and password from which Open and ExecuteOnServer build their
        /// connection strings. WriteConfiguration fills it from a ';'-separated string, and the
        /// Properties accessor can replace it whole.
        /// </summary>
        private PostgreSQLProperties _properties;
        // One connection a thread, whichever instance opens it: cubes are saved on a thread of
        // their own while requests go on reading.
        [ThreadStatic] private static Npgsql.NpgsqlConnection Connection;
        /// <summary>
        /// The transaction Open begins on this thread's Connection. Every command in this class
        /// that uses Connection is given this transaction, and Commit or Rollback ends it.
        /// </summary>
        [ThreadStatic] private static Npgsql.NpgsqlTransaction ManagedTransaction;
        // The connections Open made, with the thread each is for.
        private static List<KeyValuePair<System.Threading.Thread, Npgsql.NpgsqlConnection>> OpenedConnections = new List<KeyValuePair<System.Threading.Thread, Npgsql.NpgsqlConnection>>();

        #endregion

        #region Constructors

        /// <summary>
        /// Starts from a fresh properties object and hands an empty configuration with
        /// CurrentVersion to InitialiseProperties.
        /// </summary>
        public PostgreSQL()
        {
            _properties = new PostgreSQLProperties();
            InitialiseProperties(string.Empty, CurrentVersion);
        }

        /// <summary>
        /// Same as the parameterless constructor, except that the caller's configuration XML and
        /// its version go to InitialiseProperties instead of an empty string and CurrentVersion.
        /// </summary>
        public PostgreSQL(string configurationxml, double configurationversion)
        {
            _properties = new PostgreSQLProperties();
            InitialiseProperties(configurationxml, configurationversion);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Fixed identifier of this connector type. A new Guid is parsed from the same text on
        /// every get, so every instance reports the same value.
        /// </summary>
        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("C89E3436-4F88-48cb-9376-330A632BED2C"); }
        }

        [XmlElement("Name")]
        public override string Name
        {
            get { return "PostgreSQL 8"; }
        }

        [XmlElement("Description")]
        public override string Description
        {
            get { return "Provides access to PostgreSQL 8 databases."; }
        }

        /// <summary>
        /// Version reported for this connector's configuration; UpdateConfiguration passes
        /// configuration of any version through unchanged.
        /// </summary>
        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1.00; }
        }

        /// <summary>
        /// Returns a new configuration control on every get, so a caller that keeps state on it
        /// must hold on to the instance it received.
        /// </summary>
        [XmlElement("ConfigurationControl")]
        public override CubedDatabaseConnectorConfiguration ConfigurationControl
        {
            get { return new PostgreSQLConfiguration(); }
        }

        /// <summary>
        /// Exposes the settings object itself. Changes made through it take effect on the next Open
        /// or ExecuteOnServer call, because those build their connection strings from it at that
        /// moment.
        /// </summary>
        public PostgreSQLProperties Properties
        {
            get { return this._properties; }
            set { this._properties = value; }
        }

        /// <summary>
        /// Parses 'Database;Password;Server;UserID'. Example: 'cubes;pa;ss;srv;admin' splits into
        /// five parts and gives Database 'cubes', Password 'pa;ss' (parts 1 and 2, rejoined),
        /// Server 'srv' and UserID 'admin'. Four parts is the least that gives each setting one
        /// part. Empty input or fewer parts returns false and leaves the settings untouched, and a
        /// null string throws at Length. Database, server and user id cannot themselves contain
        /// ';'.
        /// </summary>
        public override bool WriteConfiguration(string configurationstring)
        {
            if (configurationstring.Length <= 0)
                return false;

            string[] tempstring = configurationstring.Split(';');
            if (tempstring.Length < 4)
                return false;

            this._properties.Database = tempstring[0];
            // A password may hold ';': the parts between the fields before and after it are all its own.
            this._properties.Password = string.Join(";", tempstring, 1, tempstring.Length - 3);
            // Server and user are counted from the end, which is what lets the password take in
            // any extra parts in the middle.
            this._properties.Server = tempstring[tempstring.Length - 2];
            this._properties.UserID = tempstring[tempstring.Length - 1];
            
            return true;
        }

        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            // Pointless conversion, nothing to convert from previous versions
            return currentconfiguration;
        }

        #endregion

        #region Connector

        /// <summary>
        /// Identifiers are wrapped in double quotes, which in PostgreSQL keeps their case and
        /// allows spaces. Unquoted names would be folded to lower case, so the table, field and
        /// function names built here always carry these quotes.
        /// </summary>
        public override string LeftWrappingCharacter
        {
            get { return "\""; }
        }

        public override string RightWrappingCharacter
        {
            get { return "\""; }
        }

        /// <summary>
        /// Reports this thread's connection only. A thread that never called Open sees Closed, even
        /// while another thread's connection is open.
        /// </summary>
        public override ConnectionState State
        {
            get
            {
                if (Connection == null)
                    return ConnectionState.Closed;

                return Connection.State;
            }
        }

        /// <summary>
        /// Replaces this thread's connection with a new one built from the current settings, opens
        /// it, begins ManagedTransaction and returns true. The list update and the assignment to
        /// Connection happen under the lock on OpenedConnections, which all threads share. Any
        /// failure, from building the connection string to BeginTransaction, comes back as an
        /// ApplicationException that carries only the caught exception's message.
        /// </summary>
        public override bool Open()
        {
            try
            {
                // Create a connection from the connector properties
                string connectionstring;
                // NpgsqlConnectionStringBuilder quotes each value as needed, so a password holding
                // ';', as WriteConfiguration allows, stays one value.
                connectionstring = new Npgsql.NpgsqlConnectionStringBuilder { Host = _properties.Server, Database = _properties.Database, Username = _properties.UserID, Password = _properties.Password }.ConnectionString;
                lock (OpenedConnections)
                {
                    // Readers open without committing; close what they left (rolling it back)
                    // rather than drop the only reference to a connection that holds a server
                    // slot. A reader still reading (source and storage share the thread's connection)
                    // keeps its connection until a later Open finds it done. A thread that ended
                    // (a cancelled consolidation is aborted) leaves its transaction to be closed
                    // here, so its locks are released.
                    foreach (KeyValuePair<System.Threading.Thread, Npgsql.NpgsqlConnection> opened in OpenedConnections.Where(opened => !opened.Key.IsAlive || (opened.Key == System.Threading.Thread.CurrentThread && opened.Value.FullState != (ConnectionState.Open | ConnectionState.Fetching))).ToList())
                    {
                        // ToList copied the matches before this loop, which is what lets Remove
                        // change OpenedConnections while it runs. Example: after a Commit on this
                        // thread, its entry is Closed rather than Open|Fetching, so it is closed
                        // again and dropped here. An entry whose reader is still fetching reports
                        // Open|Fetching and stays.
                        opened.Value.Close();
                        OpenedConnections.Remove(opened);
                    }
                    // The new connection becomes this thread's Connection even when the loop kept
                    // the old one for a reader still fetching. From here on, only
                    // OpenedConnections refers to that old connection.
                    Connection = new Npgsql.NpgsqlConnection(connectionstring);
                    // Registered before opening. If the Open below throws, this entry still points
                    // at the unopened connection, whose state is Closed, so a later Open on this
                    // thread removes it.
                    OpenedConnections.Add(new KeyValuePair<System.Threading.Thread, Npgsql.NpgsqlConnection>(System.Threading.Thread.CurrentThread, Connection));
                }
                // Opening happens after the lock is released, so other threads can register their
                // connections while this one connects.
                Connection.Open();

                // Create a transaction (all operations from that point are grouped together for potential rollback)
                ManagedTransaction = Connection.BeginTransaction();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error opening connection to data source: " + ex.Message);
            }
        }

        /// <summary>
        /// Commits this thread's transaction and closes its connection. The OpenedConnections entry
        /// is left for the next Open on this thread, or for any Open after the thread ends, to
        /// remove. Called before Open on this thread, it meets a null transaction, and that error
        /// surfaces as an ApplicationException.
        /// </summary>
        public override bool Commit()
        {
            try
            {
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
        /// Undoes every command since Open on this thread, then closes the connection. CREATE and
        /// DROP DATABASE ran through ExecuteOnServer on a connection of their own, so Rollback does
        /// not undo them.
        /// </summary>
        public override bool Rollback()
        {
            try
            {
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

        #region Creation and deletion methods

        /// <summary>
        /// With checkifexists, the database is created only when pg_database has no row of that
        /// name, so an existing database and its data are kept. Without it, any database of that
        /// name is dropped and created anew. In both cases the PRODUCT aggregate is then made in
        /// Connection's database. It multiplies with float8mul and, having no initial state, starts
        /// from the first non-null value: 2, 3 and 4 give 2, then 6, then 24. The DO block swallows
        /// duplicate_function, so a second call on the same database passes.
        /// </summary>
        public override bool CreateDatabase(bool checkifexists)
        {
            try
            {
                bool databaseexists = false;

                // The check and the aggregate step both use this thread's Connection and
                // ManagedTransaction, so Open must have run on this thread.
                if (checkifexists)
                {
                    // The name is bound as a parameter here, while the CREATE and DROP texts below
                    // put it inside the SQL in quotes, because identifiers cannot be parameters.
                    string databasecheck = "select datname FROM pg_database where ( datname = @datname)";
                    Npgsql.NpgsqlCommand databasecheckcommand = new Npgsql.NpgsqlCommand(databasecheck, Connection, ManagedTransaction);
                    databasecheckcommand.Parameters.Add(GetParameter("datname", _properties.Database));
                    Npgsql.NpgsqlDataAdapter databasecheckadapter = new Npgsql.NpgsqlDataAdapter(databasecheckcommand);
                    DataSet databasecheckdataset = new DataSet();
                    databasecheckadapter.Fill(databasecheckdataset);

                    // Any row means the database exists. pg_database is shared by the whole
                    // server, so this query works from whichever database Connection is on.
                    if (databasecheckdataset.Tables[0].Rows.Count > 0)
                        databaseexists = true;
                }
                else
                {
                    ExecuteOnServer("DROP DATABASE IF EXISTS \"" + _properties.Database + "\"");
                    databaseexists = false;
                }

                if (!databaseexists)
                {
                    ExecuteOnServer("CREATE DATABASE \"" + _properties.Database + "\"");
                }

                // Product rollups (SQLFieldFunctionTypes.PRODUCT) need an aggregate PostgreSQL does not have.
                new Npgsql.NpgsqlCommand("DO $$ BEGIN CREATE AGGREGATE PRODUCT(DOUBLE PRECISION) (SFUNC = float8mul, STYPE = DOUBLE PRECISION); EXCEPTION WHEN duplicate_function THEN NULL; END $$", Connection, ManagedTransaction).ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating database: " + ex.Message);
            }
        }

        // CREATE and DROP DATABASE may not run inside a transaction block, so they go through a
        // connection of their own to the server's maintenance database.
        private void ExecuteOnServer(string commandtext)
        {
            // Connects to the 'postgres' database with the stored server, user and password. The
            // using block disposes the connection even when the command throws. The command runs
            // without ManagedTransaction, so each statement takes effect on its own.
            using (Npgsql.NpgsqlConnection serverconnection = new Npgsql.NpgsqlConnection(new Npgsql.NpgsqlConnectionStringBuilder { Host = _properties.Server, Database = "postgres", Username = _properties.UserID, Password = _properties.Password }.ConnectionString))
            {
                serverconnection.Open();
                new Npgsql.NpgsqlCommand(commandtext, serverconnection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// With checkifexists, an existing table of that name is kept as it is, columns included.
        /// Otherwise the table is dropped and created again, losing its rows. The check reads
        /// pg_tables by name alone, so a table of that name in any schema counts as existing.
        /// Columns pair fieldnames with fieldtypes by index, so fieldtypes needs at least as many
        /// entries as fieldnames.
        /// </summary>
        public override bool CreateTable(string table, string[] fieldnames, DataCreationTypes[] fieldtypes, string primarykeyfield, bool checkifexists)
        {
            try
            {
                bool tableexists = false;

                if (checkifexists)
                {
                    string tablecheck = "select tablename from pg_tables where ( tablename = @tablename)";
                    Npgsql.NpgsqlCommand tablecheckcommand = new Npgsql.NpgsqlCommand(tablecheck, Connection, ManagedTransaction);
                    tablecheckcommand.Parameters.Add(GetParameter("tablename", table));
                    Npgsql.NpgsqlDataAdapter tablecheckadapter = new Npgsql.NpgsqlDataAdapter(tablecheckcommand);
                    DataSet tablecheckdataset = new DataSet();
                    tablecheckadapter.Fill(tablecheckdataset);

                    if (tablecheckdataset.Tables[0].Rows.Count > 0)
                        tableexists = true;
                }
                else
                {
                    string droptable = "DROP TABLE IF EXISTS \"" + table + "\"";
                    // The drop runs inside ManagedTransaction, so Rollback brings back the old
                    // table and its rows.
                    Npgsql.NpgsqlCommand droptablecommand = new Npgsql.NpgsqlCommand(droptable, Connection, ManagedTransaction);
                    droptablecommand.ExecuteNonQuery();
                    tableexists = false;
                }

                if (!tableexists)
                {
                    // Build up the SQL creation statement
                    string createtable = "CREATE TABLE \"" + table + "\" (";
                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        if (i != 0)
                            createtable += ", ";
                        createtable += "\"" + fieldnames[i] + "\" ";

                        // Every column is NOT NULL. Example: fieldnames {ID, Amount} with types
                        // {UniqueIdentifier, ValueField} and key 'id' give CREATE TABLE "T" ("ID"
                        // UUID NOT NULL PRIMARY KEY, "Amount" DOUBLE PRECISION NOT NULL). A type
                        // with no case here adds nothing after the column name.
                        switch (fieldtypes[i])
                        {
                            case DataCreationTypes.UniqueIdentifier: createtable += "UUID NOT NULL"; break;
                            case DataCreationTypes.ValueField: createtable += "DOUBLE PRECISION NOT NULL"; break;
                            // StringField holds up to 1000 characters and LargeStringField up to
                            // 8000; the server rejects longer values when they are written.
                            case DataCreationTypes.StringField: createtable += "VARCHAR(1000) NOT NULL"; break;
                            case DataCreationTypes.Binary: createtable += "BYTEA NOT NULL"; break;
                            case DataCreationTypes.NumberField: createtable += "BIGINT NOT NULL"; break;
                            case DataCreationTypes.YesNoField: createtable += "BIT NOT NULL"; break;
                            case DataCreationTypes.DateTimeField: createtable += "TIMESTAMP NOT NULL"; break;
                            case DataCreationTypes.LargeStringField: createtable += "VARCHAR(8000) NOT NULL"; break;
                        }

                        // The key match ignores case, which is why 'id' marks the column 'ID'. A
                        // null primarykeyfield throws here.
                        if (fieldnames[i].ToUpper() == primarykeyfield.ToUpper())
                            createtable += " PRIMARY KEY";
                    }
                    createtable += ")";

                    Npgsql.NpgsqlCommand tablecreationcommand = new Npgsql.NpgsqlCommand(createtable, Connection, ManagedTransaction);
                    tablecreationcommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating table: " + ex.Message);
            }
        }

        /// <summary>
        /// IF EXISTS makes an absent table no error. PostgreSQL runs DROP TABLE inside the
        /// transaction, so Rollback restores the table.
        /// </summary>
        public override bool DeleteTable(string table)
        {
            try
            {
                string droptable = "DROP TABLE IF EXISTS \"" + table + "\"";
                Npgsql.NpgsqlCommand droptablecommand = new Npgsql.NpgsqlCommand(droptable, Connection, ManagedTransaction);
                droptablecommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing table: " + ex.Message);
            }
        }

        public override bool CreateFunction(string function, SQLFunctionTypes functiontype, string[] parameternames, DataCreationTypes[] parametertypes, string code, string leftwrappingcharacter, string rightwrappingcharacter, SQLQueryGenerator tablegenerator, DataCreationTypes returntype, bool checkifexists)
        {
            try
            {
                bool functionexists = false;

                // Any pg_proc entry of that name, in any schema and with any arguments, counts as
                // existing, and then nothing is created.
                if (checkifexists)
                {
                    string functioncheck = "select proname from pg_proc where ( proname = @functionname) ";
                    Npgsql.NpgsqlCommand functioncheckcommand = new Npgsql.NpgsqlCommand(functioncheck, Connection, ManagedTransaction);
                    functioncheckcommand.Parameters.Add(GetParameter("functionname", function));
                    Npgsql.NpgsqlDataAdapter functioncheckadapter = new Npgsql.NpgsqlDataAdapter(functioncheckcommand);
                    DataSet functioncheckdataset = new DataSet();
                    functioncheckadapter.Fill(functioncheckdataset);

                    if (functioncheckdataset.Tables[0].Rows.Count > 0)
                        functionexists = true;
                }
                else
                {
                    // Without a check, a function of that name is dropped first; IF EXISTS makes
                    // an absent one no error.
                    string dropfunction = "DROP FUNCTION IF EXISTS \"" + function + "\"";
                    Npgsql.NpgsqlCommand dropfunctioncommand = new Npgsql.NpgsqlCommand(dropfunction, Connection, ManagedTransaction);
                    dropfunctioncommand.ExecuteNonQuery();
                    functionexists = false;
                }

                if (!functionexists)
                {
                    // Build up the SQL creation statement
                    string createfunction = "CREATE FUNCTION \"" + function + "\" (";
                    for (int i = 0; i < parameternames.Length; i++)
                    {
                        if (i > 0)
                            createfunction += ", ";

                        // Parameter names are left unquoted, so PostgreSQL folds them to lower
                        // case, as it does the unquoted references in the body.
                        createfunction += parameternames[i].Replace('@', '_') + " ";
                        switch (parametertypes[i])
                        {
                            case DataCreationTypes.UniqueIdentifier: createfunction += "UUID"; break;
                            case DataCreationTypes.ValueField: createfunction += "DOUBLE PRECISION"; break;
                            case DataCreationTypes.StringField: createfunction += "VARCHAR(1000)"; break;
                            case DataCreationTypes.Binary: createfunction += "BYTEA"; break;
                            case DataCreationTypes.NumberField: createfunction += "BIGINT"; break;
                            case DataCreationTypes.YesNoField: createfunction += "BIT"; break;
                            case DataCreationTypes.DateTimeField: createfunction += "TIMESTAMP"; break;
                            case DataCreationTypes.LargeStringField: createfunction += "VARCHAR(8000)"; break;
                        }
                    }
                    createfunction += ") ";

                    if (functiontype == SQLFunctionTypes.InlineTable)
                    {
                        string tablequery = string.Empty;
                        // Example: code 'SELECT [Amount] FROM [Sales]' with wrapping characters
                        // '[' and ']' becomes SELECT "Amount" FROM "Sales".
                        if (code != string.Empty)
                            tablequery = code.Replace(leftwrappingcharacter, LeftWrappingCharacter).Replace(rightwrappingcharacter, RightWrappingCharacter);
                        else
                            if (tablegenerator != null && tablegenerator.Tables.Count > 0 && tablegenerator.Fields.Count > 0)
                            {
                                // The generated query still holds @placeholders for bound values.
                                // ParameterizeFunctionQuery swaps those for the function's
                                // parameters or for literals, because a function body cannot carry
                                // bound values.
                                Npgsql.NpgsqlCommand tablecreationcommand = new Npgsql.NpgsqlCommand();
                                GenerateSQLQuery(tablegenerator, ref tablecreationcommand);
                                tablequery = ParameterizeFunctionQuery(tablecreationcommand.CommandText, function, tablegenerator, parameternames);
                            }
                        // PostgreSQL names the columns a table function returns: the server describes the query's.
                        createfunction += "RETURNS TABLE (" + DescribeColumns(tablequery, parameternames) + ") AS $$ " + Regex.Replace(tablequery, @"@(\w+)", "_$1") + " $$ LANGUAGE sql";
                    }
                    else
                        if (functiontype == SQLFunctionTypes.Scalar)
                        {
                            // Example: returntype ValueField with a code body gives RETURNS DOUBLE
                            // PRECISION AS $$ DECLARE ... BEGIN ...; END $$ LANGUAGE plpgsql.
                            // TranslateFunctionCode supplies everything between AS $$ and the
                            // final END.
                            createfunction += "RETURNS ";
                            switch (returntype)
                            {
                                case DataCreationTypes.UniqueIdentifier: createfunction += "UUID"; break;
                                case DataCreationTypes.ValueField: createfunction += "DOUBLE PRECISION"; break;
                                case DataCreationTypes.StringField: createfunction += "VARCHAR(1000)"; break;
                                case DataCreationTypes.Binary: createfunction += "BYTEA"; break;
                                case DataCreationTypes.NumberField: createfunction += "BIGINT"; break;
                                case DataCreationTypes.YesNoField: createfunction += "BIT"; break;
                                case DataCreationTypes.DateTimeField: createfunction += "TIMESTAMP"; break;
                                case DataCreationTypes.LargeStringField: createfunction += "VARCHAR(8000)"; break;
                            }
                            createfunction += " AS $$ ";
                            if (code != string.Empty)
                                createfunction += TranslateFunctionCode(code.Replace(leftwrappingcharacter, LeftWrappingCharacter).Replace(rightwrappingcharacter, RightWrappingCharacter));
                            else
                                if (tablegenerator != null && tablegenerator.Tables.Count > 0 && tablegenerator.Fields.Count > 0)
                                {
                                    Npgsql.NpgsqlCommand tablecreationcommand = new Npgsql.NpgsqlCommand();
                                    GenerateSQLQuery(tablegenerator, ref tablecreationcommand);
                                    // The generated query is wrapped as RETURN (query);, so it
                                    // must yield a single value. The @→_ rewrite matches the
                                    // parameter names declared above.
                                    createfunction += "BEGIN RETURN (" + Regex.Replace(ParameterizeFunctionQuery(tablecreationcommand.CommandText, function, tablegenerator, parameternames), @"@(\w+)", "_$1") + ");";
                                }
                            createfunction += " END $$ LANGUAGE plpgsql";
                        }

                    // Runs inside ManagedTransaction, so Rollback removes the function again.
                    Npgsql.NpgsqlCommand functioncreationcommand = new Npgsql.NpgsqlCommand(createfunction, Connection, ManagedTransaction);
                    functioncreationcommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating function: " + ex.Message);
            }
        }

        // The columns (name and type) the query returns, as the server describes them without running it.
        private string DescribeColumns(string query, string[] parameternames)
        {
            // Runs on this thread's Connection and transaction. Each name in parameternames is
            // bound as an untyped null, so a query with @parameters can be described before any
            // real values exist. SchemaOnly asks the server for the shape of the result without
            // returning rows.
            Npgsql.NpgsqlCommand describecommand = new Npgsql.NpgsqlCommand(query, Connection, ManagedTransaction);
            foreach (string parametername in parameternames)
                describecommand.Parameters.Add(new Npgsql.NpgsqlParameter(parametername, NpgsqlTypes.NpgsqlDbType.Unknown) { Value = DBNull.Value });
            string columns = string.Empty;
            // Example: a query returning Name and Amount yields "Name" <type>, "Amount" <type>,
            // each type as the server names it, joined by commas for RETURNS TABLE.
            using (IDataReader reader = describecommand.ExecuteReader(CommandBehavior.SchemaOnly))
                for (int i = 0; i < reader.FieldCount; i++)
                    columns += (i > 0 ? ", " : string.Empty) + LeftWrappingCharacter + reader.GetName(i) + RightWrappingCharacter + " " + reader.GetDataTypeName(i);
            return columns;
        }

        // The function code handed in is T-SQL. This rewrites what PL/pgSQL spells otherwise:
        // @names, DECLARE, SET, WHILE ... BEGIN ... END and the ends of statements.
        private string TranslateFunctionCode(string code)
        {
            // Example: DECLARE @x INT SET @x = 1 WHILE @x < 10 BEGIN SET @x = @x + 1 END RETURN @x
            // first becomes the same text with _x in place of each @x.
            code = Regex.Replace(code, @"@(\w+)", "_$1");
            // UNIQUEIDENTIFIER, in any case, becomes UUID wherever it stands as a whole word,
            // declarations included.
            code = Regex.Replace(code, @"\bUNIQUEIDENTIFIER\b", "UUID", RegexOptions.IgnoreCase);
            string declarations = string.Empty;
            // Declarations are gathered for the DECLARE section; the example gives '_x INT; '. The
            // next step removes them from the body. Only a name followed by a single-word type is
            // matched.
            foreach (Match declaration in Regex.Matches(code, @"\bDECLARE\s+(_\w+)\s+(\w+)", RegexOptions.IgnoreCase))
                declarations += declaration.Groups[1].Value + " " + declaration.Groups[2].Value + "; ";
            code = Regex.Replace(code, @"\bDECLARE\s+_\w+\s+\w+", string.Empty, RegexOptions.IgnoreCase);
            // WHILE cond BEGIN body END becomes WHILE cond LOOP body END LOOP;. The lazy match
            // pairs each WHILE with the next BEGIN and the first END after it. The example now
            // reads ' SET _x = 1 WHILE _x < 10 LOOP SET _x = _x + 1 END LOOP; RETURN _x'.
            code = Regex.Replace(code, @"\bWHILE\b(.*?)\bBEGIN\b(.*?)\bEND\b", "WHILE$1LOOP$2END LOOP;", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // SET _x = becomes _x :=, which gives '_x := 1 WHILE _x < 10 LOOP _x := _x + 1 END
            // LOOP; RETURN _x' in the example.
            code = Regex.Replace(code, @"\bSET\s+(_\w+)\s*=", "$1 :=", RegexOptions.IgnoreCase);
            // A ';' goes into the whitespace before each assignment, WHILE, RETURN or END LOOP,
            // unless the text before it already ends in ';' or LOOP. The example gains '1; WHILE'
            // and '+ 1; END LOOP', while 'LOOP _x :=' and 'END LOOP; RETURN' stay as they are.
            code = Regex.Replace(code, @"(?<=[^\s;])(?<!\bLOOP)(\s+)(?=_\w+\s*:=|WHILE\b|RETURN\b|END LOOP\b)", ";$1", RegexOptions.IgnoreCase);
            // Result for the example: DECLARE _x INT; BEGIN _x := 1; WHILE _x < 10 LOOP _x := _x +
            // 1; END LOOP; RETURN _x; and CreateFunction then adds the closing END.
            return "DECLARE " + declarations + "BEGIN " + code.Trim() + ";";
        }

        /// <summary>
        /// Unlike DeleteTable, this has no IF EXISTS, so dropping a function that does not exist
        /// fails and is reported as an ApplicationException. The function is named alone, without
        /// an argument list.
        /// </summary>
        public override bool DeleteFunction(string function)
        {
            try
            {
                string dropfunction = "DROP FUNCTION \"" + function + "\"";
                Npgsql.NpgsqlCommand dropfunctioncommand = new Npgsql.NpgsqlCommand(dropfunction, Connection, ManagedTransaction);
                dropfunctioncommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing function: " + ex.Message);
            }
        }

        #endregion

        #region Information methods

        /// <summary>
        /// Reads information_schema on this thread's Connection and hands the command to
        /// MySQL.Names to produce the list of names in sorted order.
        /// </summary>
        public override List<string> DatabaseTables()
        {
            // The tables and views of the database's current schema.
            return MySQL.Names(new Npgsql.NpgsqlCommand("SELECT table_name FROM information_schema.tables WHERE table_schema = current_schema() ORDER BY table_name", Connection, ManagedTransaction));
        }

        /// <summary>
        /// Column names of one table in the current schema, sorted by name rather than by their
        /// position in the table. A null table is sent as an empty string, which matches no table.
        /// </summary>
        public override List<string> DatabaseTableFields(string table)
        {
            Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand("SELECT column_name FROM information_schema.columns WHERE table_schema = current_schema() AND table_name = @table ORDER BY column_name", Connection, ManagedTransaction);
            command.Parameters.Add(GetParameter("table", table ?? string.Empty));
            return MySQL.Names(command);
        }

        #endregion

        #region Record manipulation methods

        public override bool InsertRecord(string tablename, string[] fieldnames, object[] fieldvalues, DataCreationTypes[] fieldtypes, string keyfield, bool checkifexists)
        {
            try
            {
                bool recordexists = false;

                if (checkifexists)
                {
                    // Store the query for searching the data source to see if there are any records with the same key field value
                    string querystring = "SELECT * FROM \"" + tablename + "\" WHERE (";
                    // The parameter stays empty until the loop finds the key field. If several
                    // names match the key when case is ignored, the last one's value is used.
                    Npgsql.NpgsqlParameter parameter = new Npgsql.NpgsqlParameter();
                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        // keyfield matches a field name ignoring case. The WHERE text quotes
                        // keyfield as given, while the parameter takes the matching field's name
                        // and value.
                        if (fieldnames[i].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            querystring += "\"" + keyfield + "\" = @" + fieldnames[i].Replace(' ', '_');
                            parameter = GetParameter(fieldnames[i], fieldvalues[i]);
                        }
                    }
                    querystring += ")";

                    Npgsql.NpgsqlCommand connectorcommand = new Npgsql.NpgsqlCommand(querystring, Connection, ManagedTransaction);
                    connectorcommand.Parameters.Add(parameter);

                    Npgsql.NpgsqlDataAdapter adapter = new Npgsql.NpgsqlDataAdapter(connectorcommand);
                    DataSet dataset = new DataSet();
                    // Fill reads every column of the matching rows, but only whether any row came
                    // back is used.
                    adapter.Fill(dataset);

                    // If there are records which may conflict - switch to an update query
                    if (dataset.Tables[0].Rows.Count > 0)
                        recordexists = true;
                }
                else
                {
                    // Delete any existing records
                    string querystring = "DELETE FROM \"" + tablename + "\" WHERE (";

                    // The delete and the insert after it both run in ManagedTransaction, so
                    // Rollback undoes both.
                    Npgsql.NpgsqlParameter parameter = new Npgsql.NpgsqlParameter();
                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        if (fieldnames[i].ToUpper().Equals(keyfield.ToUpper()))
                        {
                            querystring += "\"" + keyfield + "\" = @" + fieldnames[i].Replace(' ', '_');
                            parameter = GetParameter(fieldnames[i], fieldvalues[i]);
                        }
                    }
                    querystring += ")";

                    Npgsql.NpgsqlCommand connectorcommand = new Npgsql.NpgsqlCommand(querystring, Connection, ManagedTransaction);
                    connectorcommand.Parameters.Add(parameter);
                    connectorcommand.ExecuteNonQuery();

                    recordexists = false;
                }

                if (!recordexists)
                {
                    // Build up the insert statement
                    string insertstring = "INSERT INTO \"" + tablename + "\" (";
                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        if (i != 0)
                            insertstring += ", ";
                        insertstring += "\"" + fieldnames[i] + "\"";
                    }
                    insertstring += ") VALUES (";
                    // Placeholders follow the field order, so GetParameters, which pairs names and
                    // values by index, binds each one.
                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        if (i != 0)
                            insertstring += ", ";
                        insertstring += "@" + fieldnames[i].Replace(' ', '_');
                    }
                    insertstring += ")";

                    // This is where parameterizing the query prevents problems - because now we don't need to encode the field values
                    Npgsql.NpgsqlCommand insertcommand = new Npgsql.NpgsqlCommand(insertstring, Connection, ManagedTransaction);
                    // GetParameters binds one parameter per field under the same names as the
                    // placeholders, so the SQL text carries no values.
                    GetParameters(fieldnames, fieldvalues, ref insertcommand);
                    insertcommand.ExecuteNonQuery();
                }
                else
                {
                    // Build up the update statement
                    string updatestring = "UPDATE \"" + tablename + "\" SET ";
                    // The key field is set along with the rest, to the same value the WHERE
                    // matches on, so the row keeps its key. Example: fields {ID, Amount} with key
                    // 'ID' give UPDATE "T" SET "ID" = @ID, "Amount" = @Amount WHERE ("ID" = @ID).
                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        if (i != 0)
                            updatestring += ", ";
                        updatestring += "\"" + fieldnames[i] + "\" = @" + fieldnames[i].Replace(' ', '_');
                    }
                    updatestring += " WHERE (";
                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        if (fieldnames[i].ToUpper().Equals(keyfield.ToUpper()))
                            updatestring += "\"" + keyfield + "\" = @" + fieldnames[i].Replace(' ', '_');
                    }
                    updatestring += ")";

                    // This is where parameterizing the query prevents problems - because now we don't need to encode the field values
                    Npgsql.NpgsqlCommand updatecommand = new Npgsql.NpgsqlCommand(updatestring, Connection, ManagedTransaction);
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
        /// Runs the query text as given, without parameters, inside this thread's transaction and
        /// fills a new DataSet. Fill leaves Connection open because it was already open.
        /// </summary>
        public override DataSet SelectRecords(string query)
        {
            try
            {
                DataSet results = new DataSet();

                Npgsql.NpgsqlCommand connectorcommand = new Npgsql.NpgsqlCommand(query, Connection, ManagedTransaction);
                Npgsql.NpgsqlDataAdapter connectoradapter = new Npgsql.NpgsqlDataAdapter(connectorcommand);
                connectoradapter.Fill(results);

                return results;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        public override bool DeleteRecord(string tablename, string[] filterfieldnames, object[] filterfieldvalues)
        {
            try
            {
                string deletestring = "DELETE FROM \"" + tablename + "\" WHERE (";
                for (int i = 0; i < filterfieldnames.Length; i++)
                {
                    if (i != 0)
                        deletestring += " AND ";
                    deletestring += "\"" + filterfieldnames[i] + "\" = @" + filterfieldnames[i].Replace(' ', '_');
                }
                deletestring += ")";

                Npgsql.NpgsqlCommand deletecommand = new Npgsql.NpgsqlCommand(deletestring, Connection, ManagedTransaction);
                GetParameters(filterfieldnames, filterfieldvalues, ref deletecommand);
                deletecommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error removing record(s): " + ex.Message);
            }
        }

        /// <summary>
        /// GenerateSQLQuery fills a command already tied to Connection and ManagedTransaction, and
        /// the adapter then fills a new DataSet. Errors from the generator, including the
        /// AddInSecurityException for an empty query, are rethrown as ApplicationException.
        /// </summary>
        public override DataSet SelectRecords(SQLQueryGenerator generator)
        {
            try
            {
                DataSet results = new DataSet();

                // Create the final SQL command
                Npgsql.NpgsqlCommand comm = new Npgsql.NpgsqlCommand(string.Empty, Connection, ManagedTransaction);
                GenerateSQLQuery(generator, ref comm);

                // Get the records
                Npgsql.NpgsqlDataAdapter connectoradapter = new Npgsql.NpgsqlDataAdapter(comm);
                connectoradapter.Fill(results);

                return results;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// The reader keeps this thread's Connection busy until it is closed. While it reads,
        /// FullState includes Fetching, which is what stops Open from closing that connection under
        /// it.
        /// </summary>
        public override IDataReader SelectReader(string query)
        {
            try
            {
                Npgsql.NpgsqlCommand comm = new Npgsql.NpgsqlCommand(query, Connection, ManagedTransaction);
                return comm.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Same as the string overload, with the text and parameters coming from GenerateSQLQuery.
        /// </summary>
        public override IDataReader SelectReader(SQLQueryGenerator generator)
        {
            try
            {
                // Create the final SQL command
                Npgsql.NpgsqlCommand comm = new Npgsql.NpgsqlCommand(string.Empty, Connection, ManagedTransaction);
                GenerateSQLQuery(generator, ref comm);

                // Get the records
                return comm.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// The command builder attached here lets the adapter's Update derive INSERT, UPDATE and
        /// DELETE statements from the select query; that needs a query over a single table with a
        /// primary key.
        /// </summary>
        public override IDataAdapter SelectAdapter(string query)
        {
            try
            {
                // Create the final SQL command
                Npgsql.NpgsqlCommand comm = new Npgsql.NpgsqlCommand(query, Connection, ManagedTransaction);
                Npgsql.NpgsqlDataAdapter adapter = new Npgsql.NpgsqlDataAdapter(comm);
                new Npgsql.NpgsqlCommandBuilder(adapter);

                return adapter;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        public override IDataAdapter SelectAdapter(SQLQueryGenerator generator)
        {
            try
            {
                // Create the final SQL command
                Npgsql.NpgsqlCommand comm = new Npgsql.NpgsqlCommand(string.Empty, Connection, ManagedTransaction);
                GenerateSQLQuery(generator, ref comm);

                // Get the records
                Npgsql.NpgsqlDataAdapter adapter = new Npgsql.NpgsqlDataAdapter(comm);
                new Npgsql.NpgsqlCommandBuilder(adapter);

                return adapter;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error running query against database: " + ex.Message);
            }
        }

        /// <summary>
        /// Finds the field's table among the generator's tables, ignoring case, and returns its
        /// alias if it has one, or else its name as listed there. A table the generator does not
        /// list comes back as the field gives it. Example: field table 'sales' with listed table
        /// 'Sales' aliased 'S' returns 'S'.
        /// </summary>
        private string GetFieldTableName(SQLQueryField field, SQLQueryGenerator generator)
        {
            SQLQueryTable returntable = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == field.Tablename.ToUpper());
            if (returntable == null)
                return field.Tablename;

            if (returntable.TableAlias != null && returntable.TableAlias != string.Empty)
                return returntable.TableAlias;
            else
                return returntable.Tablename;
        }
        /// <summary>
        /// Same lookup as GetFieldTableName, keyed on the filter's table name.
        /// </summary>
        private string GetFilterTableName(SQLQueryFilter filter, SQLQueryGenerator generator)
        {
            SQLQueryTable returntable = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == filter.TableName.ToUpper());
            if (returntable == null)
                return filter.TableName;

            if (returntable.TableAlias != null && returntable.TableAlias != string.Empty)
                return returntable.TableAlias;
            else
                return returntable.Tablename;
        }
        /// <summary>
        /// Same lookup, keyed on the table this table links to, so the ON clause names the linked
        /// table the way its FROM or JOIN entry does.
        /// </summary>
        private string GetLinkedTableName(SQLQueryTable table, SQLQueryGenerator generator)
        {
            SQLQueryTable returntable = generator.Tables.FirstOrDefault(testtable => testtable.Tablename.ToUpper() == table.LinkingTable.ToUpper());
            if (returntable == null)
                return table.LinkingTable;

            if (returntable.TableAlias != null && returntable.TableAlias != string.Empty)
                return returntable.TableAlias;
            else
                return returntable.Tablename;
        }
        /// <summary>
        /// The name under which the query refers to this table: its alias if set, or else its own
        /// name.
        /// </summary>
        private string GetTableName(SQLQueryTable table)
        {
            if (table.TableAlias != null && table.TableAlias != string.Empty)
                return table.TableAlias;
            else
                return table.Tablename;
        }
        // Generates the CommandText string and adds all the required parameters by checking the elements of the SQLQueryGenerator argument
        public void GenerateSQLQuery(SQLQueryGenerator generator, ref Npgsql.NpgsqlCommand command)
        {
            // An empty field or table list stops here with AddInSecurityException, before anything
            // is written to command.
            if (generator.Fields.Count <= 0 || generator.Tables.Count <= 0)
                throw new AddInSecurityException("The query was invalid.", null, string.Empty);

            // Both branches build the same FROM, JOIN, WHERE and ORDER BY parts. The aggregate
            // branch adds function calls and a GROUP BY, while the plain branch can add DISTINCT.
            // Example: SUM of Sales.Amount with Region.Name, Region linked to Sales.RegionID by
            // its key ID, gives SELECT SUM("Sales"."Amount"),"Region"."Name" FROM "Sales" INNER
            // JOIN "Region" ON "Region"."ID" = "Sales"."RegionID" GROUP BY "Region"."Name".
            if (generator.Aggregate)
            {
                // Produce an aggregated query
                command.CommandText = "SELECT ";
                bool isfirst = true;

                // List the fields to include in the query
                foreach (SQLQueryField field in generator.Fields)
                {
                    // A user function call gets one placeholder per argument, named after the
                    // function and the argument's index: 'Rate' with two arguments gives
                    // "Rate"(@Rate_functionparameter_0, @Rate_functionparameter_1).
                    // ParameterizeFunctionQuery relies on this exact text.
                    if (field.IsUserFunction)
                    {
                        if (isfirst)
                            isfirst = false;
                        else
                            command.CommandText += ", ";

                        command.CommandText += LeftWrappingCharacter + field.UserFunctionName + RightWrappingCharacter + "(";
                        for (int i = 0; i < field.FunctionParameters.Count; i++)
                        {
                            if (i > 0)
                                command.CommandText += ", ";
                            command.CommandText += "@" + field.UserFunctionName.Replace(' ', '_') + "_functionparameter_" + i.ToString();
                            command.Parameters.Add(GetParameter(field.UserFunctionName + "_functionparameter_" + i.ToString(), field.FunctionParameters[i]));
                        }
                        command.CommandText += ")";

                        if (field.Alias != null && field.Alias != string.Empty)
                            command.CommandText += " AS " + LeftWrappingCharacter + field.Alias + RightWrappingCharacter;
                    }
                    else if (field.Function != SQLFieldFunctionTypes.None)
                    {
                        if (isfirst)
                            isfirst = false;
                        else
                            command.CommandText += ",";

                        // The aggregate keyword is the enum name upper-cased;
                        // SQLFieldFunctionTypes.PRODUCT gives PRODUCT(...), which resolves to the
                        // aggregate CreateDatabase makes.
                        command.CommandText += field.Function.ToString().ToUpper() + "(" + LeftWrappingCharacter + GetFieldTableName(field, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + field.FieldName + RightWrappingCharacter + ")";

                        if (field.Alias != null && field.Alias != string.Empty)
                            command.CommandText += " AS " + LeftWrappingCharacter + field.Alias + RightWrappingCharacter;
                    }
                    else
                    {
                        if (isfirst)
                            isfirst = false;
                        else
                            command.CommandText += ",";

                        command.CommandText += LeftWrappingCharacter + GetFieldTableName(field, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + field.FieldName + RightWrappingCharacter;

                        if (field.Alias != null && field.Alias != string.Empty)
                            command.CommandText += " AS " + LeftWrappingCharacter + field.Alias + RightWrappingCharacter;
                    }
                }

                // List the "primary" (non-linkable) tables
                string primarytable = string.Empty;
                // Only the first table without a LinkingTable becomes the FROM table. break ends
                // the search there, so any later unlinked table does not appear in the query.
                foreach (SQLQueryTable table in generator.Tables)
                    if (table.LinkingTable == null || table.LinkingTable == string.Empty)
                    {
                        if (table.IsFunction)
                        {
                            primarytable = table.Tablename;
                            // A table function is called in FROM with placeholders named
                            // '<table>_functionparameter_<i>', spaces in the table name turned
                            // into underscores.
                            command.CommandText += " FROM " + LeftWrappingCharacter + table.Tablename + RightWrappingCharacter + "(";
                            for (int i = 0; i < table.TableFunctionParameters.Count; i++)
                            {
                                if (i > 0)
                                    command.CommandText += ", ";
                                command.CommandText += "@" + table.Tablename.Replace(' ', '_') + "_functionparameter_" + i.ToString();
                                command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + i.ToString(), table.TableFunctionParameters[i]));
                            }
                            command.CommandText += ")";
                        }
                        else
                        {
                            primarytable = table.Tablename;
                            command.CommandText += " FROM " + LeftWrappingCharacter + table.Tablename + RightWrappingCharacter;
                        }

                        // An alias equal to the table name is not written twice.
                        if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            command.CommandText += " AS " + LeftWrappingCharacter + table.TableAlias + RightWrappingCharacter;
                        break;
                    }
                // No unlinked table means the query would have no FROM, so generation stops with
                // AddInSecurityException.
                if (primarytable == string.Empty)
                    throw new AddInSecurityException("Error generating query: no primary table was found.", null, string.Empty);

                // List the "joining" tables that are linked to the primary table
                foreach (SQLQueryTable table in generator.Tables)
                    if (table.Tablename.ToUpper() != primarytable.ToUpper() && table.LinkingTable != null && table.LinkingTable != string.Empty && table.LinkingTableField != null && table.LinkingTableField != string.Empty && table.PrimaryKey != null && table.PrimaryKey != string.Empty)
                    {
                        // Joined here are the tables other than the FROM table that name a linking
                        // table, a linking field and their own key. The ON clause compares this
                        // table's key, under its alias, with the linking field of the table it
                        // links to, under that table's alias.
                        switch (table.JoinType)
                        {
                            case SQLJoinTypes.Inner: command.CommandText += " INNER JOIN "; break;
                            case SQLJoinTypes.LeftOuter: command.CommandText += " LEFT OUTER JOIN "; break;
                            case SQLJoinTypes.RightOuter: command.CommandText += " RIGHT OUTER JOIN "; break;
                            case SQLJoinTypes.FullOuter: command.CommandText += " FULL OUTER JOIN "; break;
                        }
                        if (table.IsFunction)
                        {
                            command.CommandText += LeftWrappingCharacter + table.Tablename + RightWrappingCharacter + "(";
                            for (int i = 0; i < table.TableFunctionParameters.Count; i++)
                            {
                                if (i > 0)
                                    command.CommandText += ", ";
                                command.CommandText += "@" + table.Tablename.Replace(' ', '_') + "_functionparameter_" + i.ToString();
                                command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + i.ToString(), table.TableFunctionParameters[i]));
                            }
                            command.CommandText += ")";
                        }
                        else
                            command.CommandText += LeftWrappingCharacter + table.Tablename + RightWrappingCharacter;
                        if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            command.CommandText += " AS " + LeftWrappingCharacter + table.TableAlias + RightWrappingCharacter;
                        command.CommandText += " ON " + LeftWrappingCharacter + GetTableName(table) + RightWrappingCharacter + "." + LeftWrappingCharacter + table.PrimaryKey + RightWrappingCharacter + " = " + LeftWrappingCharacter + GetLinkedTableName(table, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + table.LinkingTableField + RightWrappingCharacter;
                    }

                // List all the filters/WHERE conditions
                bool firstfilter = true;
                // Filters are joined with AND. A list filter becomes equalities joined with OR:
                // Sales.Year with two values gives ("Sales"."Year" = @Sales_Year_value0 OR
                // "Sales"."Year" = @Sales_Year_value1). Any other filter is a range with exclusive
                // bounds, > lower and < upper, so values equal to either bound are left out.
                foreach (SQLQueryFilter filter in generator.Filters)
                {
                    if (firstfilter)
                    {
                        firstfilter = false;
                        command.CommandText += " WHERE ";
                    }
                    else
                        command.CommandText += " AND ";

                    if (filter.FilterType == FilterTypes.List)
                    {
                        command.CommandText += "(";
                        bool firsttest = true;
                        for (int i = 0; i < filter.AcceptableValues.Count; i++)
                        {
                            if (firsttest)
                                firsttest = false;
                            else
                                command.CommandText += " OR ";
                            // Placeholder names use the filter's table name, not its alias, with
                            // spaces as underscores. GetParameter applies the same replacement, so
                            // text and parameter agree: table 'Sales Data' gives
                            // @Sales_Data_Year_value0.
                            command.CommandText += LeftWrappingCharacter + GetFilterTableName(filter, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + filter.FieldName + RightWrappingCharacter + " = @" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_value" + i.ToString();
                            Npgsql.NpgsqlParameter testparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_value" + i.ToString(), filter.AcceptableValues[i]);
                            command.Parameters.Add(testparam);
                        }
                        command.CommandText += ")";
                    }
                    else
                    {
                        command.CommandText += "(";
                        command.CommandText += LeftWrappingCharacter + GetFilterTableName(filter, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + filter.FieldName + RightWrappingCharacter + " > @" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_lowervalue";
                        command.CommandText += " AND ";
                        command.CommandText += LeftWrappingCharacter + GetFilterTableName(filter, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + filter.FieldName + RightWrappingCharacter + " < @" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_uppervalue";
                        command.CommandText += ")";

                        Npgsql.NpgsqlParameter lowerparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_lowervalue", filter.LowerValue);
                        Npgsql.NpgsqlParameter upperparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_uppervalue", filter.UpperValue);
                        command.Parameters.Add(lowerparam);
                        command.Parameters.Add(upperparam);
                    }
                }

                // List the grouping (for the aggregated values)
                bool firstgroup = true;
                // Each selected field with no aggregate function is grouped by its table and field
                // name; PostgreSQL requires this for a column selected beside aggregates.
                foreach (SQLQueryField field in generator.Fields)
                    if (field.Function == SQLFieldFunctionTypes.None)
                    {
                        if (firstgroup)
                        {
                            firstgroup = false;
                            command.CommandText += " GROUP BY ";
                        }
                        else
                            command.CommandText += ", ";

                        command.CommandText += LeftWrappingCharacter + GetFieldTableName(field, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + field.FieldName + RightWrappingCharacter;
                    }

                // Sort the results (if necessary)
                if (generator.SortFields.Count > 0)
                {
                    // Sort fields are ordered ascending, by table and field name resolved through
                    // GetFieldTableName as in the select list.
                    command.CommandText += " ORDER BY ";
                    bool firstsorter = true;
                    foreach (SQLQueryField field in generator.SortFields)
                    {
                        if (firstsorter)
                            firstsorter = false;
                        else
                            command.CommandText += ", ";

                        command.CommandText += LeftWrappingCharacter + GetFieldTableName(field, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + field.FieldName + RightWrappingCharacter;
                    }
                }

            } else {

                // Produce a standard query
                command.CommandText = "SELECT ";
                // UniqueValues is read only in this branch.
                if (generator.UniqueValues)
                    command.CommandText += "DISTINCT ";

                bool isfirst = true;

                // List the fields to include in the query
                foreach (SQLQueryField field in generator.Fields)
                {
                    // Unlike in the aggregate branch, any field that is not a user function is
                    // selected as a plain column, and its Function value is not read.
                    if (field.IsUserFunction)
                    {
                        if (isfirst)
                            isfirst = false;
                        else
                            command.CommandText += ", ";

                        command.CommandText += LeftWrappingCharacter + field.UserFunctionName + RightWrappingCharacter + "(";
                        for (int i = 0; i < field.FunctionParameters.Count; i++)
                        {
                            if (i > 0)
                                command.CommandText += ", ";
                            command.CommandText += "@" + field.UserFunctionName.Replace(' ', '_') + "_functionparameter_" + i.ToString();
                            command.Parameters.Add(GetParameter(field.UserFunctionName + "_functionparameter_" + i.ToString(), field.FunctionParameters[i]));
                        }
                        command.CommandText += ")";

                        if (field.Alias != null && field.Alias != string.Empty)
                            command.CommandText += " AS " + LeftWrappingCharacter + field.Alias + RightWrappingCharacter;
                    }
                    else
                    {
                        if (isfirst)
                            isfirst = false;
                        else
                            command.CommandText += ",";

                        command.CommandText += LeftWrappingCharacter + GetFieldTableName(field, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + field.FieldName + RightWrappingCharacter;

                        if (field.Alias != null && field.Alias != string.Empty)
                            command.CommandText += " AS " + LeftWrappingCharacter + field.Alias + RightWrappingCharacter;
                    }
                }

                // List the "primary" (non-linkable) tables
                string primarytable = string.Empty;
                // Same FROM rule as in the aggregate branch: the first unlinked table, and only
                // that one.
                foreach (SQLQueryTable table in generator.Tables)
                    if (table.LinkingTable == null || table.LinkingTable == string.Empty)
                    {
                        if (table.IsFunction)
                        {
                            primarytable = table.Tablename;
                            command.CommandText += " FROM " + LeftWrappingCharacter + table.Tablename + RightWrappingCharacter + "(";
                            for (int i = 0; i < table.TableFunctionParameters.Count; i++)
                            {
                                if (i > 0)
                                    command.CommandText += ", ";
                                command.CommandText += "@" + table.Tablename.Replace(' ', '_') + "_functionparameter_" + i.ToString();
                                command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + i.ToString(), table.TableFunctionParameters[i]));
                            }
                            command.CommandText += ")";
                        }
                        else
                        {
                            primarytable = table.Tablename;
                            command.CommandText += " FROM " + LeftWrappingCharacter + table.Tablename + RightWrappingCharacter;
                        }

                        if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            command.CommandText += " AS " + LeftWrappingCharacter + table.TableAlias + RightWrappingCharacter;
                        break;
                    }
                if (primarytable == string.Empty)
                    throw new AddInSecurityException("Error generating query: no primary table was found.", null, string.Empty);

                // List the "joining" tables that are linked to the primary table
                foreach (SQLQueryTable table in generator.Tables)
                    if (table.Tablename.ToUpper() != primarytable.ToUpper() && table.LinkingTable != null && table.LinkingTable != string.Empty && table.LinkingTableField != null && table.LinkingTableField != string.Empty && table.PrimaryKey != null && table.PrimaryKey != string.Empty)
                    {
                        switch (table.JoinType)
                        {
                            case SQLJoinTypes.Inner: command.CommandText += " INNER JOIN "; break;
                            case SQLJoinTypes.LeftOuter: command.CommandText += " LEFT OUTER JOIN "; break;
                            case SQLJoinTypes.RightOuter: command.CommandText += " RIGHT OUTER JOIN "; break;
                            case SQLJoinTypes.FullOuter: command.CommandText += " FULL OUTER JOIN "; break;
                        }
                        if (table.IsFunction)
                        {
                            command.CommandText += LeftWrappingCharacter + table.Tablename + RightWrappingCharacter + "(";
                            for (int i = 0; i < table.TableFunctionParameters.Count; i++)
                            {
                                if (i > 0)
                                    command.CommandText += ", ";
                                command.CommandText += "@" + table.Tablename.Replace(' ', '_') + "_functionparameter_" + i.ToString();
                                command.Parameters.Add(GetParameter(table.Tablename + "_functionparameter_" + i.ToString(), table.TableFunctionParameters[i]));
                            }
                            command.CommandText += ")";
                        }
                        else
                            command.CommandText += LeftWrappingCharacter + table.Tablename + RightWrappingCharacter;
                        if (table.TableAlias != null && table.TableAlias != string.Empty && table.TableAlias != table.Tablename)
                            command.CommandText += " AS " + LeftWrappingCharacter + table.TableAlias + RightWrappingCharacter;
                        command.CommandText += " ON " + LeftWrappingCharacter + GetTableName(table) + RightWrappingCharacter + "." + LeftWrappingCharacter + table.PrimaryKey + RightWrappingCharacter + " = " + LeftWrappingCharacter + GetLinkedTableName(table, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + table.LinkingTableField + RightWrappingCharacter;
                    }

                // List all the filters/WHERE conditions
                bool firstfilter = true;
                // Same filter text and parameter names as in the aggregate branch, so
                // ParameterizeFunctionQuery finds them in a query from either branch.
                foreach (SQLQueryFilter filter in generator.Filters)
                {
                    if (firstfilter)
                    {
                        firstfilter = false;
                        command.CommandText += " WHERE ";
                    }
                    else
                        command.CommandText += " AND ";

                    if (filter.FilterType == FilterTypes.List)
                    {
                        command.CommandText += "(";
                        bool firsttest = true;
                        for (int i = 0; i < filter.AcceptableValues.Count; i++)
                        {
                            if (firsttest)
                                firsttest = false;
                            else
                                command.CommandText += " OR ";
                            command.CommandText += LeftWrappingCharacter + GetFilterTableName(filter, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + filter.FieldName + RightWrappingCharacter + " = @" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_value" + i.ToString();
                            Npgsql.NpgsqlParameter testparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_value" + i.ToString(), filter.AcceptableValues[i]);
                            command.Parameters.Add(testparam);
                        }
                        command.CommandText += ")";
                    }
                    else
                    {
                        command.CommandText += "(";
                        command.CommandText += LeftWrappingCharacter + GetFilterTableName(filter, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + filter.FieldName + RightWrappingCharacter + " > @" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_lowervalue";
                        command.CommandText += " AND ";
                        command.CommandText += LeftWrappingCharacter + GetFilterTableName(filter, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + filter.FieldName + RightWrappingCharacter + " < @" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_uppervalue";
                        command.CommandText += ")";

                        Npgsql.NpgsqlParameter lowerparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_lowervalue", filter.LowerValue);
                        Npgsql.NpgsqlParameter upperparam = GetParameter(filter.TableName + "_" + filter.FieldName + "_uppervalue", filter.UpperValue);
                        command.Parameters.Add(lowerparam);
                        command.Parameters.Add(upperparam);
                    }
                }

                // Sort the results (if necessary)
                if (generator.SortFields.Count > 0)
                {
                    command.CommandText += " ORDER BY ";
                    bool firstsorter = true;
                    foreach (SQLQueryField field in generator.SortFields)
                    {
                        if (firstsorter)
                            firstsorter = false;
                        else
                            command.CommandText += ", ";

                        command.CommandText += LeftWrappingCharacter + GetFieldTableName(field, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + field.FieldName + RightWrappingCharacter;
                    }
                }
            }
        }

        // Populates an Npgsql.NpgsqlCommand with parameterized values
        private void GetParameters(string[] fieldnames, object[] fieldvalues, ref Npgsql.NpgsqlCommand command)
        {
            // Binds name-value pairs up to the shorter array's length: three names with two values
            // bind only the first two.
            int i = fieldnames.Length;
            if (fieldvalues.Length < fieldnames.Length) i = fieldvalues.Length;

            for (int j = 0; j < i; j++)
                command.Parameters.Add(GetParameter(fieldnames[j], fieldvalues[j]));
        }
        /// <summary>
        /// Names the parameter '@' plus the field name with spaces as underscores, and picks its
        /// type from the value's runtime type: a Guid gets Uuid, a long Bigint, a double Numeric, a
        /// bool Bit, a DateTime Timestamp. Any other type, null included, falls to Varchar. The
        /// value is then assigned unchanged.
        /// </summary>
        private Npgsql.NpgsqlParameter GetParameter(string fieldname, object fieldvalue)
        {
            Npgsql.NpgsqlParameter returnparameter = new Npgsql.NpgsqlParameter();
            
            // byte[] is tested first and gets Bytea, matching BYTEA columns.
            if (fieldvalue is byte[]) { returnparameter = new Npgsql.NpgsqlParameter("@" + fieldname.Replace(' ', '_'), NpgsqlTypes.NpgsqlDbType.Bytea); }
            // Strings go untyped, so the server reads them as the column's type (callers pass ids as strings).
            else if (fieldvalue is string) { returnparameter = new Npgsql.NpgsqlParameter("@" + fieldname.Replace(' ', '_'), NpgsqlTypes.NpgsqlDbType.Unknown); }
            else if (fieldvalue is Guid) { returnparameter = new Npgsql.NpgsqlParameter("@" + fieldname.Replace(' ', '_'), NpgsqlTypes.NpgsqlDbType.Uuid); }
            else if (fieldvalue is double) { returnparameter = new Npgsql.NpgsqlParameter("@" + fieldname.Replace(' ', '_'), NpgsqlTypes.NpgsqlDbType.Numeric); }
            else if (fieldvalue is short) { returnparameter = new Npgsql.NpgsqlParameter("@" + fieldname.Replace(' ', '_'), NpgsqlTypes.NpgsqlDbType.Smallint); }
            else if (fieldvalue is int) { returnparameter = new Npgsql.NpgsqlParameter("@" + fieldname.Replace(' ', '_'), NpgsqlTypes.NpgsqlDbType.Integer); }
            else if (fieldvalue is long) { returnparameter = new Npgsql.NpgsqlParameter("@" + fieldname.Replace(' ', '_'), NpgsqlTypes.NpgsqlDbType.Bigint); }
            else if (fieldvalue is bool) { returnparameter = new Npgsql.NpgsqlParameter("@" + fieldname.Replace(' ', '_'), NpgsqlTypes.NpgsqlDbType.Bit); }
            else if (fieldvalue is DateTime) { returnparameter = new Npgsql.NpgsqlParameter("@" + fieldname.Replace(' ', '_'), NpgsqlTypes.NpgsqlDbType.Timestamp); }
            else { returnparameter = new Npgsql.NpgsqlParameter("@" + fieldname.Replace(' ', '_'), NpgsqlTypes.NpgsqlDbType.Varchar); }

            returnparameter.Value = fieldvalue;

            return returnparameter;
        }
        /// <summary>
        /// Rewrites a generated query for use as a function body: user-function arguments and
        /// list-filter values lose their bound placeholders and are written into the text. A value
        /// equal to one of parameternames is written bare, so it refers to the function's
        /// parameter. Any other value becomes a quoted identifier for a function argument, or a
        /// quoted literal for a filter value. Only user-function fields and list filters with
        /// values are rewritten; every other placeholder stays as it is.
        /// </summary>
        private string ParameterizeFunctionQuery(string query, string functionname, SQLQueryGenerator generator, string[] parameternames)
        {
            string returnquery = query;
            string encodefield;
            string decodefield;
            string decodefunction;
            int i;

            foreach (SQLQueryField field in generator.Fields.Where(testfield => testfield.IsUserFunction))
            {
                // encodefield rebuilds exactly the text GenerateSQLQuery wrote for this call,
                // alias included, so Replace finds it. Example: Rate with arguments '@year' and
                // 'Amount', alias 'R' and parameternames {'@year'} turns
                // "Rate"(@Rate_functionparameter_0, @Rate_functionparameter_1) AS "R" into
                // "Rate"(@year, "Amount") AS "R", and CreateFunction later turns @year into _year.
                encodefield = LeftWrappingCharacter + field.UserFunctionName + RightWrappingCharacter + "(";
                for (i = 0; i < field.FunctionParameters.Count; i++)
                {
                    if (i > 0)
                        encodefield += ", ";
                    encodefield += "@" + field.UserFunctionName.Replace(' ', '_') + "_functionparameter_" + i.ToString();
                }
                // The query names the field only when it has an alias.
                string alias = (field.Alias != null && field.Alias != string.Empty) ? " AS " + LeftWrappingCharacter + field.Alias + RightWrappingCharacter : string.Empty;
                encodefield += ")" + alias;

                decodefunction = LeftWrappingCharacter + field.UserFunctionName + RightWrappingCharacter + "(";
                for (i = 0; i < field.FunctionParameters.Count; i++)
                {
                    if (i > 0)
                        decodefunction += ", ";

                    // Membership is an exact, case-sensitive string match against parameternames.
                    if (parameternames.Contains(field.FunctionParameters[i].ToString()))
                        decodefunction += field.FunctionParameters[i].ToString();
                    else
                        decodefunction += LeftWrappingCharacter + field.FunctionParameters[i].ToString() + RightWrappingCharacter;
                }
                decodefunction += ")" + alias;

                // Replace changes every occurrence of that exact call text, so identical calls are
                // all rewritten alike.
                returnquery = returnquery.Replace(encodefield, decodefunction);
            }

            foreach (SQLQueryFilter filter in generator.Filters.Where(testfilter => testfilter.FilterType == FilterTypes.List && testfilter.AcceptableValues.Count > 0))
            {
                // Each accepted value, under the table's alias as the query names it; the last first, so "_value1" is not taken out of "_value10".
                string filterfield = LeftWrappingCharacter + GetFilterTableName(filter, generator) + RightWrappingCharacter + "." + LeftWrappingCharacter + filter.FieldName + RightWrappingCharacter;
                for (i = filter.AcceptableValues.Count - 1; i >= 0; i--)
                {
                    encodefield = filterfield + " = @" + filter.TableName.Replace(' ', '_') + "_" + filter.FieldName.Replace(' ', '_') + "_value" + i.ToString();
                    // A value that is no parameter goes in as a literal, which the server reads as the field's type.
                    decodefield = filterfield + " = " + (parameternames.Contains(filter.AcceptableValues[i].ToString()) ? filter.AcceptableValues[i].ToString() : "'" + filter.AcceptableValues[i].ToString().Replace("'", "''") + "'");

                    // Example: the value 'it's', not among parameternames, gives = 'it''s' with
                    // the quote doubled; the value '@region', among them, gives = @region, which
                    // later becomes _region.
                    returnquery = returnquery.Replace(encodefield, decodefield);
                }
            }

            return returnquery;
        }

        #endregion
    }
}
