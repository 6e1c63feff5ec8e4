using System;
using System.Collections.Generic;
using System.Linq;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Engine.Databases;
using Obdetec.Cubed.AddIns;
using System.Data;

namespace Obdetec.Cubed.Engine.Persistence
{
    /// <summary>
    /// Provides functionality for reading/writing matrix values.
    /// </summary>
    public static class MatrixManager
    {
        /// <summary>
        /// A matrix holding all values that have been written to the cube.
        /// </summary>
        private static GenericKeyCollection<Guid, DataMatrix> _writtendatamatrices = null;
        /// <summary>
        /// A matrix holding all values that have been read from the cube.
        /// </summary>
        private static GenericKeyCollection<Guid, DataMatrix> _readdatamatrices = null;

        /// <summary>
        /// Gets a matrix node from the engine, using the given cube and member IDs.
        /// </summary>
        /// <param name="cubeid">The ID of the cube to read from</param>
        /// <param name="measureid">The ID of the measure to read for</param>
        /// <param name="memberids">The member IDs to use</param>
        /// <returns>A Matrix node</returns>
        public static Node GetNode(Guid cubeid, Guid measureid, List<Guid> memberids)
        {
            // Builds one member ID per cube dimension, in the cube's dimension order, so the node
            // key is the same however the caller ordered its IDs.
            List<Guid> orderedmemberids = new List<Guid>();
            Cube thiscube = CubeManager.ReadCube(cubeid);
            foreach (Dimension thisdimension in thiscube.Dimensions)
            {
                // Takes the first supplied ID that belongs to this dimension. If no ID belongs,
                // FirstOrDefault on Guid yields Guid.Empty, which still fills the slot and keeps
                // positions aligned. IDs that match no dimension are dropped.
                orderedmemberids.Add(memberids.FirstOrDefault(testguid => thisdimension.Members.FirstOrDefault(testmember => testmember.ID == testguid) != null));
            }
            return ReadNodeFromMatrixHeap(cubeid, measureid, orderedmemberids);
        }

        /// <summary>
        /// Caches nodes read from storage, one matrix per cube, keyed by the same
        /// "measure|member|member..." string that SetNode and GetNodeFromDatabase build. Nodes still
        /// pending in the write cache are served first. A node, once cached, is served from memory
        /// until it is evicted, rewritten or its measure is cleared.
        /// </summary>
        private static Node ReadNodeFromMatrixHeap(Guid cubeid, Guid measureid, List<Guid> memberids)
        {
            if (_readdatamatrices == null)
            {
                _readdatamatrices = new GenericKeyCollection<Guid, DataMatrix>();
            }
            if (!_readdatamatrices.Contains(cubeid))
            {
                DataMatrix thismatrix = new DataMatrix();
                thismatrix.Cube = cubeid;
                _readdatamatrices.Add(thismatrix);
            }
            // Key format is the measure ID followed by "|" and each member ID in dimension order.
            // With two dimensions this gives "M|A|B". It must match the key built in SetNode and
            // stored in the ID column by SetNodeInDatabase.
            string nodekey = measureid.ToString();
            foreach (Guid memberid in memberids)
            {
                nodekey += "|" + memberid.ToString();
            }
            // A node written back and not yet flushed is the current value.
            if (_writtendatamatrices != null && _writtendatamatrices.Contains(cubeid) && _writtendatamatrices[cubeid].Nodes.Contains(nodekey))
            {
                return _writtendatamatrices[cubeid].Nodes[nodekey];
            }
            if (_readdatamatrices[cubeid].Nodes.Contains(nodekey))
            {
                return _readdatamatrices[cubeid].Nodes[nodekey];
            }
            else
            {
                Node nodevalue = GetNodeFromDatabase(cubeid, measureid, memberids);
                _readdatamatrices[cubeid].Nodes.Add(nodevalue);
                // Total managed memory in bytes is converted to megabytes, and 64 MB is added as
                // headroom before comparing with MaxMemory. For example, 900 MB in use plus 64
                // gives 964, which exceeds a MaxMemory of 960 and triggers eviction.
                if ((GC.GetTotalMemory(false) / 1024 / 1024) + 64 > SettingsManager.Settings.MaxMemory)
                {
                    //clear part of the read matrix
                    int removecount = 5000;
                    // At most 5000 is used as the start index. When the cache holds 5000 nodes or
                    // fewer, the start index becomes Count - 1, so the loop empties the cache,
                    // including the node just added.
                    if (_readdatamatrices[cubeid].Nodes.Count <= 5000)
                    {
                        removecount = _readdatamatrices[cubeid].Nodes.Count - 1;
                    }
                    // Removes from the highest index down to 0, so earlier removals do not shift
                    // the indices still to be removed. From a start index of 5000 this evicts 5001
                    // nodes.
                    for (int cnt = removecount; cnt > -1; cnt--)
                    {
                        _readdatamatrices[cubeid].Nodes.RemoveAt(cnt);
                    }
                }
                // The fetched node is returned even if the eviction above just removed it from the
                // cache.
                return nodevalue;
            }
        }

        /// <summary>
        /// The overloads differ only in how the reader's rows are sorted. With no pivot, no sort is
        /// added.
        /// </summary>
        public static NodeReader GetAllCubeNodes(Guid cubeid, CubedDatabaseConnector datamanager)
        {
            return GetAllCubeNodes(cubeid, datamanager, null, null);
        }

        public static NodeReader GetAllCubeNodes(Guid cubeid, CubedDatabaseConnector datamanager, Measure pivotmeasure)
        {
            return GetAllCubeNodes(cubeid, datamanager, pivotmeasure, null);
        }

        public static NodeReader GetAllCubeNodes(Guid cubeid, CubedDatabaseConnector datamanager, Member pivotmember)
        {
            return GetAllCubeNodes(cubeid, datamanager, null, pivotmember);
        }

        public static NodeReader GetAllCubeNodes(Guid cubeid, CubedDatabaseConnector datamanager, Measure pivotmeasure, Member pivotmember)
        {
            Cube thiscube = CubeManager.ReadCube(cubeid);
            SQLQueryGenerator thisgenerator = new SQLQueryGenerator();
            thisgenerator.Aggregate = false;
            thisgenerator.UniqueValues = false;
            thisgenerator.AddPrimaryTable(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, "ID");
            thisgenerator.AddField(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, "ID", "ID", SQLFieldFunctionTypes.None);
            thisgenerator.AddField(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, "Measure", "Measure", SQLFieldFunctionTypes.None);
            thisgenerator.AddField(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, "Aggregated Value", "Aggregated Value", SQLFieldFunctionTypes.None);
            thisgenerator.AddField(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, "Leaf Node", "Leaf Node", SQLFieldFunctionTypes.None);
            foreach (Dimension thisdimension in thiscube.Dimensions)
            {
                thisgenerator.AddField(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, thisdimension.Name, thisdimension.Name, SQLFieldFunctionTypes.None);
            }
            // A measure pivot sorts by every dimension column. A member pivot sorts by Measure and
            // then by every dimension except the pivot member's own. If both pivots are given, the
            // measure pivot wins.
            if (pivotmeasure != null)
            {
                foreach (Dimension thisdimension in thiscube.Dimensions)
                {
                    thisgenerator.AddSortField(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, thisdimension.Name);
                }
            }
            else if (pivotmember != null)
            {
                thisgenerator.AddSortField(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, "Measure");
                foreach (Dimension thisdimension in thiscube.Dimensions)
                {
                    if (thisdimension.ID != pivotmember.Dimension)
                    {
                        thisgenerator.AddSortField(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, thisdimension.Name);
                    }
                }
            }
            // The returned NodeReader wraps an open data reader, so the caller is responsible for
            // consuming and closing it.
            IDataReader returnset = datamanager.SelectReader(thisgenerator);
            return new NodeReader(thiscube, returnset);
        }

        /// <summary>
        /// Gets a matrix node from a persistence storage, using the given cube and member IDs.
        /// </summary>
        /// <param name="cubeid">The ID of the cube to read from</param>
        /// <param name="measure">The ID of the measure to read for</param>
        /// <param name="members">The member IDs to use</param>
        /// <returns>A Matrix node</returns>
        public static Node GetNodeFromDatabase(Guid cubeid, Guid measure, List<Guid> members)
        {
            // Each call opens its own connector. The read does not go through the memory cache.
            DatabaseManager datamanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector connector = datamanager.Provider.ConnectorInstance;

            try
            {
                Cube thiscube = CubeManager.ReadCube(cubeid);
                Node value = new Node();
                value.Measure = thiscube.Measures[measure];
                // Members are collected in dimension order, matching the order used for the key.
                foreach (Dimension thisdimension in thiscube.Dimensions)
                {
                    foreach (Guid memberid in members)
                    {
                        if (thisdimension.Members.Contains(memberid))
                        {
                            value.Members.Add(thisdimension.Members[memberid]);
                        }
                    }
                }

                string[] fieldnames;
                DataCreationTypes[] fieldtypes;
                GetTableStructure(out fieldnames, out fieldtypes, thiscube);

                connector.Open();

                string valuekey = measure.ToString();
                foreach (Guid memberid in members)
                {
                    valuekey += "|" + memberid.ToString();
                }
                List<object> queryvalues = new List<object>();
                value.ID = valuekey;
                queryvalues.Add(valuekey);
                SQLQueryGenerator thisgenerator = new SQLQueryGenerator();
                thisgenerator.Aggregate = false;
                thisgenerator.UniqueValues = false;
                // fieldnames[0] is always "ID" (see GetTableStructure), so this filters on the
                // composite key.
                thisgenerator.AddPrimaryTable(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, fieldnames[0]);
                thisgenerator.AddListFilter(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, fieldnames[0], queryvalues);
                thisgenerator.AddField(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, "Aggregated Value", "Aggregated Value", SQLFieldFunctionTypes.None);
                thisgenerator.AddField(SettingsManager.Settings.DataTablePrefix + "_" + thiscube.Name, "Leaf Node", "Leaf Node", SQLFieldFunctionTypes.None);

                // Column 0 is Aggregated Value and column 1 is Leaf Node, in the order the fields
                // were added above.
                DataSet returnset = connector.SelectRecords(thisgenerator);
                if (returnset.Tables.Count > 0)
                {
                    if (returnset.Tables[0].Rows.Count > 0)
                    {
                        // If there is no matching row, or a value does not parse, the node keeps
                        // Value 0 and LeafNode false instead of failing.
                        double thisvalue = 0;
                        Double.TryParse(returnset.Tables[0].Rows[0][0].ToString(), out thisvalue);
                        value.Value = thisvalue;
                        bool thisleaf = false;
                        Boolean.TryParse(returnset.Tables[0].Rows[0][1].ToString(), out thisleaf);
                        value.LeafNode = thisleaf;
                    }
                }
                // Rollback ends the read-only transaction opened above. Nothing was written.
                connector.Rollback();
                return value;

            }
            catch (Exception ex)
            {
                throw new MatrixManagerException("Error reading node value for Cube " + cubeid.ToString(), ex, string.Empty);
            }
        }

        /// <summary>
        /// Sets a matrix node in the engine, using the given cube and member IDs.
        /// </summary>
        /// <param name="node">The node being set</param>
        /// <param name="cubeid">The ID of the cube to read from</param>
        /// <returns>The ID of the node</returns>
        public static string SetNode(Node node, Guid cubeid)
        {
            // Normalizes the node to exactly one member per cube dimension, in dimension order,
            // dropping any extra members. The key is then built from that order.
            GenericKeyCollection<Guid, Member> newmemberlist = new GenericKeyCollection<Guid, Member>();
            Cube thiscube = CubeManager.ReadCube(cubeid);
            foreach (Dimension thisdimension in thiscube.Dimensions)
            {
                newmemberlist.Add(node.Members.FirstOrDefault(testmem => testmem.Dimension == thisdimension.ID));
            }
            node.Members = newmemberlist;
            string newid = node.Measure.ID.ToString();
            foreach (Member thismember in node.Members)
            {
                newid += "|" + thismember.ID.ToString();
            }
            node.ID = newid;
            WriteNodeToMatrixHeap(cubeid, node);
            return newid;
        }

        /// <summary>
        /// Caches written nodes per cube until FlushMatrix persists them. A node with an ID already
        /// present replaces the earlier one, so only the last write per key is kept.
        /// </summary>
        private static bool WriteNodeToMatrixHeap(Guid cubeid, Node node)
        {
            if (_writtendatamatrices == null)
            {
                _writtendatamatrices = new GenericKeyCollection<Guid, DataMatrix>();
            }
            if (!_writtendatamatrices.Contains(cubeid))
            {
                DataMatrix thismatrix = new DataMatrix();
                thismatrix.Cube = cubeid;
                _writtendatamatrices.Add(thismatrix);
            }
            if (_writtendatamatrices[cubeid].Nodes.Contains(node.ID))
            {
                // The existing entry is removed first so that Add does not meet a duplicate key
                // and the newest value wins.
                _writtendatamatrices[cubeid].Nodes.Remove(node.ID);
            }
            _writtendatamatrices[cubeid].Nodes.Add(node);
            // The value read before is no longer current.
            if (_readdatamatrices != null && _readdatamatrices.Contains(cubeid))
            {
                _readdatamatrices[cubeid].Nodes.Remove(node.ID);
            }
            // Uses the same memory threshold as the read cache, but here it flushes every pending
            // write for this cube to storage instead of discarding anything.
            if ((GC.GetTotalMemory(false) / 1024 / 1024) + 64 > SettingsManager.Settings.MaxMemory)
            {
                FlushMatrix(cubeid);
            }
            return true;
        }

        /// <summary>
        /// Clears all cube values
        /// </summary>
        /// <param name="cubeid">The ID of the cube to clear</param>
        /// <returns>TRUE if it was successful, FALSE if not</returns>
        public static bool ClearValues(Guid cubeid)
        {
            Cube thiscube = CubeManager.ReadCube(cubeid);
            foreach (Measure thismeasure in thiscube.Measures)
            {
                ClearMeasureValues(thiscube, thismeasure.ID);
            }
            return true;
        }

        /// <summary>
        /// Clears all cube values for a measure
        /// </summary>
        /// <param name="thiscube">The cube to clear</param>
        /// <param name="measureid">The ID of the measure to clear</param>
        /// <returns>TRUE if it was successful, FALSE if not</returns>
        public static bool ClearMeasureValues(Cube thiscube, Guid measureid)
        {
            // The database delete and the cache removals happen inside one connector transaction.
            // The commit happens only after the delete succeeds.
            DatabaseManager datamanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector connector = datamanager.Provider.ConnectorInstance; ;
            connector.Open();
            try
            {
                // Empty matrices are created if absent so the indexer lookups below find a matrix
                // for this cube.
                if (_readdatamatrices == null)
                {
                    _readdatamatrices = new GenericKeyCollection<Guid, DataMatrix>();
                }
                if (!_readdatamatrices.Contains(thiscube.ID))
                {
                    DataMatrix thismatrix = new DataMatrix();
                    thismatrix.Cube = thiscube.ID;
                    _readdatamatrices.Add(thismatrix);
                }
                if (_writtendatamatrices == null)
                {
                    _writtendatamatrices = new GenericKeyCollection<Guid, DataMatrix>();
                }
                if (!_writtendatamatrices.Contains(thiscube.ID))
                {
                    DataMatrix thismatrix = new DataMatrix();
                    thismatrix.Cube = thiscube.ID;
                    _writtendatamatrices.Add(thismatrix);
                }
                // Keys are gathered first and removed afterwards, because removing while
                // enumerating the Where query would modify the collection being enumerated.
                List<string> removenodelist = new List<string>();
                foreach (Node thisnode in _readdatamatrices[thiscube.ID].Nodes.Where(thistestnode => thistestnode.Measure.ID == measureid))
                {
                    removenodelist.Add(thisnode.ID);
                }
                foreach (string removekey in removenodelist)
                {
                    _readdatamatrices[thiscube.ID].Nodes.Remove(removekey);
                }
                removenodelist = new List<string>();
                foreach (Node thisnode in _writtendatamatrices[thiscube.ID].Nodes.Where(thistestnode => thistestnode.Measure.ID == measureid))
                {
                    removenodelist.Add(thisnode.ID);
                }
                foreach (string removekey in removenodelist)
                {
                    _writtendatamatrices[thiscube.ID].Nodes.Remove(removekey);
                }
                // Clears the stored rows as well, so cached and persisted values for the measure
                // stay consistent.
                if (!ClearMeasureValuesFromDatabase(thiscube.ID, measureid, connector, thiscube.Name))
                {
                    connector.Rollback();
                    return false;
                }
                connector.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // On any failure the delete is rolled back and the exception is rethrown.
                connector.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Sets a matrix node in the persistence storage
        /// </summary>
        /// <param name="node">The node being set</param>
        /// <param name="cubeid">The ID of the cube to set</param>
        /// <param name="datamanager">An open CubedDatabaseConnector</param>
        /// <param name="fieldnames">The names of the data fields</param>
        /// <param name="fieldtypes">The types of the data fields</param>
        /// <param name="cubename">The name of the cube</param>
        /// <returns>True if it was successful, False if not</returns>
        /// <exception cref="MatrixManagerException">Thrown if an error occurs setting the node value</exception>
        public static bool SetNodeInDatabase(Node node, Guid cubeid, CubedDatabaseConnector datamanager, string[] fieldnames, DataCreationTypes[] fieldtypes, string cubename)
        {
            try
            {
                // Infinite values are stored as 0. NaN passes through unchanged.
                if (Double.IsInfinity(node.Value))
                {
                    node.Value = 0;
                }
                // Value order must match GetTableStructure: ID, one member ID per dimension,
                // Measure, Aggregated Value, Leaf Node. The node's members must therefore already
                // be in dimension order, as SetNode ensures.
                List<Object> queryvalues = new List<object>();
                string valuekey = node.Measure.ID.ToString();
                foreach (Member thismember in node.Members)
                {
                    valuekey += "|" + thismember.ID.ToString();
                }
                queryvalues.Add(valuekey);
                foreach (Member thismember in node.Members)
                {
                    queryvalues.Add(thismember.ID);
                }
                queryvalues.Add(node.Measure.ID);
                queryvalues.Add(node.Value);
                queryvalues.Add(node.LeafNode);
                // The last two arguments name the ID column as the key and pass true. Whether the
                // record is inserted or updated is decided by the connector.
                if (!datamanager.InsertRecord(SettingsManager.Settings.DataTablePrefix + "_" + cubename, fieldnames, queryvalues.ToArray(), fieldtypes, fieldnames[0], true))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new MatrixManagerException("Error setting node value for Cube " + cubename + ", Node: " + node.ID, ex, string.Empty);
            }
        }

        /// <summary>
        /// Clears a cube matrix in the persistence storage
        /// </summary>
        /// <param name="cubeid">The ID of the cube to clear</param>
        /// <param name="measureid">The ID of the measure</param>
        /// <param name="datamanager">An open CubedDatabaseConnector</param>
        /// <param name="cubename">The name of the cube</param>
        /// <returns>True if it was successful, False if not</returns>
        /// <exception cref="MatrixManagerException">Thrown if an error occurs clearing the cube matrix</exception>
        public static bool ClearMeasureValuesFromDatabase(Guid cubeid, Guid measureid, CubedDatabaseConnector datamanager, string cubename)
        {
            try
            {
                string[] fieldnames = { "Measure" };
                object[] filterfieldvalues = { measureid };
                // Deletes every row of the cube's table whose Measure column equals measureid,
                // across all member combinations.
                if (!datamanager.DeleteRecord(SettingsManager.Settings.DataTablePrefix + "_" + cubename, fieldnames, filterfieldvalues))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new MatrixManagerException("Error clearing values for cube " + cubename + ", Measure: " + measureid.ToString() + ": " + ex.ToString(), ex, string.Empty);
            }
        }

        /// <summary>
        /// Flushes all cached values to the persistence storage
        /// </summary>
        /// <param name="cubeid">The ID of the cube</param>
        /// <exception cref="MatrixManagerException">Thrown if an error occurs flushing the matrix memory heap</exception>
        public static void FlushMatrix(Guid cubeid)
        {
            // All cached writes for the cube go into one transaction. A false result rolls back
            // and throws.
            CubedDatabaseConnector connector = null;
            bool connectoropen = false;
            try
            {
                DatabaseManager datamanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
                connector = datamanager.Provider.ConnectorInstance;
                Cube thiscube = CubeManager.ReadCube(cubeid);
                string[] fieldnames;
                DataCreationTypes[] fieldtypes;
                GetTableStructure(out fieldnames, out fieldtypes, thiscube);
                connector.Open();
                connectoropen = true;

                // Throws if no node was ever written for this cube, because the matrix entry is
                // created only by WriteNodeToMatrixHeap or ClearMeasureValues. That exception is
                // then wrapped below.
                foreach (Node thisnode in _writtendatamatrices[cubeid].Nodes)
                {
                    if (!SetNodeInDatabase(thisnode, cubeid, connector, fieldnames, fieldtypes, thiscube.Name))
                    {
                        connector.Rollback();
                        connectoropen = false;
                        throw new MatrixManagerException("Error setting node value for Cube " + thiscube.Name, null, string.Empty);
                    }
                }
                connector.Commit();
                // The cache is cleared only after a successful commit. If the flush fails, the
                // pending nodes remain cached.
                _writtendatamatrices[cubeid].Nodes.Clear();
            }
            catch (Exception ex)
            {
                if (connectoropen)
                {
                    try { connector.Rollback(); } catch { }
                }
                throw new MatrixManagerException("Error flushing matrix heap for cube " + cubeid.ToString(), ex, string.Empty);
            }
        }

        /// <summary>
        /// Prepares a matrx in the persistence storage
        /// </summary>
        /// <param name="cube">The cube the matrix is for</param>
        /// <param name="keepstructure">Whether or not to keep the existing matrix structure if one exists</param>
        /// <returns>True if  it was successful</returns>
        /// <exception cref="MatrixManagerException">Thrown if an error occurs creating the matrix</exception>
        public static bool PrepareMatrix(Cube cube, bool keepstructure)
        {
            // The table and its aggregation function are created in one transaction. If either
            // step fails, the transaction is rolled back and the call throws.
            DatabaseManager datamanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector connector = datamanager.Provider.ConnectorInstance;
            try
            {
                string[] fieldnames;
                DataCreationTypes[] fieldtypes;
                GetTableStructure(out fieldnames, out fieldtypes, cube);

                connector.Open();
                // Uses the column layout from GetTableStructure with ID as the key column. Whether
                // an existing table is kept is decided by keepstructure.
                if (!connector.CreateTable(SettingsManager.Settings.DataTablePrefix + "_" + cube.Name, fieldnames, fieldtypes, fieldnames[0], keepstructure))
                {
                    connector.Rollback();
                    throw new MatrixManagerException("Error creating data matrix for cube " + cube.Name, null, string.Empty);
                }

                string[] parameternames;
                DataCreationTypes[] parametertypes;
                // The parameter names must match the "@..._level" and "@measure" placeholders that
                // GetFunctionQuery writes into the query.
                GetFunctionParameters(out parameternames, out parametertypes, cube);
                SQLQueryGenerator thisgenerator = GetFunctionQuery(cube);
                // The function is named with the same data table prefix followed by
                // "_GetAncestorsTable_" and the cube name.
                if (!connector.CreateFunction(SettingsManager.Settings.DataTablePrefix + "_GetAncestorsTable_" + cube.Name,
                        SQLFunctionTypes.InlineTable, parameternames, parametertypes, string.Empty,
                        "[", "]", thisgenerator, DataCreationTypes.ValueField, true))
                {
                    connector.Rollback();
                    throw new MatrixManagerException("Error creating data matrix value aggregator for cube " + cube.Name, null, string.Empty);
                }

                connector.Commit();
                return true;
            }
            catch (Exception ex)
            {
                throw new MatrixManagerException("Error creating data matrix structures for cube " + cube.Name + ": " + ex.ToString(), ex, string.Empty);
            }
        }

        /// <summary>
        /// Gets all matching nodes corresponding with a selection of a dimension against all members of another.
        /// </summary>
        /// <param name="cubeid">The ID of the cube to read from</param>
        /// <param name="measure">The ID of the measure to read for</param>
        /// <param name="otherselectedmembers">the member IDs to use other than the selection</param>
        /// <returns>A Datamatrix</returns>
        public static DataMatrix GetMemberMatrix(Guid cubeid, Guid measure, List<Guid> otherselectedmembers)
        {
            try
            {
                Cube thiscube = CubeManager.ReadCube(cubeid);
                DataMatrix returnmatrix = new DataMatrix(thiscube);
                // Finds the first dimension for which none of otherselectedmembers is a member and
                // reads one node per member of that dimension. Only that dimension is expanded. If
                // every dimension already has a selected member, an empty matrix is returned.
                foreach (Dimension thisdimension in thiscube.Dimensions)
                {
                    bool breakloop = false;
                    foreach (Guid memberid in otherselectedmembers)
                    {
                        if (thisdimension.Members.Contains(memberid))
                        {
                            breakloop = true;
                        }
                    }
                    if (!breakloop)
                    {
                        foreach (Member thismember in thisdimension.Members)
                        {
                            // Temporarily adds the member to the caller's list and removes it
                            // again after the read, so the list is back to its original contents
                            // once the loop ends, unless a read throws.
                            otherselectedmembers.Add(thismember.ID);
                            returnmatrix.Nodes.Add(GetNode(cubeid, measure, otherselectedmembers));
                            otherselectedmembers.Remove(thismember.ID);
                        }
                        break;
                    }
                }
                return returnmatrix;
            }
            catch (Exception ex)
            {
                throw new MatrixManagerException("Error getting data matrix for cube " + cubeid + ": ", ex, string.Empty);
            }
        }

        /// <summary>
        /// Gets all matching nodes corresponding with all measures against a selection of members. 
        /// </summary>
        /// <param name="cubeid">The ID of the cube to read from</param>
        /// <param name="members">the member IDs to use</param>
        /// <returns>A Datamatrix</returns>
        public static DataMatrix GetMeasureMatrix(Guid cubeid, List<Guid> members)
        {
            try
            {
                Cube thiscube = CubeManager.ReadCube(cubeid);
                DataMatrix returnmatrix = new DataMatrix(thiscube);
                // One node is read per measure for the same member selection. Each read goes
                // through the read cache.
                foreach (Measure thismeasure in thiscube.Measures)
                {
                    returnmatrix.Nodes.Add(GetNode(cubeid, thismeasure.ID, members));
                }
                return returnmatrix;
            }
            catch (Exception ex)
            {
                throw new MatrixManagerException("Error getting data matrix for cube " + cubeid + ": ", ex, string.Empty);
            }
        }

        /// <summary>
        /// Defines the storage columns in a fixed order: ID (Text), one column per dimension named
        /// after it, Measure, Aggregated Value (Numeric), Leaf Node (Boolean). SetNodeInDatabase
        /// and GetAllCubeNodes rely on these names and this order.
        /// </summary>
        private static void GetTableStructure(out string[] fieldnames, out DataCreationTypes[] fieldtypes, Cube cube)
        {
            #region Generate Fieldnames and Fieldtypes

            List<string> thesefieldnames = new List<string>();
            List<DataCreationTypes> thesefieldtypes = new List<DataCreationTypes>();
            thesefieldnames.Add("ID");
            // The ID is the text "measure|member|member...", not a single Guid.
            thesefieldtypes.Add(DataCreationTypes.StringField);
            foreach (Dimension thisdimension in cube.Dimensions)
            {
                thesefieldnames.Add(thisdimension.Name);
                thesefieldtypes.Add(DataCreationTypes.UniqueIdentifier);
            }
            thesefieldnames.Add("Measure");
            thesefieldtypes.Add(DataCreationTypes.UniqueIdentifier);
            thesefieldnames.Add("Aggregated Value");
            thesefieldtypes.Add(DataCreationTypes.ValueField);
            thesefieldnames.Add("Leaf Node");
            thesefieldtypes.Add(DataCreationTypes.YesNoField);
            fieldnames = thesefieldnames.ToArray();
            fieldtypes = thesefieldtypes.ToArray();

            #endregion
        }

        private static void GetFunctionParameters(out string[] parameternames, out DataCreationTypes[] parametertypes, Cube cube)
        {
            #region Generate Paramternames and Parametertypes

            List<string> theseparameternames = new List<string>();
            List<DataCreationTypes> theseparametertypes = new List<DataCreationTypes>();
            foreach (Dimension thisdimension in cube.Dimensions)
            {
                // Spaces become underscores, so a dimension named "Sales Region" gives
                // "@Sales_Region_level". The same transformation is repeated in GetFunctionQuery
                // and must stay identical.
                theseparameternames.Add("@" + thisdimension.Name.Replace(' ', '_') + "_level");
                theseparametertypes.Add(DataCreationTypes.NumberField);
            }
            theseparameternames.Add("@measure");
            theseparametertypes.Add(DataCreationTypes.UniqueIdentifier);
            parameternames = theseparameternames.ToArray();
            parametertypes = theseparametertypes.ToArray();

            #endregion
        }

        /// <summary>
        /// Builds the function body. Each dimension column is mapped through the _GetMemberAncestor
        /// function at the requested level, and Aggregated Value is summed for the given measure.
        /// </summary>
        private static SQLQueryGenerator GetFunctionQuery(Cube cube)
        {
            #region Generate Function Query

            SQLQueryGenerator thisgenerator = new SQLQueryGenerator();
            thisgenerator.UniqueValues = false;
            thisgenerator.Aggregate = false;
            thisgenerator.AddPrimaryTable(SettingsManager.Settings.DataTablePrefix + "_" + cube.Name, "id");

            foreach (Dimension thisdimension in cube.Dimensions)
            {
                thisgenerator.AddFieldFromFunction(
                    SettingsManager.Settings.DataTablePrefix + "_" + cube.Name,
                    SettingsManager.Settings.StructuresTableName + "_GetMemberAncestor",
                    thisdimension.Name, SQLFieldFunctionTypes.None,
                    new object[] { thisdimension.Name, "@" + thisdimension.Name.Replace(' ', '_') + "_level" });
            }

            thisgenerator.AddField(
                SettingsManager.Settings.DataTablePrefix + "_" + cube.Name, "Measure", "Measure",
                SQLFieldFunctionTypes.None);

            thisgenerator.AddField(
                SettingsManager.Settings.DataTablePrefix + "_" + cube.Name, "Aggregated Value", "Aggregated Value",
                SQLFieldFunctionTypes.SUM);

            thisgenerator.AddListFilter(SettingsManager.Settings.DataTablePrefix + "_" + cube.Name, "Measure",
                new List<object>(new object[] { "@measure" }));

            // Only leaf rows are summed, so stored aggregate rows are not counted a second time.
            thisgenerator.AddListFilter(SettingsManager.Settings.DataTablePrefix + "_" + cube.Name, "Leaf Node",
                new List<object>(new object[] { 1 }));
            return thisgenerator;

            #endregion
        }
    }
}
