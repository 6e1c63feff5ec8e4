/*
 * Assembles a query from axes, named sets, calculated members and a slicer. Each add method
 * appends to a protected list and refreshes the base property. Axes receives the axis list itself,
 * so later additions show through it. NamedSets and CalculatedMembers receive new arrays after
 * each call. The get methods read the lists by position and cast to the helper type; an index out
 * of range throws ArgumentOutOfRangeException.
 */
using System.Collections.Generic;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    
    public class MDMQueryHelper :MDMQuery
    {
        protected List<MDMQueryAxis> axis = new List<MDMQueryAxis>();
        protected List<MDMNamedSet> namedsets = new List<MDMNamedSet>();
        protected List<MDMCalculatedMember> calculatedmembers = new List<MDMCalculatedMember>();
        protected MDMQueryAxisHelper slicer;
        public MDMQueryAxisHelper addAxis(string name,string type)
        {
            // The type keyword is mapped by the MDMQueryAxisHelper constructor; an unknown keyword
            // becomes Rows.
            MDMQueryAxisHelper tquery = new MDMQueryAxisHelper(name,type);
            axis.Add(tquery);
            Axes = axis;
            return tquery;
        }

        public MDMNamedSetHelper addNamedSet(MDMNamedSetHelper _namedsets)
        {
            
            namedsets.Add(_namedsets);
            NamedSets = namedsets.ToArray();
            return _namedsets;
        }

        public MDMCalculatedMemberHelper addCalculatedMember(MDMCalculatedMemberHelper _calculatedmembers)
        {
            
            calculatedmembers.Add(_calculatedmembers);
            CalculatedMembers = calculatedmembers.ToArray();
            return _calculatedmembers;
        }

        public MDMNamedSetHelper getNamedSet(int indexer)
        {
         // The cast holds for entries added through addNamedSet, which accepts only
         // MDMNamedSetHelper.
         return (MDMNamedSetHelper)namedsets[indexer];   
        }

        public MDMQueryAxisHelper addAxis(MDMQueryAxisHelper tquery)
        {
            axis.Add(tquery);
            Axes = axis;
            return tquery;
        }



        public MDMQueryAxisHelper getAxis(int indexer)
        {
            return (MDMQueryAxisHelper)axis[indexer];
        }

        /// <summary>
        /// Each call replaces any earlier slicer. The new axis has no name or type set.
        /// </summary>
        public MDMQueryAxisHelper addSlicer()
        {
            slicer = new MDMQueryAxisHelper();
            SlicerAxis = slicer;
            return slicer;
        }
        public MDMQueryAxisHelper addSlicer(MDMQueryAxisHelper slicer)
        {
            this.slicer = slicer;
            SlicerAxis = this.slicer;
            return this.slicer;
        }
        public MDMQueryAxisHelper getSlicer()
        {
            return slicer;
        }
    }
}
