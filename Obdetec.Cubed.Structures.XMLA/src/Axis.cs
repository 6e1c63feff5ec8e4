/*
 * Describes one axis of a multidimensional result as a serializable data contract. It holds a
 * name, lists of cross products, tuples and measures, a members collection and a function. Every
 * reference-typed property except Name builds an empty instance the first time it is read while
 * its field is null. Callers can therefore add to them straight away, and assigning null only
 * makes the next read rebuild an empty one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
	/// <remarks/>
	/// <version>1.0.0.0</version>
	/// <date>1980-01-16</date>
	/// <summary>Eje</summary>
	/// <remarks>Representa un eje de un dataset derivado de una estructura ADOMD de MSAS.</remarks>
	[DataContract()]
	[Serializable()]
	public class Axis
	
	{
		/// <summary>
		/// Name is the only member that stays null by default; its getter never substitutes a
		/// value.
		/// </summary>
		private string _name;
		private List<CrossProductType> _crossproducts;
		private List<TupleType> _tuples;
        private MembersType _members;
		private FunctionType _function;
		private List<MeasureType> _measures;
	
        /// <remarks/>
		[DataMember()]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}
	
        /// <remarks/>
		[DataMember()]
		public List<CrossProductType> CrossProducts
		{	
			get
			{
				// Because the list is made on read, a deserialized axis whose data lacks this
				// member still hands back an empty list instead of null.
				if (_crossproducts == null)
				{
					_crossproducts = new List<CrossProductType>();
				}
				return _crossproducts;
			}
			set
			{
				_crossproducts = value;
			}
		}
		
        /// <remarks/>
		[DataMember()]
		public List<TupleType> Tuples 
		{
			get
			{
				if (_tuples == null)
				{
					_tuples = new List<TupleType>();
				}
				return _tuples;
			}
			set
			{
				_tuples = value;
			}
		}
		
        /// <remarks/>
		[DataMember()]
		public MembersType Members 
		{
			get
			{
				// Members is a MembersType wrapper, not a List, so the empty default comes from
				// the MembersType constructor, which also creates its inner member list.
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
		
        /// <remarks/>
		[DataMember()]
		public FunctionType Function 
		{
			get
			{
				if (_function == null)
				{
					_function = new FunctionType();
				}
				return _function;
			}
			set
			{
				_function = value;
			}
		}
		
        /// <remarks/>
		[DataMember()]
		public List<MeasureType> Measures
		{
			get
			{
				if (_measures == null)
				{
					_measures = new List<MeasureType>();
				}
				return _measures;
			}
			set
			{
				_measures = value;
			}
		}
    }
}
