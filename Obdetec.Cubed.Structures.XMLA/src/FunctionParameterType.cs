/*
 * Holds one function parameter as an untyped value together with the Type it is meant to have.
 * Both properties substitute defaults for null. ValueTypeName carries the type as a name string
 * for XML serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
   /// <remarks/>
   /// <version>1.0.0.0</version>
   /// <date>1980-01-21</date>
   /// <summary>FunctionParameterType</summary>
   [DataContract()]
   [Serializable()]
    public class FunctionParameterType
   {
		private object _value;
		private System.Type _valuetype;
   
       /// <remarks/>
	    [DataMember()]
	    public object Value 
        {
			get
			{
                if (_value == null)
                {
                    // A null value is replaced by the boxed integer 0, which is kept in the field.
                    _value = 0;
                }

				return _value;
			}
            set
            {
                _value = value;
            }
		}

        /// <remarks/>
	    [DataMember()]
	    [System.Xml.Serialization.XmlIgnore()]
	    public System.Type ValueType 
        {
			get
			{
                if (_valuetype == null)
                {
                    // An unset type reads as Double and is stored, so ValueType never returns
                    // null.
                    _valuetype = typeof(System.Double);
                }

				return _valuetype;
			}
			set
			{
                _valuetype = value;
			}
		}

        /// <remarks/>
        /// <summary>ValueType by name, for XML serialization, which cannot write a Type.</summary>
	    public string ValueTypeName
        {
			// Goes through ValueType, so an unset type is reported as the assembly-qualified name
			// of Double.
			get { return ValueType.AssemblyQualifiedName; }
			// Type.GetType returns null for a name it cannot resolve. The field then stays null,
			// and ValueType reads it back as Double.
			set { _valuetype = value == null ? null : Type.GetType(value); }
		}
   }
}
