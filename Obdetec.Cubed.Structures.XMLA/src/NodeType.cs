/*
 * Ties one optional measure to a list of members, as a serializable data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <version>1.0.0.0</version>
    /// <date>1980-01-20</date>
    /// <summary>Nodo</summary>
    /// <remarks>Contiene las tuplas del dataset.</remarks>
    [DataContract()]
    [Serializable()]
    public class NodeType
    {
        private MeasureType _measure;
        private List<MemberType> _members;
   
        /// <remarks/>
        [DataMember()]
        public MeasureType Measure
        {
            // Measure has no default and stays null until assigned.
            get { return _measure; }
            set { _measure = value; }
        }

        /// <remarks/>
	    [DataMember()]
	    public List<MemberType> Members
        {
		    get 
		    { 
			    // Members is created empty on first read while null, so adding to it needs no null
			    // check.
			    if (_members == null)
			    {
			        _members = new List<MemberType>();
			    }

			    return _members;
		    }
		    set { _members = value; }
	    }
    }
}
