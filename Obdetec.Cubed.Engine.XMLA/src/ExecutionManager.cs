/*
 * Runs a client command either through the multidimensional query engine or directly against a
 * cube's data source, and returns the result object of the path taken. On the multidimensional
 * path a QueryManager is built from the statement and request properties, validated, then
 * executed. Its update count, multidimensional result or tabular result is then picked by the
 * requested format. Validation or execution errors are joined into one XMLAException. On the other
 * path the statement goes to each matching data source, and the DataSet is returned as it is or
 * converted to an MDDataSet, with a log entry when results exist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Engine.Databases;
using Obdetec.Cubed.Engine.Query;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Utilities.Logging;

namespace Obdetec.Cubed.Engine.XMLA
{
    /// <summary>
    /// The Cubed ExecutionManager class.
    /// </summary>
    public static class ExecutionManager
    {
        /// <summary>
        /// Executes the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="properties">The properties.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="username">The username.</param>
        /// <param name="cubes">The cubes.</param>
        /// <param name="multidimensional">if set to <c>true</c> [multidimensional].</param>
        /// <returns></returns>
        public static object Execute(Command command, PropertyList properties, ServerSettings settings, string username, List<Cube> cubes, bool multidimensional)
        {
            // The flag picks the engine: true parses the statement as a cube query, false sends
            // the statement text unchanged to a matching data source of the requested cube.
            if (multidimensional == true)
            {
                QueryManager myQm = new QueryManager(properties, command.Statement, properties.Format, properties.Content, settings, cubes, username);
                // Validation fills IsValid and Errors, and both are checked before anything is
                // executed.
                myQm.Validate();
                if (myQm.IsValid == true)
                {
                    // A false result from Execute leads to the Errors list being reported below
                    // instead of a result.
                    if (myQm.Execute() == true)
                    {
                        // An update returns the number of cells it wrote.
                        if (myQm.QueryType == Obdetec.Cubed.Structures.Query.MDMStatementTypes.Update)
                            return myQm.CellsUpdated;
                        else if (myQm.Format == FormatTypes.Multidimensional)
                            return myQm.MDDataSet as MDDataSet;
                        else if (myQm.Format == FormatTypes.Tabular)
                            return myQm.DataSet as DataSet;
                        // Native gives the tabular result for schema content and the
                        // multidimensional one otherwise, as QueryManager produces them.
                        else if (myQm.Format == FormatTypes.Native && myQm.Content != ContentTypes.Schema && myQm.MDDataSet != null && myQm.MDDataSet.Cells.Count > 0)
                            return myQm.MDDataSet as MDDataSet;
                        else if (myQm.Format == FormatTypes.Native && myQm.Content == ContentTypes.Schema && myQm.DataSet != null && myQm.DataSet.Tables.Count > 0 && myQm.DataSet.Tables[0].Rows.Count > 0)
                            return myQm.DataSet as DataSet;
                        else
                            throw new XMLAException("No data was returned by the query.", null, string.Empty);
                    }
                    else
                    {
                        // Each error goes on its own line, e.g. errors "A" and "B" give "A",
                        // newline, "B", newline, and the whole text becomes the exception message.
                        string errors = string.Empty;
                        foreach (string invalid in myQm.Errors)
                            errors += invalid + Environment.NewLine;
                        throw new XMLAException(errors, null, string.Empty);
                    }
                }
                else
                {
                    // Validation failures are reported the same way as execution failures, one
                    // message per line in a single exception.
                    string errors = string.Empty;
                    foreach (string invalid in myQm.Errors)
                        errors += invalid + Environment.NewLine;
                    throw new XMLAException(errors, null, string.Empty);
                }
            }
            else
            {
                // Both results start empty, so if no cube or data source name matches, an empty
                // DataSet or an MDDataSet built from it is returned instead of null.
                DataSet ds = new DataSet();
                MDDataSet mds = new MDDataSet();

                foreach (Cube cube in cubes)
                {
                    // Names are matched case-insensitively by upper-casing both sides, e.g. a cube
                    // named "Sales" matches a Cube property of "SALES".
                    if (cube.Name.ToUpper().Equals(properties.Cube.ToUpper()))
                    {
                        foreach (Datasource myDs in cube.Datasources)
                        {
                            // Every matching data source is queried in turn, and ds keeps only the
                            // result of the last one.
                            if (myDs.Name.ToUpper().Equals(properties.DataSourceInfo.ToUpper()))
                            {
                                DatabaseManager dm = new DatabaseManager(myDs.Provider);
                                // Open is called before the try, so the Rollback in finally runs
                                // only once Open has returned.
                                dm.Provider.ConnectorInstance.Open();
                                try
                                {
                                    ds = dm.Provider.ConnectorInstance.SelectRecords(command.Statement);
                                }
                                finally
                                {
                                    // Rollback runs whether SelectRecords returns or throws, so
                                    // nothing the statement did is committed by this method.
                                    dm.Provider.ConnectorInstance.Rollback();
                                }
                            }
                        }
                    }
                }

                // Only the Multidimensional format converts the relational result, and any other
                // format, Native included, returns the DataSet.
                if (properties.Format == FormatTypes.Multidimensional)
                {
                    mds = new MDDataSet();
                    mds.FromDataSet(ds);
                    mds.OlapInfo.CubeInfo.MDDataSetCube.CubeName = properties.Cube;
                    // The log entry is written only when the converted result has cube info, axes
                    // and cells, and the MDDataSet is returned either way.
                    if (mds.OlapInfo != null && mds.OlapInfo.CubeInfo != null && mds.OlapInfo.CubeInfo.MDDataSetCube != null && mds.Axes != null && mds.Cells != null)
                    {
                        new LoggingManager(SettingsManager.Settings).Write("Multi-dimensional query", "A query was executed on the cube: " + Environment.NewLine + mds.OlapInfo.CubeInfo.MDDataSetCube.CubeName + Environment.NewLine + "The results returned were: " + Environment.NewLine + "Axes: " + mds.Axes.Count.ToString() + ", Total Cells: " + mds.Cells.Count.ToString(), LoggingTypes.Event);
                    }
                    return mds;
                }
                else
                {
                    // Only the first table's row count goes into the log entry.
                    if (ds.Tables.Count > 0)
                    {
                        new LoggingManager(SettingsManager.Settings).Write("Relational query", "A relational query was executed. " + Environment.NewLine + "The results returned were: " + Environment.NewLine + ds.Tables[0].Rows.Count.ToString(), LoggingTypes.Event);
                    }
                    return ds;
                }
            }
        }
    }
}
