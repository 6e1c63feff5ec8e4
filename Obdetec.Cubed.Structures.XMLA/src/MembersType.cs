using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <version>1.0.0.0</version>
    /// <date>1980-01-15</date>
    /// <summary>Miembros</summary>
    /// <remarks>Colección de miembros (member). No actua como dataset.</remarks>
    [Serializable()]
    [DataContract()]
    public class MembersType
    {
        /// <summary>
        /// The collection is stored in membercollection, which is shared by the wrapper methods and
        /// by MemberCollection.
        /// </summary>
        string hierarchy;
        List<MemberType> membercollection;

        public MembersType()
        {
            // Deserialization skips this constructor. In that case the list comes only from the
            // MemberCollection member or its getter.
            membercollection = new List<MemberType>();
        }
		
		/// <summary>
		/// DispId -4 is the COM id for a new enumerator. It lets COM clients iterate the collection
		/// with For Each.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
        /// <remarks/>
        /// <summary>GetEnumerator</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <returns>Returns an enumerator to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			// Goes through MemberCollection, whose getter is what recreates a null list.
			return this.MemberCollection.GetEnumerator();
		}

        /// <remarks/>
        /// <summary>Add</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="member">member to add</param>
		public void Add(MemberType member)
		{
			this.MemberCollection.Add(member);
		}

        /// <remarks/>
        /// <summary>Indexer</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="index">position of a cell to retrieve</param>
		public MemberType this[int index]
		{
			get
			{
				return this.MemberCollection[index];
			}
		}

        /// <remarks/>
        /// <summary>Count</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <returns>Total of the collection.</returns>
		public int Count
		{
			get
			{
				return this.MemberCollection.Count;
			}
		}

        /// <remarks/>
        /// <summary>Clear</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <remarks>Remove all items in the collection.</remarks>
		public void Clear()
		{
			// Goes through MemberCollection, so a null list is replaced before it is cleared.
			this.MemberCollection.Clear();
		}
        
        /// <remarks/>
        /// <summary>Remove</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="index">Index of the item to remove from the collection.</param>
		public MemberType Remove(int index)
		{
			// Removes by reference after looking up by position. If the same instance appears
			// earlier, that earlier occurrence is removed.
			MemberType temp = this.MemberCollection[index];
			this.MemberCollection.Remove(temp);
			return temp;
		}

        /// <remarks/>
        /// <summary>Remove</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="membertype">Item to remove from the collection.</param>
		public void Remove( MemberType membertype )
		{
			this.MemberCollection.Remove(membertype);
		}

        /// <remarks/>
        [DataMember()]
        public string Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }
        
        #region All the elements of the collection
        
        [DataMember()]
        public List<MemberType> MemberCollection
        {
            get
            {
                // Assigning null is allowed; the next read installs an empty list.
                if (membercollection == null)
                {
                    membercollection = new List<MemberType>();
                }
                return membercollection;
            }
            set
            {
                membercollection = value;
            }
        }
        #endregion
    }
}
