using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Obdetec.Cubed.Engine;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;

namespace Obdetec.Cubed.Tests
{
    /// <summary>
    /// Starts the server program (the build output of 015, with its AddIns) in console mode, with a
    /// Server.xml of its own: a Soap endpoint on 127.0.0.1 and storage in a local PostgreSQL database.
    /// </summary>
    public sealed class ServerHost : IDisposable
    {
        public static readonly string PostgreSQLConnectorID = "C89E3436-4F88-48cb-9376-330A632BED2C";
        private readonly Process _process;
        private readonly ChannelFactory<ICubedEngineService> _factory;

        public int Port { get; private set; }
        public string SettingsFile { get; private set; }
        public string UserName { get { return Environment.UserDomainName + @"\" + Environment.UserName; } }
        public string AdminConnectionString { get { return "SERVER=127.0.0.1;PORT=" + Port + ";PROTOCOL=Soap;USER=" + UserName + ";INTEGRATED SECURITY=true;ADMIN=true"; } }
        public ICubedEngineService Client { get; private set; }

        public ServerHost() : this(10200, "cubed_test") { }

        internal ServerHost(int port, string database)
        {
            Port = port;
            string directory = Path.Combine(Path.GetTempPath(), "cubed-" + port);
            Directory.CreateDirectory(directory);
            SettingsFile = Path.Combine(directory, "Server.xml");

            var settings = new ServerSettings();
            var endpoint = new ServiceEndPoint();
            endpoint.EndpointType = ServiceEndPointType.Soap;
            endpoint.Server = "127.0.0.1";
            endpoint.Port = port;
            settings.EndPoints.Add(endpoint);
            settings.RootUsers.Add(UserName);
            settings.StorageProvider = new DatabaseConnector(new Guid(PostgreSQLConnectorID),
                EncryptionManager.EncryptString(database + ";cubed;127.0.0.1;cubed"), 1.0);
            settings.AddInsDirectory = Path.Combine(ServerDirectory, "AddIns") + Path.DirectorySeparatorChar;
            settings.LogDirectory = directory;
            settings.LogLevel = LoggingLevels.High;
            settings.StructuresTableName = "Cubed_Structures";
            settings.DataTablePrefix = "Cubed_Data";
            SettingsManager.SaveSettings(settings, SettingsFile);

            // Console mode waits for Escape with Console.ReadKey, so it gets a terminal from script.
            var info = new ProcessStartInfo("script", "-qfec \"xvfb-run -a -n " + port + " mono CubedService.exe /settingslocation=" + SettingsFile + " /console\" /dev/null")
            {
                WorkingDirectory = ServerDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            _process = Process.Start(info);
            _process.OutputDataReceived += (sender, e) => { if (e.Data != null) Output += e.Data + Environment.NewLine; };
            _process.BeginOutputReadLine();

            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            _factory = new ChannelFactory<ICubedEngineService>(binding, "http://127.0.0.1:" + port + "/CubedEngineService");
            Client = _factory.CreateChannel();
            for (int i = 0; ; i++)
            {
                try
                {
                    Client.Version();
                    break;
                }
                catch (Exception)
                {
                    if (i > 120) throw new TimeoutException("The server did not answer: " + Output);
                    Client = _factory.CreateChannel();
                    Thread.Sleep(500);
                }
            }
        }

        public string Output { get; private set; }

        /// <summary>The server program's build output beside this test build (bin/CONFIG/net48).</summary>
        public static string ServerDirectory
        {
            get
            {
                string tests = Path.GetDirectoryName(typeof(ServerHost).Assembly.Location);
                string configuration = new DirectoryInfo(tests).Parent.Name;
                string root = tests;
                while (!File.Exists(Path.Combine(root, "Backend.sln"))) root = Path.GetDirectoryName(root);
                return Path.Combine(root, "Obdetec.Cubed.Service", "bin", configuration, "net48");
            }
        }

        public void Dispose()
        {
            _factory.Abort();
            _process.StandardInput.Write('\x1b');
            _process.StandardInput.Flush();
            if (!_process.WaitForExit(20000)) _process.Kill();
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(SettingsFile), "console.log"), Output);
        }
    }
}
