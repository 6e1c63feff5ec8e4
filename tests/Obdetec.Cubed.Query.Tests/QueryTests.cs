using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Engine.Query;
using Obdetec.Cubed.Engine.Tests;
using Obdetec.Cubed.Engine.XMLA;
using Obdetec.Cubed.Service;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;
using Xunit;

namespace Obdetec.Cubed.Query.Tests
{
    /// <summary>
    /// MDX statements, SQL on the cube's datasource and Discover requests run as the server's
    /// XMLA handlers run them, on the cube Shop.
    /// </summary>
    [Collection("Query")]
    public class QueryTests
    {
        private static DataTable Table(string mdx)
        {
            return ((DataSet)QueryFixture.Execute(mdx, FormatTypes.Tabular, ContentTypes.Data)).Tables[0];
        }

        private static object[][] Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => row.ItemArray).ToArray();
        }

        [Fact]
        public void SelectReturnsTheSlicedCellsAsATable()
        {
            DataTable table = Table("SELECT {[Measures].[Amount]} ON COLUMNS, {[Region].[North], [Region].[South]} ON ROWS FROM [Shop] WHERE ([Product].[Widgets])");

            Assert.Equal(new[] { "ROWS", "Amount" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { new object[] { "North", 15.0 }, new object[] { "South", 20.0 } }, Rows(table));
        }

        [Fact]
        public void SelectReturnsAnMDDataSetWithOneCellInfoPerCell()
        {
            MDDataSet result = (MDDataSet)QueryFixture.Execute("SELECT {[Measures].[Amount], [Measures].[Largest]} ON COLUMNS, {[Region].[North], [Region].[South]} ON ROWS FROM [Shop] WHERE ([Product].[Widgets])", FormatTypes.Multidimensional, ContentTypes.Data);

            Assert.Equal("Shop", result.OlapInfo.CubeInfo.MDDataSetCube.CubeName);
            Assert.Equal("Widgets", result.FilterAxis.Members[0].Caption);
            Assert.Equal(new[] { 15.0, 20.0, 10.0, 20.0 }, new[] { result.Cells[0, 0].Value, result.Cells[0, 1].Value, result.Cells[1, 0].Value, result.Cells[1, 1].Value });
            Assert.Equal(4, result.OlapInfo.CellInfo.Count);
        }

        [Fact]
        public void CalculatedMembersFoldTheirOperandsLeftToRight()
        {
            DataTable table = Table("WITH MEMBER [Region].[Both] AS '[Region].[North] + [Region].[South]' MEMBER [Region].[Ratio] AS '[Region].[North] + [Region].[South] / [Region].[North]' SELECT {[Measures].[Amount]} ON COLUMNS, {[Region].[North], [Region].[Both], [Region].[Ratio]} ON ROWS FROM [Shop] WHERE ([Product].[Widgets])");

            Assert.Equal(new[] { new object[] { "North", 15.0 }, new object[] { "BOTH", 35.0 }, new object[] { "RATIO", 35.0 / 15 } }, Rows(table));
        }

        [Fact]
        public void FunctionAxisGivesTheFunctionsValueFromTheCubesCells()
        {
            DataTable table = Table("SELECT {[Measures].[Amount]} ON COLUMNS, SUM({[Region].[North]}) ON ROWS FROM [Shop] WHERE ([Product].[Widgets])");

            Assert.Equal(new[] { new object[] { "SUM", 15.0 + 20 * 2 } }, Rows(table));
        }

        [Fact]
        public void CalculatedMemberCarryingAFunctionGivesTheFunctionsValue()
        {
            DataTable table = Table("WITH MEMBER [Region].[Calc] AS 'DISTINCT({[Region].[North], [Region].[South]})' SELECT {[Measures].[Amount]} ON COLUMNS, {[Region].[Calc]} ON ROWS FROM [Shop] WHERE ([Product].[Widgets])");

            Assert.Equal(new[] { new object[] { "CALC", 20.0 } }, Rows(table));
        }

        [Fact]
        public void NamedSetIsAnotherAxis()
        {
            DataTable table = Table("WITH SET [Pair] AS '{[Product].[Widgets], [Product].[Gadgets]}' SELECT {[Measures].[Amount]} ON COLUMNS, {[Region].[North]} ON ROWS FROM [Shop]");

            Assert.Equal(new[] { new object[] { "North", "Widgets", 15.0 }, new object[] { "North", "Gadgets", 7.0 } }, Rows(table));
        }

        [Fact]
        public void ATupleTakesEachOfItsMembers()
        {
            DataTable table = Table("SELECT {[Measures].[Amount]} ON COLUMNS, {([Region].[North], [Product].[Widgets])} ON ROWS FROM [Shop]");

            Assert.Equal(15.0, table.Rows[0][table.Columns.Count - 1]);
        }

        [Fact]
        public void MeasuresAloneGiveEachMeasuresOwnValue()
        {
            MDDataSet result = (MDDataSet)QueryFixture.Execute("SELECT {[Measures].[Amount], [Measures].[Largest]} ON COLUMNS FROM [Shop]", FormatTypes.Multidimensional, ContentTypes.Data);

            Assert.Equal(new[] { 49.0, 20.0 }, new[] { result.Cells[0].Value, result.Cells[1].Value });
        }

        [Fact]
        public void ChildrenAreATupleEach()
        {
            DataTable table = Table("SELECT {[Measures].[Amount]} ON COLUMNS, {[Region].[Total Region].CHILDREN} ON ROWS FROM [Shop] WHERE ([Product].[Widgets])");

            Assert.Equal(new[] { new object[] { "North", 15.0 }, new object[] { "South", 20.0 } }, Rows(table));
        }

        [Fact]
        public void UpdateWritesTheCellAndCountsIt()
        {
            object count = QueryFixture.Execute("UPDATE CUBE [Shop] SET ([Region].[South], [Product].[Gadgets], [Measures].[Largest]) = 99", FormatTypes.Native, ContentTypes.Data);

            Assert.Equal(1L, count);
            Assert.Equal(99.0, Table("SELECT {[Measures].[Largest]} ON COLUMNS, {[Region].[South]} ON ROWS FROM [Shop] WHERE ([Product].[Gadgets])").Rows[0][1]);
        }

        [Fact]
        public void AnUpdateSplitsItsValueIntoOneNodeForEachCombination()
        {
            Cube cube = new Cube("Split");
            Datasource source = cube.AddDataSource("Source", EngineFixture.Connector(EngineFixture.PostgreSQL, "cubed_mdx"));
            Dimension region = cube.AddDimension("Region", source);
            Member total = region.AddMember("Total Region");
            Member north = region.AddMember("North", total);
            region.AddMember("South", total);
            Dimension product = cube.AddDimension("Product", source);
            Member widgets = product.AddMember("Widgets");
            Node node = new Node { Measure = new Measure(), Value = 120 };
            node.Members.Add(total);
            node.Members.Add(widgets);

            // The total keeps 120; each region gets its half with Widgets, in nodes of their own.
            List<Node> nodes = UpdateQueryHelper.UpdateValueSplitter(UpdateQueryHelper.NodeSplitter(node, cube), cube);
            Assert.Equal(new[] { 120.0, 60.0, 60.0 }, nodes.Select(n => n.Value));
            Assert.All(nodes, n => Assert.Equal(2, n.Members.Count));
            Assert.Equal(3, nodes.Distinct().Count());
            Assert.Contains(north, nodes[1].Members);
        }

        [Fact]
        public void NativeFormatGivesATableForSchemaAndAnMDDataSetForData()
        {
            string mdx = "SELECT {[Measures].[Amount]} ON COLUMNS, {[Region].[North]} ON ROWS FROM [Shop]";

            Assert.IsType<MDDataSet>(QueryFixture.Execute(mdx, FormatTypes.Native, ContentTypes.Data));
            Assert.IsType<DataSet>(QueryFixture.Execute(mdx, FormatTypes.Native, ContentTypes.Schema));
        }

        [Fact]
        public void MalformedStatementComesBackAsTheParsersError()
        {
            Assert.Throws<CubedQueryParser.QueryParsingException>(() => QueryFixture.Execute("SELECT {[Measures].[Amount]} FROM [Shop]", FormatTypes.Tabular, ContentTypes.Data));
        }

        [Fact]
        public void StatementsOutsideTheCubeOrItsRolesAreRefused()
        {
            XMLAException measure = Assert.Throws<XMLAException>(() => Table("SELECT {[Measures].[Cost]} ON COLUMNS FROM [Shop]"));
            Assert.Contains("Specified measure: Cost does not exist in the cube Shop.", measure.Message);
            XMLAException value = Assert.Throws<XMLAException>(() => QueryFixture.Execute("UPDATE CUBE [Shop] SET ([Region].[North], [Measures].[Amount]) = many", FormatTypes.Native, ContentTypes.Data));
            Assert.Contains("Value passed for update many is not valid.", value.Message);

            PropertyList properties = new PropertyList();
            XMLAException role = Assert.Throws<XMLAException>(() => ExecutionManager.Execute(new Command { Statement = "SELECT {[Measures].[Amount]} ON COLUMNS FROM [Shop]" }, properties, SettingsManager.Settings, @"nodomain\nobody", CubeManager.ReadCubes(), true));
            Assert.Contains(@"Security Violation: User nodomain\nobody is not permitted access to the cube (Shop).", role.Message);
        }

        [Fact]
        public void RelationalSelectRunsOnTheCubesDatasourceAndWritesAreRefused()
        {
            PropertyList properties = new PropertyList();
            properties.Cube = "Shop";
            properties.DataSourceInfo = "Source";
            properties.Format = FormatTypes.Tabular;
            properties.ConnectionString = "USER=" + QueryFixture.User + ";INTEGRATED SECURITY=true;CUBE=Shop";
            CubedEngineService service = new CubedEngineService();

            Assert.Null(service.ExecuteRelational(new Command { Statement = "DELETE FROM region" }, properties));
            DataSet result = new DataSet();
            result.ReadXml(new StringReader((string)service.ExecuteRelational(new Command { Statement = "SELECT name FROM region ORDER BY id" }, properties)));
            Assert.Equal(new[] { "North", "South" }, result.Tables[0].Rows.Cast<DataRow>().Select(row => row[0]));
        }

        [Fact]
        public void AnUnauthenticatedCallerIsNotTheCallerBefore()
        {
            User server = UserManager.CurrentUser;
            UserManager.CurrentUser = new User("OTHER", "someone", "someone", "someone@OTHER", string.Empty);
            try
            {
                Assert.Equal(server.DomainUserName, new CubedEngineService().AuthenticatedUser().DomainUserName);
            }
            finally
            {
                UserManager.CurrentUser = server;
            }
        }

        private static DataTable Discover(RequestTypes request, RestrictionList restrictions)
        {
            return DiscoveryManager.Discover(request, restrictions, new PropertyList(), SettingsManager.Settings, QueryFixture.User, "/cubed", new ConnectionParameters(string.Empty)).Tables[0];
        }

        [Fact]
        public void DiscoverAnswersEachRequestTypeWithinItsRestrictions()
        {
            Assert.Equal("Shop", Discover(RequestTypes.DISCOVER_DATASOURCES, new RestrictionList()).Rows[0]["DataSourceName"]);
            Assert.Empty(Discover(RequestTypes.DISCOVER_DATASOURCES, new RestrictionList { DataSourceName = "Warehouse" }).Rows);
            Assert.Empty(Discover(RequestTypes.DISCOVER_DATASOURCES, new RestrictionList { AuthenticationMode = AuthenticationModeTypes.Authenticated }).Rows);

            RestrictionList restrictions = new RestrictionList { CatalogName = "Sho" };
            restrictions.PropertyName.Add("Format");
            restrictions.SchemaName.Add("MDSCHEMA_CUBES");
            restrictions.EnumName.Add("FormatType");
            Assert.Equal("Native", Discover(RequestTypes.DISCOVER_PROPERTIES, restrictions).Rows.Cast<DataRow>().Single()["Value"]);
            Assert.Equal("MDSCHEMA_CUBES", Discover(RequestTypes.DISCOVER_SCHEMA_ROWSETS, restrictions).Rows.Cast<DataRow>().Single()["SchemaName"]);
            Assert.Equal(new[] { "Tabular", "Multidimensional", "Native" }, Discover(RequestTypes.DISCOVER_ENUMERATORS, restrictions).Rows.Cast<DataRow>().Select(row => row["ElementName"]));
            Assert.Equal("Shop", Discover(RequestTypes.DBSCHEMA_CATALOGS, restrictions).Rows.Cast<DataRow>().Single()["CatalogName"]);
        }
    }
}
