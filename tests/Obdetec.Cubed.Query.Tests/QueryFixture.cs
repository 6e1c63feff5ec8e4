using System;
using System.IO;
using System.Linq;
using Npgsql;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Engine;
using Obdetec.Cubed.Engine.Tests;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Engine.XMLA;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Utilities;
using Xunit;

namespace Obdetec.Cubed.Query.Tests
{
    /// <summary>
    /// The server's query side as the server sets it up: add-ins from AddIns/ beside this assembly,
    /// default settings in a file of its own, storage and the source rows in the PostgreSQL
    /// database cubed_mdx (role cubed, password cubed), and the cube Shop consolidated from them.
    /// </summary>
    public class QueryFixture
    {
        public const string Source = "Host=localhost;Database=cubed_mdx;Username=cubed;Password=cubed";

        /// <summary>
        /// Source rows (region, product, amount): North/Widgets 10 and 5, North/Gadgets 7,
        /// South/Widgets 20, South/Gadgets 3 and 4.
        /// </summary>
        public QueryFixture()
        {
            UseAddIns();
            SettingsManager.SettingsLocation = Path.Combine(Directory, "QueryTests.xml");
            File.Delete(SettingsManager.SettingsLocation);
            ServerSettings settings = SettingsManager.Settings;
            settings.StorageProvider = EngineFixture.Connector(EngineFixture.PostgreSQL, "cubed_mdx");
            settings.AddInsDirectory = AddInManager.AddInsDirectory;
            // The C# and Maximum function add-ins under the parser's function names SUM and DISTINCT,
            // as the designer's Function Evaluators screen sets them.
            settings.Functions.Add(new Function("SUM", new Guid("c6a8f028-c5d1-4d5a-8381-932c0786a9c2"), EncryptionManager.EncryptString("_value = Member(\"Region.North\") + Member(\"Region.South\") * 2;"), 1));
            settings.Functions.Add(new Function("DISTINCT", new Guid("eb4a4ac7-6b2c-42e0-bc6f-2a6ad50b4615"), string.Empty, 1));
            SettingsManager.Settings = settings;

            using (var connection = new NpgsqlConnection(Source))
            {
                connection.Open();
                foreach (string sql in new[]
                {
                    "DROP SCHEMA public CASCADE", "CREATE SCHEMA public",
                    "CREATE TABLE region (id INT PRIMARY KEY, name VARCHAR(50))",
                    "CREATE TABLE product (id INT PRIMARY KEY, name VARCHAR(50))",
                    "CREATE TABLE sales (id INT PRIMARY KEY, region_id INT, product_id INT, amount FLOAT)",
                    "INSERT INTO region VALUES (1, 'North'), (2, 'South')",
                    "INSERT INTO product VALUES (1, 'Widgets'), (2, 'Gadgets')",
                    "INSERT INTO sales VALUES (1, 1, 1, 10), (2, 1, 1, 5), (3, 1, 2, 7), (4, 2, 1, 20), (5, 2, 2, 3), (6, 2, 2, 4)"
                })
                {
                    using (var command = new NpgsqlCommand(sql, connection)) command.ExecuteNonQuery();
                }
            }
            StorageManager.Initialise();

            Cube shop = ShopCube();
            Assert.Null(EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(shop.ID, false)).Exception);
            // Leaf cells can be written back: their members and measures hold plain values.
            shop = CubeManager.ReadCube(shop.ID);
            foreach (Dimension dimension in shop.Dimensions)
                foreach (Member member in dimension.Members.Where(m => m.Children.Count == 0))
                    member.Consolidation = ConsolidationTypes.Constant;
            CubeManager.SaveCubeNow(shop);
        }

        public static string Directory
        {
            get { return Path.GetDirectoryName(typeof(QueryFixture).Assembly.Location); }
        }

        public static string User
        {
            get { return UserManager.CurrentUser.DomainUserName; }
        }

        public static void UseAddIns()
        {
            AddInManager.AddInsDirectory = Path.Combine(Directory, "AddIns") + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Dimensions Region and Product from the member tables under a total member each, and the
        /// measures Amount (sum) and Largest (maximum) of sales.amount; the current user may read
        /// the cube and write back to both dimensions.
        /// </summary>
        private static Cube ShopCube()
        {
            Cube cube = new Cube("Shop");
            Datasource source = cube.AddDataSource("Source", EngineFixture.Connector(EngineFixture.PostgreSQL, "cubed_mdx"));
            Measure amount = Measure(cube, source, "Amount", AggregationTypes.Sum);
            Measure largest = Measure(cube, source, "Largest", AggregationTypes.Maximum);
            cube.Roles.Add(UserRole());
            foreach (string name in new[] { "Region", "Product" })
            {
                Dimension dimension = cube.AddDimension(name, source);
                dimension.AddTotalMember = true;
                Obdetec.Cubed.Structures.MemberGenerator generator = new Obdetec.Cubed.Structures.MemberGenerator(name, dimension);
                generator.MemberTables.Add(new MemberTableDetails(name.ToLower(), "id", "name", string.Empty, new GenericKeyCollection<Guid, AttributeValueField>()));
                dimension.MemberGenerators.Add(generator);
                dimension.AddMeasureLink(amount, name.ToLower() + "_id", string.Empty, string.Empty, string.Empty);
                dimension.AddMeasureLink(largest, name.ToLower() + "_id", string.Empty, string.Empty, string.Empty);
                dimension.WritebackRoles.Add(UserRole());
                dimension.Roles.Add(UserRole());
            }
            CubeManager.SaveCubeNow(cube);
            return cube;
        }

        private static Measure Measure(Cube cube, Datasource source, string name, AggregationTypes aggregation)
        {
            Measure measure = cube.AddMeasure(name, source, DataTypes.Decimal);
            measure.TableName = "sales";
            measure.MeasureValueField = "amount";
            measure.Aggregation = aggregation;
            measure.Consolidation = ConsolidationTypes.Constant;
            return measure;
        }

        private static Role UserRole()
        {
            Role role = new Role("Shop users");
            role.Members.Add(User);
            return role;
        }

        /// <summary>
        /// Runs an MDX statement as the server's Execute does.
        /// </summary>
        public static object Execute(string mdx, FormatTypes format, ContentTypes content)
        {
            PropertyList properties = new PropertyList();
            properties.Format = format;
            properties.Content = content;
            return ExecutionManager.Execute(new Command { Statement = mdx }, properties, SettingsManager.Settings, User, CubeManager.ReadCubes(), true);
        }
    }

    [CollectionDefinition("Query")]
    public class QueryCollection : ICollectionFixture<QueryFixture>
    {
    }
}
