using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using MySql.Data.MySqlClient;
using Npgsql;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Engine;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obdetec.Cubed.Engine.Tests
{
    /// <summary>
    /// The engine as the server sets it up: add-ins from AddIns/ beside this assembly, settings in a
    /// file of its own, storage in the PostgreSQL database cubed_engine, and the same source rows in
    /// the databases cubed_source of PostgreSQL and of MariaDB (role and user cubed, password cubed).
    /// </summary>
    public class EngineFixture
    {
        public static readonly Guid PostgreSQL = new Guid("C89E3436-4F88-48cb-9376-330A632BED2C");
        public static readonly Guid MySQL = new Guid("85ae9ba4-27ff-4782-bcbd-4ba79cc2fad2");

        /// <summary>
        /// sales rows: region, product, amount. By hand: North/Widgets 10 and 5 (sum 15, largest
        /// 10, product 50), North/Gadgets 7, South/Widgets 20, South/Gadgets 3 and 4 (sum 7);
        /// Total Region/Widgets 35, North over Total Product 22.
        /// </summary>
        public static readonly object[][] Sales =
        {
            new object[] { 1, 1, 1, 10.0 }, new object[] { 2, 1, 1, 5.0 }, new object[] { 3, 1, 2, 7.0 },
            new object[] { 4, 2, 1, 20.0 }, new object[] { 5, 2, 2, 3.0 }, new object[] { 6, 2, 2, 4.0 },
        };

        public EngineFixture()
        {
            string directory = Path.GetDirectoryName(typeof(EngineFixture).Assembly.Location);
            AddInManager.AddInsDirectory = Path.Combine(directory, "AddIns") + Path.DirectorySeparatorChar;
            SettingsManager.SettingsLocation = Path.Combine(directory, "EngineTests.xml");
            File.Delete(SettingsManager.SettingsLocation);
            ServerSettings settings = SettingsManager.Settings;
            settings.StorageProvider = Connector(PostgreSQL, "cubed_engine");
            settings.AddInsDirectory = AddInManager.AddInsDirectory;
            SettingsManager.Settings = settings;

            string rows = "INSERT INTO sales VALUES (@id, @region, @product, @amount, @changed)";
            using (var connection = new NpgsqlConnection("Host=localhost;Database=cubed_source;Username=cubed;Password=cubed"))
            {
                connection.Open();
                LaySource(connection, rows, "TIMESTAMP");
            }
            using (var connection = new MySqlConnection("Server=localhost;Database=cubed_source;Uid=cubed;Pwd=cubed"))
            {
                connection.Open();
                LaySource(connection, rows, "DATETIME");
            }
            StorageManager.Initialise();
        }

        private static void LaySource(IDbConnection connection, string rows, string timestamp)
        {
            Execute(connection, "DROP TABLE IF EXISTS sales");
            Execute(connection, "DROP TABLE IF EXISTS region");
            Execute(connection, "DROP TABLE IF EXISTS product");
            Execute(connection, "CREATE TABLE region (id INT PRIMARY KEY, name VARCHAR(50))");
            Execute(connection, "CREATE TABLE product (id INT PRIMARY KEY, name VARCHAR(50))");
            Execute(connection, "CREATE TABLE sales (id INT PRIMARY KEY, region_id INT, product_id INT, amount FLOAT, changed " + timestamp + ")");
            Execute(connection, "INSERT INTO region VALUES (1, 'North'), (2, 'South')");
            Execute(connection, "INSERT INTO product VALUES (1, 'Widgets'), (2, 'Gadgets')");
            foreach (object[] row in Sales)
            {
                AddSale(connection, rows, row, DateTime.Now.AddDays(-1));
            }
        }

        public static void AddSale(IDbConnection connection, string rows, object[] row, DateTime changed)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = rows;
                string[] names = { "id", "region", "product", "amount", "changed" };
                object[] values = { row[0], row[1], row[2], row[3], changed };
                for (int i = 0; i < names.Length; i++)
                {
                    IDbDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + names[i];
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        private static void Execute(IDbConnection connection, string sql)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        public static DatabaseConnector Connector(Guid connector, string database)
        {
            // Database;Password;Server;UserID, stored encrypted as every add-in configuration is.
            return new DatabaseConnector(connector, EncryptionManager.EncryptString(database + ";cubed;localhost;cubed"), 1);
        }

        /// <summary>
        /// A cube over the source tables: dimensions Region and Product from the member tables, each
        /// with a total member, and the measures Amount (sum), Largest (maximum) and Multiplied
        /// (product) of sales.amount.
        /// </summary>
        public static Cube SalesCube(string name, Guid connector)
        {
            Cube cube = new Cube(name);
            Datasource source = cube.AddDataSource("Source", Connector(connector, "cubed_source"));
            Measure amount = Measure(cube, source, "Amount", AggregationTypes.Sum);
            Measure largest = Measure(cube, source, "Largest", AggregationTypes.Maximum);
            Measure multiplied = Measure(cube, source, "Multiplied", AggregationTypes.Product);
            foreach (string dimensionname in new[] { "Region", "Product" })
            {
                Dimension dimension = cube.AddDimension(dimensionname, source);
                dimension.AddTotalMember = true;
                Obdetec.Cubed.Structures.MemberGenerator generator = new Obdetec.Cubed.Structures.MemberGenerator(dimensionname, dimension);
                generator.MemberTables.Add(new MemberTableDetails(dimensionname.ToLower(), "id", "name", string.Empty, new GenericKeyCollection<Guid, AttributeValueField>()));
                dimension.MemberGenerators.Add(generator);
                foreach (Measure measure in new[] { amount, largest, multiplied })
                {
                    dimension.AddMeasureLink(measure, dimensionname.ToLower() + "_id", string.Empty, string.Empty, string.Empty);
                }
            }
            CubeManager.SaveCubeNow(cube);
            return cube;
        }

        private static Measure Measure(Cube cube, Datasource source, string name, AggregationTypes aggregation)
        {
            Measure measure = cube.AddMeasure(name, source, DataTypes.Decimal);
            measure.TableName = "sales";
            measure.MeasureValueField = "amount";
            measure.PointConsolidationField = "changed";
            measure.Aggregation = aggregation;
            return measure;
        }

        public static Member Member(Cube cube, string dimension, string name)
        {
            return cube.Dimensions.First(d => d.Name == dimension).Members.First(m => m.Name == name);
        }

        public static Guid MeasureID(Cube cube, string name)
        {
            return cube.Measures.First(m => m.Name == name).ID;
        }

        /// <summary>
        /// Starts a consolidation the way the server does and waits for its completion event.
        /// </summary>
        public static ConsolidationCompletedEventArgs Consolidate(Action start)
        {
            return Consolidate(start, 1)[0];
        }

        /// <summary>
        /// Waits for the completion events of as many cubes as the start consolidates, each on a
        /// thread of its own.
        /// </summary>
        public static List<ConsolidationCompletedEventArgs> Consolidate(Action start, int cubes)
        {
            List<ConsolidationCompletedEventArgs> results = new List<ConsolidationCompletedEventArgs>();
            ManualResetEvent done = new ManualResetEvent(false);
            ConsolidationCompleted handler = delegate (ConsolidationCompletedEventArgs args)
            {
                lock (results)
                {
                    if (args.FinalCube && results.Count < cubes)
                    {
                        results.Add(args);
                        if (results.Count == cubes)
                        {
                            done.Set();
                        }
                    }
                }
            };
            ConsolidationManager.OnConsolidationCompleted += handler;
            try
            {
                start();
                Assert.True(done.WaitOne(TimeSpan.FromMinutes(3)), "the consolidation did not complete");
            }
            finally
            {
                ConsolidationManager.OnConsolidationCompleted -= handler;
            }
            return results;
        }
    }

    [CollectionDefinition("Engine")]
    public class EngineCollection : ICollectionFixture<EngineFixture>
    {
    }
}
