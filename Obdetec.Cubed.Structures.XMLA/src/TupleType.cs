using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <version>1.0.0.0</version>
    /// <date>1980-01-21</date>
    /// <summary>Tupla</summary>
    /// <remarks>Referencia a uno o más miembros, pertenecientes a la misma tabla lógica.</remarks>
	[DataContract()]
    [Serializable()]
	public class TupleType
	{
        /// <summary>
        /// A tuple is a thin wrapper: every operation goes to Members.
        /// </summary>
        private MembersType _members;

		public TupleType()
		{
			// Deserialization does not run this constructor, so the Members getter also creates
			// the collection when it is missing.
			_members = new MembersType();
		}
		
        /// <remarks/>
        /// <summary>GetEnumerator</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <returns>Returns an enumerator to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return Members.GetEnumerator();
		}

        /// <remarks/>
        /// <summary>Add</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="member">member to add</param>
		public void Add(MemberType member)
		{
			Members.Add(member);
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
				// Throws for an index outside 0..Count-1.
				return Members[index];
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
				return Members.Count;
			}
		}
        
        /// <remarks/>
        /// <summary>Clear</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <remarks>Remove all items in the collection.</remarks>
		public void Clear()
		{
			Members.Clear();
		}
        
        /// <remarks/>
        /// <summary>Remove</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="index">Index of the item to remove from the collection.</param>
		public MemberType Remove(int index)
		{
			// Looks the member up by position, then removes it by reference. If the same instance
			// also sits earlier in the list, that earlier occurrence is the one removed.
			MemberType temp = Members[index];
			Members.Remove(temp);
			return temp;
		}

        /// <remarks/>
        /// <summary>Remove</summary>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-19</date>
        /// <param name="membertype">Item to remove from the collection.</param>
		public void Remove( MemberType membertype )
		{
			// Has no effect if the member is not present.
			Members.Remove(membertype);
		}
        
        /// <remarks/>
        [DataMember()]
		public MembersType Members
		{
			get
			{
				// Setting Members to null is allowed; the next read replaces it with an empty
				// collection.
				if (_members == null)
				{
					_members = new MembersType();
				}
				return _members;
			}
			set
			{
				_members = value;
			}
		}
	}
}
