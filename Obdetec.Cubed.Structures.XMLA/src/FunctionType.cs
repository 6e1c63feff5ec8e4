/*
 * Describes a function by name, return type and ordered parameter list. Name and Parameters
 * substitute empty defaults for null. ReturnType has no default and may be null. ReturnTypeName
 * exposes the type as a name for XML serialization; without a DataMember attribute it is not part
 * of the data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
   /// <remarks/>
   /// <version>1.0.0.0</version>
   /// <date>1980-01-21</date>
   /// <summary>FunctionType</summary>
   [DataContract()]
   [Serializable()]
	public class FunctionType {
		
		private string _name;
        private Type _returntype;
        private List<FunctionParameterType> _parameters;
   
       /// <remarks/>
	    [DataMember()]
	    public string Name {
		    get {
                if (_name == null)
                {
                    // A null name becomes the empty string and is stored, so Name never returns
                    // null.
                    _name = String.Empty;
                }
			    return _name;
		    }
		    set {
			    _name = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    [System.Xml.Serialization.XmlIgnore()]
	    public Type ReturnType {
		    get {
			    return _returntype;
		    }
		    set {
			    _returntype = value;
		    }
	    }

        /// <remarks/>
        /// <summary>ReturnType by name, for XML serialization, which cannot write a Type.</summary>
	    public string ReturnTypeName {
		    // Both directions accept null: an unset ReturnType reads as null, and assigning null
		    // clears the type. An unresolvable name also leaves null, because Type.GetType returns
		    // null for it.
		    get { return _returntype == null ? null : _returntype.AssemblyQualifiedName; }
		    set { _returntype = value == null ? null : Type.GetType(value); }
	    }

        /// <remarks/>
	    [DataMember()]
	    public List<FunctionParameterType> Parameters {
		    get {
			    if (_parameters == null)
			    {
			        _parameters = new List<FunctionParameterType>();
			    }

			    return _parameters;
		    }
		    set {
			    _parameters = value;
		    }
	    }
   }
}
