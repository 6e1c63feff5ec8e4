using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;

namespace Obdetec.Cubed.Connect.Tests
{
    /// <summary>
    /// Starts the server program from the test output directory with settings of its own in a
    /// temp directory: the program's defaults, then a Soap and a NetTcp endpoint on free loopback
    /// ports, the add-ins in AddIns/ beside this assembly and PostgreSQL storage in cubed_test
    /// (role cubed, password cubed, on 127.0.0.1). /console waits on Console.ReadKey, so the
    /// server runs under script(1), which gives it a terminal; Escape written there stops it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public const string Storage = "Host=127.0.0.1;Database=cubed_test;Username=cubed;Password=cubed";
        static readonly Guid PostgreSQLConnector = new Guid("C89E3436-4F88-48cb-9376-330A632BED2C");

        readonly string _suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string _directory;
        readonly StringBuilder _output = new StringBuilder();
        readonly Process _server;
        readonly Lazy<Cube> _cube;
        readonly Lazy<Cube> _emptycube;

        public int Port { get; private set; }
        public int TcpPort { get; private set; }
        public string User { get; private set; }

        public ServerFixture()
        {
            string bin = Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location);
            _directory = Path.Combine(Path.GetTempPath(), "cubedconnect-" + _suffix);
            Directory.CreateDirectory(_directory);
            Port = FreePort();
            TcpPort = FreePort();
            User = Environment.UserDomainName + "\\" + Environment.UserName;
            _cube = new Lazy<Cube>(MakeCube);
            _emptycube = new Lazy<Cube>(() => Save(new Cube("ConnectEmpty" + _suffix), false));

            string file = Path.Combine(_directory, "Server.xml");
            AddInManager.AddInsDirectory = Path.Combine(bin, "AddIns") + Path.DirectorySeparatorChar;
            ServerSettings settings = SettingsManager.ReadSettings(file, new User(Environment.UserDomainName, Environment.UserName, Environment.UserName, string.Empty, string.Empty));
            settings.AddInsDirectory = AddInManager.AddInsDirectory;
            settings.EndPoints[0].EndpointType = ServiceEndPointType.Soap;
            settings.EndPoints[0].Server = "127.0.0.1";
            settings.EndPoints[0].Port = Port;
            settings.EndPoints.Add(new ServiceEndPoint());
            settings.EndPoints[1].Server = "127.0.0.1";
            settings.EndPoints[1].Port = TcpPort;
            settings.StorageProvider = Connector();
            SettingsManager.SaveSettings(settings, file);

            string command = "mono '" + Path.Combine(bin, "CubedService.exe") + "' /settingslocation=" + file + " /console";
            ProcessStartInfo info = new ProcessStartInfo("script", "-qfc \"" + command + "\" /dev/null")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = _directory
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            _server = Process.Start(info);
            _server.OutputDataReceived += (sender, e) => { lock (_output) _output.AppendLine(e.Data); };
            _server.BeginOutputReadLine();

            // The host opens after the add-ins and storage are loaded; wait until it answers.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    new CubedConnection(ConnectionString(string.Empty)).Version();
                    break;
                }
                catch (Exception) when (attempt < 60 && !_server.HasExited)
                {
                    Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("The server did not start: " + Output, ex);
                }
            }
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static DatabaseConnector Connector()
        {
            // Database;Password;Server;UserID, stored encrypted as every add-in configuration is.
            return new DatabaseConnector(PostgreSQLConnector, EncryptionManager.EncryptString("cubed_test;cubed;127.0.0.1;cubed"), 1.0);
        }

        public string Output
        {
            get { lock (_output) return _output.ToString(); }
        }

        public string RegionTable { get { return "connect_" + _suffix + "_region"; } }

        /// <summary>
        /// A connection string for this server and the current user; extra names the cube or
        /// admin mode.
        /// </summary>
        public string ConnectionString(string extra)
        {
            return "SERVER=127.0.0.1;PORT=" + Port + ";PROTOCOL=Soap;USER=" + User + ";INTEGRATED SECURITY=true;" + extra;
        }

        /// <summary>
        /// A cube saved and consolidated through the library: dimension Region (North, South and
        /// Total Region) and measure Amount, the sum of sales amount (North 10 + 5, South 20), with
        /// the current user in its role and allowed to write back to Region.
        /// </summary>
        public Cube Cube
        {
            get { return _cube.Value; }
        }

        /// <summary>
        /// A second cube, saved but never consolidated.
        /// </summary>
        public Cube EmptyCube
        {
            get { return _emptycube.Value; }
        }

        Cube MakeCube()
        {
            string sales = "connect_" + _suffix + "_sales";
            Execute("CREATE TABLE " + RegionTable + " (id INT PRIMARY KEY, name VARCHAR(50))",
                    "INSERT INTO " + RegionTable + " VALUES (1, 'North'), (2, 'South')",
                    "CREATE TABLE " + sales + " (id INT PRIMARY KEY, region_id INT, amount FLOAT, changed TIMESTAMP)",
                    "INSERT INTO " + sales + " VALUES (1, 1, 10, now()), (2, 1, 5, now()), (3, 2, 20, now())");

            Cube cube = new Cube("Connect" + _suffix);
            Datasource source = cube.AddDataSource("Source", Connector());
            Measure amount = cube.AddMeasure("Amount", source, DataTypes.Decimal);
            amount.TableName = sales;
            amount.MeasureValueField = "amount";
            amount.PointConsolidationField = "changed";
            amount.Aggregation = AggregationTypes.Sum;
            amount.Consolidation = ConsolidationTypes.Constant;
            Dimension region = cube.AddDimension("Region", source);
            region.AddTotalMember = true;
            Obdetec.Cubed.Structures.MemberGenerator generator = new Obdetec.Cubed.Structures.MemberGenerator("Region", region);
            generator.MemberTables.Add(new MemberTableDetails(RegionTable, "id", "name", string.Empty, new GenericKeyCollection<Guid, AttributeValueField>()));
            region.MemberGenerators.Add(generator);
            region.AddMeasureLink(amount, "region_id", string.Empty, string.Empty, string.Empty);
            Role role = cube.AddRole("Readers");
            role.Enabled = true;
            role.Members.Add(User);
            Role writers = new Role("Writers");
            writers.Enabled = true;
            writers.Members.Add(User);
            region.WritebackRoles.Add(writers);
            Cube consolidated = Save(cube, true);
            // Leaf cells can be written back: their members hold plain values.
            foreach (Member member in consolidated.Dimensions.SelectMany(d => d.Members).Where(m => m.Children.Count == 0))
                member.Consolidation = ConsolidationTypes.Constant;
            return Save(consolidated, false);
        }

        Cube Save(Cube cube, bool consolidate)
        {
            using (CubedConnection connection = new CubedConnection(ConnectionString("ADMIN=true")))
            {
                connection.Open();
                CubedAdministration administration = connection.Administration;
                administration.SetCube(cube);
                administration.SaveCube(cube.ID);
                Settle();
                if (!consolidate)
                    return cube;
                administration.Consolidate(cube, false);
                for (int attempt = 0; attempt < 120; attempt++)
                {
                    Thread.Sleep(500);
                    Cube consolidated = administration.GetRefreshedCube(cube.ID);
                    if (consolidated.ConsolidationResult != string.Empty)
                    {
                        Settle();
                        return consolidated;
                    }
                }
                throw new TimeoutException("The consolidation did not finish: " + Output);
            }
        }

        /// <summary>
        /// The server writes saved cubes to storage on a background thread, over the same
        /// connector instance its requests use; the next request waits for that write.
        /// </summary>
        public static void Settle()
        {
            Thread.Sleep(2000);
        }

        void Execute(params string[] statements)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(Storage))
            {
                connection.Open();
                foreach (string statement in statements)
                    using (NpgsqlCommand command = new NpgsqlCommand(statement, connection))
                        command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            try
            {
                if (_cube.IsValueCreated || _emptycube.IsValueCreated)
                {
                    using (CubedConnection connection = new CubedConnection(ConnectionString("ADMIN=true")))
                    {
                        connection.Open();
                        foreach (Lazy<Cube> cube in new[] { _cube, _emptycube })
                            if (cube.IsValueCreated)
                                connection.Administration.RemoveCube(cube.Value.ID);
                    }
                }
            }
            finally
            {
                if (!_server.HasExited)
                {
                    _server.StandardInput.Write('\u001b');
                    _server.StandardInput.Flush();
                    if (!_server.WaitForExit(20000))
                        _server.Kill();
                }
                Execute("DROP TABLE IF EXISTS " + RegionTable, "DROP TABLE IF EXISTS connect_" + _suffix + "_sales");
                Directory.Delete(_directory, true);
            }
        }
    }
}
