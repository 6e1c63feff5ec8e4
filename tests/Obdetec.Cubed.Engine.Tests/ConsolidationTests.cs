using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Engine.XMLA;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Utilities;
using Xunit;

namespace Obdetec.Cubed.Engine.Tests
{
    [Collection("Engine")]
    public class ConsolidationTests
    {
        private static double Value(Cube cube, string measure, string region, string product)
        {
            List<Guid> members = new List<Guid> { EngineFixture.Member(cube, "Region", region).ID, EngineFixture.Member(cube, "Product", product).ID };
            return MatrixManager.GetNode(cube.ID, EngineFixture.MeasureID(cube, measure), members).Value;
        }

        [Theory]
        [InlineData("MembersPostgreSQL", "C89E3436-4F88-48cb-9376-330A632BED2C")]
        [InlineData("MembersMariaDB", "85ae9ba4-27ff-4782-bcbd-4ba79cc2fad2")]
        public void MembersComeFromTheSourceTablesUnderATotal(string name, string connector)
        {
            Cube cube = EngineFixture.SalesCube(name, new Guid(connector));

            MemberGenerator.Generate(cube);

            Dimension region = cube.Dimensions.First(d => d.Name == "Region");
            Assert.Equal(new[] { "North", "South", "Total Region" }, region.Members.Select(m => m.Name).OrderBy(n => n));
            Member total = EngineFixture.Member(cube, "Region", "Total Region");
            Assert.Equal(total.ID, EngineFixture.Member(cube, "Region", "South").Parent);
            Assert.Equal(new List<string> { "1" }, EngineFixture.Member(cube, "Region", "North").PrimaryKey);
        }

        [Fact]
        public void RangesMakeOneMemberForEachValue()
        {
            Cube cube = new Cube("Ranges");
            Datasource source = cube.AddDataSource("Source", EngineFixture.Connector(EngineFixture.MySQL, "cubed_source"));
            Dimension product = cube.AddDimension("Product", source);
            product.MemberType = MemberTypes.Filter;
            Obdetec.Cubed.Structures.MemberGenerator generator = new Obdetec.Cubed.Structures.MemberGenerator("Names", product);
            generator.Ranges = new RangeGenerator(RangeTypes.UniqueValues) { Table = "product", NameField = "name" };
            product.MemberGenerators.Add(generator);
            CubeManager.SaveCubeNow(cube);

            MemberGenerator.Generate(cube);

            Assert.Equal(new[] { "Gadgets", "Total Product", "Widgets" }, product.Members.Select(m => m.Name).OrderBy(n => n));
        }

        [Theory]
        [InlineData("SalesPostgreSQL", "C89E3436-4F88-48cb-9376-330A632BED2C")]
        [InlineData("SalesMariaDB", "85ae9ba4-27ff-4782-bcbd-4ba79cc2fad2")]
        public void ConsolidationFillsTheCellsFromTheSourceRows(string name, string connector)
        {
            Cube cube = EngineFixture.SalesCube(name, new Guid(connector));

            ConsolidationCompletedEventArgs result = EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(cube.ID, false));

            Assert.Null(result.Exception);
            cube = CubeManager.ReadCube(cube.ID);
            Assert.Equal(15, Value(cube, "Amount", "North", "Widgets"));
            Assert.Equal(7, Value(cube, "Amount", "South", "Gadgets"));
            Assert.Equal(10, Value(cube, "Largest", "North", "Widgets"));
            Assert.Equal(50, Value(cube, "Multiplied", "North", "Widgets"));
            Assert.Equal(35, Value(cube, "Amount", "Total Region", "Widgets"));
            Assert.Equal(22, Value(cube, "Amount", "North", "Total Product"));
            Assert.Equal(49, Value(cube, "Amount", "Total Region", "Total Product"));
            Assert.Equal(20, Value(cube, "Largest", "Total Region", "Widgets"));
            Assert.Equal(1000, Value(cube, "Multiplied", "Total Region", "Widgets"));
        }

        /// <summary>
        /// A full consolidation runs each cube on a thread of its own, so the cubes' saves of their
        /// generated members meet in storage; each new cube still gets its totals.
        /// </summary>
        [Fact]
        public void AFullConsolidationGivesEachNewCubeItsTotals()
        {
            Cube[] cubes = { EngineFixture.SalesCube("TogetherPostgreSQL", EngineFixture.PostgreSQL), EngineFixture.SalesCube("TogetherMariaDB", EngineFixture.MySQL) };
            // Every stored cube not already in progress is consolidated, these two among them.
            int started = CubeManager.ReadCubeHeaders().Count(c => !CubeManager.ReadCube(c.ID).ConsolidationInProgress);

            List<ConsolidationCompletedEventArgs> results = EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(false), started);

            foreach (Cube cube in cubes)
            {
                Assert.Null(results.First(r => r.Cube.ID == cube.ID).Exception);
                Assert.Equal(35, Value(CubeManager.ReadCube(cube.ID), "Amount", "Total Region", "Widgets"));
                Assert.Equal(49, Value(CubeManager.ReadCube(cube.ID), "Amount", "Total Region", "Total Product"));
            }
        }

        /// <summary>
        /// A full consolidation over MySQL storage recreates each cube's data table, which is
        /// missing the first time.
        /// </summary>
        [Fact]
        public void AMySQLDataTableIsCreatedWhereNoneWasBefore()
        {
            string table = "Fresh" + Guid.NewGuid().ToString("N");
            AddIns.CubedDatabaseConnector connector = new Databases.DatabaseManager(EngineFixture.Connector(EngineFixture.MySQL, "cubed_source")).Provider.ConnectorInstance;
            connector.Open();

            Assert.True(connector.CreateTable(table, new[] { "ID", "Notes" }, new[] { DataCreationTypes.UniqueIdentifier, DataCreationTypes.LargeStringField }, "ID", false));
            Assert.Equal(new List<string> { "ID", "Notes" }, connector.DatabaseTableFields(table));
            connector.DeleteTable(table);
            connector.Commit();
        }

        /// <summary>
        /// A table function made from a query keeps each accepted value of a filter on an aliased
        /// table.
        /// </summary>
        [Fact]
        public void AFunctionFromAQueryKeepsItsFilterValues()
        {
            string function = "sold" + Guid.NewGuid().ToString("N");
            SQLQueryGenerator generator = new SQLQueryGenerator();
            generator.Aggregate = true;
            generator.AddPrimaryTable("sales", "id");
            generator.AddJoinedTable("region", "id", "sales", "region_id", SQLJoinTypes.Inner, "r");
            generator.AddField("sales", "amount", "amount", SQLFieldFunctionTypes.SUM);
            generator.AddListFilter("region", "name", new List<object> { "East", "North" });
            AddIns.CubedDatabaseConnector connector = new Databases.DatabaseManager(EngineFixture.Connector(EngineFixture.PostgreSQL, "cubed_source")).Provider.ConnectorInstance;
            connector.Open();

            Assert.True(connector.CreateFunction(function, SQLFunctionTypes.InlineTable, new string[0], new DataCreationTypes[0], string.Empty, "[", "]", generator, DataCreationTypes.ValueField, true));
            Assert.Equal(22.0, Convert.ToDouble(connector.SelectRecords("SELECT * FROM \"" + function + "\"()").Tables[0].Rows[0][0]));
            connector.Rollback();
        }

        /// <summary>
        /// A password holding a ';' is read back whole from the configuration, and the connector
        /// signs in with all of it.
        /// </summary>
        [Fact]
        public void APasswordWithASemicolonIsKeptWhole()
        {
            string configuration = "cubed_source;not;cubed;localhost;cubed";
            AddIns.CubedDatabaseConnectorConfiguration control = AddIns.AddInManager.Connectors[EngineFixture.PostgreSQL].ConfigurationInstance;
            control.SetConfiguration(EncryptionManager.EncryptString(configuration));
            Assert.Equal(configuration, EncryptionManager.DecryptString(control.GetConfiguration()));

            AddIns.CubedDatabaseConnector connector = new Databases.DatabaseManager(new DatabaseConnector(EngineFixture.PostgreSQL, EncryptionManager.EncryptString(configuration), 1)).Provider.ConnectorInstance;
            Assert.Contains("password authentication failed", Assert.Throws<ApplicationException>(() => connector.Open()).Message);
        }

        /// <summary>
        /// Each user's list of cubes and headers is filtered from the one kept for all users.
        /// </summary>
        [Fact]
        public void AnotherUsersCubeListLeavesTheRootUsersWhole()
        {
            Cube cube = EngineFixture.SalesCube("Listed", EngineFixture.PostgreSQL);
            User root = UserManager.CurrentUser;
            UserManager.CurrentUser = new User("OTHER", "someone", "someone", "someone@OTHER", string.Empty);
            Cube shared = EngineFixture.SalesCube("Shared", EngineFixture.PostgreSQL);
            shared.Roles.Add(new Role("Readers"));
            shared.Roles.First().Members.Add(UserManager.CurrentUser.DomainUserName);
            CubeManager.SaveCubeNow(shared);
            try
            {
                Assert.Contains(CubeManager.ReadCubes(), c => c.ID == shared.ID);
                Assert.DoesNotContain(CubeManager.ReadCubes(), c => c.ID == cube.ID);
                Assert.DoesNotContain(CubeManager.ReadCubeHeaders(), c => c.ID == cube.ID);
            }
            finally
            {
                UserManager.CurrentUser = root;
            }
            // Deleted while the other user's lists are held, a cube leaves the root user's lists too.
            CubeManager.DeleteCube(shared);
            Assert.DoesNotContain(CubeManager.ReadCubes(), c => c.ID == shared.ID);
            Assert.DoesNotContain(CubeManager.ReadCubeHeaders(), c => c.ID == shared.ID);
            Assert.Contains(CubeManager.ReadCubes(), c => c.ID == cube.ID);
            Assert.Contains(CubeManager.ReadCubeHeaders(), c => c.ID == cube.ID);
            // Left stored, it would join the full consolidation of the test above.
            CubeManager.DeleteCube(cube);
        }

        [Fact]
        public void MembersAndMeasuresWithoutAFilterOrFormulaAreSavedAndReadBack()
        {
            Cube cube = EngineFixture.SalesCube("Unfiltered", EngineFixture.PostgreSQL);
            MemberGenerator.Generate(cube);
            Member north = EngineFixture.Member(cube, "Region", "North");
            north.Filter = null;
            north.Calculation = null;
            cube.Measures[EngineFixture.MeasureID(cube, "Amount")].Filter = null;
            cube.Measures[EngineFixture.MeasureID(cube, "Amount")].Calculation = null;

            CubeManager.SaveCubeNow(cube);

            Cube read = StorageManager.ReadCubeFromDatabase(cube.ID);
            Assert.Equal("North", EngineFixture.Member(read, "Region", "North").Name);
            Assert.Contains(read.Measures, m => m.Name == "Amount");
            CubeManager.DeleteCube(read);
        }

        /// <summary>
        /// A cube whose save fails (its datasource has no connector) leaves the queue to the cubes
        /// saved after it.
        /// </summary>
        [Fact]
        public void AFailedSaveLeavesTheNextCubeToBeSaved()
        {
            CubeManager.ReadCubeHeaders(); // the deletes below then leave the header list too
            Cube broken = new Cube("Broken");
            broken.Datasources.Add(new Datasource("Source", null));
            Assert.ThrowsAny<Exception>(() => CubeManager.SaveCubeNow(broken));
            CubeManager.DeleteCube(broken);

            Cube cube = new Cube("Saved");
            Assert.True(System.Threading.Tasks.Task.Run(() => CubeManager.SaveCubeNow(cube)).Wait(TimeSpan.FromMinutes(1)), "the save waited on the failed one");
            // A stored cube that fails to save again stays stored as it was.
            cube.Datasources.Add(new Datasource("Source", null));
            Assert.ThrowsAny<Exception>(() => CubeManager.SaveCubeNow(cube));
            using (var connection = new NpgsqlConnection("Host=localhost;Database=cubed_engine;Username=cubed;Password=cubed"))
            {
                connection.Open();
                NpgsqlCommand read = new NpgsqlCommand("SELECT name FROM \"" + SettingsManager.Settings.StructuresTableName + "_Cubes\" WHERE id = @id", connection);
                read.Parameters.AddWithValue("id", cube.ID);
                Assert.Equal("Saved", read.ExecuteScalar());
            }
            CubeManager.DeleteCube(cube);
        }

        [Fact]
        public void ACancelledConsolidationStopsAndLeavesTheCubeToConsolidateAgain()
        {
            Cube cube = EngineFixture.SalesCube("Cancelled", EngineFixture.PostgreSQL);
            Assert.Null(EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(cube.ID, false)).Exception);
            // What the server records on completion.
            CubeManager.ReadCube(cube.ID).ConsolidationInProgress = false;

            ConsolidationCompletedEventArgs result;
            using (var connection = new NpgsqlConnection("Host=localhost;Database=cubed_engine;Username=cubed;Password=cubed"))
            {
                connection.Open();
                // The next run waits for the cube's data table, held here, when it is cancelled.
                using (var transaction = connection.BeginTransaction())
                {
                    new NpgsqlCommand("LOCK TABLE \"" + SettingsManager.Settings.DataTablePrefix + "_Cancelled\"", connection, transaction).ExecuteNonQuery();
                    result = EngineFixture.Consolidate(() =>
                    {
                        ConsolidationManager.StartConsolidation(cube.ID, false);
                        System.Threading.Thread.Sleep(2000);
                        ConsolidationManager.CancelConsolidation();
                    });
                }
            }

            Assert.True(result.WasCancelled);
            CubeManager.ReadCube(cube.ID).ConsolidationInProgress = false;
            // The cancelled run, stopped while it waited on storage, must not hold the next one up.
            Assert.Null(EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(cube.ID, false)).Exception);
            Assert.Equal(15, Value(CubeManager.ReadCube(cube.ID), "Amount", "North", "Widgets"));
        }

        [Fact]
        public void CellsAreReadAsMatricesAndWrittenBack()
        {
            Cube cube = EngineFixture.SalesCube("Cells", EngineFixture.PostgreSQL);
            Assert.Null(EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(cube.ID, false)).Exception);
            cube = CubeManager.ReadCube(cube.ID);
            Guid north = EngineFixture.Member(cube, "Region", "North").ID;
            Guid widgets = EngineFixture.Member(cube, "Product", "Widgets").ID;

            DataMatrix measures = MatrixManager.GetMeasureMatrix(cube.ID, new List<Guid> { north, widgets });
            Assert.Equal(new double[] { 15, 10, 50 }, cube.Measures.Select(m => measures.GetValue(new List<Member> { EngineFixture.Member(cube, "Region", "North"), EngineFixture.Member(cube, "Product", "Widgets") }, m)));

            DataMatrix regions = MatrixManager.GetMemberMatrix(cube.ID, EngineFixture.MeasureID(cube, "Amount"), new List<Guid> { widgets });
            Assert.Equal(new double[] { 15, 20, 35 }, regions.Nodes.Select(n => n.Value).OrderBy(v => v));

            Node node = MatrixManager.GetNode(cube.ID, EngineFixture.MeasureID(cube, "Amount"), new List<Guid> { north, widgets });
            node.Value = 99;
            MatrixManager.SetNode(node, cube.ID);
            MatrixManager.FlushMatrix(cube.ID);
            Assert.Equal(99, Value(cube, "Amount", "North", "Widgets"));
            Assert.Equal(99, MatrixManager.GetNodeFromDatabase(cube.ID, EngineFixture.MeasureID(cube, "Amount"), new List<Guid> { north, widgets }).Value);
        }

        [Fact]
        public void PointConsolidationAddsTheRowsChangedSinceTheLastOne()
        {
            Cube cube = EngineFixture.SalesCube("Point", EngineFixture.PostgreSQL);
            Assert.Null(EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(cube.ID, false)).Exception);
            cube = CubeManager.ReadCube(cube.ID);
            // What the server records on completion.
            cube.ConsolidationInProgress = false;
            cube.LastConsolidation = DateTime.Now;
            CubeManager.SaveCubeDetails(cube);
            using (var connection = new NpgsqlConnection("Host=localhost;Database=cubed_source;Username=cubed;Password=cubed"))
            {
                connection.Open();
                EngineFixture.AddSale(connection, "INSERT INTO sales VALUES (@id, @region, @product, @amount, @changed)", new object[] { 7, 1, 1, 6.0 }, DateTime.Now.AddSeconds(1));
                System.Threading.Thread.Sleep(1500);
                try
                {
                    Assert.Null(EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(cube.ID, true)).Exception);
                }
                finally
                {
                    using (var command = new NpgsqlCommand("DELETE FROM sales WHERE id = 7", connection)) command.ExecuteNonQuery();
                }
            }

            Assert.Equal(21, Value(cube, "Amount", "North", "Widgets"));
            Assert.Equal(7, Value(cube, "Amount", "North", "Gadgets"));
        }

        /// <summary>
        /// North: Widgets 15 (largest 10), Gadgets 7. Without Region, Widgets 35 (largest 20) and
        /// Gadgets 14 (largest 7), and the nodes of one measure run into the next one's, with no
        /// other member to tell them apart.
        /// </summary>
        [Theory]
        [InlineData("Formulas", true, "Widgets|15|10|30", "Gadgets|7|7|14", "Twice Widgets|37|27|74")]
        [InlineData("FormulasByProduct", false, "Widgets|35|20|70", "Gadgets|14|7|28", "Twice Widgets|84|47|168")]
        public void MemberAndMeasureFormulasAreConsolidatedAndReadByAQuery(string name, bool byregion, params string[] rows)
        {
            Cube cube = EngineFixture.SalesCube(name, EngineFixture.PostgreSQL);
            if (!byregion)
            {
                cube.Dimensions.Remove(cube.Dimensions.First(d => d.Name == "Region"));
            }
            Role role = new Role("Readers");
            role.Members.Add(UserManager.CurrentUser.DomainUserName);
            cube.Roles.Add(role);
            // The VB.NET formula evaluator.
            Guid visualbasic = new Guid("a676ea46-692e-4892-acf1-ae2acc812e07");
            Member twice = cube.Dimensions.First(d => d.Name == "Product").AddMember("Twice Widgets");
            twice.Consolidation = ConsolidationTypes.CalculateOnly;
            twice.Calculation = new FormulaEvaluator(visualbasic, EncryptionManager.EncryptString("_Value = Member(\"Widgets\") * 2 + Member(\"Gadgets\")"), 1);
            Measure doubled = cube.AddMeasure("Doubled", cube.Datasources[0], DataTypes.Decimal);
            doubled.Consolidation = ConsolidationTypes.Never;
            doubled.Calculation = new FormulaEvaluator(visualbasic, EncryptionManager.EncryptString("_Value = Measure(\"Amount\") * 2"), 1);
            CubeManager.SaveCubeNow(cube);

            Assert.Null(EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(cube.ID, false)).Exception);

            PropertyList properties = new PropertyList();
            properties.Format = FormatTypes.Tabular;
            properties.Content = ContentTypes.Data;
            DataSet result = (DataSet)ExecutionManager.Execute(new Command { Statement = "SELECT {[Measures].[Amount], [Measures].[Largest], [Measures].[Doubled]} ON COLUMNS, {[Product].[Widgets], [Product].[Gadgets], [Product].[Twice Widgets]} ON ROWS FROM [" + name + "]" + (byregion ? " WHERE ([Region].[North])" : string.Empty) },
                properties, SettingsManager.Settings, UserManager.CurrentUser.DomainUserName, new List<Cube> { CubeManager.ReadCube(cube.ID) }, true);
            // Twice Widgets is Widgets * 2 + Gadgets in each measure; Doubled is twice Amount.
            Assert.Equal(rows, result.Tables[0].Rows.Cast<DataRow>().Select(row => string.Join("|", row.ItemArray)));
        }
    }
}
