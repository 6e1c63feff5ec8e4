using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Obdetec.Cubed.Structures;
using Xunit;

namespace Obdetec.Cubed.Connect.Tests
{
    /// <summary>
    /// The library's jobs against the fixture's server: connections here, then administration,
    /// commands and transactions in the other parts of this class.
    /// </summary>
    public partial class ConnectTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture _server;

        public ConnectTests(ServerFixture server)
        {
            _server = server;
        }

        CubedConnection Open(string extra)
        {
            CubedConnection connection = new CubedConnection(_server.ConnectionString(extra));
            connection.Open();
            return connection;
        }

        [Fact]
        public void AdminConnectionOpensAndCloses()
        {
            CubedConnection connection = Open("ADMIN=true");
            Assert.Equal(ConnectionState.Open, connection.State);
            Assert.Contains(_server.User, connection.Administration.Settings.RootUsers);

            connection.Close();
            Assert.Equal(ConnectionState.Closed, connection.State);
            Assert.Null(connection.Administration);
        }

        [Fact]
        public void ExampleListsTheCubesAndQueriesOne()
        {
            // A process of its own, as the example is run. Soap: Mono's NetTcp listener can miss a
            // connection that arrives as the previous session closes (see README).
            string soap = _server.ConnectionString(string.Empty);
            string example = Path.Combine(Path.GetDirectoryName(typeof(ConnectTests).Assembly.Location), "Obdetec.Cubed.Connect.Example.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + example + "\" \"" + soap + "\" " + _server.Cube.Name)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Contains("  " + _server.Cube.Name + " " + _server.Cube.ID, output);
                Assert.EndsWith("  35", output.TrimEnd());
            }
        }

        [Fact]
        public void AnotherUserIsRefused()
        {
            CubedConnection connection = new CubedConnection(_server.ConnectionString("ADMIN=true").Replace(_server.User, "nodomain\\nobody"));
            Assert.Throws<CubeConnectionException>(() => connection.Open());
            Assert.Equal(ConnectionState.Closed, connection.State);
        }

        [Fact]
        public void CubeConnectionOpensOnItsCubeAndChangesToAnother()
        {
            string other = _server.EmptyCube.Name;
            using (CubedConnection connection = Open("CUBE=" + _server.Cube.Name.ToLower()))
            {
                Assert.Equal(_server.Cube.Name, connection.Database);
                Assert.Equal(_server.Cube.ID, connection.Cube.ID);

                connection.ChangeDatabase(other);
                Assert.Equal(ConnectionState.Open, connection.State);
                Assert.Equal(other, connection.Database);

                Assert.Throws<CubeConnectionException>(() => connection.ChangeDatabase("NoSuchCube"));
                Assert.Equal(ConnectionState.Closed, connection.State);
            }
        }

        [Fact]
        public void AnIdleConnectionElapses()
        {
            using (CubedConnection connection = Open("CUBE=" + _server.Cube.Name + ";TIMEOUT=1"))
            {
                System.Threading.Thread.Sleep(2100);
                CubeConnectionException ex = Assert.Throws<CubeConnectionException>(() => connection.BeginTransaction());
                Assert.Contains("elapsed", ex.Message);
            }
        }

        [Fact]
        public void MissingCubeIsRefused()
        {
            CubedConnection connection = new CubedConnection(_server.ConnectionString("CUBE=NoSuchCube"));
            CubeConnectionException ex = Assert.Throws<CubeConnectionException>(() => connection.Open());
            Assert.Contains("could not be found", ex.Message);
        }

        [Fact]
        public void TransactionsCommitAndRollBack()
        {
            Cube cube = _server.Cube;
            using (CubedConnection connection = Open("CUBE=" + cube.Name))
            {
                CubedTransaction transaction = (CubedTransaction)connection.BeginTransaction();
                Assert.Throws<CubeConnectionException>(() => connection.BeginTransaction());
                Node node = connection.GetNode(connection.ConnectionString, cube.ID, cube.Measures.First().ID, new List<Guid>(cube.Dimensions.First().Members.Where(m => m.Name == "North").Select(m => m.ID)));
                node.Value = 99;
                Assert.True(connection.SetNode(connection.ConnectionString, connection.Cube, node));
                transaction.Rollback();
                transaction.Commit();

                // The committed transaction no longer blocks a new one, and Close commits that.
                connection.BeginTransaction();
            }
        }

        [Fact]
        public void AdminConnectionsHaveNoTransactions()
        {
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                Assert.Throws<CubeConnectionException>(() => connection.BeginTransaction());
            }
        }
    }
}
