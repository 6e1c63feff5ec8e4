/*
 * Groups the members and tuples that make up one cross product on an axis, as a serializable data
 * contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <version>1.0.0.0</version>
    /// <date>1980-01-19</date>
    /// <summary>CrossProductType</summary>
	/// <remarks/>
	[DataContract()]
	[Serializable()]
	public class CrossProductType {
		private List<MemberType> _members;
		private List<TupleType>	_tuples;
		
        /// <remarks/>
		[DataMember()]
		public List<MemberType> Members {
			get
			{
                // Both lists are created empty when read while null, so callers can add to them
                // directly.
                if (_members == null)
				{
					_members = new List<MemberType>();
				}
				return _members;
			}
			set
			{
				_members = value;
			}
		}

		/// <remarks/>
		[DataMember()]
		public List<TupleType> Tuples {
			get {
				if (_tuples == null)
				{
					_tuples = new List<TupleType>();
				}
                
				return _tuples;
			}
			set {
				_tuples = value;
			}
		}
	}
}
