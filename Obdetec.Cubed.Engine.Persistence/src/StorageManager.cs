/*
 * Loads cube definitions from a set of structure tables into in-memory object graphs, writes them
 * back and deletes them, and also stores, reads and searches desktop searches and dashboards. Cube
 * reads first pull every reference table into one DataSet held per thread. They then build
 * datasources, measures, dimensions and members by filtering its rows on owner-ID columns, while
 * cube rows, member rows, searches and dashboards come from direct queries. Cube saves go through
 * a shared numbered queue that one loop drains oldest-first: it deletes each cube's stored rows
 * and inserts them again on one connector that is committed once. Initialise prepares storage and
 * fills the two static caches, which the bulk read methods hand back unchanged whenever they hold
 * entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Utilities.Logging;
using Obdetec.Cubed.Engine.Databases;
using Obdetec.Cubed.Utilities;
using Attribute = Obdetec.Cubed.Structures.Attribute;

namespace Obdetec.Cubed.Engine.Persistence
{
    using MemberGenerator = Obdetec.Cubed.Structures.MemberGenerator;
    /// <summary>
    /// Static store for cube definitions. It holds two caches (full cubes and cube headers), a
    /// queue of cubes waiting to be saved, and a shared reference-data snapshot used while reading.
    /// </summary>
    public static class StorageManager
    {
        /// <summary>
        /// Holds every reference table while a read is in progress. Read methods set it to null
        /// when they finish, so it only holds data during a read. Each thread has its own, as cubes
        /// are saved on a thread of their own while requests read.
        /// </summary>
        [ThreadStatic] private static DataSet _referencedata;
        /// <summary>
        /// Queue of cubes waiting to be saved, keyed by an increasing number.
        /// SaveQueuedCubesToDatabase saves the lowest key first.
        /// </summary>
        private static Dictionary<int, Cube> _cubestopersist;
        /// <summary>
        /// Held while the queue is read or changed, so a cube queued as the drain loop takes the
        /// last entry is either seen by that loop or starts a loop of its own.
        /// </summary>
        private static readonly object _queuelock = new object();
        /// <summary>
        /// Set only while ReadCubesFromDatabase is looping over cubes. It stops
        /// ReadCubeFromDatabase from dropping _referencedata between cubes.
        /// </summary>
        [ThreadStatic] private static bool _allcubes;

        /// <summary>
        /// Fully loaded cubes, with datasources, measures and dimensions. Each save replaces the
        /// cached entry for that cube.
        /// </summary>
        private static GenericKeyCollection<Guid,Cube> _cachedcubes;
        /// <summary>
        /// Cubes with only their header details and roles loaded.
        /// </summary>
        private static GenericKeyCollection<Guid,Cube> _cachedcubeheaders;

        #region Initialisation

        /// <summary>
        /// Must run before any other member. Storage tables are prepared first, then headers and
        /// cubes are loaded into the caches.
        /// </summary>
        public static void Initialise()
        {
            // If the structure tables cannot be prepared, nothing below can run, so startup stops
            // with an exception.
            if (!StorageCreator.PrepareStorage(SettingsManager.Settings))
            {
                throw new CubeManagerException("Error accessing Cubed Storage Tables.");
            }

            _cachedcubeheaders = new GenericKeyCollection<Guid, Cube>();
            // The read methods return the existing cache only when it is not empty, so at startup
            // they always go to the database.
            _cachedcubeheaders = ReadCubeHeadersFromDatabase();

             _cachedcubes = new GenericKeyCollection<Guid, Cube>();
            // At startup the reference tables are read twice. The header pass reads them once and
            // clears its snapshot when done. The first cube of the bulk pass then reads them again
            // and shares that second snapshot with every later cube in the loop.
            _cachedcubes = ReadCubesFromDatabase();
        }

        #endregion

        #region Read Methods

        /// <summary>
        /// Returns the header cache when it has entries. Otherwise it reads every cube's header and
        /// roles from storage. An empty cache is treated as "not loaded" and is read again.
        /// </summary>
        public static GenericKeyCollection<Guid, Cube> ReadCubeHeadersFromDatabase()
        {
            if (_cachedcubeheaders != null)
            {
                if (_cachedcubeheaders.Count > 0)
                {
                    // The cached collection itself is returned, not a new one. A caller that adds
                    // or removes cubes on the result therefore changes what every later caller of
                    // this method sees.
                    return _cachedcubeheaders;
                }
            }

            // A new DatabaseManager and connector are built from the configured storage provider
            // on every call, and the connector must open before any query is issued. The same
            // pattern begins every method below that queries or writes on its own.
            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            // A failed Open is raised as an exception rather than returning an empty collection,
            // so Initialise stops instead of starting up with no cube headers at all.
            if (!datamanager.Open())
            {
                throw new CubeManagerException("Error accessing Database Server.");
            }

            GenericKeyCollection<Guid, Cube> cubecol = new GenericKeyCollection<Guid, Cube>();
            // IDs are gathered into a list before any cube is built, so the ID query's result has
            // been fully read before the per-cube detail queries start on their own connections.
            List<Guid> cubeidlist = new List<Guid>();

            SQLQueryGenerator selectquery = new SQLQueryGenerator();
            // Only the ID column is selected here. Each cube is then read one by one against a
            // single shared reference snapshot.
            selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_Cubes", DataDefinitions.CubeFieldNames[0]);
            // Both flags are cleared on every select in this class, so each query is built the
            // same way and returns one row per stored record.
            selectquery.Aggregate = false;
            selectquery.UniqueValues = false;
            selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_Cubes", DataDefinitions.CubeFieldNames[0], DataDefinitions.CubeFieldNames[0], SQLFieldFunctionTypes.None);

            // If the select yields no table or no rows, the ID list stays empty and an empty
            // collection is returned. The cache check above then treats that result as not loaded
            // on the next call and queries again.
            DataSet selectresult = datamanager.SelectRecords(selectquery);

            if (selectresult.Tables.Count > 0)
            {
                foreach (DataRow cuberow in selectresult.Tables[0].Rows)
                {
                    // The ID column is parsed from its text form, so any stored value that is not
                    // a valid Guid throws here.
                    Guid cubeid = new Guid(cuberow[0].ToString());
                    cubeidlist.Add(cubeid);
                }
            }

            //read all reference data for cube
            _referencedata = StorageManager.ReadCubeReferenceData();

            foreach (Guid cubeid in cubeidlist)
            {
                // Only header fields and the cube's own roles are filled for each cube. Its
                // Datasources, Measures and Dimensions are left as the Cube constructor made them.
                Cube thiscube = StorageManager.ReadCubeDetailsFromDatabase(cubeid, _referencedata);

                cubecol.Add(thiscube);
            }
            // Clearing the snapshot here means a later ReadCubeFromDatabase on this thread reads
            // fresh reference tables rather than reusing the ones loaded for this header pass.
            _referencedata = null;

            // Nothing is cached by this method itself. Initialise assigns the returned collection
            // to _cachedcubeheaders, and the save loop updates that cache afterwards whenever it
            // exists.
            return cubecol;
        }

        /// <summary>
        /// Returns the full-cube cache when it has entries. Otherwise it loads every cube
        /// completely. An empty cache causes a full reload.
        /// </summary>
        public static GenericKeyCollection<Guid, Cube> ReadCubesFromDatabase()
        {
            if (_cachedcubes != null)
            {
                if (_cachedcubes.Count > 0)
                {
                    return _cachedcubes;
                }
            }

            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            // As with the header read, an unreachable server raises CubeManagerException here,
            // before the bulk flag or the snapshot on this thread has been touched.
            if (!datamanager.Open())
            {
                throw new CubeManagerException("Error accessing Database Server.");
            }

            GenericKeyCollection<Guid, Cube> cubecol = new GenericKeyCollection<Guid, Cube>();
            List<Guid> cubeidlist = new List<Guid>();

            SQLQueryGenerator selectquery = new SQLQueryGenerator();
            // The ID query is built as in ReadCubeHeadersFromDatabase: the key field,
            // CubeFieldNames[0], serves as both the primary key and the single selected column of
            // the Cubes table.
            selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_Cubes", DataDefinitions.CubeFieldNames[0]);
            selectquery.Aggregate = false;
            selectquery.UniqueValues = false;
            selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_Cubes", DataDefinitions.CubeFieldNames[0], DataDefinitions.CubeFieldNames[0], SQLFieldFunctionTypes.None);

            DataSet selectresult = datamanager.SelectRecords(selectquery);

            if (selectresult.Tables.Count > 0)
            {
                foreach (DataRow cuberow in selectresult.Tables[0].Rows)
                {
                    Guid cubeid = new Guid(cuberow[0].ToString());
                    cubeidlist.Add(cubeid);
                }
            }

            // While this flag is true, ReadCubeFromDatabase keeps _referencedata between calls.
            // The reference tables are then read once for the whole loop instead of once per cube.
            _allcubes = true;

            foreach (Guid cubeid in cubeidlist)
            {
                // The first call in the loop finds no snapshot and loads one, and each later call
                // reuses it. Loading N cubes therefore costs one reference read plus each cube's
                // own detail and member queries, rather than N reference reads.
                Cube thiscube = StorageManager.ReadCubeFromDatabase(cubeid);

                cubecol.Add(thiscube);
            }
            // The flag must be cleared and the snapshot dropped after the loop. Otherwise later
            // single-cube reads would reuse stale reference data.
            _allcubes = false;

            _referencedata = null;

            // Like the header read, the result is handed back without being stored. Initialise is
            // what places it in _cachedcubes.
            return cubecol;
        }

        /// <summary>
        /// Read An Entire Cube From Database Storage
        /// </summary>
        /// <param name="cubeid"></param>
        /// <returns></returns>
        public static Cube ReadCubeFromDatabase(Guid cubeid)
        {
            // The snapshot is reused if one is already loaded, as during ReadCubesFromDatabase.
            // Otherwise it is read now.
            if (_referencedata == null || _referencedata.Tables.Count < 1)
            {
                //read all reference data for cube
                _referencedata = StorageManager.ReadCubeReferenceData();
            }

            // When no stored row matches cubeid, the details call does not throw. It returns the
            // Cube as its constructor left it, and the three child reads below then filter on that
            // Cube's ID rather than on cubeid.
            Cube thiscube = StorageManager.ReadCubeDetailsFromDatabase(cubeid, _referencedata);

            //read all records for this cube from database
            //and populate cube structure
            thiscube.Datasources = StorageManager.ReadCubeDatasourcesFromDatabase(thiscube.ID, _referencedata);
            // Measures do not use the datasources just read. ReadMeasure resolves each measure's
            // datasource again from the snapshot and keeps only its ID.
            thiscube.Measures = StorageManager.ReadCubeMeasuresFromDatabase(thiscube.ID, _referencedata);
            // Dimensions are the costliest part, because each one also runs its own members query
            // against the database on top of the snapshot lookups.
            thiscube.Dimensions = StorageManager.ReadCubeDimensionsFromDatabase(thiscube.ID, _referencedata);

            // Outside a bulk read, the snapshot is released so that the next read sees fresh data.
            if (_allcubes == false)
            {
                _referencedata = null;
            }

            return thiscube;
        }

        /// <summary>
        /// Read Just The Cube Details 
        /// </summary>
        /// <param name="cubeid"></param>
        /// <param name="referencedata"></param>
        /// <returns></returns>
        public static Cube ReadCubeDetailsFromDatabase(Guid cubeid, DataSet referencedata)
        {
            // This method opens its own connector even when it is called in a loop, so each cube
            // costs one connection and one select in addition to the shared snapshot.
            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            if (!datamanager.Open())
            {
                throw new CubeManagerException("Error accessing Database Server.");
            }

            // This blank Cube is returned unchanged when no row matches, so callers get an object
            // rather than null for an unknown ID.
            Cube thiscube = new Cube();

            SQLQueryGenerator selectquery = new SQLQueryGenerator();
            selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_Cubes", DataDefinitions.CubeFieldNames[0]);
            selectquery.Aggregate = false;
            selectquery.UniqueValues = false;

            foreach (string field in DataDefinitions.CubeFieldNames)
            {
                selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_Cubes", field, field, SQLFieldFunctionTypes.None);
            }
            // The list filter holds the single cube ID. Only Rows[0] of the result is used below,
            // so any further matching rows would be ignored.
            selectquery.AddListFilter(SettingsManager.Settings.StructuresTableName + "_Cubes", DataDefinitions.CubeFieldNames[0], new List<object>(new object[] { cubeid }));

            DataSet selectresult = datamanager.SelectRecords(selectquery);

            // Column positions 1 to 13 must match the order of DataDefinitions.CubeFieldNames,
            // which is the same order SaveCubeDetailsToDatabase writes them in.
            if (selectresult.Tables.Count > 0 && selectresult.Tables[0].Rows.Count > 0)
            {
                // ID is taken from the argument rather than from column 0, which holds the same
                // value because of the filter above.
                thiscube.ID = cubeid;
                thiscube.Name = selectresult.Tables[0].Rows[0][1].ToString();
                thiscube.Description = selectresult.Tables[0].Rows[0][2].ToString();
                // Convert.ToInt32, ToDateTime, ToBoolean and ToInt64 throw on DBNull. Every
                // numeric, date and flag column of a stored cube must therefore hold a value, or
                // the whole cube read fails here.
                thiscube.ConsolidationInterval = Convert.ToInt32(selectresult.Tables[0].Rows[0][3]);
                thiscube.LastConsolidation = Convert.ToDateTime(selectresult.Tables[0].Rows[0][4]);
                thiscube.ConsolidatingUser = selectresult.Tables[0].Rows[0][5].ToString();
                thiscube.ConsolidationResult = selectresult.Tables[0].Rows[0][6].ToString();
                thiscube.NextConsolidation = Convert.ToDateTime(selectresult.Tables[0].Rows[0][7]);
                thiscube.StartConsolidation = Convert.ToBoolean(selectresult.Tables[0].Rows[0][8]);
                thiscube.ConsolidationStarted = Convert.ToDateTime(selectresult.Tables[0].Rows[0][9]);                
                thiscube.ConsolidationInProgress = Convert.ToBoolean(selectresult.Tables[0].Rows[0][10]);
                thiscube.ConsolidationNodesProcessed = Convert.ToInt64(selectresult.Tables[0].Rows[0][11]);

                // Notification addresses are stored encrypted as one ';'-separated string. Empty
                // pieces are skipped, so "a;b;" yields two addresses.
                string[] addresses = EncryptionManager.DecryptString(selectresult.Tables[0].Rows[0][12].ToString()).Split(new char[] { ';' });
                foreach (string address in addresses)
                {
                    if (address != string.Empty)
                    {
                        thiscube.NotificationUsers.Add(address);
                    }
                }

                // Column 13 is read last, after the encrypted address list, matching
                // SaveCubeDetailsToDatabase, which adds PointConsolidation as its final value.
                thiscube.PointConsolidation = Convert.ToBoolean(selectresult.Tables[0].Rows[0][13]);

                // The Roles table is shared by cubes, dimensions and members. Column 2 holds the
                // owning object's ID, so filtering on the cube ID picks out only this cube's
                // roles. The direct cast requires that column to hold a Guid value.
                foreach (DataRow rolerow in referencedata.Tables["Roles"].Rows.Cast<DataRow>().Where((testrow) => { return (Guid)testrow[2] == thiscube.ID; }))
                {
                    Role thisrole = new Role();
                    // Role fields are read by position: 0 is the ID, 1 the name, 3 the enabled
                    // flag and 4 the encrypted member list. Column 2 is used only for the owner
                    // match above.
                    thisrole.ID = new Guid(rolerow[0].ToString());
                    thisrole.Name = rolerow[1].ToString();
                    thisrole.Enabled = Convert.ToBoolean(rolerow[3]);

                    // Role members are stored encrypted and ';'-separated, and empty entries are
                    // dropped.
                    string[] users = EncryptionManager.DecryptString(rolerow[4].ToString()).Split(new char[] { ';' });
                    foreach (string user in users)
                    {
                        if (user != string.Empty)
                        {
                            thisrole.Members.Add(user);
                        }
                    }

                    // Roles are added in the order the Roles snapshot table holds them. No sorting
                    // is applied, so their order follows whatever the reference select returned.
                    thiscube.Roles.Add(thisrole);
                }
            }

            // For a missing row the returned Cube also has no roles, because the role loop sits
            // inside the row check.
            return thiscube;
        }

        /// <summary>
        /// Builds each datasource whose owner column (index 2) equals the cube ID. A datasource row
        /// without a matching provider row gets no Provider.
        /// </summary>
        public static GenericKeyCollection<Guid, Datasource> ReadCubeDatasourcesFromDatabase(Guid cubeid, DataSet referencedata)
        {
            // An empty collection is returned when the cube owns no datasource rows in the
            // snapshot. The caller then assigns that empty collection to the cube.
            GenericKeyCollection<Guid, Datasource> dslist = new GenericKeyCollection<Guid, Datasource>();

            // The direct Guid cast on column 2 requires every Datasources row to hold a Guid value
            // there. A DBNull in any row throws InvalidCastException and fails the whole cube
            // read, even for rows of other cubes.
            foreach (DataRow newdsrow in referencedata.Tables["Datasources"].Rows.Cast<DataRow>().Where((testrow) => { return (Guid)testrow[2]==cubeid;}))
            {
                // Each match is rebuilt through ReadDatasource, which searches the snapshot again
                // by the same ID and so always finds the row just matched. Its Provider is filled
                // only if the provider row is present.
                dslist.Add(StorageManager.ReadDatasource(new Guid(newdsrow[0].ToString()), referencedata));
            }

            return dslist;
        }

        /// <summary>
        /// Collects a cube's measures by filtering the snapshot's Measures rows on the owner column
        /// and rebuilding each one through ReadMeasure. That call throws if a measure names a
        /// datasource that is not in the snapshot.
        /// </summary>
        public static GenericKeyCollection<Guid, Measure> ReadCubeMeasuresFromDatabase(Guid cubeid, DataSet referencedata)
        {
            GenericKeyCollection<Guid, Measure> measures = new GenericKeyCollection<Guid, Measure>();

            // In the Measures table the owning cube ID sits at index 3, not 2.
            foreach (DataRow measurerow in referencedata.Tables["Measures"].Rows.Cast<DataRow>().Where((testrow) => { return (Guid)testrow[3]==cubeid;}))
            {
                // ReadMeasure searches the Measures table again by ID, so each measure costs two
                // scans of that table: one here and one inside the call.
                measures.Add(StorageManager.ReadMeasure(new Guid(measurerow[0].ToString()), referencedata));
            }

            return measures;
        }

        /// <summary>
        /// Loads every structure reference table in full into one DataSet, with each table named by
        /// its key. Lookups elsewhere find tables by these names, so the names must stay in step
        /// with those lookups.
        /// </summary>
        public static DataSet ReadCubeReferenceData()
        {
            // The DataSet starts empty. Each ReadReferenceTable call below adds one named table to
            // it when its select returns a table.
            DataSet referencedata = new DataSet();

            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            // A failed Open here stops the whole snapshot, so no cube, dimension or measure read
            // that depends on it can continue on this thread.
            if (!datamanager.Open())
            {
                throw new CubeManagerException("Error accessing Database Server.");
            }

            // The fourth argument is the table's key column and the fifth its full field list,
            // both taken from the matching DataDefinitions array. The positions used by every
            // reader above come from these arrays.
            ReadReferenceTable(ref datamanager, ref referencedata, "Attributes", DataDefinitions.AttributeFieldNames[0], DataDefinitions.AttributeFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "AttributeValueFields", DataDefinitions.AttributeValueFieldFieldNames[0], DataDefinitions.AttributeValueFieldFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "AttributeValues", DataDefinitions.AttributeValueFieldNames[0], DataDefinitions.AttributeValueFieldNames);
            // The order of these reads only sets the order of tables in the DataSet. The builders
            // find each table by name, not by position, so reordering the calls changes nothing
            // they read.
            ReadReferenceTable(ref datamanager, ref referencedata, "DatasourceProviders", DataDefinitions.DataProviderFieldNames[0], DataDefinitions.DataProviderFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "Datasources", DataDefinitions.DatasourceFieldNames[0], DataDefinitions.DatasourceFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "Dimensions", DataDefinitions.DimensionFieldNames[0], DataDefinitions.DimensionFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "FormulaEvaluators", DataDefinitions.FormulaEvaluatorFieldNames[0], DataDefinitions.FormulaEvaluatorFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "KPICalculators", DataDefinitions.KPICalculatorFieldNames[0], DataDefinitions.KPICalculatorFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "KPIs", DataDefinitions.KPIFieldNames[0], DataDefinitions.KPIFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "Levels", DataDefinitions.LevelFieldNames[0], DataDefinitions.LevelFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "MeasureLinks", DataDefinitions.MeasureLinkFieldNames[0], DataDefinitions.MeasureLinkFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "Measures", DataDefinitions.MeasureFieldNames[0], DataDefinitions.MeasureFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "MemberGenerators", DataDefinitions.MemberGeneratorFieldNames[0], DataDefinitions.MemberGeneratorFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "MemberTableParents", DataDefinitions.MemberTableParentFieldNames[0], DataDefinitions.MemberTableParentFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "MemberTables", DataDefinitions.MemberTableFieldNames[0], DataDefinitions.MemberTableFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "RangeGenerators", DataDefinitions.RangeGeneratorFieldNames[0], DataDefinitions.RangeGeneratorFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "Roles", DataDefinitions.RoleFieldNames[0], DataDefinitions.RoleFieldNames);
            ReadReferenceTable(ref datamanager, ref referencedata, "ValueFilters", DataDefinitions.ValueFilterFieldNames[0], DataDefinitions.ValueFilterFieldNames);
            // Writeback roles share the role column layout but live in their own table.
            ReadReferenceTable(ref datamanager, ref referencedata, "WritebackRoles", DataDefinitions.RoleFieldNames[0], DataDefinitions.RoleFieldNames);

            // The returned DataSet holds up to nineteen tables, one per call above, each selected
            // in full. Its size grows with the total number of stored structure rows across every
            // cube, not just the one being read.
            return referencedata;
        }

        /// <summary>
        /// Selects all listed columns of one structure table and adds it to the DataSet under the
        /// given name. If the query returns no table, nothing is added, and later lookups by that
        /// name will fail.
        /// </summary>
        public static void ReadReferenceTable(ref CubedDatabaseConnector datamanager, ref DataSet referencedata, string tablename, string primarykeyfield, string[] allfields)
        {
            SQLQueryGenerator selectquery = new SQLQueryGenerator();
            // The physical table name is the structures prefix, an underscore and the logical
            // name. For example, a prefix "CS" with the name "Roles" gives "CS_Roles".
            selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_" + tablename, primarykeyfield);
            selectquery.Aggregate = false;
            selectquery.UniqueValues = false;
            // allfields fixes the column order of the result, so positional reads such as row[2]
            // in the builders depend on the order of each DataDefinitions array.
            foreach (string field in allfields)
            {
                selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_" + tablename, field, field, SQLFieldFunctionTypes.None);
            }

            // Only the first table of the result is used below. Any further tables a provider
            // returned would be dropped.
            DataSet selectresult = datamanager.SelectRecords(selectquery);

            if (selectresult.Tables.Count > 0)
            {
                // The table is renamed so lookups such as Tables["Roles"] find it.
                selectresult.Tables[0].TableName = tablename;
                // A DataTable can belong to only one DataSet, so a copy is added rather than the
                // query result's own table.
                referencedata.Tables.Add(selectresult.Tables[0].Copy());
            }
        }

        /// <summary>
        /// Dimensions are matched on column 1 (the cube ID). Members are then read per dimension.
        /// </summary>
        public static GenericKeyCollection<Guid, Dimension> ReadCubeDimensionsFromDatabase(Guid cubeid, DataSet referencedata)
        {
            // An empty collection comes back for a cube with no dimension rows in the snapshot.
            GenericKeyCollection<Guid, Dimension> cubedims = new GenericKeyCollection<Guid, Dimension>();

            foreach (DataRow dimensionrow in referencedata.Tables["Dimensions"].Rows.Cast<DataRow>().Where((testrow) => { return (Guid)testrow[1]==cubeid;}))
            {
                // Details are built first because the dimension ID they parse from column 0 keys
                // the members query in the next step.
                Dimension newdim = ReadDimensionDetails(dimensionrow, referencedata);

                // Members come from their own query, not from the reference snapshot. Their
                // attribute values, filters and roles still come from the snapshot.
                newdim.Members = ReadDimensionMembersFromDatabase(newdim.ID, referencedata);

                for (int i = 0; i < newdim.Members.Count; i++)
                {
                    // Each member's Dimension is forced to the owning dimension's ID, whatever the
                    // row held.
                    newdim.Members[i].Dimension = newdim.ID;
                }

                // The tree is repaired only after every member is loaded and stamped with its
                // dimension, because ReadMember does not link parents to children.
                newdim.RepairTree();

                // The dimension is added only after its members are stamped and its tree repaired,
                // so the collection never holds a half-built dimension.
                cubedims.Add(newdim);
            }

            return cubedims;
        }

        /// <summary>
        /// Standalone overload. It loads a fresh reference snapshot for this call and releases it
        /// afterwards.
        /// </summary>
        public static GenericKeyCollection<Guid, Member> ReadDimensionMembersFromDatabase(Guid dimensionid)
        {
            // Any snapshot already held on this thread is replaced here and then cleared below.
            // Calling this inside a bulk cube read therefore makes the next cube load the
            // reference tables again.
            _referencedata = ReadCubeReferenceData();
            GenericKeyCollection<Guid,Member> returnmembers= ReadDimensionMembersFromDatabase(dimensionid, _referencedata);
            _referencedata = null;
            return returnmembers;
        }

        /// <summary>
        /// Members are filtered on field index 3 (the dimension ID). The result is assumed to
        /// contain at least one table.
        /// </summary>
        public static GenericKeyCollection<Guid, Member> ReadDimensionMembersFromDatabase(Guid dimensionid, DataSet referencedata)
        {
            // A separate connector is opened for the members query, apart from whatever connector
            // read the snapshot.
            DatabaseManager dataadaptor = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dataadaptor.Provider.ConnectorInstance;

            if (!datamanager.Open())
            {
                throw new CubeManagerException("Error accessing Database Server.");
            }

            GenericKeyCollection<Guid, Member> members = new GenericKeyCollection<Guid, Member>();
            
            SQLQueryGenerator selectquery = new SQLQueryGenerator();
            // The Members table is queried directly because member rows are not part of the
            // reference snapshot. Only the rows of one dimension are fetched.
            selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_Members", DataDefinitions.MemberFieldNames[0]);
            selectquery.Aggregate = false;
            selectquery.UniqueValues = false;

            foreach (string field in DataDefinitions.MemberFieldNames)
            {
                selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_Members", field, field, SQLFieldFunctionTypes.None);
            }
            // MemberFieldNames[3] is the dimension column, the same position ReadMember reads into
            // Member.Dimension.
            selectquery.AddListFilter(SettingsManager.Settings.StructuresTableName + "_Members", DataDefinitions.MemberFieldNames[3], new List<object>(new object[] { dimensionid }));

            DataSet selectresult = datamanager.SelectRecords(selectquery);
            foreach (DataRow memberrow in selectresult.Tables[0].Rows)
            {
                // Each member's filter, calculation, attribute values and denied roles are
                // resolved from the passed snapshot rather than by further queries.
                members.Add(StorageManager.ReadMember(memberrow, referencedata));
            }

            // Members come back in the order the query returned them. Nothing here puts parents
            // before children.
            return members;
        }

        /// <summary>
        /// Reads only the header and roles, using a snapshot loaded and dropped for this call.
        /// DeleteCubeFromDatabase uses it to get the cube name.
        /// </summary>
        public static Cube ReadCubeDetails(Guid cubeid)
        {
            _referencedata = ReadCubeReferenceData();
            // Only the cube's header fields and roles are filled. The child collections are left
            // as constructed, which is enough for the name lookup in DeleteCubeFromDatabase.
            Cube thiscube = ReadCubeDetailsFromDatabase(cubeid, _referencedata);
            _referencedata = null;

            return thiscube;
        }

        /// <summary>
        /// Wraps the two-argument ReadDatasource with a snapshot loaded and cleared for this one
        /// call. Each call therefore reads every reference table just to find one datasource.
        /// </summary>
        public static Datasource ReadDatasource(Guid datasourceid)
        {
            _referencedata = ReadCubeReferenceData();
            Datasource thisdatasource = ReadDatasource(datasourceid, _referencedata);
            _referencedata = null;
            return thisdatasource;
        }

        /// <summary>
        /// Throws when no datasource row matches. A missing provider row only leaves Provider
        /// unset.
        /// </summary>
        public static Datasource ReadDatasource(Guid datasourceid, DataSet referencedata)
        {
            // newds is returned only on the found branch, because the not-found branch throws.
            Datasource newds = new Datasource();

            // FirstOrDefault stops at the first row whose column 0 matches and gives null when
            // none does, which sends control to the throw below.
            DataRow newdsrow = referencedata.Tables["Datasources"].Rows.Cast<DataRow>().FirstOrDefault((testrow) => {  return (Guid)testrow[0]==datasourceid;});
            if (newdsrow != null)
            {
                // Column 2, the owning cube, is not read onto the datasource. Only the ID, name
                // and description are taken from the row itself.
                newds.ID = new Guid(newdsrow[0].ToString());
                newds.Name = newdsrow[1].ToString();
                newds.Description = newdsrow[3].ToString();

                // The provider ID is kept even if no provider row is found, but it is assigned
                // only when that row exists.
                Guid providerid = new Guid(newdsrow[4].ToString());

                // The provider lookup casts column 4 with a direct Guid cast rather than reusing
                // providerid. That column must hold a Guid value, not only text that parses as
                // one.
                DataRow newdbcrow = referencedata.Tables["DatasourceProviders"].Rows.Cast<DataRow>().FirstOrDefault((testrow) => { return (Guid)testrow[0] == (Guid)newdsrow[4]; });
                if (newdbcrow != null)
                {
                    DatabaseConnector newdbc = new DatabaseConnector();
                    newdbc.ID = providerid;
                    newdbc.ConnectorID = new Guid(newdbcrow[1].ToString());
                    newdbc.ConnectorConfiguration = newdbcrow[2].ToString();
                    newdbc.ConnectorVersion = Convert.ToDouble(newdbcrow[3]);
                    newds.Provider = newdbc;
                }
            }
            else
            {
                // A measure or dimension whose datasource column names a missing row fails through
                // this throw, and with it the whole cube load that reached it.
                throw new CubeManagerException("The datasource with the ID: " + datasourceid.ToString() + " was not found");
            }

            return newds;
        }

        /// <summary>
        /// Wraps the two-argument ReadMeasure with a snapshot loaded and cleared for this one call,
        /// so each call reads every reference table.
        /// </summary>
        public static Measure ReadMeasure(Guid measureid)
        {
            _referencedata = ReadCubeReferenceData();
            Measure themeasure = ReadMeasure(measureid, _referencedata);
            _referencedata = null;

            return themeasure;
        }

        /// <summary>
        /// Throws when the measure row is missing. The filter and calculation are attached only
        /// when their rows exist.
        /// </summary>
        public static Measure ReadMeasure(Guid measureid, DataSet referencedata)
        {
            Measure thismeasure = new Measure();

            // The measure is found by its own ID in column 0 of the Measures table, the same
            // column the cube-level filter in ReadCubeMeasuresFromDatabase passes back here.
            DataRow measurerow = referencedata.Tables["Measures"].Rows.Cast<DataRow>().FirstOrDefault((testrow) => { return (Guid)testrow[0]==measureid;});
            if (measurerow != null)
            {
                // Fields are filled on a separate object that replaces thismeasure only once the
                // row is found.
                Measure newmeasure = new Measure();

                newmeasure.ID = new Guid(measurerow[0].ToString());
                newmeasure.Name = measurerow[1].ToString();
                // Enum columns hold enum names, as written with ToString() on save, so a renamed
                // enum member would fail to parse here.
                newmeasure.Type = (DataTypes)Enum.Parse(typeof(DataTypes), measurerow[2].ToString());
                // Column 3, the owning cube, is skipped. It is used only by
                // ReadCubeMeasuresFromDatabase to pick this measure.
                newmeasure.TableName = measurerow[5].ToString();
                newmeasure.MeasureValueField = measurerow[6].ToString();
                newmeasure.Consolidation = (ConsolidationTypes)Enum.Parse(typeof(ConsolidationTypes), measurerow[8].ToString());
                newmeasure.Aggregation = (AggregationTypes)Enum.Parse(typeof(AggregationTypes), measurerow[9].ToString());
                // An empty datasource column means the measure has no datasource. When the column
                // is set, the datasource row must exist or ReadDatasource throws.
                if (measurerow[4].ToString() != string.Empty)
                {
                    Datasource thisds = StorageManager.ReadDatasource(new Guid(measurerow[4].ToString()),referencedata);
                    // Only the ID is kept on the measure. It is taken from the datasource just
                    // read back, which equals the parsed column 4 value.
                    newmeasure.Datasource = thisds.ID;
                }

                // The filter column is cast directly to Guid. A measure without a filter is saved
                // with the default Guid there.
                DataRow filterrow = referencedata.Tables["ValueFilters"].Rows.Cast<DataRow>().FirstOrDefault((testrow) => { return (Guid)testrow[0] == (Guid)measurerow[7]; });
                if (filterrow != null)
                {
                    ValueFilter newfilter = new ValueFilter();
                    newfilter.ID = new Guid(filterrow[0].ToString());
                    newfilter.FieldName = filterrow[1].ToString();
                    // FilterType is stored by name, so Enum.Parse throws if the stored text is not
                    // a FilterTypes member name.
                    newfilter.FilterType = (FilterTypes)Enum.Parse(typeof(FilterTypes), filterrow[2].ToString());
                    // Acceptable values are stored ';'-joined, and empty pieces are dropped on
                    // read.
                    string[] values = filterrow[3].ToString().Split(new char[] { ';' });
                    foreach (string value in values)
                    {
                        if (value != string.Empty)
                        {
                            newfilter.AcceptableValues.Add(value);
                        }
                    }
                    // The lower and upper bounds are kept as text. No numeric or date parsing
                    // happens here, so their meaning is left to whoever applies the filter.
                    newfilter.LowerValue = filterrow[4].ToString();
                    newfilter.UpperValue = filterrow[5].ToString();
                    newmeasure.Filter = newfilter;
                }

                // Column 11 is read as text. A DBNull value gives an empty string through ToString
                // rather than null.
                newmeasure.PointConsolidationField = measurerow[11].ToString();

                // Same rule as the filter: column 10 holds the default Guid when there is no
                // calculation.
                DataRow calcrow = referencedata.Tables["FormulaEvaluators"].Rows.Cast<DataRow>().FirstOrDefault((testrow) => { return (Guid)testrow[0] == (Guid)measurerow[10]; });
                if (calcrow != null)
                {
                    FormulaEvaluator newcalc = new FormulaEvaluator();
                    newcalc.ID = new Guid(calcrow[0].ToString());
                    // EvaluatorID in column 1 is parsed as a Guid separately from the evaluator
                    // row's own ID in column 0. Both must be valid Guid text.
                    newcalc.EvaluatorID = new Guid(calcrow[1].ToString());
                    newcalc.EvaluatorConfiguration = calcrow[2].ToString();
                    newcalc.EvaluatorVersion = Convert.ToDouble(calcrow[3]);
                    newmeasure.Calculation = newcalc;
                }

                thismeasure = newmeasure;
            }
            else
            {
                // The caller's measure ID is put into the message. ReadCubeMeasuresFromDatabase
                // never reaches this branch, because it passes IDs taken from rows that exist.
                throw new CubeManagerException("The requested measure was not found in the database. ID: " + measureid.ToString());
            }

            return thismeasure;
        }

        /// <summary>
        /// Queries one dimension row directly, without the snapshot, and throws if it does not
        /// exist.
        /// </summary>
        public static DataRow ReadDimensionRow(Guid dimensionid)
        {
            DatabaseManager dataadaptor = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dataadaptor.Provider.ConnectorInstance;

            if (!datamanager.Open())
            {
                throw new CubeManagerException("Error accessing Database Server.");
            }

            SQLQueryGenerator selectquery = new SQLQueryGenerator();
            selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_Dimensions", DataDefinitions.DimensionFieldNames[0]);
            selectquery.Aggregate = false;
            selectquery.UniqueValues = false;

            foreach (string field in DataDefinitions.DimensionFieldNames)
            {
                selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_Dimensions", field, field, SQLFieldFunctionTypes.None);
            }
            // Filtering on DimensionFieldNames[0] selects the dimension by its own ID. The row
            // comes back with every dimension field in DataDefinitions order, the layout
            // ReadDimensionDetails reads by position.
            selectquery.AddListFilter(SettingsManager.Settings.StructuresTableName + "_Dimensions", DataDefinitions.DimensionFieldNames[0], new List<object>(new object[] { dimensionid }));

            DataSet selectresult = datamanager.SelectRecords(selectquery);
            if (selectresult.Tables.Count > 0 && selectresult.Tables[0].Rows.Count > 0)
            {
                // When several rows match, only the first is returned.
                return selectresult.Tables[0].Rows[0];
            }

            // Unlike ReadCubeDetailsFromDatabase, this method throws on a missing row instead of
            // returning an empty object.
            throw new CubeManagerException("Error: Dimension with ID: " + dimensionid.ToString() + " does not exist.");
        }

        /// <summary>
        /// Standalone overload. It loads and then drops a reference snapshot around the call.
        /// </summary>
        public static Dimension ReadDimensionDetails(DataRow thisdimensionrow)
        {
            _referencedata = ReadCubeReferenceData();
            Dimension newdim = ReadDimensionDetails(thisdimensionrow, _referencedata);
            _referencedata = null;

            return newdim;
        }

        /// <summary>
        /// Builds a dimension and all its dependent objects from the snapshot, except members.
        /// Attributes must be loaded before member generators, because attribute value fields look
        /// up attributes by ID.
        /// </summary>
        public static Dimension ReadDimensionDetails(DataRow thisdimensionrow, DataSet referencedata)
        {
            Dimension newdim = new Dimension();

            // Column 1, the owning cube, is not read. ReadCubeDimensionsFromDatabase has already
            // used it to choose this row.
            newdim.ID = new Guid(thisdimensionrow[0].ToString());
            newdim.Name = thisdimensionrow[2].ToString();
            newdim.Description = thisdimensionrow[3].ToString();
            // The boolean columns are converted from their text form, so they must read as "True"
            // or "False".
            newdim.Enabled = Convert.ToBoolean(thisdimensionrow[4].ToString());
            newdim.AddTotalMember = Convert.ToBoolean(thisdimensionrow[7].ToString());

            // MemberType is read by name from column 5. SaveDimensionDetailsToDatabase later
            // compares it with MemberTypes.Filter and MemberTypes.Identifier to decide which
            // generator rows it writes.
            newdim.MemberType = (MemberTypes)Enum.Parse(typeof(MemberTypes), thisdimensionrow[5].ToString());
            // Column 6 is compared as text. An empty string means no datasource, and anything else
            // must parse as a Guid and exist in the snapshot, or ReadDatasource throws.
            if (thisdimensionrow[6].ToString() != string.Empty)
            {
                Datasource thisds = StorageManager.ReadDatasource(new Guid(thisdimensionrow[6].ToString()),referencedata);
                newdim.Datasource = thisds.ID;
            }

            // Attributes are matched on column 2, the owning dimension, and read before anything
            // else that refers to them.
            foreach(DataRow thisrow in  referencedata.Tables["Attributes"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[2]==newdim.ID;}))
            {
                Attribute newattribute = new Attribute();
                newattribute.ID = new Guid(thisrow[0].ToString());
                newattribute.Name = thisrow[1].ToString();
                newattribute.ValueType = (AttributeValueTypes)Enum.Parse(typeof(AttributeValueTypes), thisrow[3].ToString());
                // Attribute values are plain ';'-joined text and are not encrypted like role
                // members. For example, "Red;Blue;" gives two values, since the empty last piece
                // is dropped.
                string[] values = thisrow[4].ToString().Split(new char[] { ';' });
                foreach (string value in values)
                {
                    if (value != string.Empty)
                    {
                        newattribute.Values.Add(value);
                    }
                }

                newdim.Attributes.Add(newattribute);
            }

            // KPIs use column 2 for the owning dimension and column 3 for their measure.
            foreach (DataRow thiskpi in referencedata.Tables["KPIs"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[2]==newdim.ID;}))
            {
                KPI newkpi = new KPI();
                newkpi.ID = new Guid(thiskpi[0].ToString());
                newkpi.Name = thiskpi[1].ToString();

                // An empty measure column means the KPI has no measure. A non-empty one must exist
                // in the snapshot or ReadMeasure throws.
                if (thiskpi[3].ToString() != string.Empty)
                {
                    Measure kpimeasure = ReadMeasure(new Guid(thiskpi[3].ToString()),referencedata);
                    newkpi.Measure = kpimeasure.ID;
                }

                // KPI calculator rows are keyed by the KPI's own ID.
                DataRow calcrow = referencedata.Tables["KPICalculators"].Rows.Cast<DataRow>().FirstOrDefault((testrow)=>{return (Guid)testrow[0]==(Guid)thiskpi[0];});

                if (calcrow != null)
                {
                    // The calculator's fields are copied straight onto the KPI. No separate
                    // calculator object is created, unlike measure and member calculations.
                    newkpi.CalulatorID = new Guid(calcrow[1].ToString());                    
                    newkpi.CalculatorConfiguration = calcrow[2].ToString();
                    newkpi.CalculatorVersion = Convert.ToDouble(calcrow[3]);
                }

                newdim.KPIs.Add(newkpi);
            }

            // Generators use column 2 for the dimension and column 3 for the ID of their
            // range-generator row, which is looked up just below.
            foreach (DataRow thisgenerator in referencedata.Tables["MemberGenerators"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[2]==newdim.ID;}))
            {
                MemberGenerator newgen = new MemberGenerator();
                newgen.ID = new Guid(thisgenerator[0].ToString());
                newgen.Name = thisgenerator[1].ToString();

                // Convert.ToBoolean here takes the raw column value, while Enabled and
                // AddTotalMember above go through ToString first.
                newgen.ReplaceExisting = Convert.ToBoolean(thisgenerator[4]);
                newgen.Aggregation = (AggregationTypes)Enum.Parse(typeof(AggregationTypes), thisgenerator[5].ToString());
                newgen.Sign = (Signage)Enum.Parse(typeof(Signage), thisgenerator[6].ToString());
               

                // Only range-type dimensions save a RangeGenerators row. For other types no row is
                // found and Ranges stays unset.
                DataRow rangerow = referencedata.Tables["RangeGenerators"].Rows.Cast<DataRow>().FirstOrDefault((testrow)=>{return (Guid)testrow[0]==(Guid)thisgenerator[3];});
                if (rangerow != null)
                {
                    RangeGenerator newrange = new RangeGenerator();
                    newrange.ID = new Guid(rangerow[0].ToString());
                    newrange.RangeType = (RangeTypes)Enum.Parse(typeof(RangeTypes), rangerow[1].ToString());
                    newrange.Table = rangerow[3].ToString();
                    newrange.NameField = rangerow[4].ToString();
                    newrange.DescriptionField = rangerow[5].ToString();
                    // Convert throws on DBNull, so both date bounds and all four number fields of
                    // a range row must hold values.
                    newrange.DateLowerRange = Convert.ToDateTime(rangerow[6]);
                    newrange.DateUpperRange = Convert.ToDateTime(rangerow[7]);
                    newrange.YearStartMonth = Convert.ToInt32(rangerow[8]);
                    newrange.NumberLowerRange = Convert.ToInt32(rangerow[9]);
                    newrange.NumberUpperRange = Convert.ToInt32(rangerow[10]);
                    newrange.NumberSeed = Convert.ToInt32(rangerow[11]);
                    newrange.NumberFormatString = rangerow[12].ToString();
                    newrange.DateFormatString = rangerow[13].ToString();
                    newgen.Ranges = newrange;
                }

                // Member tables belong to a generator through column 2.
                foreach (DataRow tablerow in referencedata.Tables["MemberTables"].Rows.Cast<DataRow>().Where((testrow) => { return (Guid)testrow[2] == newgen.ID; }))
                {
                    MemberTableDetails newtable = new MemberTableDetails();
                    newtable.ID = new Guid(tablerow[0].ToString());
                    newtable.Table = tablerow[1].ToString();
                    // PrimaryKey on a member table is assigned one string, while a member's
                    // PrimaryKey is split into parts.
                    newtable.PrimaryKey = tablerow[3].ToString();
                    newtable.Name = tablerow[4].ToString();
                    newtable.Description = tablerow[5].ToString();
                    newtable.RelatedTable = tablerow[6].ToString();
                    newtable.RelatedKey = tablerow[7].ToString();

                    // A filter is looked up only when the filter column is not empty.
                    if (tablerow[8].ToString() != string.Empty)
                    {
                        // Column 8 is tested as text above and then cast to Guid here, so a
                        // non-empty value must be stored as a Guid.
                        DataRow filterrow = referencedata.Tables["ValueFilters"].Rows.Cast<DataRow>().FirstOrDefault((testrow) => { return (Guid)testrow[0] == (Guid)tablerow[8]; });
                        if (filterrow != null)
                        {
                            ValueFilter newfilter = new ValueFilter();
                            newfilter.ID = new Guid(filterrow[0].ToString());
                            newfilter.FieldName = filterrow[1].ToString();
                            newfilter.FilterType = (FilterTypes)Enum.Parse(typeof(FilterTypes), filterrow[2].ToString());
                            string[] values = filterrow[3].ToString().Split(new char[] { ';' });
                            foreach (string value in values)
                            {
                                if (value != string.Empty)
                                {
                                    newfilter.AcceptableValues.Add(value);
                                }
                            }
                            newfilter.LowerValue = filterrow[4].ToString();
                            newfilter.UpperValue = filterrow[5].ToString();
                            newtable.Filter = newfilter;
                        }
                    }
                    // A parent link row is keyed by the member table ID and is optional.
                    DataRow parentrow = referencedata.Tables["MemberTableParents"].Rows.Cast<DataRow>().FirstOrDefault((testrow) => { return (Guid)testrow[0] == newtable.ID; });
                    if (parentrow != null)
                    {
                        MemberTableParent newparentdetails = new MemberTableParent();
                        // Column 0 of the parent row is the member table ID used for the match, so
                        // only columns 1 to 3 are copied.
                        newparentdetails.ParentTable = parentrow[1].ToString();
                        newparentdetails.MemberIDField = parentrow[2].ToString();
                        newparentdetails.ParentIDField = parentrow[3].ToString();
                        newtable.ParentLink = newparentdetails;
                    }

                    // Value fields are matched on column 2, the member table ID. Column 1 holds
                    // the attribute they feed.
                    foreach (DataRow attributevaluefieldrow in referencedata.Tables["AttributeValueFields"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[2]==newtable.ID;}))
                    {
                        AttributeValueField newvaluefield = new AttributeValueField();
                        newvaluefield.ID = new Guid(attributevaluefieldrow[0].ToString());
                        newvaluefield.FieldName = attributevaluefieldrow[3].ToString();
                        // The attribute must already be in newdim.Attributes. A value field that
                        // points to an attribute outside this dimension fails here.
                        newvaluefield.Attribute = newdim.Attributes[new Guid(attributevaluefieldrow[1].ToString())].ID;

                        newtable.AttributeValueFields.Add(newvaluefield);                     
                    }
                    
                    // A member table is attached to its generator only after its filter, parent
                    // link and value fields are filled.
                    newgen.MemberTables.Add(newtable);
                }

                newdim.MemberGenerators.Add(newgen);
            }

            // Dimension roles share the Roles table with cube and member roles and are picked out
            // by the owner ID in column 2 alone.
            foreach (DataRow thisrolerow in referencedata.Tables["Roles"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[2]==newdim.ID;}))
            {
                Role newrole = new Role();

                newrole.ID = new Guid(thisrolerow[0].ToString());
                newrole.Name = thisrolerow[1].ToString();
                
                newrole.Enabled = Convert.ToBoolean(thisrolerow[3]);

                string[] users = EncryptionManager.DecryptString(thisrolerow[4].ToString()).Split(new char[] { ';' });
                foreach (string user in users)
                {
                    if (user != string.Empty)
                    {
                        newrole.Members.Add(user);
                    }
                }

                newdim.Roles.Add(newrole);
            }

            // Writeback roles use the same layout and owner rule, but are read from their own
            // table into WritebackRoles.
            foreach (DataRow thisrolerow in referencedata.Tables["WritebackRoles"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[2]==newdim.ID;}))
            {
                Role newrole = new Role();

                newrole.ID = new Guid(thisrolerow[0].ToString());
                newrole.Name = thisrolerow[1].ToString();
                newrole.Enabled = Convert.ToBoolean(thisrolerow[3]);

                string[] users = EncryptionManager.DecryptString(thisrolerow[4].ToString()).Split(new char[] { ';' });
                foreach (string user in users)
                {
                    if (user != string.Empty)
                    {
                        newrole.Members.Add(user);
                    }
                }

                newdim.WritebackRoles.Add(newrole);
            }

            // Levels and measure links store the dimension ID in column 1.
            foreach (DataRow levelrow in referencedata.Tables["Levels"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[1]==newdim.ID;}))
            {
                Level newlevel = new Level();
                newlevel.ID = new Guid(levelrow[0].ToString());
                newlevel.Name = levelrow[2].ToString();
                newlevel.Description = levelrow[3].ToString();
                // Depth is converted from column 4 and throws on DBNull. Column 1 is the dimension
                // used in the filter.
                newlevel.Depth = Convert.ToInt32(levelrow[4]);

                newdim.Levels.Add(newlevel);
            }

            foreach (DataRow measurelinkrow in referencedata.Tables["MeasureLinks"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[1]==newdim.ID;}))
            {
                MeasureLink newmeasurelink = new MeasureLink();
                newmeasurelink.ID = new Guid(measurelinkrow[0].ToString());
                newmeasurelink.FilterFieldColumn = measurelinkrow[3].ToString();
                newmeasurelink.MeasureTableMemberIDColumn = measurelinkrow[4].ToString();
                newmeasurelink.LinkingTable = measurelinkrow[5].ToString();
                newmeasurelink.LinkingTableMeasureLinkIDColumn = measurelinkrow[6].ToString();
                newmeasurelink.LinkingTableMemberIDColumn = measurelinkrow[7].ToString();

                // Column 2 links a measure. An empty value leaves Measure unset; otherwise
                // ReadMeasure must find the row, or the whole dimension read throws.
                if (measurelinkrow[2].ToString() != string.Empty)
                {
                    Measure measureref = ReadMeasure(new Guid(measurelinkrow[2].ToString()),referencedata);
                    newmeasurelink.Measure = measureref.ID;
                }

                newdim.MeasureLinks.Add(newmeasurelink);
            }

            // Child objects are stamped with the owning dimension after they are built, so that
            // they reference it even though the rows were not read for that purpose.
            for (int i = 0; i < newdim.Attributes.Count; i++)
            {
                // Roles, writeback roles and measure links are not stamped with the dimension
                // here.
                newdim.Attributes[i].Dimension = newdim.ID;
            }
            for (int i = 0; i < newdim.KPIs.Count; i++)
            {
                newdim.KPIs[i].Dimension = newdim.ID;
            }
            for (int i = 0; i < newdim.MemberGenerators.Count; i++)
            {
                newdim.MemberGenerators[i].Dimension = newdim.ID;
            }
            for (int i = 0; i < newdim.Levels.Count; i++)
            {
                newdim.Levels[i].Dimension = newdim.ID;
            }

            return newdim;
        }

        /// <summary>
        /// Note This Is Not Repairing The Member Tree
        /// </summary>
        /// <param name="thismemberrow"></param>
        /// <param name="referencedata"></param>
        /// <returns></returns>
        public static Member ReadMember(DataRow thismemberrow, DataSet referencedata)
        {
            // The member is built from one Members row plus lookups in the snapshot. It is not
            // linked to parent or child members here.
            Member newmember = new Member();

            newmember.ID = new Guid(thismemberrow[0].ToString());
            newmember.Name = thismemberrow[1].ToString();
            newmember.Description = thismemberrow[2].ToString();
            // Dimension is read from column 3, but ReadCubeDimensionsFromDatabase then overwrites
            // it with the owning dimension's ID.
            newmember.Dimension = new Guid(thismemberrow[3].ToString());
            newmember.Tablename = thismemberrow[5].ToString();
            // Primary key parts are split on ';' without dropping empties. An empty column
            // therefore yields a single empty key.
            string[] keys = thismemberrow[6].ToString().Split(new char[] { ';' });
            foreach (string key in keys)
            {
                // For example, a stored "10;20" gives two key parts, "10" and "20", in stored
                // order.
                newmember.PrimaryKey.Add(key);
            }
            // Level, RollUp and the three enum fields are read by position from columns 8 to 12.
            // The enums are stored by name, so a renamed enum member breaks this read.
            newmember.Level = Convert.ToInt32(thismemberrow[8]);
            newmember.RollUp = Convert.ToBoolean(thismemberrow[9]);
            newmember.Sign = (Signage)Enum.Parse(typeof(Signage), thismemberrow[10].ToString());
            newmember.Aggregation = (AggregationTypes)Enum.Parse(typeof(AggregationTypes), thismemberrow[11].ToString());
            newmember.Consolidation = (ConsolidationTypes)Enum.Parse(typeof(ConsolidationTypes), thismemberrow[12].ToString());
            
            // Convert.ToDateTime throws on DBNull, so every stored member must have a discovery
            // date.
            newmember.Discovered = Convert.ToDateTime(thismemberrow[14]);

            // Column 4 is cast straight to Guid; a member without a filter is saved with the
            // default Guid there.
            DataRow filterrow = referencedata.Tables["ValueFilters"].Rows.Cast<DataRow>().FirstOrDefault((testrow) => { return (Guid)testrow[0] == (Guid)thismemberrow[4]; });
            if (filterrow != null)
            {
                ValueFilter newval = new ValueFilter();
                newval.ID = new Guid(filterrow[0].ToString());
                newval.FieldName = filterrow[1].ToString();
                newval.FilterType = (FilterTypes)Enum.Parse(typeof(FilterTypes), filterrow[2].ToString());
                string[] values = filterrow[3].ToString().Split(new char[] { ';' });
                foreach (string value in values)
                {
                    if (value != string.Empty)
                    {
                        newval.AcceptableValues.Add(value);
                    }
                }
                newval.LowerValue = filterrow[4].ToString();
                newval.UpperValue = filterrow[5].ToString();
                newmember.Filter = newval;
            }

            // A null, empty or default-Guid parent column all mean "no parent" and are normalised
            // to the default Guid.
            if (thismemberrow[7] != null && thismemberrow[7].ToString()!=string.Empty && thismemberrow[7].ToString() != new Guid().ToString())
            {
                // Any value other than the no-parent forms above must parse as a Guid, or the
                // member read throws.
                newmember.Parent = new Guid(thismemberrow[7].ToString());
            }
            else
            {
                // The default Guid is what the saver writes for a member with no parent, since it
                // writes Parent unchanged, so a parentless member round-trips as parentless.
                newmember.Parent = new Guid();
            }

            // Column 13 links the calculation and, like the filter column, is cast directly to
            // Guid. A member with no calculation therefore needs the default Guid stored there,
            // which SaveDimensionMemberToDatabase writes.
            DataRow calcrow = referencedata.Tables["FormulaEvaluators"].Rows.Cast<DataRow>().FirstOrDefault((testrow) => { return (Guid)testrow[0] == (Guid)thismemberrow[13]; });
            if (calcrow != null)
            {
                FormulaEvaluator newcalc = new FormulaEvaluator();
                newcalc.ID = new Guid(calcrow[0].ToString());
                newcalc.EvaluatorID = new Guid(calcrow[1].ToString());
                newcalc.EvaluatorConfiguration = calcrow[2].ToString();
                newcalc.EvaluatorVersion = Convert.ToDouble(calcrow[3]);
                newmember.Calculation = newcalc;
            }

            // Attribute values reference their attribute through column 1. Only the attribute's ID
            // is kept on the value.
            foreach (DataRow avrow in referencedata.Tables["AttributeValues"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[2]==newmember.ID;}))
            {
                AttributeValue newav = new AttributeValue();
                newav.ID = new Guid(avrow[0].ToString());
                // Attribute values are plain ';'-joined text. For example, "x;y;" gives two values
                // once the empty last piece is dropped.
                string[] values = avrow[3].ToString().Split(new char[] { ';' });
                foreach (string value in values)
                {
                    if (value != string.Empty)
                    {
                        newav.Values.Add(value);
                    }
                }

                // Attribute is set only when the referenced Attributes row exists in the snapshot.
                // Otherwise the value keeps the Attribute its constructor gave it.
                DataRow thisattrow = referencedata.Tables["Attributes"].Rows.Cast<DataRow>().FirstOrDefault((testrow)=>{return (Guid)testrow[0]==(Guid)avrow[1];});
                if (thisattrow != null)
                {
                    Attribute thisatt = new Attribute();
                    thisatt.ID = new Guid(thisattrow[0].ToString());
                    thisatt.Name = thisattrow[1].ToString();
                    thisatt.ValueType = (AttributeValueTypes)Enum.Parse(typeof(AttributeValueTypes), thisattrow[3].ToString());
                    string[] avalues = thisattrow[4].ToString().Split(new char[] { ';' });
                    foreach (string avalue in avalues)
                    {
                        if (avalue != string.Empty)
                        {
                            thisatt.Values.Add(avalue);
                        }
                    }
                    // The Attribute built above is used only for its ID. Its name, type and values
                    // are not kept on the value.
                    newav.Attribute = thisatt.ID;
                }

                newmember.AttributeValues.Add(newav);
            }

            // Roles owned by a member are read as the roles denied access to it.
            foreach (DataRow thisrolerow in referencedata.Tables["Roles"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[2]==newmember.ID;}))
            {
                Role newrole = new Role();

                newrole.ID = new Guid(thisrolerow[0].ToString());
                newrole.Name = thisrolerow[1].ToString();
                // The positional role layout matches cube and dimension roles: 0 is the ID, 1 the
                // name, 3 the enabled flag and 4 the encrypted members.
                newrole.Enabled = Convert.ToBoolean(thisrolerow[3]);

                string[] users = EncryptionManager.DecryptString(thisrolerow[4].ToString()).Split(new char[] { ';' });
                foreach (string user in users)
                {
                    if (user != string.Empty)
                    {
                        newrole.Members.Add(user);
                    }
                }

                newmember.DeniedRoles.Add(newrole);
            }

            // Writeback roles owned by a member are read as the roles denied writeback on it.
            foreach (DataRow thisrolerow in referencedata.Tables["WritebackRoles"].Rows.Cast<DataRow>().Where((testrow)=>{return (Guid)testrow[2]==newmember.ID;}))
            {
                Role newrole = new Role();

                newrole.ID = new Guid(thisrolerow[0].ToString());
                newrole.Name = thisrolerow[1].ToString();
                newrole.Enabled = Convert.ToBoolean(thisrolerow[3]);

                string[] users = EncryptionManager.DecryptString(thisrolerow[4].ToString()).Split(new char[] { ';' });
                foreach (string user in users)
                {
                    if (user != string.Empty)
                    {
                        newrole.Members.Add(user);
                    }
                }

                newmember.DeniedWritebackRoles.Add(newrole);
            }

            return newmember;
        }


        #endregion

        #region Save Methods

        /// <summary>
        /// Queues the cube. If nothing was queued, it drains the queue on the calling thread before
        /// returning, and a failed save is thrown from here. If a save was already queued, it adds
        /// the cube and waits until the running drain loop has taken it off the queue, saved or
        /// failed.
        /// </summary>
        public static bool SaveCubeToDatabaseNow(Cube cube)
        {
            // Monitor.Enter lets each branch release the lock at its own point, before it sleeps
            // or drains. Holding the lock through either would block the drain loop, which takes
            // the same lock.
            System.Threading.Monitor.Enter(_queuelock);
            if (_cubestopersist != null && _cubestopersist.Count > 0)
            {
                // Keys are copied out so that Max can pick the highest. The Count check above
                // ensures the list is not empty.
                List<int> keys = new List<int>();

                foreach (int key in _cubestopersist.Keys)
                {
                    keys.Add(key);
                }
                // New key is one above the current highest, e.g. keys {1, 2, 5} give 6, so FIFO
                // order by key is preserved.
                int newkey = (keys.Max() + 1);
                // The local reference keeps this caller watching the same dictionary, even if
                // _cubestopersist is replaced by a new one after the queue empties and another
                // save starts.
                Dictionary<int, Cube> queue = _cubestopersist;
                queue.Add(newkey, cube);
                System.Threading.Monitor.Exit(_queuelock);
                // The loop polls every 50 ms until the drain removes newkey, which happens whether
                // the save succeeded or failed. A failure is not reported back to this caller on
                // this path.
                while (queue.ContainsKey(newkey))
                {
                    System.Threading.Thread.Sleep(50);
                }
            }
            else
            {
                // An empty or null queue means no drain loop is running, so this call starts one.
                _cubestopersist = new Dictionary<int, Cube>();
                // Key 1 starts the numbering. Cubes queued while this drain runs get 2, 3 and so
                // on.
                _cubestopersist.Add(1, cube);
                System.Threading.Monitor.Exit(_queuelock);
                // The drain runs on this thread and rethrows the first failure among all cubes it
                // saves, including cubes that other callers queued meanwhile.
                SaveQueuedCubesToDatabase();
            }

            // true is returned on both branches. The drain branch reports a failure only by
            // throwing.
            return true;
        }

        /// <summary>
        /// Same queueing as SaveCubeToDatabaseNow, but the drain runs on a new background thread
        /// and this method returns at once. A true result only means the cube was queued.
        /// </summary>
        public static bool SaveCubeToDatabase(Cube cube)
        {
            // The lock covers the check, the insert and the thread start, so two callers cannot
            // both see an empty queue and both start a drain.
            lock (_queuelock)
            {
                if (_cubestopersist != null && _cubestopersist.Count > 0)
                {
                    List<int> keys = new List<int>();

                    foreach (int key in _cubestopersist.Keys)
                    {
                        keys.Add(key);
                    }
                    // The key rule matches SaveCubeToDatabaseNow: one above the highest key
                    // present. For example, keys {2, 3} give 4.
                    int newkey=(keys.Max()+1);
                    _cubestopersist.Add(newkey, cube);
                }
                else
                {
                    // A null or empty queue means no drain is running, so a new dictionary is made
                    // and this call starts the background drain.
                    _cubestopersist = new Dictionary<int, Cube>();
                    _cubestopersist.Add(1, cube);

                    // A failure inside the thread cannot reach this caller, so it is logged there.
                    System.Threading.Thread savingthread = new System.Threading.Thread(delegate ()
                    {
                        // The drain rethrows its first failure. Catching it here stops it from
                        // becoming an unhandled exception on this thread, which in .NET ends the
                        // process.
                        try { StorageManager.SaveQueuedCubesToDatabase(); }
                        catch (Exception ex) { new LoggingManager(SettingsManager.Settings).Write(ex, LoggingTypes.MinorError); }
                    });

                    // The thread starts while this method still holds the lock. The drain's first
                    // lock simply waits until the method leaves it.
                    savingthread.Start();
                }
            }

            // true here means only that the cube was queued. A failed save surfaces as a logged
            // error, not as a return value.
            return true;
        }

        /// <summary>
        /// Saves queued cubes oldest-first until the queue is empty. Each entry is removed only
        /// after its save, so the queue stays non-empty while a save is in progress and new saves
        /// just append. A failed save is removed too, and the first failure is thrown once the
        /// queue is empty.
        /// </summary>
        public static void SaveQueuedCubesToDatabase()
        {
            // queued is true on entry because every caller puts at least one entry in the queue
            // before starting the drain.
            bool queued = true;
            // firstfailure keeps the first exception, so the loop can go on saving the rest of the
            // queue before reporting it.
            Exception firstfailure = null;
            while (queued)
            {
                List<int> keys = new List<int>();
                int oldestkey;
                Cube saveme;
                // Only the choice of the oldest entry happens under the lock. The save itself runs
                // unlocked, so other callers can queue cubes meanwhile.
                lock (_queuelock)
                {
                    foreach (int key in _cubestopersist.Keys)
                    {
                        keys.Add(key);
                    }
                    // For keys {3, 4, 6} the oldest is 3. Min never sees an empty list, because
                    // the loop continues only while the previous pass left entries.
                    oldestkey = keys.Min();

                    saveme = _cubestopersist[oldestkey];
                }
                try
                {
                    // The caches are updated before the database write, so readers see the new cube
                    // even if the write then fails.
                    if (_cachedcubes != null)
                    {
                        // Remove then Add puts the cube being saved in place of any cached entry
                        // with the same ID, so readers see the new definition at once.
                        if (_cachedcubes.Contains(saveme.ID))
                        {
                            _cachedcubes.Remove(saveme.ID);                        
                        }
                        _cachedcubes.Add(saveme);
                    }
                    else
                    {
                        // If the full cache was never built, a new one is started with just this
                        // cube. ReadCubesFromDatabase would then return it as is, since it is no
                        // longer empty.
                        _cachedcubes = new GenericKeyCollection<Guid, Cube>();
                        _cachedcubes.Add(saveme);
                    }
                    // The header cache is updated only when it exists. Unlike the full cache, it
                    // is not created here.
                    if (_cachedcubeheaders != null)
                    {
                        if (_cachedcubeheaders.Contains(saveme.ID))
                        {
                            _cachedcubeheaders.Remove(saveme.ID);
                        }
                        // The full cube object goes into the header cache as well, so a header
                        // reader gets its datasources, measures and dimensions too.
                        _cachedcubeheaders.Add(saveme);
                    }

                    // This connector is not opened here. DeleteCubeFromDatabase opens it, and its
                    // false clearmatrix keeps the cube's data table and the cache entries just
                    // updated.
                    DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
                    CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

                    // The existing stored cube is removed in the transaction that then writes it
                    // fresh as inserts, so a failed write leaves the stored cube as it was. The
                    // delete opens the connector it is handed and leaves the commit to this save.
                    DeleteCubeFromDatabase(saveme.ID, saveme.Name, false, datamanager);

                    // Child saves receive this open connector, so they skip their own commit. The
                    // whole cube is committed once, below.
                    SaveCubeDetailsToDatabase(saveme, datamanager);

                    foreach (Datasource thisds in saveme.Datasources)
                    {
                        // Each child save sees an open connector and so skips its own commit. A
                        // failed insert inside one still rolls back this shared transaction before
                        // throwing.
                        SaveDatasourceToDatabase(thisds, saveme.ID, datamanager);
                    }

                    foreach (Dimension thisdimension in saveme.Dimensions)
                    {
                        SaveDimensionToDatabase(thisdimension, saveme.ID, datamanager);
                    }

                    foreach (Measure thismeasure in saveme.Measures)
                    {
                        SaveMeasureToDatabase(thismeasure, saveme.ID, datamanager);
                    }

                    // One Commit covers the delete and every insert above. If it fails, the
                    // rollback is followed by an exception that the catch records.
                    if (!datamanager.Commit())
                    {
                        datamanager.Rollback();
                        throw new CubeManagerException("Error saving records to Database.");
                    }
                }
                catch (Exception ex)
                {
                    // Only the first exception is kept and later ones are dropped, though each
                    // failed cube still leaves the queue below.
                    if (firstfailure == null) firstfailure = ex;
                }

                // The entry leaves the queue and the loop ends on an empty queue in one step, so a
                // cube queued meanwhile is either saved here or starts a loop of its own.
                lock (_queuelock)
                {
                    _cubestopersist.Remove(oldestkey);
                    queued = _cubestopersist.Count > 0;
                }
            }
            // When SaveCubeToDatabaseNow runs this on the caller's thread, the exception reaches
            // that caller. On the thread SaveCubeToDatabase starts, it is caught there and logged.
            if (firstfailure != null) throw firstfailure;
        }
        /// <summary>
        /// Writes the cube row and its roles. If datamanager is null or not open, this method opens
        /// its own connection and commits. Otherwise the caller owns the commit.
        /// </summary>
        public static bool SaveCubeDetailsToDatabase(Cube cube, CubedDatabaseConnector datamanager)
        {
            bool localtrans = false;

            // A connector that exists but is not open is treated like null: a new one is made and
            // the passed one is not used.
            if (datamanager == null || datamanager.State != ConnectionState.Open)
            {
                DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
                datamanager = dbmanager.Provider.ConnectorInstance;

                if (!datamanager.Open())
                {
                    throw new CubeManagerException("Error accessing Database Server.");
                }
                // localtrans records that this method opened the connection and so owns the commit
                // at the end.
                localtrans = true;
            }

            List<object> fieldvalues = new List<object>();

            // Values must follow the order of DataDefinitions.CubeFieldNames, which the reader
            // reads by position.
            fieldvalues.Add(cube.ID);
            fieldvalues.Add(cube.Name);
            fieldvalues.Add(cube.Description);
            fieldvalues.Add(cube.ConsolidationInterval);
            fieldvalues.Add(cube.LastConsolidation);
            fieldvalues.Add(cube.ConsolidatingUser);
            fieldvalues.Add(cube.ConsolidationResult);
            fieldvalues.Add(cube.NextConsolidation);
            fieldvalues.Add(cube.StartConsolidation);
            fieldvalues.Add(cube.ConsolidationStarted);
            fieldvalues.Add(cube.ConsolidationInProgress);
            fieldvalues.Add(cube.ConsolidationNodesProcessed);

            // Addresses are joined with a trailing ';'. The reader drops the empty last piece.
            string addresses = string.Empty;

            foreach (string address in cube.NotificationUsers)
            {
                // Each address is followed by ';', so ["a", "b"] becomes "a;b;" before encryption.
                addresses += address + ";";
            }
            addresses.TrimEnd(new char[] { ';' });
            // The list is stored encrypted, and the reader decrypts it before splitting.
            fieldvalues.Add(EncryptionManager.EncryptString(addresses));

            fieldvalues.Add(cube.PointConsolidation);

            // A false result from InsertRecord rolls back the whole transaction, including a
            // caller's when the connector was passed in, before the exception is thrown.
            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_Cubes", DataDefinitions.CubeFieldNames, fieldvalues.ToArray(), DataDefinitions.CubeFieldTypes, DataDefinitions.CubeFieldNames[0], true))
            {
                datamanager.Rollback();
                throw new CubeManagerException("Error Inserting Record into Database.");
            }

            // Each cube role becomes one row in the shared Roles table.
            foreach (Role rolerow in cube.Roles)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(rolerow.ID);
                fieldvalues.Add(rolerow.Name);
                // The role's owner column is set to the cube ID, so the role is read back and
                // deleted as a cube role.
                fieldvalues.Add(cube.ID);
                fieldvalues.Add(rolerow.Enabled);

                string users = string.Empty;
                foreach (string user in rolerow.Members)
                {
                    users += user + ";";
                }
                users.TrimEnd(new char[] { ';' });
                fieldvalues.Add(EncryptionManager.EncryptString(users));

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_Roles", DataDefinitions.RoleFieldNames, fieldvalues.ToArray(), DataDefinitions.RoleFieldTypes, DataDefinitions.RoleFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            // With a caller's connector, the rows stay pending until that caller commits.
            if (localtrans)
            {
                if (!datamanager.Commit())
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error saving records to Database.");
                }
            }

            // true is the only value returned; every failure is an exception.
            return true;
        }

        /// <summary>
        /// Inserts the provider row, then the datasource that points to it. Transaction ownership
        /// follows the same rule as SaveCubeDetailsToDatabase.
        /// </summary>
        public static bool SaveDatasourceToDatabase(Datasource datasource, Guid cubeid, CubedDatabaseConnector datamanager)
        {
            bool localtrans = false;

            if (datamanager == null || datamanager.State != ConnectionState.Open)
            {
                DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
                datamanager = dbmanager.Provider.ConnectorInstance;

                if (!datamanager.Open())
                {
                    throw new CubeManagerException("Error accessing Database Server.");
                }
                localtrans = true;
            }

            //insert the provider details
            List<object> fieldvalues = new List<object>();

            // Provider must not be null here, even though the reader can leave it unset when its
            // row is missing.
            fieldvalues.Add(datasource.Provider.ID);
            fieldvalues.Add(datasource.Provider.ConnectorID);
            fieldvalues.Add(datasource.Provider.ConnectorConfiguration);
            fieldvalues.Add(datasource.Provider.ConnectorVersion);

            // The provider row goes in first. Its ID is then written to column 4 of the datasource
            // row, the column ReadDatasource follows back to it.
            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_DatasourceProviders", DataDefinitions.DataProviderFieldNames, fieldvalues.ToArray(), DataDefinitions.DataProviderFieldTypes, DataDefinitions.DataProviderFieldNames[0], true))
            {
                datamanager.Rollback();
                throw new CubeManagerException("Error Inserting Record into Database.");
            }

            //insert the datasource now that we have the provider id
            fieldvalues = new List<object>();

            fieldvalues.Add(datasource.ID);
            fieldvalues.Add(datasource.Name);
            // cubeid goes into column 2, the owner column ReadCubeDatasourcesFromDatabase filters
            // on.
            fieldvalues.Add(cubeid);
            fieldvalues.Add(datasource.Description);
            fieldvalues.Add(datasource.Provider.ID);

            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_Datasources", DataDefinitions.DatasourceFieldNames, fieldvalues.ToArray(), DataDefinitions.DatasourceFieldTypes, DataDefinitions.DatasourceFieldNames[0], true))
            {
                datamanager.Rollback();
                throw new CubeManagerException("Error Inserting Record into Database.");
            }

            if (localtrans)
            {
                if (!datamanager.Commit())
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error saving records to Database.");
                }
            }

            return true;
        }

        /// <summary>
        /// Writes dimension details and then every member, on one connection.
        /// </summary>
        public static bool SaveDimensionToDatabase(Dimension dimension, Guid cubeid, CubedDatabaseConnector datamanager)
        {
            bool localtrans = false;

            if (datamanager == null || datamanager.State != ConnectionState.Open)
            {
                DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
                datamanager = dbmanager.Provider.ConnectorInstance;

                if (!datamanager.Open())
                {
                    throw new CubeManagerException("Error accessing Database Server.");
                }
                localtrans = true;
            }

            // Details are written before members on the connector chosen above, so a failure in
            // any member rolls back the details as well.
            SaveDimensionDetailsToDatabase(dimension, cubeid, datamanager);

            foreach (Member member in dimension.Members)
            {
                // Each member save sees the open connector and leaves the commit to this method or
                // its caller.
                SaveDimensionMemberToDatabase(member, datamanager);
            }

            if (localtrans)
            {
                if (!datamanager.Commit())
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error saving records to Database.");
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the dimension row and every dependent row: attributes, KPIs, generators, member
        /// tables, roles, levels and measure links.
        /// </summary>
        public static bool SaveDimensionDetailsToDatabase(Dimension dimension, Guid cubeid, CubedDatabaseConnector datamanager)
        {
            bool localtrans = false;

            if (datamanager == null || datamanager.State != ConnectionState.Open)
            {
                DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
                datamanager = dbmanager.Provider.ConnectorInstance;

                if (!datamanager.Open())
                {
                    throw new CubeManagerException("Error accessing Database Server.");
                }
                localtrans = true;
            }

            List<object> fieldvalues = new List<object>();

            fieldvalues.Add(dimension.ID);
            // cubeid fills column 1, the column ReadCubeDimensionsFromDatabase filters on.
            fieldvalues.Add(cubeid);
            fieldvalues.Add(dimension.Name);
            fieldvalues.Add(dimension.Description);
            fieldvalues.Add(dimension.Enabled);
            // Enums are stored by name through ToString and parsed back with Enum.Parse, so
            // renaming a MemberTypes member breaks reading stored dimensions.
            fieldvalues.Add(dimension.MemberType.ToString());
            // Datasource is written as an ID. The reader treats an empty column as "no
            // datasource".
            fieldvalues.Add(dimension.Datasource);
            fieldvalues.Add(dimension.AddTotalMember);

            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_Dimensions", DataDefinitions.DimensionFieldNames, fieldvalues.ToArray(), DataDefinitions.DimensionFieldTypes, DataDefinitions.DimensionFieldNames[0], true))
            {
                datamanager.Rollback();
                throw new CubeManagerException("Error Inserting Record into Database.");
            }

            foreach (Attribute attributerow in dimension.Attributes)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(attributerow.ID);
                fieldvalues.Add(attributerow.Name);
                // The dimension ID fills column 2 of the attribute row, the column
                // ReadDimensionDetails filters attributes on.
                fieldvalues.Add(dimension.ID);
                fieldvalues.Add(attributerow.ValueType.ToString());

                string avalues = string.Empty;

                foreach (string value in attributerow.Values)
                {
                    // Values are written as plain "v1;v2;" text without encryption.
                    avalues += value + ";";
                }
                avalues.TrimEnd(new char[] { ';' });
                fieldvalues.Add(avalues);

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_Attributes", DataDefinitions.AttributeFieldNames, fieldvalues.ToArray(), DataDefinitions.AttributeFieldTypes, DataDefinitions.AttributeFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            // Each KPI writes a calculator row keyed by the KPI ID, then the KPI row. The reader
            // finds the calculator by that same KPI ID.
            foreach (KPI thiskpi in dimension.KPIs)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(thiskpi.ID);
                // The calculator row reuses the KPI's ID as its key and puts the calculator's own
                // ID in the next column.
                fieldvalues.Add(thiskpi.CalulatorID);
                fieldvalues.Add(thiskpi.CalculatorConfiguration);
                fieldvalues.Add(thiskpi.CalculatorVersion);

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_KPICalculators", DataDefinitions.KPICalculatorFieldNames, fieldvalues.ToArray(), DataDefinitions.KPICalculatorFieldTypes, DataDefinitions.KPICalculatorFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }

                fieldvalues = new List<object>();

                fieldvalues.Add(thiskpi.ID);
                fieldvalues.Add(thiskpi.Name);
                fieldvalues.Add(dimension.ID);
                // Column 3 carries the KPI's measure, which the reader resolves through
                // ReadMeasure when the column is not empty.
                fieldvalues.Add(thiskpi.Measure);

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_KPIs", DataDefinitions.KPIFieldNames, fieldvalues.ToArray(), DataDefinitions.KPIFieldTypes, DataDefinitions.KPIFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            foreach (MemberGenerator thisgenerator in dimension.MemberGenerators)
            {
                // Range rows are written only for range-type dimensions, and member tables only
                // for dbtable dimensions. A generator's other parts are not stored for other
                // types.
                if (dimension.MemberType == MemberTypes.Filter)
                {
                    fieldvalues = new List<object>();

                    // Ranges must be non-null here. Its ID keys the RangeGenerators row that the
                    // reader reaches through the generator's column 3.
                    fieldvalues.Add(thisgenerator.Ranges.ID);
                    fieldvalues.Add(thisgenerator.Ranges.RangeType.ToString());
                    // Column 2 of the range row is the generator ID. ReadDimensionDetails does not
                    // read it back.
                    fieldvalues.Add(thisgenerator.ID);
                    fieldvalues.Add(thisgenerator.Ranges.Table);
                    fieldvalues.Add(thisgenerator.Ranges.NameField);
                    fieldvalues.Add(thisgenerator.Ranges.DescriptionField);
                    // Dates and numbers are passed as typed values, and the reader converts them
                    // back with Convert.ToDateTime and Convert.ToInt32.
                    fieldvalues.Add(thisgenerator.Ranges.DateLowerRange);
                    fieldvalues.Add(thisgenerator.Ranges.DateUpperRange);
                    fieldvalues.Add(thisgenerator.Ranges.YearStartMonth);
                    fieldvalues.Add(thisgenerator.Ranges.NumberLowerRange);
                    fieldvalues.Add(thisgenerator.Ranges.NumberUpperRange);
                    fieldvalues.Add(thisgenerator.Ranges.NumberSeed);
                    fieldvalues.Add(thisgenerator.Ranges.NumberFormatString);
                    fieldvalues.Add(thisgenerator.Ranges.DateFormatString);

                    if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_RangeGenerators", DataDefinitions.RangeGeneratorFieldNames, fieldvalues.ToArray(), DataDefinitions.RangeGeneratorFieldTypes, DataDefinitions.RangeGeneratorFieldNames[0], true))
                    {
                        datamanager.Rollback();
                        throw new CubeManagerException("Error Inserting Record into Database.");
                    }
                }

                fieldvalues = new List<object>();

                fieldvalues.Add(thisgenerator.ID);
                fieldvalues.Add(thisgenerator.Name);
                fieldvalues.Add(dimension.ID);
                // Ranges must be set on every generator, because its ID is written here whatever
                // the member type.
                fieldvalues.Add(thisgenerator.Ranges.ID);
                fieldvalues.Add(thisgenerator.ReplaceExisting);
                fieldvalues.Add(thisgenerator.Aggregation.ToString());
                fieldvalues.Add(thisgenerator.Sign.ToString());

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_MemberGenerators", DataDefinitions.MemberGeneratorFieldNames, fieldvalues.ToArray(), DataDefinitions.MemberGeneratorFieldTypes, DataDefinitions.MemberGeneratorFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }

                // Member tables, with their parent links, filters and value fields, are written
                // only when the dimension's type is MemberTypes.Identifier.
                if (dimension.MemberType == MemberTypes.Identifier)
                {
                    foreach (MemberTableDetails thistable in thisgenerator.MemberTables)
                    {
                        fieldvalues = new List<object>();

                        fieldvalues.Add(thistable.ID);
                        fieldvalues.Add(thistable.Table);
                        // Column 2 holds the generator ID, the column the reader filters member
                        // tables on.
                        fieldvalues.Add(thisgenerator.ID);
                        fieldvalues.Add(thistable.PrimaryKey);
                        fieldvalues.Add(thistable.Name);
                        fieldvalues.Add(thistable.Description);
                        fieldvalues.Add(thistable.RelatedTable);
                        fieldvalues.Add(thistable.RelatedKey);

                        // A member table without a filter stores the default Guid in its filter
                        // column, and the reader then finds no filter row.
                        if (thistable.Filter != null)
                        {
                            fieldvalues.Add(thistable.Filter.ID);
                        }
                        else
                        {
                            fieldvalues.Add(new Guid());
                        }

                        // The member table row goes in before its filter row. The reader finds
                        // that filter by the ID stored in column 8.
                        if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_MemberTables", DataDefinitions.MemberTableFieldNames, fieldvalues.ToArray(), DataDefinitions.MemberTableFieldTypes, DataDefinitions.MemberTableFieldNames[0], true))
                        {
                            datamanager.Rollback();
                            throw new CubeManagerException("Error Inserting Record into Database.");
                        }

                        // A parent link row is written only when a parent table name is given.
                        if (thistable.ParentLink != null && thistable.ParentLink.ParentTable != string.Empty)
                        {
                            fieldvalues = new List<object>();

                            // The parent row is keyed by the member table ID, matching the
                            // reader's lookup on column 0.
                            fieldvalues.Add(thistable.ID);
                            fieldvalues.Add(thistable.ParentLink.ParentTable);
                            fieldvalues.Add(thistable.ParentLink.MemberIDField);
                            fieldvalues.Add(thistable.ParentLink.ParentIDField);

                            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_MemberTableParents", DataDefinitions.MemberTableParentFieldNames, fieldvalues.ToArray(), DataDefinitions.MemberTableParentFieldTypes, DataDefinitions.MemberTableParentFieldNames[0], true))
                            {
                                datamanager.Rollback();
                                throw new CubeManagerException("Error Insert Member Table Parents Record into Database.");
                            }
                        }

                        // A filter row is written only when the table has a filter. This pairs
                        // with the default Guid stored in column 8 otherwise.
                        if (thistable.Filter != null)
                        {
                            fieldvalues = new List<object>();

                            fieldvalues.Add(thistable.Filter.ID);
                            fieldvalues.Add(thistable.Filter.FieldName);
                            fieldvalues.Add(thistable.Filter.FilterType.ToString());

                            string acceptablevalues = string.Empty;
                            foreach (string value in thistable.Filter.AcceptableValues)
                            {
                                acceptablevalues += value + ";";
                            }
                            acceptablevalues.TrimEnd(new char[] { ';' });
                            fieldvalues.Add(acceptablevalues);

                            fieldvalues.Add(thistable.Filter.LowerValue);
                            fieldvalues.Add(thistable.Filter.UpperValue);

                            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_ValueFilters", DataDefinitions.ValueFilterFieldNames, fieldvalues.ToArray(), DataDefinitions.ValueFilterFieldTypes, DataDefinitions.ValueFilterFieldNames[0], true))
                            {
                                datamanager.Rollback();
                                throw new CubeManagerException("Error Inserting Record into Database.");
                            }
                        }

                        foreach (AttributeValueField attributevaluefieldrow in thistable.AttributeValueFields)
                        {
                            fieldvalues = new List<object>();

                            fieldvalues.Add(attributevaluefieldrow.ID);
                            // The attribute ID written here must belong to the same dimension for
                            // the reader's lookup to succeed.
                            fieldvalues.Add(attributevaluefieldrow.Attribute);
                            // Column 2 is the member table ID, the owner column the reader filters
                            // value fields on.
                            fieldvalues.Add(thistable.ID);
                            fieldvalues.Add(attributevaluefieldrow.FieldName);

                            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_AttributeValueFields", DataDefinitions.AttributeValueFieldFieldNames, fieldvalues.ToArray(), DataDefinitions.AttributeValueFieldFieldTypes, DataDefinitions.AttributeValueFieldFieldNames[0], true))
                            {
                                datamanager.Rollback();
                                throw new CubeManagerException("Error Inserting Record into Database.");
                            }
                        }
                    }
                }

            }

            // Dimension roles go to Roles with the dimension ID as owner, and writeback roles go
            // to WritebackRoles with the same layout.
            foreach (Role thisrole in dimension.Roles)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(thisrole.ID);
                fieldvalues.Add(thisrole.Name);
                fieldvalues.Add(dimension.ID);
                fieldvalues.Add(thisrole.Enabled);

                string users = string.Empty;
                foreach (string user in thisrole.Members)
                {
                    users += user + ";";
                }
                users.TrimEnd(new char[] { ';' });
                fieldvalues.Add(EncryptionManager.EncryptString(users));

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_Roles", DataDefinitions.RoleFieldNames, fieldvalues.ToArray(), DataDefinitions.RoleFieldTypes, DataDefinitions.RoleFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            foreach (Role thisrole in dimension.WritebackRoles)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(thisrole.ID);
                fieldvalues.Add(thisrole.Name);
                fieldvalues.Add(dimension.ID);
                fieldvalues.Add(thisrole.Enabled);

                string users = string.Empty;
                foreach (string user in thisrole.Members)
                {
                    users += user + ";";
                }
                users.TrimEnd(new char[] { ';' });
                fieldvalues.Add(EncryptionManager.EncryptString(users));

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_WritebackRoles", DataDefinitions.RoleFieldNames, fieldvalues.ToArray(), DataDefinitions.RoleFieldTypes, DataDefinitions.RoleFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            foreach (Level thislevel in dimension.Levels)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(thislevel.ID);
                // Levels and measure links put the dimension ID in column 1, the column the reader
                // filters both on.
                fieldvalues.Add(dimension.ID);
                fieldvalues.Add(thislevel.Name);
                fieldvalues.Add(thislevel.Description);
                fieldvalues.Add(thislevel.Depth);

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_Levels", DataDefinitions.LevelFieldNames, fieldvalues.ToArray(), DataDefinitions.LevelFieldTypes, DataDefinitions.LevelFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            foreach (MeasureLink thislink in dimension.MeasureLinks)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(thislink.ID);
                fieldvalues.Add(dimension.ID);
                // Column 2 is the linked measure, which the reader resolves through ReadMeasure
                // when it is not empty.
                fieldvalues.Add(thislink.Measure);
                fieldvalues.Add(thislink.FilterFieldColumn);
                fieldvalues.Add(thislink.MeasureTableMemberIDColumn);
                fieldvalues.Add(thislink.LinkingTable);
                fieldvalues.Add(thislink.LinkingTableMeasureLinkIDColumn);
                fieldvalues.Add(thislink.LinkingTableMemberIDColumn);

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_MeasureLinks", DataDefinitions.MeasureLinkFieldNames, fieldvalues.ToArray(), DataDefinitions.MeasureLinkFieldTypes, DataDefinitions.MeasureLinkFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }


            if (localtrans)
            {
                if (!datamanager.Commit())
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error saving records to Database.");
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the member's filter and calculation rows before the member row that references
        /// them, then attribute values and denied roles.
        /// </summary>
        public static bool SaveDimensionMemberToDatabase(Member member, CubedDatabaseConnector datamanager)
        {
            bool localtrans = false;

            if (datamanager == null || datamanager.State != ConnectionState.Open)
            {
                DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
                datamanager = dbmanager.Provider.ConnectorInstance;

                if (!datamanager.Open())
                {
                    throw new CubeManagerException("Error accessing Database Server.");
                }
                localtrans = true;
            }

            List<object> fieldvalues = new List<object>();

            if (member.Filter != null)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(member.Filter.ID);
                fieldvalues.Add(member.Filter.FieldName);
                fieldvalues.Add(member.Filter.FilterType.ToString());

                string acceptablevalues = string.Empty;
                foreach (string value in member.Filter.AcceptableValues)
                {
                    acceptablevalues += value + ";";
                }
                acceptablevalues.TrimEnd(new char[] { ';' });
                fieldvalues.Add(acceptablevalues);

                fieldvalues.Add(member.Filter.LowerValue);
                fieldvalues.Add(member.Filter.UpperValue);

                // The filter row is inserted before the member row, which stores its ID in column
                // 4.
                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_ValueFilters", DataDefinitions.ValueFilterFieldNames, fieldvalues.ToArray(), DataDefinitions.ValueFilterFieldTypes, DataDefinitions.ValueFilterFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            if (member.Calculation != null)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(member.Calculation.ID);
                fieldvalues.Add(member.Calculation.EvaluatorID);
                fieldvalues.Add(member.Calculation.EvaluatorConfiguration);
                fieldvalues.Add(member.Calculation.EvaluatorVersion);
                // The calculation row is also inserted before the member row, which stores its ID
                // in column 13.
                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_FormulaEvaluators", DataDefinitions.FormulaEvaluatorFieldNames, fieldvalues.ToArray(), DataDefinitions.FormulaEvaluatorFieldTypes, DataDefinitions.FormulaEvaluatorFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            // fieldvalues is rebuilt for every row, so values gathered for the filter and
            // calculation rows never leak into the member row.
            fieldvalues = new List<object>();

            fieldvalues.Add(member.ID);
            fieldvalues.Add(member.Name);
            fieldvalues.Add(member.Description);
            // The member's own Dimension value is written. On read it is replaced by the owning
            // dimension's ID anyway.
            fieldvalues.Add(member.Dimension);
            if (member.Filter != null)
            {
                fieldvalues.Add(member.Filter.ID);
            }
            else
            {
                // With no filter, the default Guid goes into the filter column, as for member
                // tables, so the reader's Guid cast holds and finds no filter.
                fieldvalues.Add(new Guid());
            }
            fieldvalues.Add(member.Tablename);
            // Key parts are joined with ';', the form the reader splits.
            fieldvalues.Add(string.Join(";", member.PrimaryKey.ToArray()));
            // Parent is written as a Guid. The default Guid reads back as no parent.
            fieldvalues.Add(member.Parent);
            fieldvalues.Add(member.Level);
            fieldvalues.Add(member.RollUp);
            fieldvalues.Add(member.Sign.ToString());
            fieldvalues.Add(member.Aggregation.ToString());
            fieldvalues.Add(member.Consolidation.ToString());
            // Column 13 gets the calculation ID or the default Guid, the value ReadMember casts to
            // Guid.
            if (member.Calculation != null)
            {
                fieldvalues.Add(member.Calculation.ID);
            }
            else
            {
                fieldvalues.Add(new Guid());
            }
            fieldvalues.Add(member.Discovered);

            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_Members", DataDefinitions.MemberFieldNames, fieldvalues.ToArray(), DataDefinitions.MemberFieldTypes, DataDefinitions.MemberFieldNames[0], true))
            {
                datamanager.Rollback();
                throw new CubeManagerException("Error Inserting Record into Database.");
            }

            foreach (AttributeValue avrow in member.AttributeValues)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(avrow.ID);
                // Column 1 is the attribute and column 2 the member, the columns ReadMember looks
                // up and filters on.
                fieldvalues.Add(avrow.Attribute);
                fieldvalues.Add(member.ID);

                string avalues = string.Empty;

                foreach (string value in avrow.Values)
                {
                    avalues += value + ";";
                }
                avalues.TrimEnd(new char[] { ';' });
                fieldvalues.Add(avalues);

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_AttributeValues", DataDefinitions.AttributeValueFieldNames, fieldvalues.ToArray(), DataDefinitions.AttributeValueFieldTypes, DataDefinitions.AttributeValueFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            foreach (Role thisrolerow in member.DeniedRoles)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(thisrolerow.ID);
                fieldvalues.Add(thisrolerow.Name);
                // Denied roles use the member ID as owner. They share the Roles table with cube
                // and dimension roles.
                fieldvalues.Add(member.ID);
                fieldvalues.Add(thisrolerow.Enabled);

                string users = string.Empty;
                foreach (string user in thisrolerow.Members)
                {
                    users += user + ";";
                }
                users.TrimEnd(new char[] { ';' });
                fieldvalues.Add(EncryptionManager.EncryptString(users));

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_Roles", DataDefinitions.RoleFieldNames, fieldvalues.ToArray(), DataDefinitions.RoleFieldTypes, DataDefinitions.RoleFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            // Denied writeback roles go to WritebackRoles with the member as owner.
            // DeleteCubeFromDatabase removes them by member ID.
            foreach (Role thisrolerow in member.DeniedWritebackRoles)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(thisrolerow.ID);
                fieldvalues.Add(thisrolerow.Name);
                fieldvalues.Add(member.ID);
                fieldvalues.Add(thisrolerow.Enabled);

                string users = string.Empty;
                foreach (string user in thisrolerow.Members)
                {
                    users += user + ";";
                }
                users.TrimEnd(new char[] { ';' });
                fieldvalues.Add(EncryptionManager.EncryptString(users));

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_WritebackRoles", DataDefinitions.RoleFieldNames, fieldvalues.ToArray(), DataDefinitions.RoleFieldTypes, DataDefinitions.RoleFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            if (localtrans)
            {
                if (!datamanager.Commit())
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error saving records to Database.");
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the filter and calculation rows first, then the measure row that points to them.
        /// </summary>
        public static bool SaveMeasureToDatabase(Measure measure, Guid cubeid, CubedDatabaseConnector datamanager)
        {
            bool localtrans = false;

            if (datamanager == null || datamanager.State != ConnectionState.Open)
            {
                DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
                datamanager = dbmanager.Provider.ConnectorInstance;

                if (!datamanager.Open())
                {
                    throw new CubeManagerException("Error accessing Database Server.");
                }
                localtrans = true;
            }

            List<object> fieldvalues = new List<object>();

            // The filter row is inserted before the measure row, which stores its ID in column 7.
            if (measure.Filter != null)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(measure.Filter.ID);
                fieldvalues.Add(measure.Filter.FieldName);
                fieldvalues.Add(measure.Filter.FilterType.ToString());

                string acceptablevalues = string.Empty;
                foreach (string value in measure.Filter.AcceptableValues)
                {
                    acceptablevalues += value + ";";
                }
                acceptablevalues.TrimEnd(new char[] { ';' });
                fieldvalues.Add(acceptablevalues);

                fieldvalues.Add(measure.Filter.LowerValue);
                fieldvalues.Add(measure.Filter.UpperValue);

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_ValueFilters", DataDefinitions.ValueFilterFieldNames, fieldvalues.ToArray(), DataDefinitions.ValueFilterFieldTypes, DataDefinitions.ValueFilterFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            // The calculation row also goes in before the measure row, which stores its ID in
            // column 10.
            if (measure.Calculation != null)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(measure.Calculation.ID);
                fieldvalues.Add(measure.Calculation.EvaluatorID);
                fieldvalues.Add(measure.Calculation.EvaluatorConfiguration);
                fieldvalues.Add(measure.Calculation.EvaluatorVersion);
                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_FormulaEvaluators", DataDefinitions.FormulaEvaluatorFieldNames, fieldvalues.ToArray(), DataDefinitions.FormulaEvaluatorFieldTypes, DataDefinitions.FormulaEvaluatorFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            fieldvalues = new List<object>();

            fieldvalues.Add(measure.ID);
            fieldvalues.Add(measure.Name);
            fieldvalues.Add(measure.Type.ToString());
            // cubeid fills column 3, the owner column ReadCubeMeasuresFromDatabase filters on.
            fieldvalues.Add(cubeid);
            // Datasource is stored by ID. An empty value tells the reader there is no datasource.
            fieldvalues.Add(measure.Datasource);
            fieldvalues.Add(measure.TableName);
            fieldvalues.Add(measure.MeasureValueField);
            // Column 7 gets the filter ID or the default Guid, which keeps the reader's direct
            // Guid cast valid for measures without a filter.
            if (measure.Filter != null)
            {
                fieldvalues.Add(measure.Filter.ID);
            }
            else
            {
                fieldvalues.Add(new Guid());
            }
            fieldvalues.Add(measure.Consolidation.ToString());
            fieldvalues.Add(measure.Aggregation.ToString());
            if (measure.Calculation != null)
            {
                fieldvalues.Add(measure.Calculation.ID);
            }
            else
            {
                fieldvalues.Add(new Guid());
            }
            // PointConsolidationField is written last, as column 11, matching the reader.
            fieldvalues.Add(measure.PointConsolidationField);

            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_Measures", DataDefinitions.MeasureFieldNames, fieldvalues.ToArray(), DataDefinitions.MeasureFieldTypes, DataDefinitions.MeasureFieldNames[0], true))
            {
                datamanager.Rollback();
                throw new CubeManagerException("Error Inserting Record into Database.");
            }

            if (localtrans)
            {
                if (!datamanager.Commit())
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error saving records to Database.");
                }
            }
            return true;
        }

        /// <summary>
        /// The wrappers below pass a null connector, so each call opens and commits its own
        /// transaction.
        /// </summary>
        public static bool SaveCubeDetails(Cube cube)
        {
            return SaveCubeDetailsToDatabase(cube, null);
        }

        /// <summary>
        /// Saves one datasource and its provider row in a transaction of its own. Nothing already
        /// stored is deleted first.
        /// </summary>
        public static bool SaveDatasource(Datasource datasource, Guid cubeid)
        {
            return SaveDatasourceToDatabase(datasource, cubeid, null);
        }

        /// <summary>
        /// Saves one measure with its filter and calculation rows in a transaction of its own.
        /// </summary>
        public static bool SaveMeasure(Measure measure, Guid cubeid)
        {
            return SaveMeasureToDatabase(measure, cubeid, null);
        }

        /// <summary>
        /// Writes a dimension's details and dependent rows, but not its members, in a transaction
        /// of its own.
        /// </summary>
        public static bool SaveDimensionDetails(Dimension dimension, Guid cubeid)
        {
            return SaveDimensionDetailsToDatabase(dimension, cubeid, null);
        }

        /// <summary>
        /// Writes one member with its filter, calculation, attribute values and denied roles,
        /// committing on its own connection.
        /// </summary>
        public static bool SaveMember(Member member)
        {
            return SaveDimensionMemberToDatabase(member, null);
        }

        #endregion

        #region Delete Methods

        /// <summary>
        /// Looks up the cube name needed to drop its data table, then deletes it.
        /// </summary>
        public static bool DeleteCubeFromDatabase(Guid cubeid, bool clearmatrix)
        {
            // The lookup runs its own reference read, and the overload below reads the whole cube
            // again, so the reference tables are loaded twice for one delete.
            Cube thiscube = ReadCubeDetails(cubeid);

            // thiscube.ID is passed rather than cubeid. For an unknown cube it holds whatever the
            // Cube constructor set.
            StorageManager.DeleteCubeFromDatabase(thiscube.ID, thiscube.Name, clearmatrix);

            return true;
        }

        /// <summary>
        /// Deletes every stored row of the cube, children before parents, in one transaction. If
        /// clearmatrix is set, it also drops the data table. The cube is read in full first to find
        /// the child IDs. A save hands in its own connector, which is opened here and committed
        /// by the save with the cube it writes.
        /// </summary>
        public static bool DeleteCubeFromDatabase(Guid cubeid, string cubename, bool clearmatrix, CubedDatabaseConnector savemanager = null)
        {
            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            // A handed-in connector is used in place of a new one, so these deletes and the
            // caller's inserts share one transaction.
            CubedDatabaseConnector datamanager = savemanager ?? dbmanager.Provider.ConnectorInstance;
            // The stored cube is read in full before Open, on its own connections. The child IDs
            // below therefore reflect what is in storage rather than what the caller holds in
            // memory.
            Cube thiscube = ReadCubeFromDatabase(cubeid);

            // Open is called on a handed-in connector too, because SaveQueuedCubesToDatabase
            // passes one that has not been opened yet.
            if (!datamanager.Open())
            {
                throw new CubeManagerException("Error accessing Database Server.");
            }

            string[] deletecon;
            // Delete conditions name columns as literal lower-case strings, while the selects use
            // the DataDefinitions arrays. Renaming a column means changing both.
            deletecon = new string[] { "objectid" };
            string[] deleteconvals;
            deleteconvals = new string[] { cubeid.ToString() };
            // Role rows are matched on objectid. This removes roles owned by the cube itself.
            // Dimension and member roles are removed further down.
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_Roles", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting cube roles from Database.");
            }

            deletecon = new string[] { "objectid" };
            deleteconvals = new string[] { cubeid.ToString() };
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_WritebackRoles", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting cube writeback roles from Database.");
            }

            // Each measure's calculation and filter rows are removed before the measure row that
            // refers to them.
            foreach (Measure deletemeasure in thiscube.Measures)
            {

                if (deletemeasure.Calculation != null)
                {
                    // Default-Guid IDs mean no row was stored, so no delete is attempted.
                    if (deletemeasure.Calculation.ID != new Guid())
                    {
                        deletecon = new string[] { "id" };
                        deleteconvals = new string[] { deletemeasure.Calculation.ID.ToString() };
                        if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_FormulaEvaluators", deletecon, deleteconvals))
                        {
                            datamanager.Rollback();
                            throw new StorageAccessException("Error deleting Formula Evaluators from Database.");
                        }
                    }
                }

                if (deletemeasure.Filter != null)
                {
                    if (deletemeasure.Filter.ID != new Guid())
                    {
                        deletecon = new string[] { "id" };
                        deleteconvals = new string[] { deletemeasure.Filter.ID.ToString() };
                        if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_ValueFilters", deletecon, deleteconvals))
                        {
                            datamanager.Rollback();
                            throw new StorageAccessException("Error deleting Value Filters from Database.");
                        }
                    }
                }

                deletecon = new string[] { "id" };
                deleteconvals = new string[] { deletemeasure.ID.ToString() };
                if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_Measures", deletecon, deleteconvals))
                {
                    datamanager.Rollback();
                    throw new StorageAccessException("Error deleting cube measures from Database.");
                }
            }

            // Provider rows are removed before their datasource rows. A datasource read without a
            // provider skips that step.
            foreach (Datasource deleteds in thiscube.Datasources)
            {
                if (deleteds.Provider != null)
                {
                    if (deleteds.Provider.ID != new Guid())
                    {
                        deletecon = new string[] { "id" };
                        deleteconvals = new string[] { deleteds.Provider.ID.ToString() };
                        if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_DatasourceProviders", deletecon, deleteconvals))
                        {
                            datamanager.Rollback();
                            throw new StorageAccessException("Error deleting datasource providers from Database.");
                        }
                    }
                }

                deletecon = new string[] { "id" };
                deleteconvals = new string[] { deleteds.ID.ToString() };
                if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_Datasources", deletecon, deleteconvals))
                {
                    datamanager.Rollback();
                    throw new StorageAccessException("Error deleting datasource from Database.");
                }
            }

            // Within each dimension, rows are removed in this order: attributes with their value
            // fields and values, KPIs, levels, measure links, generators with their tables,
            // members, roles, and last the dimension row.
            foreach (Dimension deletedim in thiscube.Dimensions)
            {
                foreach (Attribute deleteattr in deletedim.Attributes)
                {
                    // Attribute value fields and attribute values are both removed by attribute ID
                    // before the attribute itself.
                    deletecon = new string[] { "attributeid" };
                    deleteconvals = new string[] { deleteattr.ID.ToString() };
                    if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_AttributeValueFields", deletecon, deleteconvals))
                    {
                        datamanager.Rollback();
                        throw new StorageAccessException("Error deleting attribute value fields from Database.");
                    }

                    deletecon = new string[] { "attributeid" };
                    deleteconvals = new string[] { deleteattr.ID.ToString() };
                    if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_AttributeValues", deletecon, deleteconvals))
                    {
                        datamanager.Rollback();
                        throw new StorageAccessException("Error deleting attribute values from Database.");
                    }

                    deletecon = new string[] { "id" };
                    deleteconvals = new string[] { deleteattr.ID.ToString() };
                    if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_Attributes", deletecon, deleteconvals))
                    {
                        datamanager.Rollback();
                        throw new StorageAccessException("Error deleting attribute from Database.");
                    }
                }

                foreach (KPI deletekpi in deletedim.KPIs)
                {
                    // The calculator row is deleted by KPI ID, because that is how it was keyed on
                    // save.
                    if (deletekpi.CalulatorID != new Guid())
                    {
                        deletecon = new string[] { "kpiid" };
                        deleteconvals = new string[] { deletekpi.ID.ToString() };
                        if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_KPICalculators", deletecon, deleteconvals))
                        {
                            datamanager.Rollback();
                            throw new StorageAccessException("Error deleting KPI Calculators from Database.");
                        }
                    }

                    deletecon = new string[] { "id" };
                    deleteconvals = new string[] { deletekpi.ID.ToString() };
                    if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_KPIs", deletecon, deleteconvals))
                    {
                        datamanager.Rollback();
                        throw new StorageAccessException("Error deleting KPIs from Database.");
                    }
                }

                // Levels and measure links are each removed by one call on the dimension ID, not
                // row by row.
                deletecon = new string[] { "dimensionid" };
                deleteconvals = new string[] { deletedim.ID.ToString() };
                if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_Levels", deletecon, deleteconvals))
                {
                    datamanager.Rollback();
                    throw new StorageAccessException("Error deleting Levels from Database.");
                }

                deletecon = new string[] { "dimensionid" };
                deleteconvals = new string[] { deletedim.ID.ToString() };
                if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_MeasureLinks", deletecon, deleteconvals))
                {
                    datamanager.Rollback();
                    throw new StorageAccessException("Error deleting Measure Links from Database.");
                }

                // Each generator row is removed after its member tables and range row.
                foreach (MemberGenerator deletemg in deletedim.MemberGenerators)
                {
                    // Each member table and its parent link are removed before the generator that
                    // owns them.
                    foreach (MemberTableDetails deletetable in deletemg.MemberTables)
                    {
                        deletecon = new string[] { "id" };
                        deleteconvals = new string[] { deletetable.ID.ToString() };
                        if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_MemberTables", deletecon, deleteconvals))
                        {
                            datamanager.Rollback();
                            throw new StorageAccessException("Error deleting Member Tables from Database.");
                        }

                        // Parent links are deleted by membertableid right after their member
                        // table.
                        deletecon = new string[] { "membertableid" };
                        deleteconvals = new string[] { deletetable.ID.ToString() };
                        if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_MemberTableParents", deletecon, deleteconvals))
                        {
                            datamanager.Rollback();
                            throw new StorageAccessException("Error deleting Member Table Parents from Database.");
                        }
                    }

                    // A generator without Ranges, or with a default-Guid Ranges ID, has no range
                    // row to remove.
                    if (deletemg.Ranges != null)
                    {
                        if (deletemg.Ranges.ID != new Guid())
                        {
                            deletecon = new string[] { "id" };
                            deleteconvals = new string[] { deletemg.Ranges.ID.ToString() };
                            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_RangeGenerators", deletecon, deleteconvals))
                            {
                                datamanager.Rollback();
                                throw new StorageAccessException("Error deleting Range Generators from Database.");
                            }
                        }
                    }

                    deletecon = new string[] { "id" };
                    deleteconvals = new string[] { deletemg.ID.ToString() };
                    if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_MemberGenerators", deletecon, deleteconvals))
                    {
                        datamanager.Rollback();
                        throw new StorageAccessException("Error deleting Member Generators from Database.");
                    }
                }

                // Each member's calculation, filter and denied roles are removed before the member
                // row.
                foreach (Member deletemembers in deletedim.Members)
                {
                    if (deletemembers.Calculation != null)
                    {
                        if (deletemembers.Calculation.ID != new Guid())
                        {
                            deletecon = new string[] { "id" };
                            deleteconvals = new string[] { deletemembers.Calculation.ID.ToString() };
                            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_FormulaEvaluators", deletecon, deleteconvals))
                            {
                                datamanager.Rollback();
                                throw new StorageAccessException("Error deleting Formula Evaluators from Database.");
                            }
                        }
                    }

                    if (deletemembers.Filter != null)
                    {
                        if (deletemembers.Filter.ID != new Guid())
                        {
                            deletecon = new string[] { "id" };
                            deleteconvals = new string[] { deletemembers.Filter.ID.ToString() };
                            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_ValueFilters", deletecon, deleteconvals))
                            {
                                datamanager.Rollback();
                                throw new StorageAccessException("Error deleting Value Filters from Database.");
                            }
                        }
                    }

                    // Member roles are matched on objectid, the owner column the member ID was
                    // written to.
                    deletecon = new string[] { "objectid" };
                    deleteconvals = new string[] { deletemembers.ID.ToString() };
                    if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_Roles", deletecon, deleteconvals))
                    {
                        datamanager.Rollback();
                        throw new StorageAccessException("Error deleting member roles from Database.");
                    }

                    deletecon = new string[] { "objectid" };
                    deleteconvals = new string[] { deletemembers.ID.ToString() };
                    if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_WritebackRoles", deletecon, deleteconvals))
                    {
                        datamanager.Rollback();
                        throw new StorageAccessException("Error deleting member writeback roles from Database.");
                    }

                    deletecon = new string[] { "id" };
                    deleteconvals = new string[] { deletemembers.ID.ToString() };
                    if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_Members", deletecon, deleteconvals))
                    {
                        datamanager.Rollback();
                        throw new StorageAccessException("Error deleting Members from Database.");
                    }

                }

                // Dimension roles are removed after its members, by the same objectid rule as cube
                // roles.
                deletecon = new string[] { "objectid" };
                deleteconvals = new string[] { deletedim.ID.ToString() };
                if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_Roles", deletecon, deleteconvals))
                {
                    datamanager.Rollback();
                    throw new StorageAccessException("Error deleting dimension roles from Database.");
                }

                deletecon = new string[] { "objectid" };
                deleteconvals = new string[] { deletedim.ID.ToString() };
                if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_WritebackRoles", deletecon, deleteconvals))
                {
                    datamanager.Rollback();
                    throw new StorageAccessException("Error deleting dimension writeback roles from Database.");
                }

                deletecon = new string[] { "id" };
                deleteconvals = new string[] { deletedim.ID.ToString() };
                if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_Dimensions", deletecon, deleteconvals))
                {
                    datamanager.Rollback();
                    throw new StorageAccessException("Error deleting Dimensions from Database.");
                }
            }

            // The cube row goes last, after every row that refers to it.
            deletecon = new string[] { "id" };
            deleteconvals = new string[] { cubeid.ToString() };
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_Cubes", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new CubeManagerException("Error deleting cube from Database.");
            }

            // The data table name is the data prefix plus the cube name, e.g. prefix "CD" and cube
            // "Sales" give "CD_Sales".
            if (clearmatrix)
            {
                if (!datamanager.DeleteTable(SettingsManager.Settings.DataTablePrefix + "_" + cubename))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error removing data matrix for cube.");
                }
            }

            // Nothing is removed unless this single commit succeeds.
            if (savemanager == null && !datamanager.Commit())
            {
                // Only a connector opened here is committed. A handed-in one is left for the save
                // loop to commit together with the new rows.
                datamanager.Rollback();
                throw new CubeManagerException("Error deleting the cube from the Database.");
            }

            // A cube deleted with its data table is gone for good, so it leaves the caches too. A
            // save deletes the stored rows only, and keeps the entry it has just cached.
            if (clearmatrix)
            {
                // Each cache is searched by cube ID, and a cube absent from either is skipped
                // without error.
                if (_cachedcubes != null && _cachedcubes.Contains(cubeid))
                {
                    _cachedcubes.Remove(cubeid);
                }
                if (_cachedcubeheaders != null && _cachedcubeheaders.Contains(cubeid))
                {
                    _cachedcubeheaders.Remove(cubeid);
                }
            }

            return true;
        }

        #endregion

        #region Desktop Search Methods

        /// <summary>
        /// Inserts the search row, then replaces its result and index rows by deleting all of them
        /// and inserting the current lists, in one transaction.
        /// </summary>
        public static bool SaveSearch(DesktopSearch search)
        {
            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            if (!datamanager.Open())
            {
                throw new CubeManagerException("Error accessing Database Server.");
            }

            List<object> fieldvalues = new List<object>();

            // Values follow the order of DataDefinitions.DesktopSearchFieldNames, which ReadSearch
            // reads by position.
            fieldvalues.Add(search.ID);
            fieldvalues.Add(search.Name);
            fieldvalues.Add(search.Description);

            // Keywords are joined with a trailing ';'. ReadSearch skips empty pieces.
            string keywords = string.Empty;
            foreach (string key in search.Keywords)
            {
                keywords += key + ";";
            }
            keywords.TrimEnd(new char[] { ';' });
            fieldvalues.Add(keywords);

            // DefaultResult and SearchID are read back as Guids and SearchVersion with
            // double.Parse, so each must round-trip through text in that form.
            fieldvalues.Add(search.DefaultResult);
            fieldvalues.Add(search.SearchID);
            fieldvalues.Add(search.SearchVersion);
            fieldvalues.Add(search.SearchDetails);
            fieldvalues.Add(search.SupportsWeb);
            fieldvalues.Add(search.SupportsWindows);

            // The search row is inserted before its child rows are cleared and rewritten, all on
            // the one connection opened above.
            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_DesktopSearches", DataDefinitions.DesktopSearchFieldNames, fieldvalues.ToArray(), DataDefinitions.DesktopSearchFieldTypes, DataDefinitions.DesktopSearchFieldNames[0], true))
            {
                datamanager.Rollback();
                throw new CubeManagerException("Error Inserting Record into Database.");
            }

            string[] deletecon;
            deletecon = new string[] { "desktopsearchid" };
            string[] deleteconvals;
            deleteconvals = new string[] { search.ID.ToString() };
            // Old result rows are deleted before the new ones are inserted, so removed viewers do
            // not linger.
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_DesktopSearchResults", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting desktop search results from Database.");
            }

            foreach (DesktopSearchResult thisresult in search.AvailableViewers)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(thisresult.ID);
                // search.ID fills column 1, the column ReadSearch filters results on.
                fieldvalues.Add(search.ID);
                fieldvalues.Add(thisresult.ResultID);
                fieldvalues.Add(thisresult.ResultVersion);
                fieldvalues.Add(thisresult.DisplaySettings);
                fieldvalues.Add(thisresult.SupportsWeb);
                fieldvalues.Add(thisresult.SupportsWindows);

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_DesktopSearchResults", DataDefinitions.DesktopSearchResultFieldNames, fieldvalues.ToArray(), DataDefinitions.DesktopSearchResultFieldTypes, DataDefinitions.DesktopSearchResultFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            deletecon = new string[] { "desktopsearchid" };
            deleteconvals = new string[] { search.ID.ToString() };
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_DesktopSearchIndexes", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting desktop search indexes from Database.");
            }

            // Index rows are rewritten the same way: old ones are removed by search ID, then the
            // current list is inserted.
            foreach (DesktopSearchIndex thisindex in search.Index)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(thisindex.ID);
                fieldvalues.Add(search.ID);
                fieldvalues.Add(thisindex.Keyword);
                // Weighting is read back with short.Parse, so it must fit in a short.
                fieldvalues.Add(thisindex.Weighting);

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_DesktopSearchIndexes", DataDefinitions.DesktopSearchIndexFieldNames, fieldvalues.ToArray(), DataDefinitions.DesktopSearchIndexFieldTypes, DataDefinitions.DesktopSearchIndexFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            // The search row, its results and its index rows are committed together, so a failed
            // commit leaves none of them changed.
            if (!datamanager.Commit())
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error saving search to Database: " + search.Name);
            }

            return true;
        }

        /// <summary>
        /// Inserts the dashboard row with the username encrypted, then replaces all its items in
        /// one transaction.
        /// </summary>
        public static bool SaveDashboard(DesktopDashboard dashboard)
        {
            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            if (!datamanager.Open())
            {
                throw new CubeManagerException("Error accessing Database Server.");
            }

            List<object> fieldvalues = new List<object>();

            fieldvalues.Add(dashboard.ID);
            // The username is stored encrypted. ReadDashboard(string) encrypts its argument to
            // match this column.
            fieldvalues.Add(EncryptionManager.EncryptString(dashboard.Username));

            if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_DesktopDashboards", DataDefinitions.DesktopDashboardFieldNames, fieldvalues.ToArray(), DataDefinitions.DesktopDashboardFieldTypes, DataDefinitions.DesktopDashboardFieldNames[0], true))
            {
                datamanager.Rollback();
                throw new CubeManagerException("Error Inserting Record into Database.");
            }

            string[] deletecon;
            deletecon = new string[] { "desktopdashboardid" };
            string[] deleteconvals;
            deleteconvals = new string[] { dashboard.ID.ToString() };
            // Existing items are cleared so that, after commit, the stored items match
            // dashboard.Items exactly.
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_DesktopDashboardItems", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting dashboard items from Database.");
            }

            foreach (DesktopDashboardItem thisitem in dashboard.Items)
            {
                fieldvalues = new List<object>();

                fieldvalues.Add(thisitem.ID);
                // dashboard.ID fills column 1, which ReadDashboard filters items on.
                fieldvalues.Add(dashboard.ID);
                fieldvalues.Add(thisitem.Search);
                fieldvalues.Add(thisitem.Result);
                fieldvalues.Add(thisitem.Column);
                fieldvalues.Add(thisitem.Row);
                fieldvalues.Add(thisitem.Width);
                fieldvalues.Add(thisitem.Height);
                // Layout values go in as given. ReadDashboard parses Column, Row, Width and Height
                // as short and RefreshInterval as int.
                fieldvalues.Add(thisitem.RefreshInterval);

                if (!datamanager.InsertRecord(SettingsManager.Settings.StructuresTableName + "_DesktopDashboardItems", DataDefinitions.DesktopDashboardItemFieldNames, fieldvalues.ToArray(), DataDefinitions.DesktopDashboardItemFieldTypes, DataDefinitions.DesktopDashboardItemFieldNames[0], true))
                {
                    datamanager.Rollback();
                    throw new CubeManagerException("Error Inserting Record into Database.");
                }
            }

            // The dashboard row and all its items are committed together.
            if (!datamanager.Commit())
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error saving dashboard for user to Database: " + dashboard.Username);
            }

            return true;
        }

        /// <summary>
        /// Returns every stored search that matches any criterion. Each search appears once,
        /// however many criteria it matches. Any error is wrapped in StorageAccessException.
        /// </summary>
        public static GenericKeyCollection<Guid, DesktopSearch> MatchSearches(List<string> criteria)
        {
            GenericKeyCollection<Guid, DesktopSearch> results = new GenericKeyCollection<Guid, DesktopSearch>();


            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            // This failure is thrown before the try block, so it is not wrapped in a second
            // StorageAccessException.
            if (!datamanager.Open())
            {
                throw new StorageAccessException("Error accessing Database Server.");
            }

            SQLQueryGenerator selectquery = new SQLQueryGenerator();

            try
            {
                GenericKeyCollection<Guid, DesktopSearch> allsearches = new GenericKeyCollection<Guid, DesktopSearch>();


                selectquery = new SQLQueryGenerator();
                selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_DesktopSearches", DataDefinitions.DesktopSearchFieldNames[0]);

                selectquery.Aggregate = false;
                selectquery.UniqueValues = false;

                // Only the ID column is selected here. Every search is then read in full by
                // ReadSearch.
                selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_DesktopSearches", DataDefinitions.DesktopSearchFieldNames[0], DataDefinitions.DesktopSearchFieldNames[0], SQLFieldFunctionTypes.None);

                DataSet selectresult = datamanager.SelectRecords(selectquery);

                if (selectresult.Tables.Count > 0 && selectresult.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow targetrow in selectresult.Tables[0].Rows)
                    {
                        // Each search is loaded in full with its own queries, so cost grows with
                        // the number of stored searches.
                        allsearches.Add(ReadSearch(new Guid(targetrow[0].ToString())));
                    }
                }

                foreach (string criterion in criteria)
                {
                    // thisresult refers to allsearches itself, so each criterion filters the full
                    // set afresh rather than narrowing the previous result.
                    GenericKeyCollection<Guid, DesktopSearch> thisresult = allsearches;

                    // Keywords must match exactly and Name or Description only need to contain the
                    // criterion, both ignoring case. Index keywords are a case-sensitive substring
                    // test. For example, "sales" matches a keyword "SALES" but not an index
                    // keyword "Sales".
                    IEnumerable<DesktopSearch> pointresult = thisresult.Where((searchtest) => { return (searchtest.Keywords.Exists((thistest) => { return thistest.ToUpper() == criterion.ToUpper(); }) || searchtest.Description.ToUpper().Contains(criterion.ToUpper()) || searchtest.Name.ToUpper().Contains(criterion.ToUpper()) || searchtest.Index.Exists((indextest) => { return indextest.Keyword.Contains(criterion); })); });
                    // Where is lazy, so its test runs as this loop enumerates it, once per
                    // criterion over every loaded search.
                    foreach (DesktopSearch searchresult in pointresult)
                    {
                        // Results are a union across criteria, and a search already added is not
                        // added again.
                        if (!results.Contains(searchresult))
                        {
                            results.Add(searchresult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message embeds ex.ToString(), which includes the inner stack trace. The
                // original exception is also attached as the inner exception.
                throw new StorageAccessException("Errors occured while performing search: " + ex.ToString(), ex);
            }

            // An empty criteria list gives an empty result, though every search is still read
            // first.
            return results;
        }

        /// <summary>
        /// Reads a search with its viewers and index entries. If the ID is not found, it returns an
        /// empty DesktopSearch.
        /// </summary>
        public static DesktopSearch ReadSearch(Guid searchid)
        {
            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            if (!datamanager.Open())
            {
                throw new StorageAccessException("Error accessing Database Server.");
            }

            // This new search is returned when no row matches, so callers cannot detect a missing
            // search by testing for null.
            DesktopSearch returnsearch = new DesktopSearch();

            SQLQueryGenerator selectquery = new SQLQueryGenerator();
            selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_DesktopSearches", DataDefinitions.DesktopSearchFieldNames[0]);
            selectquery.Aggregate = false;
            selectquery.UniqueValues = false;

            foreach (string field in DataDefinitions.DesktopSearchFieldNames)
            {
                selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_DesktopSearches", field, field, SQLFieldFunctionTypes.None);
            }
            // The search is selected by its ID in DesktopSearchFieldNames[0], and only Rows[0] is
            // used.
            selectquery.AddListFilter(SettingsManager.Settings.StructuresTableName + "_DesktopSearches", DataDefinitions.DesktopSearchFieldNames[0], new List<object>(new object[] { searchid }));

            DataSet selectresult = datamanager.SelectRecords(selectquery);

            if (selectresult.Tables.Count > 0 && selectresult.Tables[0].Rows.Count > 0)
            {
                // ID is set from the argument, which equals column 0 because of the filter.
                returnsearch.ID = searchid;
                returnsearch.Name = selectresult.Tables[0].Rows[0][1].ToString();
                returnsearch.Description = selectresult.Tables[0].Rows[0][2].ToString();

                // Empty keyword pieces are dropped, matching the trailing ';' written on save.
                string[] keys = selectresult.Tables[0].Rows[0][3].ToString().Split(new char[] { ';' });
                foreach (string key in keys)
                {
                    if (key != string.Empty)
                    {
                        returnsearch.Keywords.Add(key);
                    }
                }
                // Both Guid columns must hold parseable Guid text, or new Guid throws.
                returnsearch.DefaultResult = new Guid(selectresult.Tables[0].Rows[0][4].ToString());
                returnsearch.SearchID = new Guid(selectresult.Tables[0].Rows[0][5].ToString());
                // Versions are parsed from text with the current culture, as is the weighting
                // below.
                returnsearch.SearchVersion = double.Parse(selectresult.Tables[0].Rows[0][6].ToString());
                returnsearch.SearchDetails = selectresult.Tables[0].Rows[0][7].ToString();
                returnsearch.SupportsWeb = Convert.ToBoolean(selectresult.Tables[0].Rows[0][8]);
                returnsearch.SupportsWindows = Convert.ToBoolean(selectresult.Tables[0].Rows[0][9]);

                selectquery = new SQLQueryGenerator();
                selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_DesktopSearchResults", DataDefinitions.DesktopSearchResultFieldNames[0]);
                selectquery.Aggregate = false;
                selectquery.UniqueValues = false;

                foreach (string field in DataDefinitions.DesktopSearchResultFieldNames)
                {
                    selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_DesktopSearchResults", field, field, SQLFieldFunctionTypes.None);
                }
                // DesktopSearchResultFieldNames[1] is the search ID column that SaveSearch writes.
                selectquery.AddListFilter(SettingsManager.Settings.StructuresTableName + "_DesktopSearchResults", DataDefinitions.DesktopSearchResultFieldNames[1], new List<object>(new object[] { returnsearch.ID }));

                DataSet allresultsrow = datamanager.SelectRecords(selectquery);
                if (allresultsrow.Tables.Count > 0)
                {
                    foreach (DataRow resultrow in allresultsrow.Tables[0].Rows)
                    {
                        DesktopSearchResult thisresult = new DesktopSearchResult();
                        thisresult.ID = new Guid(resultrow[0].ToString());
                        thisresult.ResultID = new Guid(resultrow[2].ToString());
                        // ResultVersion uses double.Parse on the text form, so the stored text
                        // must be valid for the current culture.
                        thisresult.ResultVersion = double.Parse(resultrow[3].ToString());
                        thisresult.DisplaySettings = resultrow[4].ToString();
                        thisresult.SupportsWeb = Convert.ToBoolean(resultrow[5]);
                        thisresult.SupportsWindows = Convert.ToBoolean(resultrow[6]);

                        returnsearch.AvailableViewers.Add(thisresult);
                    }
                }

                selectquery = new SQLQueryGenerator();
                selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_DesktopSearchIndexes", DataDefinitions.DesktopSearchIndexFieldNames[0]);
                selectquery.Aggregate = false;
                selectquery.UniqueValues = false;

                foreach (string field in DataDefinitions.DesktopSearchIndexFieldNames)
                {
                    selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_DesktopSearchIndexes", field, field, SQLFieldFunctionTypes.None);
                }
                // Index rows are likewise filtered on column 1, the search ID.
                selectquery.AddListFilter(SettingsManager.Settings.StructuresTableName + "_DesktopSearchIndexes", DataDefinitions.DesktopSearchIndexFieldNames[1], new List<object>(new object[] { returnsearch.ID }));

                DataSet allindexrows = datamanager.SelectRecords(selectquery);
                if (allindexrows.Tables.Count > 0)
                {
                    foreach (DataRow indexrow in allindexrows.Tables[0].Rows)
                    {
                        DesktopSearchIndex thisindex = new DesktopSearchIndex();
                        thisindex.ID = new Guid(indexrow[0].ToString());
                        thisindex.Keyword = indexrow[2].ToString();
                        // short.Parse throws on empty text and on any value outside -32768 to
                        // 32767.
                        thisindex.Weighting = short.Parse(indexrow[3].ToString());

                        returnsearch.Index.Add(thisindex);
                    }
                }
            }

            return returnsearch;
        }

        /// <summary>
        /// Finds the user's dashboard by encrypted username. The match only works if EncryptString
        /// gives the same text for the same username as it did at save time.
        /// </summary>
        public static DesktopDashboard ReadDashboard(string username)
        {
            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            if (!datamanager.Open())
            {
                throw new StorageAccessException("Error accessing Database Server.");
            }

            DesktopDashboard returndashboard = new DesktopDashboard();

            SQLQueryGenerator selectquery = new SQLQueryGenerator();
            selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_DesktopDashboards", DataDefinitions.DesktopDashboardFieldNames[0]);
            selectquery.Aggregate = false;
            selectquery.UniqueValues = false;

            // Only the ID column is selected here. The full dashboard is then read by the Guid
            // overload.
            selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_DesktopDashboards", DataDefinitions.DesktopDashboardFieldNames[0], DataDefinitions.DesktopDashboardFieldNames[0], SQLFieldFunctionTypes.None);
            selectquery.AddListFilter(SettingsManager.Settings.StructuresTableName + "_DesktopDashboards", DataDefinitions.DesktopDashboardFieldNames[1], new List<object>(new object[] { EncryptionManager.EncryptString(username) }));

            DataSet selectresult = datamanager.SelectRecords(selectquery);

            if (selectresult.Tables.Count > 0 && selectresult.Tables[0].Rows.Count > 0)
            {
                // If more than one row matches, only the first dashboard is returned.
                return ReadDashboard(new Guid(selectresult.Tables[0].Rows[0][0].ToString()));

            }
            else
            {
                // A user with no stored dashboard gets a new, unsaved one.
                return new DesktopDashboard(username);
            }
        }

        /// <summary>
        /// Reads a dashboard and its items. An unknown ID returns an empty DesktopDashboard.
        /// </summary>
        public static DesktopDashboard ReadDashboard(Guid dashboardid)
        {
            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            if (!datamanager.Open())
            {
                throw new StorageAccessException("Error accessing Database Server.");
            }

            // This empty dashboard is returned when no row matches, so an unknown ID gives a
            // dashboard with no username and no items.
            DesktopDashboard returndashboard = new DesktopDashboard();

            SQLQueryGenerator selectquery = new SQLQueryGenerator();
            selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_DesktopDashboards", DataDefinitions.DesktopDashboardFieldNames[0]);
            selectquery.Aggregate = false;
            selectquery.UniqueValues = false;

            foreach (string field in DataDefinitions.DesktopDashboardFieldNames)
            {
                selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_DesktopDashboards", field, field, SQLFieldFunctionTypes.None);
            }
            selectquery.AddListFilter(SettingsManager.Settings.StructuresTableName + "_DesktopDashboards", DataDefinitions.DesktopDashboardFieldNames[0], new List<object>(new object[] { dashboardid }));

            DataSet selectresult = datamanager.SelectRecords(selectquery);

            if (selectresult.Tables.Count > 0 && selectresult.Tables[0].Rows.Count > 0)
            {
                returndashboard.ID = dashboardid;
                // The username is decrypted for the returned object, reversing the encryption in
                // SaveDashboard.
                returndashboard.Username = EncryptionManager.DecryptString(selectresult.Tables[0].Rows[0][1].ToString());

                selectquery = new SQLQueryGenerator();
                selectquery.AddPrimaryTable(SettingsManager.Settings.StructuresTableName + "_DesktopDashboardItems", DataDefinitions.DesktopDashboardItemFieldNames[0]);
                selectquery.Aggregate = false;
                selectquery.UniqueValues = false;

                foreach (string field in DataDefinitions.DesktopDashboardItemFieldNames)
                {
                    selectquery.AddField(SettingsManager.Settings.StructuresTableName + "_DesktopDashboardItems", field, field, SQLFieldFunctionTypes.None);
                }
                // Items are filtered on column 1, the dashboard ID that SaveDashboard writes.
                selectquery.AddListFilter(SettingsManager.Settings.StructuresTableName + "_DesktopDashboardItems", DataDefinitions.DesktopDashboardItemFieldNames[1], new List<object>(new object[] { returndashboard.ID }));

                DataSet itemrows = datamanager.SelectRecords(selectquery);
                if (itemrows.Tables.Count > 0)
                {
                    foreach (DataRow itemrow in itemrows.Tables[0].Rows)
                    {
                        DesktopDashboardItem thisitem = new DesktopDashboardItem();
                        thisitem.ID = new Guid(itemrow[0].ToString());
                        // Search and Result must hold Guid text, or new Guid throws.
                        thisitem.Search = new Guid(itemrow[2].ToString());
                        thisitem.Result = new Guid(itemrow[3].ToString());
                        // Layout values are parsed as short and the refresh interval as int, so
                        // stored values outside those ranges throw.
                        thisitem.Column = short.Parse(itemrow[4].ToString());
                        thisitem.Row = short.Parse(itemrow[5].ToString());
                        thisitem.Width = short.Parse(itemrow[6].ToString());
                        thisitem.Height = short.Parse(itemrow[7].ToString());
                        thisitem.RefreshInterval = int.Parse(itemrow[8].ToString());

                        returndashboard.Items.Add(thisitem);
                    }
                }
            }

            return returndashboard;
        }

        /// <summary>
        /// Removes the search, its results and index rows, and any dashboard items that show it, in
        /// one transaction.
        /// </summary>
        public static bool DeleteSearch(Guid searchid)
        {
            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            if (!datamanager.Open())
            {
                throw new StorageAccessException("Error accessing Database Server.");
            }

            string[] deletecon;
            deletecon = new string[] { "id" };
            string[] deleteconvals;
            deleteconvals = new string[] { searchid.ToString() };
            // All four deletes share one transaction, so a failure in any of them rolls back the
            // others.
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_DesktopSearches", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting search from Database.");
            }

            deletecon = new string[] { "desktopsearchid" };
            deleteconvals = new string[] { searchid.ToString() };
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_DesktopSearchResults", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting search from Database.");
            }

            deletecon = new string[] { "desktopsearchid" };
            deleteconvals = new string[] { searchid.ToString() };
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_DesktopSearchIndexes", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting search from Database.");
            }

            deletecon = new string[] { "desktopsearchid" };
            deleteconvals = new string[] { searchid.ToString() };
            // Dashboard items that show this search are removed too, matched on their
            // desktopsearchid column.
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_DesktopDashboardItems", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting search from Database.");
            }

            if (!datamanager.Commit())
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting the search from the Database.");
            }

            return true;
        }

        /// <summary>
        /// Removes the dashboard row and its items in one transaction.
        /// </summary>
        public static bool DeleteDashboard(Guid dashboardid)
        {
            DatabaseManager dbmanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector datamanager = dbmanager.Provider.ConnectorInstance;

            if (!datamanager.Open())
            {
                throw new StorageAccessException("Error accessing Database Server.");
            }

            string[] deletecon;
            deletecon = new string[] { "id" };
            string[] deleteconvals;
            deleteconvals = new string[] { dashboardid.ToString() };
            // The dashboard row is removed by its id column, and its items are then removed by
            // desktopdashboardid.
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_DesktopDashboards", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting dashboard from Database.");
            }

            deletecon = new string[] { "desktopdashboardid" };
            deleteconvals = new string[] { dashboardid.ToString() };
            if (!datamanager.DeleteRecord(SettingsManager.Settings.StructuresTableName + "_DesktopDashboardItems", deletecon, deleteconvals))
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting dashboard from Database.");
            }

            // Both deletes are committed together.
            if (!datamanager.Commit())
            {
                datamanager.Rollback();
                throw new StorageAccessException("Error deleting the dashboard from the Database.");
            }

            return true;
        }

        #endregion
    }
}
