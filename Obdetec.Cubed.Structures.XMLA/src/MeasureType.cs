/*
 * Identifies a measure by name, a Guid unique name and a second name string, as a serializable
 * data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
   /// <remarks/>
   /// <version>1.0.0.0</version>
   /// <date>1980-01-15</date>
   /// <summary>MeasureType</summary>
   [DataContract()]
   [Serializable()]
    public class MeasureType
    {
        private string  _name;
        /// <summary>
        /// UName is a value type, so an unassigned measure reports Guid.Empty rather than null.
        /// </summary>
        private Guid    _uname;
        private string  _lname;
   
        /// <remarks/>
        [DataMember()]
        public string Name
        {
            get { 
                // A null name is replaced with the empty string and stored; LName gets no such
                // default and can be null.
                if (this._name == null)
                {
                    _name = String.Empty;
                }
                return this._name; 
            }
            set { this._name = value; }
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
	    public string LName {
		    get {
			    return this._lname;
		    }
		    set {
			    this._lname = value;
		    }
	    }
    }
}
