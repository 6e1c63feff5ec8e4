/*
 * Links one cell's position in a flat cell list (Index) to a key made from its axis coordinates
 * joined by hyphens (ID).
 */
using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <version>1.0.0.0</version>
    /// <date>1980-01-19</date>
    /// <summary>Indice de celda</summary>
    /// <remarks>Los valores para cada eje seleccionado. Usado en MDDataSet.CellIndices.</remarks>
    [DataContract()]
    [Serializable()]
    public class CellIndex
    {
        private string _id;
        private int _index;

        /// <summary>
        /// An entry built this way is unplaced: ID is empty and Index is -1.
        /// </summary>
        public CellIndex()
        {
            _id = string.Empty;
            _index = -1;
        }

        /// <summary>
        /// Example: new CellIndex(5, 2, 0, 3) gives Index 5 and ID 2-0-3; with no coordinates the
        /// ID is the empty string.
        /// </summary>
        public CellIndex(int collectionindex, params int[] indices)
        {
            _index = collectionindex;
            string tempindex = string.Empty;
            foreach (int index in indices)
            {
                tempindex += index.ToString() + "-";
            }
            // Only trailing hyphens are trimmed, which removes the separator added after the last
            // coordinate and leaves the inner ones.
            tempindex = tempindex.TrimEnd(new char[] { '-' });
            _id = tempindex;
        }

        /// <remarks/>
        /// <summary>ID number</summary>
        [DataMember()]
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <remarks/>
        /// <summary>Index number</summary>
        [DataMember()]
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
    }
}
