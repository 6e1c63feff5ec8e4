/*
 * Holds a serializable description of an attribute: a random ID, a name, the ID of its owning
 * dimension, a value type and a list of string values. Each field is exposed through a read/write
 * property marked as a data member.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Structures
{
    // attributes are specific elements of the hierarchy within a dimension and certain
    // properties of the members
    [Serializable, DataContract()]
    public class Attribute
    {
        private System.Guid _id;
        private string _name;
        private System.Guid _dimension;
        private Cubed.Structures.AttributeValueTypes _valuetype;
        private List<string> _values;

        /// <summary>
        /// Parameterless form: a fresh random ID, the name "New Attribute", the Text value type and
        /// an empty value list; Dimension stays new Guid() until it is set.
        /// </summary>
        public Attribute()
        {
            _id = System.Guid.NewGuid();
            _name = "New Attribute";
            _dimension = new Guid();
            _valuetype = AttributeValueTypes.Text;
            _values = new List<string>();
        }
        /// <summary>
        /// Only dimension.ID is kept, so dimension must not be null; the values list is stored by
        /// reference, so later changes the caller makes to it show through Values.
        /// </summary>
        public Attribute(string name, Dimension dimension, Cubed.Structures.AttributeValueTypes valuetype, List<string> values)
        {
            _id = System.Guid.NewGuid();
            _name = name;
            _dimension = dimension.ID;
            _valuetype = valuetype;
            _values = values;
        }
        [DataMember()]
        public System.Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember()]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [DataMember()]
        public System.Guid Dimension
        {
            get { return _dimension; }
            set { _dimension = value; }
        }
        [DataMember()]
        public Cubed.Structures.AttributeValueTypes ValueType
        {
            get { return _valuetype; }
            set { _valuetype = value; }
        }
        /// <summary>
        /// Returns the stored list itself, so callers can add or remove values in place.
        /// </summary>
        [DataMember()]
        public List<string> Values
        {
            get { return _values; }
            set { _values = value; }
        }
    }
}
