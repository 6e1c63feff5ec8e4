using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <version>1.0.0.0</version>
    /// <date>1980-01-19</date>
    /// <summary>Colección de celdas</summary>
    /// <remarks>Colección que contiene celdas. Se emplea en el dataset para permitirle navegar la colección y almacenar la colección en distintos formatos, incluyendo XML.</remarks>
    [DataContract()]
    [Serializable()]
	public class CellData
    {
        /// <summary>
        /// Two parallel stores: CellCollection holds the cells in insertion order, and CellIndices
        /// maps a position key such as "2-0-3" to a CellIndex that points into CellCollection.
        /// Changes must keep both in step.
        /// </summary>
        private GenericKeyCollection<string, CellIndex> _cellindices;
        List<Cell>	_cellcollection;
        
        /// <remarks/>
        [DataMember()]
        public GenericKeyCollection<string, CellIndex> CellIndices
        {
            get
            {
                if (_cellindices == null)
                {
                    _cellindices = new GenericKeyCollection<string, CellIndex>();
                }
                return _cellindices;
            }
            set
            {
                _cellindices = value;
            }
        }

        /// <remarks/>
        /// <summary>Returns an enumerator to iterate through the collection.</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return CellCollection.GetEnumerator();
        }

        /// <remarks/>
        /// <summary>Adds a cell to the collection.</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="indices">sequence of numbers that identify the position of the cell pivot in the matrix.</param>
        /// <param name="cell">A copy of the cell.</param>
        public void Add( Cell cell, params int[] indices)
		{
			CellCollection.Add(cell);
            // Cell has no shown Equals override, so == compares references. Searching from the end
            // finds the just-added instance first, which leaves index at Count - 1.
            int index = CellCollection.Count - 1;
            for (int i = CellCollection.Count - 1; i > -1; i--)
            {
                if (CellCollection[i] == cell)
                {
                    index = i;
                    break;
                }
            }
            // The key is built from indices. Example: Add(cell, 1, 4) stores key "1-4" pointing at
            // the new position.
            CellIndices.Add(new CellIndex(index,indices));
		}

        /// <remarks/>
        /// <summary>Indexer</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="index">position of a cell to retrieve</param>
        public Cell this[int index]
        {
            // Positional access bypasses CellIndices. Assigning here replaces the cell without
            // touching any key.
            get{ return CellCollection[index];}
            set{CellCollection[index] = value;}
        }

        /// <remarks/>
        /// <summary>Indexer</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="indices">sequence of numbers that identify the position of the cell pivot in the matrix.</param>
        public Cell this[params int[] indices]
        {
            get
            {
                // Builds the same dash-joined key as CellIndex does, for example (1, 4) gives
                // "1-4".
                string id = string.Empty;
                foreach( int index in indices)
                {
                    id += index.ToString() + "-";
                }
                id = id.TrimEnd( new char[] { '-' });

                // The first stored key serves as the template for how many positions a key has.
                // Missing trailing positions are padded with "-0". Example: with the first key
                // "0-0-0", indexing with (2, 1) looks up "2-1-0".
                string[] positions = CellIndices.GetKey(0).Split( new char[] {'-'} );
                int positionslength = positions.Length;
                int indiceslength = indices.Length;
                while(indiceslength < positionslength)
                {
                    indiceslength++;
                    id += "-0";
                }
                
                int pos = CellIndices[id].Index;
                // A position outside CellCollection, such as the -1 of a default CellIndex, yields
                // null rather than an exception.
                if (pos > -1 && pos < CellCollection.Count)
                {
                    return CellCollection[pos];
                }
                
                return null;
            }
            set
            {
                string id = string.Empty;
                foreach( int index in indices)
                {
                    id += index.ToString() + "-";
                }
                id = id.TrimEnd( new char[] { '-' });

                // Same padding rule as the getter, based on the first stored key.
                string[] positions = CellIndices.GetKey(0).Split( new char[] {'-'} );
                int positionslength = positions.Length;
                int indiceslength = indices.Length;
                while(indiceslength < positionslength)
                {
                    indiceslength++;
                    id += "-0";
                }
                int pos = CellIndices[id].Index;
                // An out-of-range position is ignored silently; no cell is stored and no error is
                // raised.
                if (pos > -1 && pos < CellCollection.Count)
                {
                    CellCollection[pos] = value;
                }
            }
        }

		/// <remarks/>
        /// <summary>Returns the collection count.</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
		public int Count
		{
			get
			{
				return CellCollection.Count;
			}
		}

        /// <remarks/>
        /// <summary>Clears the collection</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        public void Clear()
		{
			// Both stores are cleared together so that no key is left pointing at a removed cell.
			CellCollection.Clear();
            CellIndices.Clear();
		}

        /// <remarks/>
        /// <summary>Removes an element from the collection.</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="index">position of a cell to retrieve</param>
        public void Remove( int index )
        {
            // Assumes the key at position index belongs to the cell at the same position. The key
            // is read before the cell is removed.
            if (index < CellCollection.Count)
            {
                CellIndices.Remove(CellIndices.GetKey(index));
                CellCollection.RemoveAt(index);
                ShiftIndicesAfter(index);
            }
        }

        /// <remarks/>
        /// <summary>Removes an element from the collection.</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="cell">cell to remove.</param>
        /// <param name="indices">position of a cell to retrieve</param>
        public void Remove( Cell cell, params int[] indices)
        {
            string id = string.Empty;
            foreach (int index in indices)
            {
                id += index.ToString() + "-";
            }
            id = id.TrimEnd(new char[] { '-' });

            // Pads the key exactly as the indexers do, so a short index list removes the matching
            // padded key.
            string[] positions = CellIndices.GetKey(0).Split(new char[] { '-' });
            int positionslength = positions.Length;
            int indiceslength = indices.Length;
            while( indiceslength < positionslength)
            {
                indiceslength++;
                id += "-0";
            }
            CellIndices.Remove(id);
            // Removes the first occurrence of this cell by reference, regardless of which key was
            // removed above.
            int removed = CellCollection.IndexOf(cell);
            CellCollection.Remove(cell);
            if (removed > -1)
            {
                ShiftIndicesAfter(removed);
            }
        }

        /// <summary>Moves every stored position above removed down by one.</summary>
        private void ShiftIndicesAfter(int removed)
        {
            foreach (CellIndex cellindex in CellIndices)
            {
                if (cellindex.Index > removed)
                    cellindex.Index--;
            }
        }

        #region All elements of the collections

        /// <remarks/>
        /// <summary>Returns a collection.</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <returns>Collection</returns>
        [DataMember()]
        public List<Cell> CellCollection
        {
            get
            {
                if (_cellcollection == null)
                {
                    _cellcollection = new List<Cell>();
                }
                return _cellcollection;
            }
            set
            {
                _cellcollection = value;
            }
        }
        
        #endregion
    }
}
