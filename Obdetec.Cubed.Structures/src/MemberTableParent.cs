using System;
using System.Runtime.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Structures
{
    // A member table takes a set of values (in tabular form) and treats them as members
    // The member table can take on the form of the format <table> <join> <table>
    // This is used for defining member tables that are related to other tables (ie. SKU is related to Product Group)
    [Serializable, DataContract()]
    public class MemberTableParent
    {
        /// <summary>
        /// Name of the table this member table joins to, as the right-hand side of &lt;table&gt;
        /// &lt;join&gt; &lt;table&gt;.
        /// </summary>
        private string _parenttable;
        /// <summary>
        /// Column in the member table that holds the key matched against the parent.
        /// </summary>
        private string _memberidfield;
        /// <summary>
        /// Column in the parent table matched by the member ID field.
        /// </summary>
        private string _parentidfield;

        /// <summary>
        /// All three names start empty rather than null, so callers can test with string.Empty.
        /// </summary>
        public MemberTableParent()
        {
            _parenttable=string.Empty;
            _memberidfield=string.Empty;
            _parentidfield=string.Empty;
        }
        public MemberTableParent(string parenttable, string memberidfield, string parentidfield)
        {
            _parenttable=parenttable;
            _memberidfield=memberidfield;
            _parentidfield=parentidfield;
        }
        [DataMember()]
        public string ParentTable
        {
            get { return _parenttable; }
            set { _parenttable = value; }
        }
        [DataMember()]
        public string MemberIDField
        {
            get { return _memberidfield; }
            set { _memberidfield = value; }
        }
        [DataMember()]
        public string ParentIDField
        {
            get { return _parentidfield; }
            set { _parentidfield = value; }
        }
    }
}
