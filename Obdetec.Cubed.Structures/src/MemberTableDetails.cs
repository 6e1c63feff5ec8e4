/*
 * Describes a table whose rows become members: the table name, its primary key, name and
 * description strings, an optional parent link and value filter, attribute value fields keyed by
 * Guid, and an optional related table with its key. All three constructors give a fresh random ID
 * and leave ParentLink and Filter null. A parent link or filter can only be attached through the
 * properties after construction.
 */
using System;
using System.Runtime.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Structures
{
    // A member table takes a set of values (in tabular form) and treats them as members
    [Serializable, DataContract()]
    public class MemberTableDetails
    {
        private System.Guid _id;
        private string _table;
        private string _primarykey;
        private string _name;
        private string _description;
        /// <summary>
        /// Every constructor leaves this null, so code that reads ParentLink must test for null.
        /// </summary>
        private MemberTableParent _parentlink;
        /// <summary>
        /// Also null after every constructor, so code that reads Filter must test for null.
        /// </summary>
        private ValueFilter _filter;
        private GenericKeyCollection<System.Guid, AttributeValueField> _attributevaluefields;
        /// <summary>
        /// An empty string when no related table is given, as in the first two constructors.
        /// </summary>
        private string _relatedtable;
        private string _relatedkey;

        /// <summary>
        /// Starts with an empty AttributeValueFields collection, whereas the other two constructors
        /// store the collection passed in, which may be null.
        /// </summary>
        public MemberTableDetails()
        {
            _id= System.Guid.NewGuid();
            _table=string.Empty;
            _primarykey=string.Empty;
            _name=string.Empty;
            _parentlink=null;
            _filter=null;
            _attributevaluefields = new GenericKeyCollection<Guid,AttributeValueField>();
            _description=string.Empty;
            _relatedtable=string.Empty;
            _relatedkey=string.Empty;
        }
        /// <summary>
        /// For a table with no related table: RelatedTable and RelatedKey are set to empty strings.
        /// </summary>
        public MemberTableDetails(string table, string primarykey, string name, string description, GenericKeyCollection<System.Guid, AttributeValueField> attributevaluefields)
        {
            _id=System.Guid.NewGuid();
            _table=table;
            _primarykey=primarykey;
            _name=name;
            _description=description;
            _parentlink=null;
            _filter=null;
            // Stored by reference, so later changes to the caller's collection show through
            // AttributeValueFields.
            _attributevaluefields=attributevaluefields;
            _relatedtable = string.Empty;
            _relatedkey = string.Empty;
        }
        /// <summary>
        /// The same as the previous constructor, but it also records a related table and its key.
        /// </summary>
        public MemberTableDetails(string table, string primarykey, string name, string description, string relatedtable, string relatedkey, GenericKeyCollection<System.Guid, AttributeValueField> attributevaluefields)
        {
            _id=System.Guid.NewGuid();
            _table=table;
            _primarykey=primarykey;
            _name=name;
            _description=description;
            _parentlink=null;
            _filter=null;
            _attributevaluefields=attributevaluefields;
            _relatedtable = relatedtable;
            _relatedkey = relatedkey;
        }
        [DataMember()]
        public System.Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember()]
        public string Table
        {
            get { return _table; }
            set { _table = value; }
        }
        [DataMember()]
        public string PrimaryKey
        {
            get { return _primarykey; }
            set { _primarykey = value; }
        }
        [DataMember()]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [DataMember()]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        [DataMember()]
        public MemberTableParent ParentLink
        {
            get { return _parentlink; }
            set { _parentlink = value; }
        }
        [DataMember()]
        public ValueFilter Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        [DataMember()]
        public GenericKeyCollection<System.Guid,AttributeValueField> AttributeValueFields
        {
            get { return _attributevaluefields; }
            set { _attributevaluefields = value; }
        }
        [DataMember()]
        public string RelatedTable
        {
            get { return _relatedtable; }
            set { _relatedtable = value; }
        }
        [DataMember()]
        public string RelatedKey
        {
            get { return _relatedkey; }
            set { _relatedkey = value; }
        }
    }
}
