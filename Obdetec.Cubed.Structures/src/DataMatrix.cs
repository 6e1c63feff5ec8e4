using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    // represents all the data populating a cube
    [Serializable, DataContract()]
    public class DataMatrix
    {
        /// <summary>
        /// The cube is held by its ID only.
        /// </summary>
        private Guid _cube;
        private GenericKeyCollection<string, Node> _nodes;

        public DataMatrix()
        {
            _cube=new Guid();
            _nodes=new GenericKeyCollection<string,Node>();
        }
        public DataMatrix(Cube cube)
        {
            _cube=cube.ID;
            _nodes = new GenericKeyCollection<string,Node>();
        }

        [DataMember()]
        public Guid Cube { get { return _cube; } set { _cube = value; } }
        [DataMember()]
        public GenericKeyCollection<string,Node> Nodes { get { return _nodes; } set { _nodes = value; } }

        /// <summary>
        /// A node whose ID is already present only has its value overwritten. Its members, measure
        /// and leaf flag stay as they were.
        /// </summary>
        public void AddNode(Node newnode)
        {
            // check whether the node id is already in the datamatrix
            if (_nodes.Contains(newnode.ID))
            {
                _nodes[newnode.ID].Value=newnode.Value;
            }
            else
            {
                _nodes.Add(newnode);
            }
        }

        /// <summary>
        /// Adds without the duplicate check that the other AddNode makes.
        /// </summary>
        public void AddNode(GenericKeyCollection<Guid,Member> newmembers, Measure newmeasure, bool isleafnode, double newvalue)
        {
            Node newnode=new Node(newmembers, newmeasure, newvalue, isleafnode);
            _nodes.Add(newnode);
        }

        /// <summary>
        /// The lookup key wraps each member Guid, then the measure Guid, in braces, in list order,
        /// for example "{A}{B}{M}". Returns false when no node matches.
        /// </summary>
        public bool SetValue(List<Member> members, Measure measure, double newvalue)
        {
            // find the node with the same members and measure (as per the id) and update the value
            string nodeID=string.Empty;
            foreach (Member c in members)
	        {
                nodeID += "{" + c.ID + "}";
	        }
            nodeID += "{" + measure.ID + "}";

            if (_nodes.Contains(nodeID))
            {
                _nodes[nodeID].Value = newvalue;
                return true;
            }
            return false;
        }
        public bool SetValue(GenericKeyCollection<Guid, Member> members, Measure measure, double newvalue)
        {
            // find the node with the same members and measure (as per the id) and update the value
            return SetValue (members.List, measure, newvalue);
        }

        /// <summary>
        /// Matches the node key "measure|member|member...", whose members stand in the cube's
        /// dimension order, whatever the order of the list. A missing node reads as 0, so it cannot
        /// be told apart from a stored zero.
        /// </summary>
        public double GetValue(List<Member> members, Measure measure)
        {
            // find the node with the same members and measure (as per the id) and return the value
            foreach (Node node in _nodes)
            {
                string[] ids = node.ID.Split('|');
                if (ids[0] == measure.ID.ToString() && members.TrueForAll(c => Array.IndexOf(ids, c.ID.ToString()) > 0))
                {
                    return node.Value;
                }
            }
            return 0;
        }
        public double GetValue(GenericKeyCollection<Guid, Member> members, Measure measure)
        {
            // find the node with the same members and measure (as per the id) and return the value
            return GetValue(members.List, measure);
        }
    }
}
