using System;
using System.Collections.Generic;
using System.Linq;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Structures;
using Xunit;

namespace Obdetec.Cubed.Tests
{
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerHost> { }

    /// <summary>The server's operations through its Soap endpoint, with storage in PostgreSQL.</summary>
    [Collection("server")]
    public class ServerTests
    {
        private readonly ServerHost _server;

        public ServerTests(ServerHost server)
        {
            _server = server;
        }

        internal static Cube NewCube()
        {
            var cube = new Cube("Test " + Guid.NewGuid().ToString("N"));
            var datasource = new Datasource("Sales", new DatabaseConnector(new Guid(ServerHost.PostgreSQLConnectorID), string.Empty, 1.0));
            cube.Datasources.Add(datasource);
            var measure = new Measure();
            measure.Name = "Amount";
            measure.Datasource = datasource.ID;
            measure.TableName = "sales";
            measure.MeasureValueField = "amount";
            cube.Measures.Add(measure);
            var dimension = new Dimension("Region", datasource);
            var total = new Member("All Regions", null, dimension);
            dimension.Members.Add(total);
            dimension.Members.Add(new Member("North", total, dimension));
            cube.Dimensions.Add(dimension);
            return cube;
        }

        [Fact]
        public void StartCreatesStorageAndListsEndpoints()
        {
            Assert.Contains("SOAP @ http://", _server.Output);
            Assert.NotNull(_server.Client.ReadCubeHeaders(_server.AdminConnectionString));
            Assert.Equal(Utilities.Information.Version, _server.Client.Version());
            Assert.Equal(Utilities.Information.ReleaseHeader, _server.Client.ReleaseHeader());
        }

        [Fact]
        public void IdentityIsAdminForARootUserAndRefusedForOthers()
        {
            User user = _server.Client.AuthenticatedUser();
            Assert.Equal(_server.UserName.ToUpper(), user.DomainUserName.ToUpper());
            Assert.True(_server.Client.CheckAuthenticatedUser(_server.AdminConnectionString).Admin);
            Assert.Null(_server.Client.CheckAuthenticatedUser(_server.AdminConnectionString.Replace("USER=", "USER=OTHER\\someone;X=")));
            Assert.Null(_server.Client.ReadSettings(_server.AdminConnectionString.Replace("USER=", "USER=OTHER\\someone;X=")));
        }

        [Fact]
        public void CubeDefinitionsAreSavedReadAndRemoved()
        {
            string admin = _server.AdminConnectionString;
            Cube cube = NewCube();
            Assert.Equal(cube.ID, _server.Client.SaveCube(admin, cube));
            System.Threading.Thread.Sleep(2000); // saved cubes are written on a thread of their own

            Cube read = _server.Client.ReadCube(admin, cube.ID);
            Assert.Equal(cube.Name, read.Name);
            Assert.Equal("Amount", read.Measures.Single().Name);
            Assert.Equal(new[] { "All Regions", "North" }, read.Dimensions.Single().Members.Select(m => m.Name).OrderBy(n => n));
            Assert.Contains(_server.Client.ReadCubeHeaders(admin), c => c.ID == cube.ID);
            Assert.Contains(_server.Client.ReadCubes(admin), c => c.ID == cube.ID);

            cube.Description = "Changed";
            Assert.True(_server.Client.SaveCubeDetails(cube, admin));
            Assert.Equal("Changed", _server.Client.ReadCubeDetails(cube.ID, admin).Description);

            Datasource datasource = cube.Datasources.Single();
            datasource.Name = "Orders";
            Assert.True(_server.Client.SaveDatasource(datasource, cube.ID, admin));
            Assert.Equal("Orders", _server.Client.ReadDatasource(datasource.ID, admin).Name);

            Measure measure = cube.Measures.Single();
            measure.MeasureValueField = "total";
            Assert.True(_server.Client.SaveMeasure(measure, cube.ID, admin));
            Assert.Equal("total", _server.Client.ReadMeasure(measure.ID, admin).MeasureValueField);

            Dimension dimension = cube.Dimensions.Single();
            dimension.Name = "Area";
            Assert.True(_server.Client.SaveDimensionDetails(dimension, cube.ID, admin));
            Assert.Equal("Area", _server.Client.ReadDimensionDetails(dimension.ID, admin).Name);
            Member north = dimension.Members.Single(m => m.Name == "North");
            north.Name = "Northern";
            Assert.True(_server.Client.SaveMember(north, admin));
            Assert.Contains(_server.Client.ReadDimension(dimension.ID, admin).Members, m => m.Name == "Northern");

            Assert.True(_server.Client.PublishCubes(admin, new List<Cube> { _server.Client.ReadCube(admin, cube.ID) }));
            System.Threading.Thread.Sleep(2000); // published cubes are written on a thread of their own
            Assert.True(_server.Client.RemoveCube(admin, cube.ID));
            Assert.DoesNotContain(_server.Client.ReadCubeHeaders(admin), c => c.ID == cube.ID);
        }

        [Fact]
        public void SettingsAndRootUsersArePersisted()
        {
            string admin = _server.AdminConnectionString;
            ServerSettings settings = _server.Client.ReadSettings(admin);
            settings.SMTPPort = 2525;
            Assert.True(_server.Client.WriteSettings(settings, admin));
            Assert.True(_server.Client.AddRootUser(admin, @"OTHER\auditor"));
            ServerSettings stored = SettingsManager.ReadSettings(_server.SettingsFile, new User());
            Assert.Equal(2525, stored.SMTPPort);
            Assert.Contains(@"OTHER\auditor", stored.RootUsers);

            Assert.True(_server.Client.RemoveRootUser(admin, @"OTHER\auditor"));
            Assert.DoesNotContain(@"OTHER\auditor", SettingsManager.ReadSettings(_server.SettingsFile, new User()).RootUsers);
        }

        [Fact]
        public void SettingsAreReadByRootUsersAndCellsWrittenByTheCubesRolesOnly()
        {
            Cube cube = NewCube();
            Assert.Equal(cube.ID, _server.Client.SaveCube(_server.AdminConnectionString, cube));
            System.Threading.Thread.Sleep(2000); // saved cubes are written on a thread of their own
            Node node = new Node { Measure = cube.Measures.Single(), Value = 5 };
            node.Members.Add(cube.Dimensions.Single().Members.Single(m => m.Name == "North"));
            ServerSettings settings = SettingsManager.ReadSettings(_server.SettingsFile, new User());
            settings.RootUsers.Remove(_server.UserName);
            SettingsManager.SaveSettings(settings, _server.SettingsFile);
            try
            {
                string user = _server.AdminConnectionString.Replace(";ADMIN=true", string.Empty);
                Assert.Null(_server.Client.ReadSettings(user));
                Assert.False(_server.Client.SetNode(user, cube, node));
            }
            finally
            {
                settings.RootUsers.Add(_server.UserName);
                SettingsManager.SaveSettings(settings, _server.SettingsFile);
            }
            Assert.True(_server.Client.SetNode(_server.AdminConnectionString, cube, node));
            Assert.True(_server.Client.RemoveCube(_server.AdminConnectionString, cube.ID));
        }

        [Fact]
        public void DesktopSearchesAndDashboardsAreStored()
        {
            string admin = _server.AdminConnectionString;
            string keyword = "kw" + Guid.NewGuid().ToString("N");
            var search = new DesktopSearch("Sales by region", new List<string> { keyword }, new GenericKeyCollection<Guid, DesktopSearchResult>(), Guid.Empty, Guid.NewGuid(), 1.0, "details", true, false);
            search.Description = "Monthly sales";
            Assert.True(_server.Client.SaveSearch(admin, search));
            Assert.Equal("Sales by region", _server.Client.ReadSearch(admin, search.ID).Name);
            Assert.Contains(_server.Client.MatchSearches(admin, new List<string> { keyword }), s => s.ID == search.ID);

            var dashboard = new DesktopDashboard(_server.UserName);
            Assert.True(_server.Client.SaveDashboard(admin, dashboard));
            Assert.Equal(_server.UserName, _server.Client.ReadDashboard(admin, dashboard.ID).Username);
            Assert.Equal(dashboard.ID, _server.Client.ReadUserDashboard(admin, _server.UserName).ID);

            Assert.True(_server.Client.DeleteDashboard(admin, dashboard.ID));
            Assert.True(_server.Client.DeleteSearch(admin, search.ID));
            Assert.DoesNotContain(_server.Client.MatchSearches(admin, new List<string> { keyword }), s => s.ID == search.ID);
        }

        [Fact]
        public void SavedCubesSurviveARestart()
        {
            Cube cube = NewCube();
            Assert.Equal(cube.ID, _server.Client.SaveCube(_server.AdminConnectionString, cube));
            using (var second = new ServerHost(10201, "cubed_test"))
            {
                Assert.Equal(cube.Name, second.Client.ReadCube(second.AdminConnectionString, cube.ID).Name);
                Assert.True(second.Client.RemoveCube(second.AdminConnectionString, cube.ID));
            }
        }
    }
}
