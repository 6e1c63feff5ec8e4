/*
 * Holds the settings for generating a dimension's members: the owning dimension's ID, a
 * RangeGenerator, member tables keyed by Guid, a replace-existing flag, an aggregation type and a
 * sign. Both constructors set Sum aggregation, a positive sign, replace off and an empty member
 * table collection. They differ in the name they set, whether they take a dimension, and how they
 * build the RangeGenerator.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Structures
{
    // generates members for a dimension
    [Serializable, DataContract()]
    public class MemberGenerator
    {
        private System.Guid _id;
        private string _name;
        private System.Guid _dimension;
        private RangeGenerator _ranges;
        /// <summary>
        /// Each MemberTableDetails names a table whose rows are treated as members.
        /// </summary>
        private GenericKeyCollection<Guid, MemberTableDetails> _membertables;
        private Boolean _replaceexisting;
        private AggregationTypes _aggregation;
        private Signage _sign;

        /// <summary>
        /// Uses the parameterless RangeGenerator and an empty name; Dimension stays new Guid()
        /// until it is set.
        /// </summary>
        public MemberGenerator()
        {
            _id=System.Guid.NewGuid();
            _name=string.Empty;
            _dimension=new Guid();
            _ranges=new RangeGenerator();
            _membertables=new GenericKeyCollection<Guid,MemberTableDetails>();
            _replaceexisting=false;
            _aggregation=AggregationTypes.Sum;
            _sign = Signage.Positive;
        }

        /// <summary>
        /// dimension must not be null, since only its ID is kept.
        /// </summary>
        public MemberGenerator(string name, Dimension dimension)
        {
            _id = System.Guid.NewGuid();
            _name=name;
            _dimension=dimension.ID;
            _membertables=new GenericKeyCollection<Guid,MemberTableDetails>();
            _replaceexisting=false;
            _aggregation=AggregationTypes.Sum;
            _sign = Signage.Positive;
            // Unlike the parameterless constructor, this passes RangeTypes.UniqueValues to the
            // RangeGenerator.
            _ranges = new RangeGenerator(RangeTypes.UniqueValues);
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
        public RangeGenerator Ranges
        {
            get { return _ranges; }
            set { _ranges = value; }
        }
        [DataMember()]
        public GenericKeyCollection<Guid, MemberTableDetails> MemberTables
        {
            get { return _membertables; }
            set { _membertables = value; }
        }
        [DataMember()]
        public Boolean ReplaceExisting
        {
            get { return _replaceexisting; }
            set { _replaceexisting = value; }
        }
        [DataMember()]
        public AggregationTypes Aggregation
        {
            get { return _aggregation; }
            set { _aggregation = value; }
        }
        [DataMember()]
        public Signage Sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        }
}
