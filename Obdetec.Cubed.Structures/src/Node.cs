using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    // a node is a single intersection of a cube, containing a unique set of members and measures
    // at least one measure is always present, plus the calculated value at the node intersection

    [Serializable, DataContract()]
    public class Node
    {
        private string _id;
        private GenericKeyCollection<Guid, Member> _members;
        private Measure _measure;
        private double _value;
        private bool _leafnode;

        public Node()
        {
            _id=string.Empty;
            _measure = new Measure();
            _members = new GenericKeyCollection<Guid, Member>();
            _value = 0;
            _leafnode = false;
        }

        /// <summary>
        /// The measure must not be null. The members collection is stored as given, not copied.
        /// </summary>
        public Node(GenericKeyCollection<Guid,Member> members, Measure measure, double value, bool leafnode)
        {
            // default ID would be the guid of the measure
            _id=measure.ID.ToString();
            // add the members ids to it
            foreach (Member c in members)
            {
                // ID is the measure Guid followed by "|" and each member Guid in collection order,
                // for example "M|A|B". A different order gives a different ID.
                _id = _id + "|" + c.ID.ToString();
            }
            _measure=measure;
            _members=members;
           _value=value;
           _leafnode = leafnode;
        }

        [DataMember()]
        public string ID { get { return _id; } set { _id = value; } }
        [DataMember()]
        public GenericKeyCollection<Guid, Member> Members { get { return _members; } set { _members = value; } }
        [DataMember()]
        public Measure Measure { get { return _measure; } set { _measure = value; } }
        [DataMember()]
        public double Value { get { return _value; } set { _value = value; } }
        [DataMember()]
        public bool LeafNode { get { return _leafnode; } set { _leafnode = value; } }

        /// <summary>
        /// Returns true when every member of this node is also in previousnode, including when this
        /// node has no members. Extra members in previousnode are not checked.
        /// </summary>
        public bool SameMembers(Node previousnode)
        {
            // run a query checking the number of members that are not present in the previousnode
            if (_members.Where(membertest => previousnode.Members.Contains(membertest.ID) == false).Count() > 0)
                return false;
            return true;
        }

        /// <summary>
        /// The same as SameMembers, but the pivot member's dimension is ignored, so nodes that
        /// differ only on that dimension's member count as the same.
        /// </summary>
        public bool SameMembers(Node previousnode, Member pivotmember)
        {
            // run a query checking the number of members that are not present in the previousnode
            if (_members.Where(membertest => membertest.Dimension != pivotmember.Dimension && previousnode.Members.Contains(membertest.ID)==false).Count() > 0)
                return false;
            return true;
        }

    }
}
