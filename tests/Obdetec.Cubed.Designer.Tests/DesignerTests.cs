using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Designer;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Tests;
using Xunit;

namespace Obdetec.Cubed.Designer.Tests
{
    /// <summary>
    /// Starts one server for the designer tests (the designer loads the server's add-ins) and lays
    /// the source rows of the test cubes in cubed_test: North sells 10 and 5, South 20.
    /// </summary>
    public class DesignerServer : IDisposable
    {
        public ServerHost Host { get; private set; }

        public DesignerServer()
        {
            Host = new ServerHost(10230, "cubed_test");
            AddInManager.AddInsDirectory = System.IO.Path.Combine(ServerHost.ServerDirectory, "AddIns") + System.IO.Path.DirectorySeparatorChar;
            using (var connection = new Npgsql.NpgsqlConnection("Host=127.0.0.1;Database=cubed_test;Username=cubed;Password=cubed"))
            {
                connection.Open();
                foreach (string sql in new[]
                {
                    "DROP TABLE IF EXISTS designer_region, designer_sales",
                    "CREATE TABLE designer_region (id INT PRIMARY KEY, name VARCHAR(50))",
                    "CREATE TABLE designer_sales (id INT PRIMARY KEY, region_id INT, amount FLOAT)",
                    "INSERT INTO designer_region VALUES (1, 'North'), (2, 'South')",
                    "INSERT INTO designer_sales VALUES (1, 1, 10), (2, 1, 5), (3, 2, 20)"
                })
                {
                    using (var command = new Npgsql.NpgsqlCommand(sql, connection)) command.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    /// <summary>
    /// Each job is run from the designer's main window as a user runs it: its ribbon and tool strip
    /// handlers are called in turn, the screen they open is filled in, and Save is pressed; the
    /// result is read back from the server. Message boxes are closed and their titles kept.
    /// </summary>
    public class DesignerTests : IClassFixture<DesignerServer>
    {
        private readonly DesignerServer _server;
        private readonly string _suffix = Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly System.Collections.Generic.List<string> _dialogs = new System.Collections.Generic.List<string>();

        public DesignerTests(DesignerServer server)
        {
            _server = server;
            // As Program.Main: the UI thread gets no synchronization context for the server calls to wait on.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            // A message box would wait for a click: each one is noted (title) and closed.
            Timer closer = new Timer { Interval = 300 };
            closer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    _dialogs.Add(form.Text);
                    form.Close();
                }
            };
            closer.Start();
        }

        private static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(o);
            }
            return o.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Types a value into the first row's cell of a grid, with the grid's begin and end edit handlers around it.</summary>
        private static void Edit(object owner, string grid, string column, object value)
        {
            DataGridView view = (DataGridView)Get(owner, grid);
            int index = view.Columns[column].Index;
            owner.GetType().GetMethod(grid + "_CellBeginEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { view, new DataGridViewCellCancelEventArgs(index, 0) });
            view.Rows[0].Cells[column].Value = value;
            owner.GetType().GetMethod(grid + "_CellEndEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { view, new DataGridViewCellEventArgs(index, 0) });
        }

        private static void Select(CubedDesigner designer, string list, string text)
        {
            foreach (ListViewItem item in ((ListView)Get(designer, list)).Items)
                item.Selected = item.Text == text;
        }

        private static CubedConnection Connection(CubedDesigner designer)
        {
            return (CubedConnection)Get(designer, "_connection");
        }

        /// <summary>Opens the main window (its Load reconnects the saved servers) and connects to the test server.</summary>
        private CubedDesigner Open()
        {
            CubedDesigner designer = new CubedDesigner();
            designer.Show();
            Application.DoEvents();
            if (((ListView)Get(designer, "ServerList")).Items.Count == 0)
            {
                Click(designer, "AddNewServerButton_Click");
                AddNewServer server = (AddNewServer)Get(designer, "newservercontrol");
                server.Server = "127.0.0.1";
                server.PortNumber = _server.Host.Port;
                server.ProtocolType = ServiceEndPointType.Soap;
                Click(designer, "SaveButton_Click");
            }
            Select(designer, "ServerList", "127.0.0.1");
            return designer;
        }

        /// <summary>
        /// A cube over the source rows, saved on the server and selected in the cube list: the
        /// measure Amount (sum of designer_sales.amount) and the dimension Region, whose members
        /// come from designer_region.
        /// </summary>
        private Cube OpenCube(CubedDesigner designer)
        {
            Cube cube = new Cube("DesignerCube" + _suffix);
            cube.Description = "A cube of the designer tests";
            Datasource source = cube.AddDataSource("Source", new DatabaseConnector(new Guid(ServerHost.PostgreSQLConnectorID),
                Obdetec.Cubed.Utilities.EncryptionManager.EncryptString("cubed_test;cubed;127.0.0.1;cubed"), 1.0));
            Measure amount = cube.AddMeasure("Amount", source, DataTypes.Decimal);
            amount.TableName = "designer_sales";
            amount.MeasureValueField = "amount";
            amount.Aggregation = AggregationTypes.Sum;
            Dimension region = cube.AddDimension("Region", source);
            Obdetec.Cubed.Structures.MemberGenerator generator = new Obdetec.Cubed.Structures.MemberGenerator("Region", region);
            generator.MemberTables.Add(new MemberTableDetails("designer_region", "id", "name", string.Empty, new GenericKeyCollection<Guid, AttributeValueField>()));
            region.MemberGenerators.Add(generator);
            region.AddMeasureLink(amount, "region_id", string.Empty, string.Empty, string.Empty);
            CubedAdministration administration = Connection(designer).Administration;
            administration.SetCube(cube);
            administration.SaveCube(cube.ID);
            ((Ascend.Windows.Forms.NavigationPane)Get(designer, "NavigationPanel")).SelectNavigationPage(1);
            Select(designer, "CubesList", cube.Name);
            return cube;
        }

        [Fact]
        public void ServersAreConnectedGivenRootUsersAndReconnectedOnTheNextStart()
        {
            DesignerSettingsManager.Settings = new DesignerSettings();
            string user = "designer\\user" + _suffix;
            using (CubedDesigner designer = Open())
            {
                Assert.Single(DesignerSettingsManager.Settings.ConnectedServers);

                Click(designer, "RootUsersButton_Click");
                ManageRootUsers rootusers = (ManageRootUsers)Get(designer, "rootusers");
                ((TextBox)Get(rootusers, "NewUser")).Text = user;
                Click(designer, "AddButton_Click");
                Click(designer, "SaveButton_Click");
                Assert.Contains(user, Connection(designer).Administration.Settings.RootUsers);

                Click(designer, "RootUsersButton_Click");
                rootusers = (ManageRootUsers)Get(designer, "rootusers");
                rootusers.CurrentRootUsers.SelectedItem = user;
                Assert.True(((ToolStripItem)Get(designer, "RemoveButton")).Available);
                Click(designer, "RemoveButton_Click");
                Click(designer, "SaveButton_Click");
                Assert.DoesNotContain(user, Connection(designer).Administration.Settings.RootUsers);

                // The cube page fetches the cubes and moves the ribbon along; the servers page moves it back.
                Elegant.Ui.Ribbon ribbon = (Elegant.Ui.Ribbon)Get(designer, "CubedRibbon");
                Ascend.Windows.Forms.NavigationPane navigation = (Ascend.Windows.Forms.NavigationPane)Get(designer, "NavigationPanel");
                navigation.SelectNavigationPage(1);
                Assert.Same(Get(designer, "CubesTabPage"), ribbon.CurrentTabPage);
                navigation.SelectNavigationPage(0);
                Assert.Same(Get(designer, "ServerTabPage"), ribbon.CurrentTabPage);
                Assert.Empty(_dialogs);
                Click(designer, "RibbonExitButton_Click");
            }
            // The next start reads Designer.xml again.
            DesignerSettingsManager.ReadSettings(Obdetec.Cubed.Utilities.Information.MyDirectory + "Designer.xml");
            using (CubedDesigner designer = new CubedDesigner())
            {
                designer.Show();
                Application.DoEvents();
                Assert.Equal(new[] { "127.0.0.1" }, ((ListView)Get(designer, "ServerList")).Items.Cast<ListViewItem>().Select(i => i.Text));
                designer.Close();
            }
        }

        [Fact]
        public void CubesAreAddedGivenSettingsDatasourcesAndMeasures()
        {
            using (CubedDesigner designer = Open())
            {
                ((Ascend.Windows.Forms.NavigationPane)Get(designer, "NavigationPanel")).SelectNavigationPage(1);
                Click(designer, "NewCubeButton_Click");
                AddNewCube newcube = (AddNewCube)Get(designer, "addnewcube");
                newcube.NewCubeName = "NewCube" + _suffix;
                Click(designer, "SaveButton_Click");
                Cube header = Connection(designer).Administration.CubeHeaders.Single(c => c.Name == "NewCube" + _suffix);

                Select(designer, "CubesList", header.Name);
                Click(designer, "CubeSettings_Click");
                ((ManageCubeSettings)Get(designer, "managecubesettings")).NewCubeDescription = "Changed in the designer";
                Click(designer, "SaveButton_Click");

                Select(designer, "CubesList", header.Name);
                Click(designer, "DatasourcesButton_Click");
                CubeDatasourceSettings datasources = (CubeDatasourceSettings)Get(designer, "cubedatasourcesettings");
                ((ComboBox)Get(datasources, "NewDatasourceProvider")).SelectedValue = ServerHost.PostgreSQLConnectorID.ToLower();
                Click(designer, "AddButton_Click");
                Click(datasources, "SaveButton_Click");
                Click(designer, "SaveButton_Click");

                Select(designer, "CubesList", header.Name);
                Click(designer, "MeasuresButton_Click");
                Click(designer, "AddButton_Click");
                Click(designer, "SaveButton_Click");

                Cube cube = Connection(designer).Administration.GetCube(header.ID);
                Assert.Equal("Changed in the designer", cube.Description);
                Assert.Equal(new Guid(ServerHost.PostgreSQLConnectorID), cube.Datasources.Cast<Datasource>().Single().Provider.ConnectorID);
                Assert.Single(cube.Measures);
                Assert.Empty(_dialogs);
                designer.Close();
            }
        }

        [Fact]
        public void DimensionsAreAddedGivenAttributes()
        {
            using (CubedDesigner designer = Open())
            {
                Cube cube = OpenCube(designer);
                ((Ascend.Windows.Forms.NavigationPane)Get(designer, "NavigationPanel")).SelectNavigationPage(2);
                Click(designer, "AddDimensionButton_Click");
                AddNewDimension newdimension = (AddNewDimension)Get(designer, "addnewdimension");
                ((TextBox)Get(newdimension, "DimensionName")).Text = "Product";
                ((Control)Get(newdimension, "DimensionDescription")).Text = "Products sold";
                Click(designer, "SaveButton_Click");

                Select(designer, "DimensionsList", "Product");
                Click(designer, "AttributesButton_Click");
                Click(designer, "AddButton_Click");
                Click(designer, "SaveButton_Click");

                Dimension product = Connection(designer).Administration.GetCube(cube.ID).Dimensions.Cast<Dimension>().Single(d => d.Name == "Product");
                Assert.Single(product.Attributes);

                // The measure link lists the measure table's columns, read through the source's connector.
                Select(designer, "DimensionsList", "Region");
                Click(designer, "MeasureLinksButton_Click");
                ComboBox column = (ComboBox)Get(Get(designer, "dimensionmeasurelinks"), "MeasureTableMeasureIDColumn");
                Assert.Equal(new[] { "amount", "id", "region_id" }, column.Items.Cast<string>());
                Assert.Equal("region_id", column.Text);
                Assert.Empty(_dialogs);
                designer.Close();
            }
        }

        [Fact]
        public void MembersAreAddedGivenAFormula()
        {
            using (CubedDesigner designer = Open())
            {
                Cube cube = OpenCube(designer);
                Ascend.Windows.Forms.NavigationPane navigation = (Ascend.Windows.Forms.NavigationPane)Get(designer, "NavigationPanel");
                navigation.SelectNavigationPage(2);
                Select(designer, "DimensionsList", "Region");
                navigation.SelectNavigationPage(3);
                Click(designer, "AddMemberButton_Click");
                AddNewMember newmember = (AddNewMember)Get(designer, "addnewmember");
                ((Control)Get(newmember, "MemberName")).Text = "North";
                ((Control)Get(newmember, "MemberDescription")).Text = "The north";
                Click(designer, "SaveButton_Click");

                TreeView members = (TreeView)Get(designer, "MembersList");
                members.SelectedNode = members.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "North");
                Click(designer, "MemberFormulaButton_Click");
                Click(designer, "SaveButton_Click");

                Member north = Connection(designer).Administration.GetCube(cube.ID).Dimensions.Cast<Dimension>().Single(d => d.Name == "Region").Members.Cast<Member>().Single();
                Assert.Equal("North", north.Name);
                Assert.Equal(AddInManager.Formulas[0].ID, north.Calculation.EvaluatorID);
                Assert.Empty(_dialogs);
                designer.Close();
            }
        }

        [Fact]
        public void MemberSettingsKeepTheirTableWhenTheSourceCannotBeRead()
        {
            using (CubedDesigner designer = Open())
            {
                Cube cube = OpenCube(designer);
                Member north = cube.Dimensions.Cast<Dimension>().Single().AddMember("North");
                north.Description = "The north";
                north.Tablename = "designer_region";
                cube.Datasources.Cast<Datasource>().Single().Provider.ConnectorConfiguration = Obdetec.Cubed.Utilities.EncryptionManager.EncryptString("cubed_missing;cubed;127.0.0.1;cubed");
                Connection(designer).Administration.SetCube(cube);
                Ascend.Windows.Forms.NavigationPane navigation = (Ascend.Windows.Forms.NavigationPane)Get(designer, "NavigationPanel");
                navigation.SelectNavigationPage(2);
                Select(designer, "DimensionsList", "Region");
                navigation.SelectNavigationPage(3);
                TreeView members = (TreeView)Get(designer, "MembersList");
                members.SelectedNode = members.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "North");
                Click(designer, "MemberSettingsButton_Click");
                // Picking the table again cannot read its fields either; the panel stays open.
                ManageMemberSettings settings = (ManageMemberSettings)Get(designer, "managemembersettings");
                settings.GetType().GetMethod("MemberTable_SelectedIndexChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(settings, new object[] { null, EventArgs.Empty });
                Click(designer, "SaveButton_Click");

                Assert.Equal("designer_region", Connection(designer).Administration.GetCube(cube.ID).Dimensions.Cast<Dimension>().Single().Members.Cast<Member>().Single().Tablename);
                Assert.Empty(_dialogs);
                designer.Close();
            }
        }

        [Fact]
        public void AnalysisRunsAnMdxQueryOnACubeConsolidatedFromTheDesignerForItsRole()
        {
            using (CubedDesigner designer = Open())
            {
                Cube cube = OpenCube(designer);
                if (Connection(designer).Administration.Settings.Parsers.Count == 0)
                {
                    Click(designer, "ParsersButton_Click");
                    Click(designer, "AddButton_Click");
                    Click(Get(designer, "parsersettings"), "AddNewButton_Click");
                    Click(designer, "SaveButton_Click");
                }
                // The query is refused unless a role of the cube names the user.
                Click(designer, "RolesButton_Click");
                ManageRoles roles = (ManageRoles)Get(designer, "manageroles");
                Click(roles, "ReadAddRoleButton_Click");
                Click(roles, "ReadAddUserButton_Click");
                Edit(roles, "ReadRoleUsersGrid", "ReadRoleUserName", _server.Host.UserName);
                Click(designer, "SaveButton_Click");
                // The server writes the saved cube on a background thread; a consolidation started
                // before that write ends saves the cube's row beside it, and fails.
                System.Threading.Thread.Sleep(2000);

                Select(designer, "CubesList", cube.Name);
                Click(designer, "BeginConsolidationButton_Click");
                DoConsolidation consolidation = (DoConsolidation)Get(designer, "doconsolidation");
                Click(consolidation, "BeginConsolidationButton_Click");
                Control status = (Control)Get(consolidation, "ConsolidationStatus");
                for (DateTime end = DateTime.Now.AddMinutes(2); !status.Text.Contains("Result:") && DateTime.Now < end; )
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                Assert.Contains("Result: Success.", status.Text);

                ((Ascend.Windows.Forms.NavigationPane)Get(designer, "NavigationPanel")).SelectNavigationPage(4);
                Click(designer, "AddNewQueryButton_Click");
                DataSetQueryAnalysis query = (DataSetQueryAnalysis)Get(designer, "datasetqueryanalysis");
                // The consolidation screen stays open under the new query window.
                Assert.True(query.Visible && !consolidation.Visible);
                ((ComboBox)Get(query, "CubeName")).Text = cube.Name;
                ((Control)Get(query, "QueryText")).Text = "SELECT {[Measures].[Amount]} ON COLUMNS, {[Region].[North]} ON ROWS FROM [" + cube.Name + "]";
                Click(query, "ExecuteQueryButton_Click");

                Assert.Contains("MDX", ((ComboBox)Get(query, "QueryType")).Text);
                DataTable result = (DataTable)((DataGridView)Get(query, "ResultsGrid")).DataSource;
                Assert.Equal(new object[] { "North", 15.0 }, result.Rows.Cast<DataRow>().Single().ItemArray);
                Assert.Empty(_dialogs);
                designer.Close();
            }
        }

        [Fact]
        public void ARunningConsolidationIsCancelledFromTheActiveList()
        {
            using (CubedDesigner designer = Open())
            {
                Cube cube = OpenCube(designer);
                System.Threading.Thread.Sleep(2000); // the server writes the saved cube on a thread of its own
                CubedAdministration administration = Connection(designer).Administration;
                using (var connection = new Npgsql.NpgsqlConnection("Host=127.0.0.1;Database=cubed_test;Username=cubed;Password=cubed"))
                {
                    connection.Open();
                    // The run waits for the source rows, held here, when it is cancelled.
                    using (var transaction = connection.BeginTransaction())
                    {
                        new Npgsql.NpgsqlCommand("LOCK TABLE designer_region", connection, transaction).ExecuteNonQuery();
                        administration.Consolidate(cube.ID, false);
                        System.Threading.Thread.Sleep(2000);
                        // The connection reads the cube headers once, so it is opened again to list the running one.
                        Connection(designer).Close();
                        Connection(designer).Open();
                        Click(designer, "ConsolidationsButton_Click");
                        ActiveConsolidations active = (ActiveConsolidations)Get(designer, "activeconsolidations");
                        DataGridView grid = (DataGridView)Get(active, "ActiveConsolidationsGrid");
                        int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ActiveCube"].Value == cube.Name).Index;
                        active.GetType().GetMethod("ActiveConsolidationsGrid_CellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(active, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["Cancel"].Index, row) });
                    }
                }
                administration = Connection(designer).Administration;
                for (DateTime end = DateTime.Now.AddMinutes(1); administration.GetRefreshedCube(cube.ID).ConsolidationInProgress && DateTime.Now < end; )
                    System.Threading.Thread.Sleep(1000);
                Assert.Equal("Cancelled", administration.GetRefreshedCube(cube.ID).ConsolidationResult);
                Assert.Empty(_dialogs);
                designer.Close();
            }
        }

        [Fact]
        public void CubeSettingsAreNotAppliedWithoutANameOrDescription()
        {
            Cube cube = new Cube("Unchanged");
            cube.Description = "Kept";
            ManageCubeSettings settings = new ManageCubeSettings(cube);
            settings.NewCubeName = string.Empty;
            settings.NewCubeDescription = "Lost";

            Assert.False(settings.PrepareSave());
            Assert.Equal("Unchanged", cube.Name);
            Assert.Equal("Kept", cube.Description);
        }
    }
}
