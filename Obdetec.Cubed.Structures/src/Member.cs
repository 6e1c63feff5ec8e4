using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    /// A dimension member in a tree. Parent and children are held as Guids, not object references,
    /// so moving a member means updating the Guids on both sides.
    /// </summary>
    [DataContract, Serializable]
    public class Member
    {
        #region Locals.
        Guid						_id;
        Guid                        _dimension;
        string						_name;
        DateTime					_discovered;
        string						_description;
        ValueFilter                 _filter;
        string						_tablename;
        List<string>				_primarykey;
        GenericKeyCollection<Guid, AttributeValue>	    _attributevalues;
        GenericKeyCollection<Guid, Role>		        _deniedroles;
        GenericKeyCollection<Guid, Role>		        _deniedwritebackroles;
        Guid						_parent;
        List<Guid>				    _children;
        int							_level;
        bool						_rollup;
        Signage						_sign;
        AggregationTypes			_aggregation;
        ConsolidationTypes			_consolidation;
        FormulaEvaluator			_calculation;
        bool                        _isdirty;
        #endregion

        #region Constructor.
        /// <summary>
        /// Initializes a new instance of the <see cref="Member"/> class.
        /// </summary>
        public Member()
        {
            _id = Guid.NewGuid();
            _dimension = Guid.Empty;
            _name = "New Member";
            // Discovered holds local time from when the object was built, including when a member
            // is made with the parameterless constructor.
            _discovered = DateTime.Now;
            _description = "New Member";
            _filter = new ValueFilter();
            _tablename = String.Empty;
            _primarykey = new List<string>();
            _attributevalues = new GenericKeyCollection<Guid, AttributeValue>();
            _deniedroles = new GenericKeyCollection<Guid, Role>();
            _deniedwritebackroles = new GenericKeyCollection<Guid, Role>();
            _parent = Guid.Empty;
            _children = new List<Guid>();
            _level = 0;
            _rollup = true;
            _sign = Signage.Positive;
            _aggregation = AggregationTypes.Sum;
            _consolidation = ConsolidationTypes.AggregateOnly;
            _calculation = new FormulaEvaluator();
            // The parameterless constructor leaves the member clean; the named constructor marks
            // it dirty.
            _isdirty = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Member"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="dimension">The dimension.</param>
        public Member(string name, Member parent, Dimension dimension)
        {
            _id = Guid.NewGuid();
            // The dimension argument must not be null; only its ID is kept.
            _dimension = dimension.ID;
            _name = name;
            _discovered = DateTime.Now;
            _description = name;
            _filter = new ValueFilter();
            _tablename = string.Empty;
            _primarykey = new List<string>();
            _attributevalues = new GenericKeyCollection<Guid, AttributeValue>();
            _deniedroles = new GenericKeyCollection<Guid, Role>();
            _deniedwritebackroles = new GenericKeyCollection<Guid, Role>();
            // A root member has Parent Guid.Empty and level 0; a child's level is its parent's
            // level plus one. The parent's Children list is not updated here.
            if (parent != null)
            {
                this.Parent = parent.ID;
                _level = parent.Level + 1;
            }
            else
            {
                _parent = Guid.Empty;
                _level = 0;
            }
            _children = new List<Guid>();
            _rollup = true;
            _sign = Signage.Positive;
            _aggregation = AggregationTypes.Sum;
            _consolidation = ConsolidationTypes.AggregateOnly;
            _calculation = new FormulaEvaluator();
            _isdirty = true;
        }
        #endregion

        #region Properties.
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [DataMember]
        public Guid                                 ID
        {
            // Changing ID changes the key this member is stored under in any GenericKeyCollection;
            // collections already holding it keep the old key.
            get { return _id; }
            set { _id = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the dimension.
        /// </summary>
        /// <value>The dimension.</value>
        [DataMember]
        public Guid                                 Dimension
        {
            get { return _dimension; }
            set { _dimension = value; }
        }

        /// <summary>
        /// Gets or sets the unique name.
        /// </summary>
        /// <value>The unique name.</value>
        public Guid                                 UniqueName
        {
            // UniqueName is another name for ID but does not set the dirty flag.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string                               Name
        {
            get { return _name; }
            set { _name = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the discovered.
        /// </summary>
        /// <value>The discovered.</value>
        [DataMember]
        public DateTime                             Discovered
        {
            get { return _discovered; }
            set { _discovered = value; }
        }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string                               Caption
        {
            // The caption is always the name.
            get { return _name; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [DataMember]
        public string                               Description
        {
            get { return _description; }
            set { _description = value; _isdirty = true; }
        }


        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        [DataMember]
        public ValueFilter                          Filter
        {
            // The getter hands out the live filter object, so even a read marks the member dirty.
            get  { _isdirty = true; return _filter; }
            set { _filter = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the tablename.
        /// </summary>
        /// <value>The tablename.</value>
        [DataMember]
        public string                               Tablename
        {
            get { return _tablename; }
            set { _tablename = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the primary key.
        /// </summary>
        /// <value>The primary key.</value>
        [DataMember]
        public List<string>                         PrimaryKey
        {
            // Unlike the other collection getters, reading PrimaryKey does not set the dirty flag,
            // even though the list can be edited in place.
            get { return _primarykey; }
            set { _primarykey = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the attribute values.
        /// </summary>
        /// <value>The attribute values.</value>
        [DataMember]
        public GenericKeyCollection<Guid, AttributeValue>    AttributeValues
        {
            // The role and attribute collections are returned by reference, so reading them marks
            // the member dirty.
            get { _isdirty = true; return _attributevalues; }
            set { _attributevalues = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the denied roles.
        /// </summary>
        /// <value>The denied roles.</value>
        [DataMember]
        public GenericKeyCollection<Guid, Role> DeniedRoles
        {
            get { _isdirty = true; return _deniedroles; }
            set { _deniedroles = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the denied writeback roles.
        /// </summary>
        /// <value>The denied writeback roles.</value>
        [DataMember]
        public GenericKeyCollection<Guid, Role> DeniedWritebackRoles
        {
            get { _isdirty = true; return _deniedwritebackroles; }
            set { _deniedwritebackroles = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        [DataMember]
        public Guid                                 Parent
        {
            get { return _parent; }
            // Changes to Parent, Children and Dimension do not set the dirty flag.
            set { _parent = value; }
        }

        /// <summary>
        /// Gets or sets the children.
        /// </summary>
        /// <value>The children.</value>
        [DataMember]
        public List<Guid>         Children
        {
            get { return _children; }
            set { _children = value; }
        }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        [DataMember]
        public int                                  Level
        {
            get { return _level; }
            set { _level = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [rollup].
        /// </summary>
        /// <value><c>true</c> if [rollup]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool                                 RollUp
        {
            get { return _rollup; }
            set { _rollup = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the sign.
        /// </summary>
        /// <value>The sign.</value>
        [DataMember]
        public Signage                              Sign
        {
            get { return _sign; }
            set { _sign = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the aggregation.
        /// </summary>
        /// <value>The aggregation.</value>
        [DataMember]
        public AggregationTypes                     Aggregation
        {
            get { return _aggregation; }
            set { _aggregation = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the consolidation.
        /// </summary>
        /// <value>The consolidation.</value>
        [DataMember]
        public ConsolidationTypes                   Consolidation
        {
            get { return _consolidation; }
            set { _consolidation = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the calculation.
        /// </summary>
        /// <value>The calculation.</value>
        [DataMember]
        public FormulaEvaluator                     Calculation
        {
            // Reading the evaluator marks the member dirty, because the caller can change it in
            // place.
            get { _isdirty = true; return _calculation; }
            set { _calculation = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        public bool                                 IsDirty
        {
            get { return _isdirty; }
            set { _isdirty = value; }
        }
        #endregion
    }
}
