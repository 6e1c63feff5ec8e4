/*
 * Expands a cube node whose coordinates may hold several members per dimension, and parent
 * members, into nodes with one member per dimension, and splits a node's value over a member's
 * children. NodeSplitter builds the cross product of a node's members in the order of the cube's
 * dimensions, copying the value unchanged into every combination. UpdateValueSplitter walks each
 * input node's members in order and hands the nodes built so far to the recursive
 * GetUpdateChildrenSplit, which adds the member and its descendants and rescales their values.
 * CopyNode lets both extend a node without building it again. CheckCalculations reports whether a
 * node's members and measure are all constant-consolidated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities.Logging;

namespace Obdetec.Cubed.Engine.Query
{
    public static class UpdateQueryHelper
    {
        /// <summary>
        /// Example: members A1 and A2 of the first dimension and B1 of the second give the nodes
        /// {A1,B1} and {A2,B1}, each with the source Measure and Value. Members whose Dimension
        /// matches no dimension of targetcube are never picked up.
        /// </summary>
        public static List<Node> NodeSplitter(Node singlenode, Cube targetcube)
        {
            var returnnodes = new List<Node>();

            foreach (var datadimension in targetcube.Dimensions)
            {
                var newnodes = new List<Node>();

                // An empty list marks the first dimension: one single-member node is made for each
                // member of singlenode in it.
                if (returnnodes.Count < 1)
                {
                    foreach (var membercell in singlenode.Members)
                    {
                        if (membercell.Dimension.Equals(datadimension.ID))
                        {
                            var newnode = new Node();
                            newnode.Measure = singlenode.Measure;
                            newnode.Value = singlenode.Value;

                            newnode.Members.Add(membercell);
                            newnodes.Add(newnode);
                        }
                    }
                }
                else
                {
                    var existingnodes = returnnodes;

                    foreach (var coordmember in singlenode.Members)
                    {
                        if (coordmember.Dimension.Equals(datadimension.ID))
                        {
                            // The nodes built for earlier dimensions are copied and each copy is
                            // extended with this dimension's member.
                            foreach(var existingnode in existingnodes)
                            {
                                var extendednode = CopyNode(existingnode);
                                extendednode.Members.Add(coordmember);
                                newnodes.Add(extendednode);
                            }
                        }
                    }
                }

                returnnodes = newnodes;
            }

            return returnnodes;
        }

        /// <summary>
        /// Each member's list replaces the previous one, so an input node's result carries one
        /// member from each position of its Members list, and the results of all input nodes are
        /// concatenated. The member's Dimension value indexes targetcube.Dimensions to supply the
        /// dimension its children are looked up in.
        /// </summary>
        public static List<Node> UpdateValueSplitter(List<Node> inputnodes, Cube targetcube)
        {
            var returnnodes = new List<Node>();

            foreach (var inputnode in inputnodes)
            {
                var members = new List<Node>();

                foreach (var thismember in inputnode.Members)
                {
                    var parentnodes = members;
                    members = new List<Node>();
                    
                    GetUpdateChildrenSplit(thismember, parentnodes, inputnode.Value, inputnode.Value, inputnode.Measure, ref members, targetcube.Dimensions[thismember.Dimension]);
                }

                foreach (var member in members)
                {
                    returnnodes.Add(member);
                }
            }
            return returnnodes;
        }

        /// <summary>
        /// Appends to newnodes the nodes for thismember and, recursively, for its descendants;
        /// membervalue is this member's share and inputvalue the input node's original value.
        /// </summary>
        public static void GetUpdateChildrenSplit(Member thismember, List<Node> priornodes, double membervalue, double inputvalue, Measure thismeasure, ref List<Node> newnodes, Dimension memberdimension)
        {
            if (priornodes.Count < 1)
            {
                var newnode = new Node();
                newnode.Value = membervalue;
                newnode.Measure = thismeasure;
                newnode.Members.Add(thismember);

                newnodes.Add(newnode);

                // Example: 100 over a member with 2 children gives nodes of 100, 50 and 50; a
                // child with 5 children passes 10 to each. The divisor is Children.Count, so child
                // IDs not found in the dimension still take a share.
                foreach (var member in memberdimension.Members.Where(testmember => thismember.Children.Contains(testmember.ID)))
                {
                    GetUpdateChildrenSplit(member, priornodes, membervalue / thismember.Children.Count, inputvalue, thismeasure, ref newnodes, memberdimension);
                }
            }
            else
            {
                foreach (var thisnode in priornodes)
                {
                    // Each prior node is copied and the copy receives this member and its share
                    // of the value the prior node already holds.
                    var extendednode = CopyNode(thisnode);
                    extendednode.Members.Add(thismember);
                    // Scales the prior node's value by this member's share of the input value:
                    // input 100, prior value 50 and share 25 give 50*25/100 = 12.5. A zero input
                    // yields 0 instead of dividing by zero.
                    extendednode.Value = inputvalue == 0 ? 0 : thisnode.Value * membervalue / inputvalue;
                    newnodes.Add(extendednode);
                }

                // The recursion gets the same priornodes, not the extended copies, so each
                // descendant is combined directly with the earlier nodes and scaled by its own
                // share.
                foreach (var member in memberdimension.Members.Where(testmember => thismember.Children.Contains(testmember.ID)))
                {
                    GetUpdateChildrenSplit(member, priornodes, membervalue / thismember.Children.Count, inputvalue, thismeasure, ref newnodes, memberdimension);
                }
            }
        }

        /// <summary>
        /// Returns true only when every member and the measure use Constant consolidation; a node
        /// with no members depends on its measure alone.
        /// </summary>
        public static bool CheckCalculations(Node thisnode)
        {
            var returnbool = true;
            foreach (var member in thisnode.Members)
            {
                if (member.Consolidation != ConsolidationTypes.Constant)
                {
                    returnbool = false;
                }
            }

            if (thisnode.Measure.Consolidation != ConsolidationTypes.Constant)
            {
                returnbool = false;
            }

            return returnbool;
        }

        /// <summary>
        /// Gives the copy the same Measure and Value and adds the source's member objects one by
        /// one; the members themselves are shared, not cloned.
        /// </summary>
        private static Node CopyNode(Node source)
        {
            var copy = new Node();
            copy.Measure = source.Measure;
            copy.Value = source.Value;
            foreach (var member in source.Members)
            {
                copy.Members.Add(member);
            }
            return copy;
        }
    }
}
