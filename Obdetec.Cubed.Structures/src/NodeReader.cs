/*
 * Walks a data reader row by row and loads each row into the inherited Node properties. It looks
 * up each row's measure and member Guids in the cube's own collections. Callers call Read until it
 * returns false, use GetNode only after a true Read, then Close.
 */
using System;
using System.Data;

namespace Obdetec.Cubed.Structures
{
    public class NodeReader : Node
    {
        #region Locals
        IDataReader _reader;
        Cube        _cube;
        #endregion

        #region Constructor.
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeReader"/> class.
        /// </summary>
        /// <param name="cube">The cube.</param>
        /// <param name="reader">The reader.</param>
        public NodeReader(Cube cube, IDataReader reader)
        {
            _cube = cube;
            _reader = reader;

            this.ID = string.Empty;
            this.Members = null;
            this.Value = 0;
            this.Measure = null;
            this.LeafNode = false;
        }
        #endregion

        #region Methods.
        /// <summary>
        /// Reads this instance.
        /// </summary>
        /// <returns></returns>
        public bool Read()	
        {
            // The body returns on the first row, so each call advances exactly one row.
            while (_reader.Read())
            {
                bool ln;
                // A value that fails to parse leaves false here and 0 for the aggregated value.
                Boolean.TryParse(_reader["Leaf Node"].ToString(), out ln);
                this.LeafNode = ln;
                double d;
                double.TryParse(_reader["Aggregated Value"].ToString(), out d);
                this.Value = d;
                this.Measure = _cube.Measures[new System.Guid(_reader["Measure"].ToString())];
                this.Members = new GenericKeyCollection<Guid, Member>();
                // Each dimension has a column, named after it, that holds a member Guid. A missing
                // column or an unknown Guid throws.
                foreach (Dimension dim in _cube.Dimensions)
                    this.Members.Add(dim.Members[new System.Guid(_reader[dim.Name].ToString())]);
                // For measure m and members a, b the ID becomes "m|a|b", in dimension order.
                this.ID = this.Measure.ID.ToString();
                foreach (Member m in this.Members)
                    this.ID = this.ID + "|" + m.ID.ToString();
                return true;
            }
            // At end of data Members becomes null, so a GetNode call here would fail.
            this.ID = string.Empty;
            this.Members = null;
            this.Value = 0;
            this.Measure = null;
            this.LeafNode = false;
            return false;
        }

        /// <summary>
        /// Gets the node.
        /// </summary>
        /// <returns></returns>
        public Node GetNode	()
        {
            // Members is cloned so the returned Node holds its own copy.
            return new Node(this.Members.Clone(), this.Measure, this.Value, this.LeafNode);
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            _reader.Close();
        }
        #endregion
    }
}
