using System.Data;
using System.Linq;
using Obdetec.Cubed.Structures.XMLA;
using Xunit;

namespace Obdetec.Cubed.Connect.Tests
{
    public partial class ConnectTests
    {
        CubedCommand Command(CubedConnection connection, string statement)
        {
            CubedCommand command = new CubedCommand(statement, connection);
            command.Properties.Cube = connection.Database;
            return command;
        }

        string Select
        {
            get { return "SELECT {[Measures].[Amount]} ON COLUMNS, {[Region].[North], [Region].[South]} ON ROWS FROM [" + _server.Cube.Name + "]"; }
        }

        static double[] Numbers(DataTable table)
        {
            return table.Rows.Cast<DataRow>().SelectMany(row => row.ItemArray).Select(value => { double number; return double.TryParse(value.ToString(), out number) ? number : double.NaN; }).Where(number => !double.IsNaN(number)).ToArray();
        }

        [Fact]
        public void DiscoverSendsTheConnectionString()
        {
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                CubedCommand command = (CubedCommand)connection.CreateCommand();
                command.Restrictions.PropertyName.Add("ConnectionString");
                DataSet properties = command.GetSchemaDataSet(RequestTypes.DISCOVER_PROPERTIES);
                Assert.Contains("PORT=" + _server.Port, (string)properties.Tables[0].Rows[0]["Value"]);
            }
        }

        [Fact]
        public void MdxResultsAreReadAsDataSetReaderScalarAndMDDataSet()
        {
            using (CubedConnection connection = Open("CUBE=" + _server.Cube.Name))
            {
                DataSet result = Command(connection, Select).ExecuteDataSet();
                Assert.Contains(15, Numbers(result.Tables[0]));
                Assert.Contains(20, Numbers(result.Tables[0]));

                IDataReader reader = Command(connection, Select).ExecuteReader();
                int rows = 0;
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    Assert.Equal(values.Length, reader.GetValues(values));
                    Assert.Equal(result.Tables[0].Rows[rows++].ItemArray, values);
                }
                Assert.Equal(result.Tables[0].Rows.Count, rows);
                Assert.Equal(result.Tables[0].Rows[0][0], Command(connection, Select).ExecuteScalar());

                MDDataSet cells = Command(connection, Select).ExecuteMDDataSet();
                Assert.Equal(2, cells.Axes.Count);
                Assert.Equal(2, cells.Cells.Count);
            }
        }

        [Fact]
        public void ReaderCopiesBytesAndCharsIntoTheCallersBuffer()
        {
            DataTable table = new DataTable();
            table.Columns.Add("data", typeof(byte[]));
            table.Columns.Add("name", typeof(string));
            table.Rows.Add(new byte[] { 1, 2, 3, 4 }, "North");
            DataSet dataset = new DataSet();
            dataset.Tables.Add(table);
            CubedDataReader reader = new CubedDataReader(dataset);
            Assert.True(reader.Read());

            byte[] bytes = { 9, 9, 9, 9 };
            Assert.Equal(2, reader.GetBytes(0, 1, bytes, 1, 2));
            Assert.Equal(new byte[] { 9, 2, 3, 9 }, bytes);
            char[] chars = new char[3];
            Assert.Equal(3, reader.GetChars(1, 1, chars, 0, 3));
            Assert.Equal("ort", new string(chars));
        }

        [Fact]
        public void AdapterFillsTheSchemaAndTheData()
        {
            using (CubedConnection connection = Open("CUBE=" + _server.Cube.Name))
            {
                CubedAdapter adapter = new CubedAdapter(Command(connection, Select));
                DataSet data = new DataSet();
                Assert.Equal(2, adapter.Fill(data));

                DataTable[] axes = adapter.FillSchema(new DataSet(), SchemaType.Mapped);
                Assert.Contains("North", axes.SelectMany(axis => axis.Rows.Cast<DataRow>()).Select(row => (string)row["MemberName"]));
            }
        }

        [Fact]
        public void UpdateCommandWritesTheCells()
        {
            using (CubedConnection connection = Open("CUBE=" + _server.Cube.Name))
            {
                CubedCommand update = Command(connection, "UPDATE [" + _server.Cube.Name + "] SET ([Region].[South], [Measures].[Amount]).VALUE = 25");
                Assert.Equal(1, update.ExecuteNonQuery());

                // Without an update command the adapter writes each row's number to the members
                // named in the row, for the measure its value column is named after.
                DataTable changes = new DataTable();
                changes.Columns.Add("Region");
                changes.Columns.Add("Amount", typeof(double));
                changes.Rows.Add("North", 40.0);
                DataSet dataset = new DataSet();
                dataset.Tables.Add(changes);
                Assert.Equal(1, new CubedAdapter(Command(connection, Select)).Update(dataset));

                Assert.Equal(new double[] { 40, 25 }, Numbers(Command(connection, Select).ExecuteDataSet().Tables[0]));
            }
        }

        [Fact]
        public void PrepareSetsTheParametersIntoTheStatement()
        {
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                CubedCommand command = Command(connection, "UPDATE [Sales] SET ([Region].[North]).VALUE = @value");
                CubedParameter parameter = (CubedParameter)command.CreateParameter();
                parameter.ParameterName = "@value";
                parameter.Value = 30;
                command.Parameters.Add(parameter);
                command.Prepare();
                Assert.Equal("UPDATE [SALES] SET ([REGION].[NORTH]).VALUE = 30", command.Command.Statement);

                Assert.Throws<CubeConnectionException>(() => new CubedCommand(command.CommandText, new CubedConnection()).Prepare());
            }
        }

        [Fact]
        public void RelationalStatementsRunOnTheCubeDatasource()
        {
            using (CubedConnection connection = Open("CUBE=" + _server.Cube.Name))
            {
                CubedCommand command = Command(connection, "SELECT id, name FROM " + _server.RegionTable + " ORDER BY id");
                command.Properties.DataSourceInfo = "Source";
                DataSet result = command.ExecuteRelationalDataSet();
                Assert.Equal(new[] { "North", "South" }, result.Tables[0].Rows.Cast<DataRow>().Select(row => (string)row["name"]));
                Assert.Equal(2, command.ExecuteRelationalMDDataSet().Cells.Count);
            }
        }
    }
}
