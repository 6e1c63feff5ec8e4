/*
 * Describes one member of a dimension: dimension and hierarchy names, a Guid unique name, caption
 * and level data, display information, solve order, a list of operations and an optional function.
 * Hierarchy falls back to Dimension when it has no value. LNum and DisplayInfo use the
 * value-plus-flag pattern. SolveOrder, Operations and Function carry no DataMember attribute, so
 * the data-contract serializer leaves them out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
	/// <remarks/>
	/// <version>1.0.0.0</version>
	/// <date>1980-01-15</date>
	/// <summary>Miembro de datos</summary>
	[DataContract()]
	[Serializable()]
	public class MemberType
	
	{
		
        private string _dimension;
		/// <summary>
		/// OptionalField lets the runtime's Serializable formatters read stored data that lacks
		/// this field without failing; the field is then left null.
		/// </summary>
		[OptionalField()]
		private string _hierarchy;
		private Guid	_uname;
		private string _caption;
		private string _lname;
		private uint _lnum;
		private bool _lnumspecified;
		private uint _displayinfo;
		private bool _displayinfospecified;
        private int _solveorder;
        private List<string> _operations;
		private FunctionType _function;

 		/// <remarks/>
		[DataMember()]
		public string Dimension {
			get {
				return this._dimension;
			}
			set {
				this._dimension = value;
			}
		}

		/// <remarks/>
		[DataMember()]
        public string Hierarchy {
			get {
				// With no hierarchy set, the dimension is returned. For example, Dimension = Time
				// with Hierarchy unset reads back Time, and a serializer reading this getter
				// writes Time as the hierarchy.
				return this._hierarchy ?? this._dimension;
			}
			set {
				this._hierarchy = value;
			}
		}

		/// <remarks/>
		[DataMember()]
		public System.Guid UName {
			get {
				return this._uname;
			}
			set {
				this._uname = value;
			}
		}

		/// <remarks/>
		[DataMember()]
		public string Caption {
			get {
				return this._caption;
			}
			set {
				this._caption = value;
			}
		}

		/// <remarks/>
		[DataMember()]
		public string LName {
			get {
				return this._lname;
			}
			set {
				this._lname = value;
			}
		}

		/// <remarks/>
		[DataMember()]
		public uint LNum {
			get {
				return this._lnum;
			}
			set {
				this._lnum = value;
				// Assigning any level number, including 0, raises LNumSpecified; only that flag's
				// setter lowers it.
				this._lnumspecified = true;
			}
		}

		/// <remarks/>
		[DataMember()]
		public bool LNumSpecified {
			get {
				return this._lnumspecified;
			}
			set {
				this._lnumspecified = value;
			}
		}

		/// <remarks/>
		[DataMember()]
		public uint DisplayInfo {
			get {
				return this._displayinfo;
			}
			set {
				this._displayinfo = value;
				// DisplayInfo = 0 still sets DisplayInfoSpecified to true.
				this._displayinfospecified = true;
			}
		}

		/// <remarks/>
		[DataMember()]
		public bool DisplayInfoSpecified {
			get {
				return this._displayinfospecified;
			}
			set {
				this._displayinfospecified = value;
			}
		}

		public int SolveOrder
		{
			get
			{
				return _solveorder;
			}
			set
			{
				_solveorder = value;
			}
		}

		public List<string> Operations
		{
			get
			{
                // Operations is created empty on first read while null, so callers can add to it
                // directly.
                if (_operations == null)
                {
                    _operations = new List<string>();
                }
				return _operations;
			}
			set
			{
				_operations = value;
			}
		}

		public FunctionType Function
		{
			get
			{
				// Unlike Axis.Function, this getter creates no default, so a member without a
				// function returns null.
				return _function;
			}
			set
			{
				_function = value;
			}
		}
    }
}
