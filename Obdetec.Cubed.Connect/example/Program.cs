using System;
using System.Data;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Connect.Example
{
    /// <summary>
    /// Opens an administrator connection and a cube connection to a running server, lists the
    /// cubes and runs one command on a cube, printing what the server returned.
    /// Usage: Obdetec.Cubed.Connect.Example.exe "SERVER=127.0.0.1;PORT=10000;PROTOCOL=Soap;USER=domain\user;INTEGRATED SECURITY=true" [cube] [statement]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: Obdetec.Cubed.Connect.Example.exe \"<connection string>\" [cube] [statement]");
                return 1;
            }
            try
            {
                string cubename = args.Length > 1 ? args[1] : null;
                using (CubedConnection admin = new CubedConnection(args[0] + ";ADMIN=true"))
                {
                    admin.Open();
                    Console.WriteLine("Server version: " + admin.Administration.Version() + " (" + admin.Administration.TrueVersion() + ")");
                    Console.WriteLine("Cubes:");
                    foreach (Cube cube in admin.Administration.CubeHeaders)
                    {
                        Console.WriteLine("  " + cube.Name + " " + cube.ID);
                        if (cubename == null)
                            cubename = cube.Name;
                    }
                }
                if (cubename == null)
                {
                    Console.WriteLine("The server has no cube to connect to.");
                    return 0;
                }

                using (CubedConnection connection = new CubedConnection(args[0] + ";CUBE=" + cubename))
                {
                    connection.Open();
                    string statement = args.Length > 2 ? args[2] : "SELECT {[Measures].[" + connection.Cube.Measures[0].Name + "]} ON COLUMNS FROM [" + connection.Database + "]";
                    CubedCommand command = new CubedCommand(statement, connection);
                    command.Properties.Cube = connection.Database;
                    Console.WriteLine("Cube " + connection.Database + ": " + statement);
                    DataSet result = command.ExecuteDataSet();
                    foreach (DataTable table in result.Tables)
                    {
                        Console.WriteLine(table.TableName + ":");
                        foreach (DataRow row in table.Rows)
                            Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
                    }
                    if (result.Tables.Count == 0)
                        Console.WriteLine("The server returned no data.");
                }
                return 0;
            }
            catch (CubeConnectionException ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return 2;
            }
        }
    }
}
