using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Dataset multidimensional</summary>
    /// <remarks>Resultado de una consulta: esquema (OlapInfo), ejes, eje de filtro y celdas.</remarks>
    [DataContract()]
    [Serializable()]
    public class MDDataSet
    {
        /// <summary>
        /// OlapInfo, Axes and Cells are created on first read. FilterAxis starts as an empty axis
        /// and may be set to null when there is no slicer.
        /// </summary>
        private OlapInfo _olapinfo;
        private Axes _axes;
        private Axis _filteraxis;
        private CellData _cells;

        public MDDataSet()
        {
            _filteraxis = new Axis();
        }

        /// <remarks/>
        [DataMember()]
        public OlapInfo OlapInfo
        {
            get { if (_olapinfo == null) { _olapinfo = new OlapInfo(); } return _olapinfo; }
            set { _olapinfo = value; }
        }

        /// <remarks/>
        [DataMember()]
        public Axes Axes
        {
            get { if (_axes == null) { _axes = new Axes(); } return _axes; }
            set { _axes = value; }
        }

        /// <remarks/>
        [DataMember()]
        public Axis FilterAxis
        {
            get { return _filteraxis; }
            set { _filteraxis = value; }
        }

        /// <remarks/>
        /// <summary>Cells keyed by one tuple position per axis, e.g. "2-0-3".</summary>
        [DataMember()]
        public CellData Cells
        {
            get { if (_cells == null) { _cells = new CellData(); } return _cells; }
            set { _cells = value; }
        }

        /// <remarks/>
        /// <summary>Flattens all axes into one table: a caption column for each axis but the
        /// measures axis, then a value column for each measure (a single Value column when no
        /// axis holds measures), and one row for each combination of tuples.</summary>
        public DataSet ToDataSet()
        {
            DataTable table = new DataTable("Results");
            int measuresaxis = MeasuresAxisIndex();
            List<int> captionaxes = new List<int>();
            for (int a = 0; a < Axes.Count; a++)
            {
                if (a != measuresaxis)
                {
                    captionaxes.Add(a);
                    table.Columns.Add(ColumnName(table, Axes[a].Name), typeof(string));
                }
            }
            int valuecount = 1;
            if (measuresaxis > -1)
            {
                valuecount = Axes[measuresaxis].Tuples.Count;
                foreach (TupleType tuple in Axes[measuresaxis].Tuples)
                {
                    table.Columns.Add(ColumnName(table, TupleCaption(tuple)), typeof(double));
                }
            }
            else
            {
                table.Columns.Add(ColumnName(table, "Value"), typeof(double));
            }

            int[] indices = new int[Axes.Count];
            bool more = Axes.Count > 0 && captionaxes.TrueForAll(a => Axes[a].Tuples.Count > 0);
            while (more)
            {
                DataRow row = table.NewRow();
                int column = 0;
                foreach (int a in captionaxes)
                {
                    row[column++] = TupleCaption(Axes[a].Tuples[indices[a]]);
                }
                for (int v = 0; v < valuecount; v++)
                {
                    if (measuresaxis > -1) { indices[measuresaxis] = v; }
                    row[column++] = CellValue(indices);
                }
                table.Rows.Add(row);

                // Moves to the next combination; the last caption axis turns fastest.
                more = false;
                for (int k = captionaxes.Count - 1; k > -1 && !more; k--)
                {
                    indices[captionaxes[k]]++;
                    if (indices[captionaxes[k]] < Axes[captionaxes[k]].Tuples.Count) { more = true; }
                    else { indices[captionaxes[k]] = 0; }
                }
            }

            DataSet dataset = new DataSet("MDDataSet");
            dataset.Tables.Add(table);
            return dataset;
        }

        /// <remarks/>
        /// <summary>Pivots two axes: the first column holds the tuples of xaxis, one row each, and
        /// each tuple of yaxis is a value column. Other axes are read at their first tuple.</summary>
        public DataSet ToDataSet(string xaxis, string yaxis)
        {
            return ToDataSet(xaxis, yaxis, -1);
        }

        /// <remarks/>
        /// <summary>As ToDataSet(xaxis, yaxis), keeping only the xaxis tuples with a member at the
        /// given level number; -1 keeps all.</summary>
        public DataSet ToDataSet(string xaxis, string yaxis, int level)
        {
            int x = Axes.AxisCollection.FindIndex(testaxis => String.Equals(testaxis.Name, xaxis, StringComparison.OrdinalIgnoreCase));
            int y = Axes.AxisCollection.FindIndex(testaxis => String.Equals(testaxis.Name, yaxis, StringComparison.OrdinalIgnoreCase));
            if (x < 0 || y < 0)
            {
                return ToDataSet();
            }

            DataTable table = new DataTable("Results");
            table.Columns.Add(ColumnName(table, Axes[x].Name), typeof(string));
            if (x == y)
            {
                table.Columns.Add(ColumnName(table, "Value"), typeof(double));
            }
            else
            {
                foreach (TupleType tuple in Axes[y].Tuples)
                {
                    table.Columns.Add(ColumnName(table, TupleCaption(tuple)), typeof(double));
                }
            }

            int[] indices = new int[Axes.Count];
            for (int i = 0; i < Axes[x].Tuples.Count; i++)
            {
                if (level > -1 && !Axes[x].Tuples[i].Members.MemberCollection.Exists(testmember => testmember.LNum == level))
                {
                    continue;
                }
                indices[x] = i;
                DataRow row = table.NewRow();
                row[0] = TupleCaption(Axes[x].Tuples[i]);
                if (x == y)
                {
                    row[1] = CellValue(indices);
                }
                else
                {
                    for (int j = 0; j < Axes[y].Tuples.Count; j++)
                    {
                        indices[y] = j;
                        row[j + 1] = CellValue(indices);
                    }
                }
                table.Rows.Add(row);
            }

            DataSet dataset = new DataSet("MDDataSet");
            dataset.Tables.Add(table);
            return dataset;
        }

        /// <remarks/>
        /// <summary>Replaces the contents with the first table of a relational dataset: its
        /// numeric columns become measures on a COLUMNS axis, each row a tuple on a ROWS axis
        /// made of its other columns, and each numeric value a cell.</summary>
        public void FromDataSet(DataSet dataset)
        {
            Axes.Clear();
            Cells.Clear();
            OlapInfo.AxesInfo.Clear();
            OlapInfo.CellInfo.Clear();
            FilterAxis = null;
            if (dataset == null || dataset.Tables.Count < 1)
            {
                return;
            }
            DataTable table = dataset.Tables[0];
            OlapInfo.CubeInfo.MDDataSetCube.CubeName = dataset.DataSetName;

            Axis columns = new Axis();
            columns.Name = "COLUMNS";
            Axis rows = new Axis();
            rows.Name = "ROWS";
            AxisInfo columnsinfo = new AxisInfo();
            columnsinfo.Name = columns.Name;
            columnsinfo.Dimensions.Add(NewDimensionInfo("MEASURES"));
            AxisInfo rowsinfo = new AxisInfo();
            rowsinfo.Name = rows.Name;

            List<DataColumn> valuecolumns = new List<DataColumn>();
            List<DataColumn> captioncolumns = new List<DataColumn>();
            foreach (DataColumn column in table.Columns)
            {
                TypeCode typecode = Type.GetTypeCode(column.DataType);
                if (typecode >= TypeCode.SByte && typecode <= TypeCode.Decimal)
                {
                    valuecolumns.Add(column);
                    MemberType member = NewMember("MEASURES", column.ColumnName, column.ColumnName);
                    TupleType tuple = new TupleType();
                    tuple.Add(member);
                    columns.Tuples.Add(tuple);
                    columns.Members.Add(member);
                    MeasureType measure = new MeasureType();
                    measure.Name = column.ColumnName;
                    measure.LName = column.ColumnName;
                    columns.Measures.Add(measure);
                }
                else
                {
                    captioncolumns.Add(column);
                    rowsinfo.Dimensions.Add(NewDimensionInfo(column.ColumnName));
                }
            }

            for (int r = 0; r < table.Rows.Count; r++)
            {
                TupleType tuple = new TupleType();
                foreach (DataColumn column in captioncolumns)
                {
                    tuple.Add(NewMember(column.ColumnName, table.Rows[r][column].ToString(), column.ColumnName));
                }
                if (captioncolumns.Count == 0)
                {
                    tuple.Add(NewMember(rows.Name, (r + 1).ToString(), rows.Name));
                }
                foreach (MemberType member in tuple.Members.MemberCollection)
                {
                    rows.Members.Add(member);
                }
                rows.Tuples.Add(tuple);

                for (int c = 0; c < valuecolumns.Count; c++)
                {
                    Cell cell = new Cell();
                    if (table.Rows[r][valuecolumns[c]] != DBNull.Value)
                    {
                        cell.Value = Convert.ToDouble(table.Rows[r][valuecolumns[c]]);
                    }
                    Cells.Add(cell, c, r);
                }
            }

            Axes.Add(columns);
            Axes.Add(rows);
            OlapInfo.AxesInfo.Add(columnsinfo);
            OlapInfo.AxesInfo.Add(rowsinfo);
        }

        private int MeasuresAxisIndex()
        {
            return Axes.AxisCollection.FindIndex(testaxis => testaxis.Members.MemberCollection.Exists(testmember => testmember.Dimension != null && testmember.Dimension.ToUpper() == "MEASURES"));
        }

        private object CellValue(int[] indices)
        {
            string key = String.Join("-", Array.ConvertAll(indices, index => index.ToString()));
            if (Cells.CellIndices.Contains(key))
            {
                int pos = Cells.CellIndices[key].Index;
                if (pos > -1 && pos < Cells.Count) { return Cells[pos].Value; }
            }
            return DBNull.Value;
        }

        private static string TupleCaption(TupleType tuple)
        {
            string caption = String.Empty;
            foreach (MemberType member in tuple.Members.MemberCollection)
            {
                caption += (caption.Length > 0 ? ", " : String.Empty) + member.Caption;
            }
            return caption;
        }

        private static string ColumnName(DataTable table, string name)
        {
            // Column names must be unique in a table, so a repeated caption gets a number.
            string basename = String.IsNullOrEmpty(name) ? "Column" : name;
            string columnname = basename;
            for (int n = 2; table.Columns.Contains(columnname); n++)
            {
                columnname = basename + " (" + n.ToString() + ")";
            }
            return columnname;
        }

        private static MemberType NewMember(string dimension, string caption, string lname)
        {
            MemberType member = new MemberType();
            member.Dimension = dimension;
            member.Caption = caption;
            member.LName = lname;
            return member;
        }

        private static DimensionInfo NewDimensionInfo(string name)
        {
            DimensionInfo dimensioninfo = new DimensionInfo();
            dimensioninfo.Name = name;
            dimensioninfo.Caption = name;
            dimensioninfo.LName = name;
            dimensioninfo.DisplayInfo = true;
            return dimensioninfo;
        }
    }
}
