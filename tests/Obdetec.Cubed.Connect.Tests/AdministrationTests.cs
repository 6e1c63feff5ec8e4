using System;
using System.Collections.Generic;
using System.Linq;
using Obdetec.Cubed.Structures;
using Xunit;

namespace Obdetec.Cubed.Connect.Tests
{
    public partial class ConnectTests
    {
        [Fact]
        public void VersionStringsComeFromTheServer()
        {
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                Assert.False(string.IsNullOrEmpty(connection.Administration.Version()));
                Assert.False(string.IsNullOrEmpty(connection.Administration.TrueVersion()));
            }
        }

        [Fact]
        public void SettingsAndRootUsersAreSavedOnTheServer()
        {
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                CubedAdministration administration = connection.Administration;
                ServerSettings settings = administration.Settings;
                settings.MaxMemory = 768;
                Assert.True(administration.SaveSettings(settings));
                Assert.Equal(768, connection.ReadSettings(connection.ConnectionString).MaxMemory);

                Assert.True(administration.AddRootUser("TESTDOMAIN\\alice"));
                Assert.Contains("TESTDOMAIN\\alice", connection.ReadSettings(connection.ConnectionString).RootUsers);
                Assert.True(administration.RemoveRootUser("TESTDOMAIN\\alice"));
                Assert.DoesNotContain("TESTDOMAIN\\alice", connection.ReadSettings(connection.ConnectionString).RootUsers);
            }
        }

        [Fact]
        public void CubesAreSavedReadAndRemoved()
        {
            Cube cube = new Cube("ConnectSaved" + Guid.NewGuid().ToString("N").Substring(0, 8));
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                connection.Administration.SetCube(cube);
                Assert.True(connection.Administration.SaveCube(cube.ID));
            }
            ServerFixture.Settle();
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                Assert.Contains(cube.ID, connection.Administration.CubeHeaders.Select(c => c.ID));
                Assert.Equal(cube.Name, connection.Administration.GetCube(cube.ID).Name);
                Assert.True(connection.Administration.RemoveCube(cube.ID));
                Assert.Throws<CubeConnectionException>(() => connection.Administration.GetCube(cube.ID));
            }
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                Assert.DoesNotContain(cube.ID, connection.Administration.CubeHeaders.Select(c => c.ID));
            }
        }

        [Fact]
        public void ConsolidationFillsTheCellsAndCanBeCancelled()
        {
            Cube cube = _server.Cube;
            Assert.Equal("Success", cube.ConsolidationResult);
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                Dimension region = cube.Dimensions.First();
                Guid north = region.Members.First(m => m.Name == "North").ID;
                Guid total = region.Members.First(m => m.Name == "Total Region").ID;
                Guid amount = cube.Measures.First().ID;
                Assert.Equal(15, connection.Administration.GetNode(cube.ID, amount, new List<Guid> { north }).Value);
                Assert.Equal(35, connection.Administration.GetNode(cube.ID, amount, new List<Guid> { total }).Value);

                connection.Administration.CancelConsolidation();
            }
        }

        [Fact]
        public void SearchesAndDashboardsAreStored()
        {
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                DesktopSearch search = new DesktopSearch();
                search.Name = "Connect search";
                search.Keywords.Add("connect" + search.ID.ToString("N"));
                Assert.True(connection.SaveSearch(search));
                Assert.Equal("Connect search", connection.ReadSearch(search.ID).Name);
                Assert.Contains(search.ID, connection.MatchSearches(new List<string>(search.Keywords)).Select(s => s.ID));
                Assert.True(connection.Administration.DeleteSearch(search.ID));

                DesktopDashboard dashboard = new DesktopDashboard();
                dashboard.Username = _server.User;
                Assert.True(connection.SaveDashboard(dashboard));
                Assert.Equal(dashboard.ID, connection.Administration.ReadDashboard(dashboard.ID).ID);
                Assert.True(connection.Administration.DeleteDashboard(dashboard.ID));
            }
        }
    }
}
