/*
 * Loads a cube's measure values from its data sources into the cube's matrix, then derives the
 * calculated and consolidated values. Process prepares the matrix and calls AggregateData.
 * AggregateData reads each measure with a query built by GetMeasureData, maps every row to one
 * member per dimension and stores a node through MatrixManager, merging repeated nodes by the
 * measure's aggregation. The nodes written in that run are kept in a DataMatrix and passed to
 * CalculateMembers and CalculateMeasures, which group stored nodes and evaluate formulas;
 * CalculateParentLevels then walks combinations of level indexes and writes aggregated ancestor
 * rows. Point consolidation reads only rows changed since the cube's last consolidation and merges
 * them into existing nodes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Obdetec.Cubed.Structures;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Engine.Databases;
using Obdetec.Cubed.Engine.Formulas;
using Obdetec.Cubed.Engine.Persistence;

#endregion

namespace Obdetec.Cubed.Engine
{
    /// <summary>
    /// Consolidates one cube, given at construction, through Process; AggregateData and the
    /// calculation methods take the cube as an argument and can be called with any cube.
    /// </summary>
    public class DataGenerator
    {

        #region Variables

        /// <summary>
        /// The cube that Process works on; set once by the constructor.
        /// </summary>
        private Cube _consolidatingcube;
        
        #endregion
        
        #region Events

        public event ConsolidationProgress OnConsolidationProgress;

        #endregion
        
        #region Event Handlers

        private void DataGenerator_OnConsolidationProgress(ConsolidationProgressEventArgs progress)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region Constructor

        public DataGenerator(Cube cube)
        {
            this.OnConsolidationProgress += new ConsolidationProgress(DataGenerator_OnConsolidationProgress);
            this._consolidatingcube = cube;
        }

        #endregion

        #region Data Connector Interface

        /// <summary>
        /// Runs a whole consolidation of the constructor's cube: the matrix is prepared for the
        /// chosen mode before AggregateData reads any data. Pass true for point consolidation,
        /// which merges recent changes into stored values, or false to rebuild every value.
        /// </summary>
        public bool Process(bool pointconsolidation)
        {

            MatrixManager.PrepareMatrix(this._consolidatingcube,pointconsolidation);
            this.AggregateData(this._consolidatingcube,pointconsolidation);

            // Reaching this line means AggregateData finished; any failure surfaces as an
            // exception instead of a false result.
            return true;

        }

        #endregion

        #region Read Data

        /// <summary>
        /// Reads every consolidating measure into the matrix, then runs the member, measure and
        /// parent-level passes in that order. Row and measure errors are collected rather than
        /// thrown, so one bad measure does not stop the others. All collected errors are raised
        /// together at the end.
        /// </summary>
        public bool AggregateData(Cube cube, bool pointconsolidation)
        {

            // The permission check runs before anything is cleared or written, so a non-root user
            // leaves the matrix untouched.
            if (!SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName))
            {
                throw new ConsolidationManagerException
                ("Error running consolidation: Only root users can run consolidations.", null, string.Empty);
            }

            // A full consolidation clears the cube's stored values first so totals are rebuilt
            // from scratch. Point consolidation keeps them, because new rows are merged into the
            // existing nodes.
            if (!pointconsolidation)
            {
                MatrixManager.ClearValues(cube.ID);
            }

            // Holds every node written during this run, one per node ID in the full path. Repeated
            // rows are merged against it, and the calculation passes receive it.
            DataMatrix writtennodes = new DataMatrix(cube);

            // Messages gathered across all measures and thrown as one
            // ConsolidationManagerException after the calculation passes.
            List<string> errors = new List<string>();

            DatabaseManager dbmanager;
            CubedDatabaseConnector datamanager;

            foreach (Measure currentmeasure in cube.Measures)
            {

                // Measures marked Never are not loaded, and MatrixResults measures have no source
                // data to read here.
                if (currentmeasure.Consolidation != ConsolidationTypes.Never && currentmeasure.Aggregation != AggregationTypes.MatrixResults)
                {
                    IDataReader datareader = null;
                    try
                    {

                        // Each measure opens its own connector, built from the provider of the
                        // datasource the measure names.
                        dbmanager = new DatabaseManager(cube.Datasources[currentmeasure.Datasource].Provider);
                        datamanager = dbmanager.Provider.ConnectorInstance;                        
                        datamanager.Open();

                        datareader = this.GetMeasureData(cube, currentmeasure.ID, datamanager, pointconsolidation);

                        double measurevalue;

                        while (datareader.Read())
                        {
                            measurevalue = 0;
                            
                            // If parsing fails, TryParse leaves measurevalue at 0, so the row is
                            // treated the same as a zero row.
                            double.TryParse(datareader[currentmeasure.Name].ToString(),out measurevalue);

                            bool validvalue = true;

                            // Zero values, including unparsable ones, write no node at all.
                            if (measurevalue != 0)
                            {
                                GenericKeyCollection<Guid, Member> members = new GenericKeyCollection<Guid,Member>();

                                // Builds the member list in the cube's dimension order. GetNode
                                // and the Node constructor below rely on that order.
                                foreach (Dimension currentdimension in cube.Dimensions)
                                {
                                    string memberidvalue = datareader[currentdimension.Name].ToString();

                                    // A member matches when any of its primary keys equals the
                                    // row's column value, ignoring case, and it has no children.
                                    // Rows therefore cannot be loaded directly onto parent
                                    // members.
                                    Member member = currentdimension.Members.FirstOrDefault(delegate(Member membertest) {
                                        return membertest.PrimaryKey.Exists(delegate(string thistest)
                                        {
                                            return thistest.ToUpper() == memberidvalue.ToUpper();
                                        }) && membertest.Children.Count < 1;
                                    });
                                    if (member != null)
                                    {
                                        members.Add(member);
                                    }
                                    else if (memberidvalue == null || memberidvalue == string.Empty && currentdimension.Members.Count > 0)
                                    {
                                        // Rows with no key for this dimension fall back to the
                                        // dimension's first member.
                                        members.Add(currentdimension.Members[0]);
                                    }
                                    else
                                    {
                                        // An unknown key records an error and drops the whole row;
                                        // break skips the remaining dimensions.
                                        errors.Add("A value was found for a member which does not exist in the dimensions member collection. Dimension: " + currentdimension.Name + ", Measure: " + currentmeasure.Name + ", Member primary key: " + memberidvalue);
                                        validvalue = false;
                                        break;
                                    }
                                }

                                if (validvalue)
                                {

                                    // The node counts as a leaf only if no chosen member has
                                    // children. The first-member fallback can pick a parent, which
                                    // clears this flag.
                                    bool leafnode = true;
                                    foreach (Member member in members)
                                    {
                                        if (member.Children.Count > 0)
                                        {
                                            leafnode = false;
                                        }
                                    }

                                    // Point consolidation merges the new value into whatever is
                                    // already stored for this member combination.
                                    if (pointconsolidation)
                                    {
                                        List<Guid> datapointerid = new List<Guid>();

                                        foreach (Member member in members) {
                                            datapointerid.Add(member.ID);
                                        }

                                        // Looks up the stored node by member IDs in dimension
                                        // order.
                                        Node pointeragg = MatrixManager.GetNode(cube.ID, currentmeasure.ID, datapointerid);

                                        // Created with value 0; the switch below sets the merged
                                        // value. For example, Sum with a stored 10 and a new 5
                                        // writes 15, and Minimum with stored 3 and new 8 keeps 3.
                                        Node datapointertoaggregate = new Node(members, currentmeasure, 0, leafnode);

                                        switch (currentmeasure.Aggregation) {
                                            case AggregationTypes.Average:
                                                // Averages the stored value with the new one
                                                // pairwise; stored 4 and new 6 give 5.
                                                datapointertoaggregate.Value = (pointeragg.Value + measurevalue) / 2;
                                                break;
                                            case AggregationTypes.Product:
                                                datapointertoaggregate.Value = pointeragg.Value * measurevalue;
                                                break;
                                            case AggregationTypes.Maximum:

                                                if (measurevalue > pointeragg.Value) {
                                                    datapointertoaggregate.Value = measurevalue;
                                                }
                                                else {
                                                    datapointertoaggregate.Value = pointeragg.Value;
                                                }
                                                break;
                                            case AggregationTypes.Minimum:

                                                if (measurevalue < pointeragg.Value) {
                                                    datapointertoaggregate.Value = measurevalue;
                                                }
                                                else {
                                                    datapointertoaggregate.Value = pointeragg.Value;
                                                }
                                                break;
                                            case AggregationTypes.Sum:
                                                datapointertoaggregate.Value = pointeragg.Value + measurevalue;
                                                break;
                                        }

                                        // The merged node replaces the stored one, and it is also
                                        // recorded for the calculation passes.
                                        MatrixManager.SetNode(datapointertoaggregate, cube.ID);
                                        writtennodes.Nodes.Add(datapointertoaggregate);
                                    }
                                    else
                                    {
                                        // In a full consolidation the matrix was cleared, so
                                        // repeats can only come from rows read earlier in this
                                        // run.
                                        Node newnode = new Node(members, currentmeasure, measurevalue, leafnode);

                                        // The same node ID seen again, for example two ungrouped
                                        // Product rows for the same members, is merged with the
                                        // value written before.
                                        if (writtennodes.Nodes.FirstOrDefault(delegate(Node testnode){return testnode.ID == newnode.ID;})  != null)
                                        {
                                            switch (newnode.Measure.Aggregation)
                                            {
                                                case AggregationTypes.Sum:
                                                    // Earlier 7 and new 5 give 12.
                                                    newnode.Value = newnode.Value + writtennodes.Nodes[newnode.ID].Value;
                                                    break;
                                                case AggregationTypes.Product:
                                                    // Ungrouped Product rows multiply: earlier 2 and new
                                                    // 3 give 6.
                                                    newnode.Value = newnode.Value * writtennodes.Nodes[newnode.ID].Value;
                                                    break;
                                                case AggregationTypes.Maximum:
                                                    // Maximum keeps the larger value: earlier 7 and new
                                                    // 4 leave 7.
                                                    if (writtennodes.Nodes[newnode.ID].Value > newnode.Value)
                                                    {
                                                        newnode.Value = writtennodes.Nodes[newnode.ID].Value;
                                                    }
                                                    break;
                                                case AggregationTypes.Minimum:
                                                    if (writtennodes.Nodes[newnode.ID].Value < newnode.Value)
                                                    {
                                                        newnode.Value = writtennodes.Nodes[newnode.ID].Value;
                                                    }
                                                    break;
                                                case AggregationTypes.Average:
                                                    // Earlier 4 and new 6 give 5.
                                                    newnode.Value = (newnode.Value + writtennodes.Nodes[newnode.ID].Value) / 2;
                                                    break;
                                            }
                                            // The old entry is removed before the merged node is
                                            // added, so writtennodes keeps a single node per ID.
                                            writtennodes.Nodes.Remove(newnode.ID);
                                        }
                                        writtennodes.Nodes.Add(newnode);

                                        // Writing the merged node overwrites the value stored for
                                        // the earlier row.
                                        MatrixManager.SetNode(newnode, cube.ID);
                                        
                                    }
                                }
                            }
                        }   

                    }
                    catch (Exception ex)
                    {
                        // The full exception text, with the measure and cube names, is recorded.
                        // The loop then moves on to the next measure.
                        errors.Add(" An error occurred aggregating measure: " + currentmeasure.Name + " on cube " + cube.Name + ": " + ex.ToString());
                    }
                    finally
                    {
                        // The reader is closed whether or not every row was read.
                        if (datareader != null) { datareader.Close(); }
                    }

                }
            }
            
            // The passes run in a fixed order, members, then measures, then parent levels, with
            // the matrix flushed after each one. Later passes therefore start from what earlier
            // passes set.
            MatrixManager.FlushMatrix(cube.ID);

            // Calculated members are evaluated from leaf values and write their results into
            // writtennodes.
            this.CalculateMembers(cube, writtennodes);

            MatrixManager.FlushMatrix(cube.ID);

            // Runs after the member pass, so calculated measures also see the nodes that
            // calculated members produced.
            this.CalculateMeasures(cube, writtennodes);

            MatrixManager.FlushMatrix(cube.ID);

            // Consolidates ancestor levels last, after every leaf and calculated value has been
            // set.
            this.CalculateParentLevels(cube);

            MatrixManager.FlushMatrix(cube.ID);

            string reportederrors = String.Join(Environment.NewLine, errors.ToArray());

            // Errors are thrown only after all passes and flushes, so the values that did load
            // stay in the matrix.
            if (errors.Count > 0)
            {
                throw new ConsolidationManagerException
                ("Errors occurred aggregating one or more measures, as follows: " + reportederrors, null, string.Empty);
            }

            return true;

        }

        /// <summary>
        /// Builds and runs the source query for one measure. The query returns the value column
        /// aliased as the measure's name and one member-key column per dimension aliased as the
        /// dimension's name, which are the names AggregateData reads. The caller owns the returned
        /// reader and must close it.
        /// </summary>
        private IDataReader GetMeasureData(Cube cube, Guid measureid, CubedDatabaseConnector datamanager, bool pointconsolidation)
        {

            SQLQueryGenerator selectstatement = new SQLQueryGenerator();

            // SQL has no product aggregate, so a Product measure reads its rows ungrouped and they
            // are multiplied as they are written.
            selectstatement.Aggregate = cube.Measures[measureid].Aggregation != AggregationTypes.Product;
            // Duplicate rows are kept, so repeated source rows still reach AggregateData, where
            // they are merged.
            selectstatement.UniqueValues = false;

            selectstatement.AddPrimaryTable(cube.Measures[measureid].TableName, cube.Measures[measureid].MeasureValueField);
            // The measure's aggregation is turned into an SQL function by GetFunctionType.
            selectstatement.AddField(cube.Measures[measureid].TableName, cube.Measures[measureid].MeasureValueField, cube.Measures[measureid].Name, GetFunctionType(cube.Measures[measureid].Aggregation));

            // A list filter needs a field name and at least one acceptable value, and a range
            // filter needs both bounds. A filter that fails its check adds no condition, and the
            // else-if means at most one of the two is applied.
            if (cube.Measures[measureid].Filter != null && cube.Measures[measureid].Filter.FieldName != String.Empty 
                && cube.Measures[measureid].Filter.FilterType == FilterTypes.List && cube.Measures[measureid].Filter.AcceptableValues.Count > 0)
            {

                selectstatement.AddListFilter(cube.Measures[measureid].TableName, cube.Measures[measureid].Filter.FieldName, cube.Measures[measureid].Filter.AcceptableValues.Cast<object>().ToList());

            }
            else if(cube.Measures[measureid].Filter != null && cube.Measures[measureid].Filter.FieldName != String.Empty 
                && cube.Measures[measureid].Filter.FilterType == FilterTypes.Range && cube.Measures[measureid].Filter.LowerValue != String.Empty && cube.Measures[measureid].Filter.UpperValue != String.Empty)
            {

                selectstatement.AddRangeFilter(cube.Measures[measureid].TableName, cube.Measures[measureid].Filter.FieldName, cube.Measures[measureid].Filter.LowerValue, cube.Measures[measureid].Filter.UpperValue);

            }

            if (pointconsolidation)
            {
                // When point consolidating, only get measures which have been modified since the last consolidation
                selectstatement.AddRangeFilter(cube.Measures[measureid].TableName, cube.Measures[measureid].PointConsolidationField, cube.LastConsolidation, DateTime.Now);
            }

            // Every dimension must have a link to this measure; a missing link aborts the query
            // with an exception. AggregateData catches it as an error for this measure.
            foreach (Dimension dimension in cube.Dimensions)
            {
                GenericKeyCollection<Guid, MeasureLink> links = dimension.MeasureLinks;
                MeasureLink link = links.FirstOrDefault(delegate(MeasureLink thismeasurelink) { return thismeasurelink.Measure == measureid; });
                if (link == null)
                {
                    throw new ConsolidationManagerException
                    ("There is no link defined between dimension " + dimension.Name + " and measure " + cube.Measures[measureid].Name, null, string.Empty);
                }
                // A linking table is used only when all four of its columns are set. Otherwise the
                // member key is taken from the measure table itself, if that column is set.
                if (link.LinkingTable != string.Empty && link.LinkingTableMemberIDColumn != string.Empty && link.LinkingTableMeasureLinkIDColumn != string.Empty && link.MeasureTableMemberIDColumn != string.Empty)
                {
                    // The join is added once per linking table, even when several dimensions share
                    // it.
                    if (!selectstatement.Tables.Contains(link.LinkingTable)) {
                        selectstatement.AddJoinedTable(link.LinkingTable, link.LinkingTableMeasureLinkIDColumn, cube.Measures[measureid].TableName, link.MeasureTableMemberIDColumn, SQLJoinTypes.Inner);
                    }
                    // The alias is the dimension name, which is how AggregateData finds this
                    // column in each row.
                    selectstatement.AddField(link.LinkingTable, link.LinkingTableMemberIDColumn, dimension.Name, SQLFieldFunctionTypes.None);
                }
                else if (link.MeasureTableMemberIDColumn != string.Empty)
                {
                    selectstatement.AddField(cube.Measures[measureid].TableName, link.MeasureTableMemberIDColumn, dimension.Name, SQLFieldFunctionTypes.None);
                }
                else
                {
                    throw new ConsolidationManagerException
                    ("There is no valid linking table or member field defined between dimension " + dimension.Name + " and measure " + cube.Measures[measureid].Name, null, string.Empty);
                }
            }

            // Returns an open reader on the measure's connector.
            return datamanager.SelectReader(selectstatement);
        }

        

        /// <summary>
        /// Opens a storage connector and walks every combination of level indexes, one per
        /// dimension, consolidating each measure at each combination. A false result from any
        /// consolidation stops the walk and returns false.
        /// </summary>
        private bool CalculateParentLevels(Cube cube)
        {
            DatabaseManager datamanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector connector = datamanager.Provider.ConnectorInstance;
            connector.Open();

            // Comma-joined level combinations already consolidated, shared across all recursive
            // calls so that no combination is processed twice.
            List<string> loopsdone = new List<string>();

            // Starts empty; each recursion level adds one dimension's level index.
            List<int> dimensioncounter = new List<int>();

            if(!this.CalculateParentLevel(cube, dimensioncounter, ref connector, ref loopsdone)) {
                return false;
            }

            // The connector served only the ancestor queries; values were written through
            // MatrixManager.SetNode, and the session ends with a rollback.
            connector.Rollback();

            return true;
        }

        /// <summary>
        /// Recursively fills dimensioncounter with one level index per dimension. Once it reaches
        /// the last dimension it consolidates each full combination. For two dimensions with 2 and
        /// 3 levels it visits 0,0 0,1 0,2 1,0 1,1 1,2, and AllMax skips 1,2.
        /// </summary>
        private bool CalculateParentLevel(Cube cube, List<int> dimensioncounter, ref CubedDatabaseConnector datamanager, ref List<string> loopsdone)
        {

            // Starts at the first dimension that has no level index yet.
            for (int x = dimensioncounter.Count; x < cube.Dimensions.Count; x++)
            {

                // Every earlier dimension has an index, so each level of the last dimension
                // completes a combination.
                if ((x == cube.Dimensions.Count - 1) && (dimensioncounter.Count == x))
                {

                    for (int y = 0; y < (cube.Dimensions[x].Levels.Count); y++)
                    {

                        List<int> numbers = new List<int>(dimensioncounter);
                        numbers.Add(y);

                        List<string> loopchecks = new List<string>();

                        for (int z = 0; z < numbers.Count; z++)
                        {
                            loopchecks.Add(numbers[z].ToString());
                        }

                        // Keys look like "1,0,2". Recursion can reach the same combination again,
                        // and the check stops it from being consolidated twice.
                        if (!loopsdone.Contains(String.Join(",", loopchecks.ToArray())))
                        {

                            // Skips the combination where every dimension is at its highest level
                            // index. AllValid rejects any index beyond its dimension's level
                            // count.
                            if (!this.AllMax(numbers, cube) && this.AllValid(numbers, cube))
                            {

                                foreach (Measure measureconsolidation in cube.Measures)
                                {

                                    // Any failed write stops the entire walk.
                                    if (!this.ConsolidateParentsAtLevel(datamanager, numbers, measureconsolidation, cube))
                                    {
                                        return false;
                                    }

                                    // The key is recorded after each measure, inside the loop.
                                    loopsdone.Add(String.Join(",", loopchecks.ToArray()));

                                }
                            }
                        }

                    }

                }
                else
                {

                    // The last dimension is reached without an index for every earlier dimension,
                    // so no complete combination can be built here.
                    if (x == (cube.Dimensions.Count - 1))
                    {
                        break;
                    }
                    else
                    {
                        for (int y = 0; y < (cube.Dimensions[x].Levels.Count); y++)
                        {

                            List<int> numbers = new List<int>(dimensioncounter);
                            numbers.Add(y);

                            // Recurses with a copy, so later values of y start from the same
                            // prefix.
                            this.CalculateParentLevel(cube, new List<int>(numbers), ref datamanager, ref loopsdone);

                        }
                    }
                }
            }

            return true;

        }

        /// <summary>
        /// Queries the ancestor rows for one level combination and measure from a storage table
        /// function. The rows are grouped by dimension members and measure, with the value
        /// aggregated by the measure's own function. Each row is written back as a node.
        /// </summary>
        private bool ConsolidateParentsAtLevel(CubedDatabaseConnector datamanager, List<int> dimensioncounter, Measure currentmeasure, Cube cube)
        {

            SQLQueryGenerator selectstatement = new SQLQueryGenerator();
            
            selectstatement.Aggregate = true;
            selectstatement.UniqueValues = false;

            List<object> fields = new List<object>();

            // The function arguments are the level indexes in dimension order, followed by the
            // measure ID.
            for (int x = 0; x < dimensioncounter.Count; x++)
            {
                fields.Add(dimensioncounter[x]);
            }
            fields.Add(currentmeasure.ID);

            // The function name is built from the configured data table prefix and the cube name.
            // Its result is aliased so the fields below can refer to it.
            selectstatement.AddPrimaryTableFromFunction(SettingsManager.Settings.DataTablePrefix + "_GetAncestorsTable_" + cube.Name, "ID", "AncestorsTable_" + cube.Name, fields.ToArray());
             
            foreach (Dimension currentdimension in cube.Dimensions)
            {
                // One column per dimension, named after the dimension, read back by
                // WriteAggregatedRow.
                selectstatement.AddField("AncestorsTable_" + cube.Name, currentdimension.Name, currentdimension.Name, SQLFieldFunctionTypes.None);
            }

            selectstatement.AddField("AncestorsTable_" + cube.Name, "Measure", "Measure", SQLFieldFunctionTypes.None);
            
            // The value column uses the aggregate that matches the measure: Sum maps to SUM,
            // Average to AVG, and so on.
            switch (currentmeasure.Aggregation)
            {
                case AggregationTypes.Sum:
                    selectstatement.AddField("AncestorsTable_" + cube.Name, "Aggregated Value", "Aggregated Value", SQLFieldFunctionTypes.SUM);
                    break;
                case AggregationTypes.Product:
                    selectstatement.AddField("AncestorsTable_" + cube.Name, "Aggregated Value", "Aggregated Value", SQLFieldFunctionTypes.PRODUCT);
                    break;
                case AggregationTypes.Maximum:
                    selectstatement.AddField("AncestorsTable_" + cube.Name, "Aggregated Value", "Aggregated Value", SQLFieldFunctionTypes.MAX);
                    break;
                case AggregationTypes.Minimum:
                    selectstatement.AddField("AncestorsTable_" + cube.Name, "Aggregated Value", "Aggregated Value", SQLFieldFunctionTypes.MIN);
                    break;
                case AggregationTypes.Average:
                    selectstatement.AddField("AncestorsTable_" + cube.Name, "Aggregated Value", "Aggregated Value", SQLFieldFunctionTypes.AVG);
                    break;
            }

            // The connector is reopened if an earlier step left it closed.
            if (datamanager.State != ConnectionState.Open)
            {
                datamanager.Open();
            }
            IDataReader reader = datamanager.SelectReader(selectstatement);
            while (reader.Read())
            {
                // Closes the reader before returning false, so a failed write does not leave it
                // open.
                if (!this.WriteAggregatedRow(reader, currentmeasure, cube))
                {
                    reader.Close();
                    return false;
                }
            }
            reader.Close();

            return true;
        }

        /// <summary>
        /// Turns one aggregated ancestor row into a node and stores it. It expects an "Aggregated
        /// Value" column and a Guid column for each dimension, named after the dimension.
        /// </summary>
        public bool WriteAggregatedRow(IDataReader datareader, Measure measure, Cube cube)
        {
            Node datapointer = new Node();
            datapointer.Measure = measure;
            // A non-numeric or DBNull value makes double.Parse throw a FormatException, which ends
            // the parent-level pass.
            datapointer.Value = double.Parse(datareader["Aggregated Value"].ToString());

            foreach (Dimension dimension in cube.Dimensions)
            {
                // The dimension column holds the member's Guid, which is used as the key into the
                // dimension's member collection.
                datapointer.Members.Add(dimension.Members[(Guid)datareader[dimension.Name]]);
            }

            // The node is a leaf only when none of its members has children; the loop stops at the
            // first parent it finds.
            datapointer.LeafNode = true;
            foreach (Member member in datapointer.Members)
            {
                if (member.Children.Count > 0)
                {
                    datapointer.LeafNode = false;
                    break;
                }
            }

            MatrixManager.SetNode(datapointer, cube.ID);

            return true;
        }
        /// <summary>
        /// True when every dimension's index is below its level count. For example, with 3 levels,
        /// index 2 is valid and index 3 is not.
        /// </summary>
        private bool AllValid(List<int> dimensionlevelindex, Cube cube)
        {
            for (int x = 0; x < cube.Dimensions.Count; x++)
            {
                if (dimensionlevelindex[x] >= cube.Dimensions[x].Levels.Count)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// True only when every dimension's index is at least its last level index. For example,
        /// with 2 and 3 levels, only 1,2 qualifies.
        /// </summary>
        private bool AllMax(List<int> dimensionlevelindex, Cube cube)
        {
            for (int x = 0; x < cube.Dimensions.Count; x++)
            {
                if (dimensionlevelindex[x] < cube.Dimensions[x].Levels.Count - 1)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Evaluates formula members dimension by dimension. For each calculated member it reads
        /// the cube's stored nodes, groups them, and writes one formula result per group. The
        /// writes go through MatrixManager and are also added to writtennodes.
        /// </summary>
        public bool CalculateMembers(Cube cube, DataMatrix writtennodes)
        {

            DatabaseManager datamanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector connector = datamanager.Provider.ConnectorInstance;
            connector.Open();

            foreach (Dimension dimension in cube.Dimensions)
            {
                // run through all members which need calulcating
                foreach (Member member in dimension.Members.Where(delegate(Member membertest)
                        {
                            // Only childless members that are not Always-consolidated, have a
                            // registered formula evaluator and have a non-empty evaluator
                            // configuration are calculated.
                            return membertest.Children.Count < 1 && membertest.Consolidation != ConsolidationTypes.Always && membertest.Calculation != null
                              && AddInManager.Formulas.Contains(membertest.Calculation.EvaluatorID) && membertest.Calculation.EvaluatorConfiguration != string.Empty;
                        }))
                {

                    // The reader is opened on the shared storage connector and must be closed
                    // before the next member.
                    NodeReader allreader = MatrixManager.GetAllCubeNodes(cube.ID, connector, member);

                    Node lastnode = null;
                    DataMatrix nodegroup = new DataMatrix(cube);

                    while (allreader.Read())
                    {

                        // The reader yields nodes ordered by measure and then so that rows sharing
                        // every member except the calculated dimension's member come together. A
                        // change of measure or of those members closes the current group.
                        if (lastnode == null)
                        {
                            nodegroup = new DataMatrix(cube);
                            nodegroup.AddNode(allreader.GetNode());
                            lastnode = allreader.GetNode();
                        }
                        else
                        {
                            // A group continues while the measure and every member outside the
                            // calculated member's dimension stay the same.
                            if (lastnode.Measure.ID == allreader.Measure.ID && lastnode.SameMembers(allreader, member))
                            {
                                nodegroup.AddNode(allreader.GetNode());
                            }
                            else
                            {
                                // The finished group is evaluated before a new group starts with
                                // the current row.
                                this.CalculateMemberNodeGroup(cube, member, nodegroup, writtennodes);
                                nodegroup = new DataMatrix(cube);
                                nodegroup.AddNode(allreader.GetNode());
                                lastnode = allreader.GetNode();
                            }
                        }
                    }

                    // The final group has no following row to close it, so it is evaluated here.
                    if(nodegroup.Nodes.Count > 0) {
                        this.CalculateMemberNodeGroup(cube, member, nodegroup, writtennodes);
                    }

                    allreader.Close();
                }
            }

            // The connector served only reads; the session ends with a rollback.
            connector.Rollback();

            return true;
        }

        /// <summary>
        /// Evaluates each formula measure. It groups the stored nodes that share exactly the same
        /// members and writes one calculated node per group.
        /// </summary>
        public bool CalculateMeasures(Cube cube, DataMatrix writtennodes)
        {

            DatabaseManager datamanager = new DatabaseManager(SettingsManager.Settings.StorageProvider);
            CubedDatabaseConnector connector = datamanager.Provider.ConnectorInstance;
            connector.Open();

            foreach (Measure measure in cube.Measures.Where(delegate(Measure measuretest)
                        {
                            // Only measures that are not Always-consolidated, have a registered
                            // formula evaluator and have a non-empty configuration are calculated.
                            return
                                measuretest.Consolidation != ConsolidationTypes.Always
                                    && measuretest.Calculation != null
                                    && AddInManager.Formulas.Contains(measuretest.Calculation.EvaluatorID) 
                                    && measuretest.Calculation.EvaluatorConfiguration != string.Empty;
                        })) {

                NodeReader allreader = MatrixManager.GetAllCubeNodes(cube.ID, connector, measure);

                Node lastnode = null;
                DataMatrix nodegroup = new DataMatrix(cube);

                while (allreader.Read()) {
                    if (lastnode == null) {
                        nodegroup = new DataMatrix(cube);
                        nodegroup.AddNode(allreader.GetNode());
                        lastnode = allreader.GetNode();
                    }
                    else {
                        // With no member argument, every member must match, so each group is one
                        // cell across several measures.
                        if (lastnode.SameMembers(allreader)) {
                            nodegroup.AddNode(allreader.GetNode());
                        }
                        else {
                            CalculateMeasureNodeGroup(cube, measure, nodegroup, writtennodes);
                            nodegroup = new DataMatrix(cube);
                            nodegroup.AddNode(allreader.GetNode());
                            lastnode = allreader.GetNode();
                        }
                    }
                }

                // The last group is evaluated after the reader runs out.
                if (nodegroup.Nodes.Count > 0) {
                    CalculateMeasureNodeGroup(cube, measure, nodegroup, writtennodes);
                }

                allreader.Close();
            }

            connector.Rollback();

            return true;
        }

        /// <summary>
        /// Feeds the group's values to the member's formula, keyed by the name of each node's
        /// member in the calculated dimension. It writes the result at the group's cell with that
        /// member replaced by the calculated member.
        /// </summary>
        public bool CalculateMemberNodeGroup(Cube cube, Member calculatedmember, DataMatrix nodegroup, DataMatrix writtennodes)
        {

            Dictionary<string, double> memberscollection = new Dictionary<string, double>();

            foreach (Node node in nodegroup.Nodes)
            {
                // Two nodes whose members in that dimension share a name make Dictionary.Add throw
                // an ArgumentException.
                memberscollection.Add(node.Members.FirstOrDefault(delegate(Member membertest) { return membertest.Dimension == calculatedmember.Dimension; }).Name, node.Value);
            }

            FormulaManager manager = new FormulaManager(calculatedmember.Calculation);

            double value = manager.CalculateMember(cube, calculatedmember, memberscollection);

            // A zero result writes nothing, so no zero nodes are added.
            if (value != 0)
            {
                bool leafnode = true;

                foreach (Member member in nodegroup.Nodes[0].Members)
                {
                    if (member.Children.Count > 0)
                    {
                        leafnode = false;
                    }
                }

                // A calculated member with children also makes the node a non-leaf.
                if (calculatedmember.Children.Count > 0)
                {
                    leafnode = false;
                }

                Node newnode = new Node(nodegroup.Nodes[0].Members, nodegroup.Nodes[0].Measure, value, leafnode);

                // Swaps the calculated dimension's member for the calculated member in place,
                // keeping dimension order intact.
                for (int x = 0; x < newnode.Members.Count; x++)
                {
                    if (newnode.Members[x].Dimension == calculatedmember.Dimension)
                    {
                        newnode.Members.RemoveAt(x);
                        newnode.Members.Insert(x, calculatedmember);
                    }
                }

                MatrixManager.SetNode(newnode, cube.ID);
                writtennodes.AddNode(newnode);

            }

            return true;
        }

        /// <summary>
        /// Feeds the values of one cell's measures to the measure's formula, keyed by measure name,
        /// and stores a non-zero result under the calculated measure at the same members.
        /// </summary>
        public bool CalculateMeasureNodeGroup(Cube cube, Measure calculatedmeasure, DataMatrix nodegroup, DataMatrix writtennodes)
        {

            Dictionary<string, double> measurecollection = new Dictionary<string, double>();

            foreach (Node node in nodegroup.Nodes)
            {

                // Groups hold one node per measure, so two nodes with the same measure name would
                // make Add throw.
                measurecollection.Add(node.Measure.Name, node.Value);

            }

            FormulaManager manager = new FormulaManager(calculatedmeasure.Calculation);

            double value = manager.CalculateMeasure(cube, calculatedmeasure, measurecollection);

            if (value != 0)
            {
                bool leafnode = true;

                foreach (Member member in nodegroup.Nodes[0].Members)
                {
                    if (member.Children.Count > 0)
                    {
                        leafnode = false;
                    }
                }

                // Uses the first node's members, which every node in the group shares.
                Node newnode = new Node(nodegroup.Nodes[0].Members, calculatedmeasure, value, leafnode);

                MatrixManager.SetNode(newnode, cube.ID);
                writtennodes.AddNode(newnode);

            }

            return true;
        }
    


        /// <summary>
        /// Maps a measure aggregation to the SQL function used in the source query. Any aggregation
        /// not listed, such as MatrixResults, falls back to SUM.
        /// </summary>
        private SQLFieldFunctionTypes GetFunctionType(AggregationTypes aggregationtype)
        {
            switch (aggregationtype)
            {
                case AggregationTypes.Average:
                    return SQLFieldFunctionTypes.AVG;
                case AggregationTypes.Product:
                    return SQLFieldFunctionTypes.PRODUCT;
                case AggregationTypes.Maximum:
                    return SQLFieldFunctionTypes.MAX;
                case AggregationTypes.Minimum:
                    return SQLFieldFunctionTypes.MIN;
                case AggregationTypes.Sum:
                    return SQLFieldFunctionTypes.SUM;
                default:
                    return SQLFieldFunctionTypes.SUM;
            }
        }
        
        #endregion

    }
}
