/*
 * Collects tuples for a set in a private list. After each addition the base Tuples is replaced
 * with a new array, so tuples keep their order. getTuple reads the private list by position and
 * casts to MDMTupleHelper.
 */
using System.Collections.Generic;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class MDMSetHelper : MDMSet
    {
        List<MDMTuple> tuples = new List<MDMTuple>();
        public MDMTupleHelper addTuple()
        {
            
            MDMTupleHelper t = new MDMTupleHelper();
            tuples.Add(t);
            Tuples = tuples.ToArray();
            return t;
        }

        public MDMTupleHelper addTuple(MDMTupleHelper tuple)
        {
           
            tuples.Add(tuple);
            Tuples = tuples.ToArray();
            return tuple;
        }

        public MDMTupleHelper getTuple(int index)
        {
            return (MDMTupleHelper)tuples[index];
        }
    }
    
}
