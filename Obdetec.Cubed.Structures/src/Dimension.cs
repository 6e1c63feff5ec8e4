/*
 * Models one dimension of a cube: an ID, a name, Guid-keyed collections of attributes, KPIs,
 * generators, roles, levels, members and measure links, and a dirty flag. Members form a tree
 * inside one flat collection: each holds a Parent ID and a Children list of IDs, and Level gives
 * its depth. AddMember and RepairTree set member levels and then call CheckLevels, which makes
 * sure every depth has a Level object listing its member IDs. Ascendant queries follow Parent
 * links upward, while descendant queries scan the collection for members whose Parent matches.
 * Setters, and even the getters of the collection properties, set the dirty flag.
 */
#region Using
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
#endregion

namespace Obdetec.Cubed.Structures {
    /// <summary>
    ///   The Dimension structure.
    /// </summary>

    [Serializable, DataContract()]
    public class Dimension {
        #region Private Fields
        /// <summary>
        /// Also returned by UniqueName, so both always show the same Guid.
        /// </summary>
        private Guid _id;
        private string _name;
        private string _description;
        private bool _enabled;
        private MemberTypes _membertype;
        private GenericKeyCollection<Guid, Attribute> _attributes;
        private GenericKeyCollection<Guid, KPI> _kpis;
        private GenericKeyCollection<Guid, MemberGenerator> _membergenerators;
        private GenericKeyCollection<Guid, Role> _roles;
        private GenericKeyCollection<Guid, Role> _writebackroles;
        /// <summary>
        /// Only the datasource's Guid is kept, not the object; the default constructor leaves it as
        /// an empty Guid.
        /// </summary>
        private Guid _datasource;
        /// <summary>
        /// One Level per depth is expected; CheckLevels creates any missing ones and only ever adds
        /// IDs to them.
        /// </summary>
        private GenericKeyCollection<Guid, Level> _levels;
        /// <summary>
        /// Flat store of every member keyed by ID; the tree is held only in each member's Parent
        /// and Children fields.
        /// </summary>
        private GenericKeyCollection<Guid, Member> _members;
        private GenericKeyCollection<Guid, MeasureLink> _measurelinks;

        private bool _addtotalmember;

        /// <summary>
        /// Within this class it is set to false only by the default constructor and the IsDirty
        /// setter.
        /// </summary>
        private bool _isdirty;

        #endregion

        #region Constructors
        /// <summary>
        /// A new default dimension starts clean (IsDirty false), unlike the named constructor
        /// below.
        /// </summary>
        public Dimension() {
            _id = Guid.NewGuid();
            _name = "New Dimension";
            _description = "New Dimension";

            _enabled = true;

            _membertype = MemberTypes.Identifier;

            _attributes = new GenericKeyCollection<Guid, Attribute>();

            _kpis = new GenericKeyCollection<Guid, KPI>();

            _membergenerators = new GenericKeyCollection<Guid, MemberGenerator>();

            _roles = new GenericKeyCollection<Guid, Role>();

            _writebackroles = new GenericKeyCollection<Guid, Role>();

            _datasource = new Guid();

            _members = new GenericKeyCollection<Guid, Member>();

            _levels = new GenericKeyCollection<Guid, Level>();

            _measurelinks = new GenericKeyCollection<Guid, MeasureLink>();

            _addtotalmember = true;

            _isdirty = false;

        }
        /// <summary>
        /// datasource is dereferenced for its ID, so it must not be null; the dimension starts
        /// dirty.
        /// </summary>
        public Dimension(string name, Datasource datasource) {
            _id = Guid.NewGuid();
            _name = name;
            _description = name;

            _enabled = true;

            _membertype = MemberTypes.Identifier;

            _attributes = new GenericKeyCollection<Guid, Attribute>();

            _kpis = new GenericKeyCollection<Guid, KPI>();

            _membergenerators = new GenericKeyCollection<Guid, MemberGenerator>();

            _roles = new GenericKeyCollection<Guid, Role>();

            _writebackroles = new GenericKeyCollection<Guid, Role>();

            _datasource = datasource.ID;

            _members = new GenericKeyCollection<Guid, Member>();

            _levels = new GenericKeyCollection<Guid, Level>();

            _measurelinks = new GenericKeyCollection<Guid, MeasureLink>();

            _addtotalmember = true;

            _isdirty = true;
        }
        #endregion

        #region Public Properties
        /// <summary>
        ///   Get or sets the ID field.
        /// </summary>
        [DataMember]
        public Guid ID {
            get { return _id; }
            set {
                _id = value;
                _isdirty = true;
            }
        }
        /// <summary>
        ///   Gets or sets the Name field.
        /// </summary>
        [DataMember]
        public string Name {
            get { return _name; }
            set {
                _name = value;
                _isdirty = true;
            }
        }
        /// <summary>
        /// Read-only alias of Name; it has no DataMember attribute, so it is not serialized.
        /// </summary>
        public string Caption {
            get { return _name; }
        }
        /// <summary>
        ///   Gets or sets the Description field.
        /// </summary>
        [DataMember]
        public string Description {
            get { return _description; }
            set {
                _description = value;
                _isdirty = true;
            }
        }
        /// <summary>
        ///   Gets the unique name. Usually the same as the ID
        /// </summary>
        public Guid UniqueName {
            get { return _id; }
        }
        /// <summary>
        ///   Gets or sets the enabled field.
        /// </summary>
        [DataMember]
        public bool Enabled {
            get { return _enabled; }
            set {
                _enabled = value;
                _isdirty = true;
            }
        }
        [DataMember]
        public MemberTypes MemberType {
            get { return _membertype; }
            set {
                _membertype = value;
                _isdirty = true;
            }
        }
        [DataMember]
        public GenericKeyCollection<Guid, Attribute> Attributes {
            // Merely reading this property marks the dimension dirty, because the caller may
            // change the returned collection; a serializer reading DataMember properties will set
            // the flag too.
            get {
                _isdirty = true;
                return _attributes;
            }
            set {
                _attributes = value;
                _isdirty = true;
            }
        }

        [DataMember]
        public GenericKeyCollection<Guid, KPI> KPIs {
            get {
                _isdirty = true;
                return _kpis;
            }
            set {
                _kpis = value;
                _isdirty = true;
            }
        }

        [DataMember]
        public GenericKeyCollection<Guid, MemberGenerator> MemberGenerators {
            get {
                _isdirty = true;
                return _membergenerators;
            }
            set {
                _membergenerators = value;
                _isdirty = true;
            }
        }
        [DataMember]
        public GenericKeyCollection<Guid, Role> Roles {
            get {
                _isdirty = true;
                return _roles;
            }
            set {
                _roles = value;
                _isdirty = true;
            }
        }

        [DataMember]
        public GenericKeyCollection<Guid, Role> WritebackRoles {
            get {
                _isdirty = true;
                return _writebackroles;
            }
            set {
                _writebackroles = value;
                _isdirty = true;
            }
        }

        [DataMember]
        public Guid Datasource {
            get { return _datasource; }
            set {
                _datasource = value;
                _isdirty = true;
            }
        }
        [DataMember]
        public GenericKeyCollection<Guid, Level> Levels {
            get {
                _isdirty = true;
                return _levels;
            }
            set {
                _levels = value;
                _isdirty = true;
            }
        }

        public Member DefaultMember {
            get {
                // Picks the first member at depth 0 in the collection's enumeration order, or null
                // if there is none; reading it does not touch the dirty flag.
                return _members.FirstOrDefault(testmember => testmember.Level == 0);
            }
        }

        [DataMember]
        public GenericKeyCollection<Guid, Member> Members {
            get {
                _isdirty = true;
                return _members;
            }
            // CheckLevels runs after the swap so every depth used by the new members gets a Level;
            // IDs of the old members stay in the existing Level lists.
            set {
                _members=value;
                CheckLevels();
                _isdirty = true;
            }
        }
        [DataMember]
        public GenericKeyCollection<Guid, MeasureLink> MeasureLinks {
            get {
                _isdirty = true;
                return _measurelinks;
            }
            set {
                _measurelinks = value;
                _isdirty = true;
            }
        }

        /// <summary>
        /// For each member, finds the first Level whose Depth equals member.Level and adds the
        /// member's ID if it is not already there. Example: a member at Level 2 when only depths 0
        /// and 1 exist gets a new Level named "Level 2" at depth 2 holding its ID. No ID is taken
        /// out of a level whose depth no longer matches.
        /// </summary>
        public void CheckLevels() {
            bool found;
            foreach (Member member in _members) {
                found = false;
                foreach (Level level in _levels) {
                    if (level.Depth == member.Level) {
                        found = true;
                        if (level.Members.Contains(member.ID)) {
                            break;
                        }
                        level.Members.Add(member.ID);
                        break;
                    }
                }
                // No Level had this depth, so one is built for it and added to _levels.
                if (!found) {
                    Level newlevel = new Level("Level "+member.Level.ToString(),this,member.Level);
                    newlevel.Members.Add(member.ID);
                    _levels.Add(newlevel);
                }
            }
        }

        /// <summary>
        /// adds a dimension member to the collection
        /// </summary>
        public Member AddMember(string newname) {
            // A member with no parent is a top member and always gets depth 0.
            Member newmember = new Member(newname, null, this);
            newmember.Name = newname;
            newmember.Level = 0;
            _members.Add(newmember);
            CheckLevels();
            return newmember;
        }

        public Member AddMember(string newname, Member newparent) {
            Member newmember = new Member(newname, newparent, this);
            // Depth comes from the stored copy of the parent in _members, not the passed object: a
            // parent at Level 1 gives the child Level 2.
            newmember.Level = _members[newparent.ID].Level + 1;
            _members.Add(newmember);
            // Keeps the parent's Children list in step with the child's Parent link, which
            // descendant lookups rely on.
            _members[newparent.ID].Children.Add(newmember.ID);
            CheckLevels();
            return newmember;
        }

        public void AddMeasureLink(Measure measure, string measureidcolumn, string linkingtable, string linkingtablemeasureidcolumn, string linkingtablememberidcolumn) {
            // Writes to the field directly, so adding a link does not set the dirty flag.
            MeasureLink newlink = new MeasureLink(measure, measureidcolumn, linkingtable, linkingtablemeasureidcolumn, linkingtablememberidcolumn);
            _measurelinks.Add(newlink);
        }

        [DataMember]
        public bool AddTotalMember {
            // Unlike the other setters, this one does not mark the dimension dirty.
            get { return _addtotalmember; }
            set { _addtotalmember = value; }
        }

        public bool IsDirty {
            get {
                return _isdirty;
            }
            set {
                _isdirty = value;
            }
        }

        /// <summary>
        /// Scans member flags only and ignores this dimension's own flag; it is false for an empty
        /// collection.
        /// </summary>
        public bool MembersDirty {
            get {
                foreach (Member member in _members) {
                    if (member.IsDirty) {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Rebuilds the tree in three passes: it adds any child missing from its parent's Children
        /// list (by scanning Parent links), recomputes depths from each top member (Parent equal to
        /// an empty Guid), then updates the Level objects. Children entries that point to members
        /// with a different Parent are not removed.
        /// </summary>
        public void RepairTree () {
            foreach (Member member in _members) {
                foreach (Member child in _members.Where(testmember => testmember.Parent == member.ID)) {
                    if(!member.Children.Contains(child.ID)){
                        member.Children.Add(child.ID);
                    }
                }
            }
            foreach (Member topmember in _members.Where(testmember => testmember.Parent == new Guid())) {
                topmember.Level = 0;
                SetChildLevels(topmember.Children, 0);
            }
            CheckLevels();
        }

        public void SetChildLevels(List<Guid> children, int parentlevel) {
            // Walks backwards so RemoveAt does not shift entries still to be visited. Example: [a,
            // x, b] with x absent from _members handles b, then removes x, then handles a. Each
            // child present gets parentlevel + 1, and the same is applied to its own children.
            for (int i = children.Count - 1; i > -1; i--) {
                if (_members.Contains(children[i])) {
                    Member thischild = _members[children[i]];
                    thischild.Level = parentlevel + 1;
                    SetChildLevels(thischild.Children, thischild.Level);
                } else {
                    children.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// The order is the member itself (if included), then its parent, grandparent and so on up
        /// to the top member.
        /// </summary>
        public List<Guid> GetMemberAscendantIDs(Member member, bool includeself) {
            List<Guid> ascendants = new List<Guid>();
            if (includeself) { 
                ascendants.Add(member.ID);
            }
            foreach (Member thismember in GetMemberAscendants(member)) {
                ascendants.Add(thismember.ID);
            }
            return ascendants;
        }

        /// <summary>
        /// The member itself (if included) comes first, followed by its descendants in depth-first,
        /// parent-before-child order.
        /// </summary>
        public List<Guid> GetMemberDescendantIDs(Member member, bool includeself) {
            List<Guid> ascendants = new List<Guid>();
            if (includeself) {
                ascendants.Add(member.ID);
            }
            foreach (Member thismember in GetMemberDescendants(member)) {
                ascendants.Add(thismember.ID);
            }
            return ascendants;
        }
        public List<Member> GetMemberAscendants(Member member) {
            List<Member> members=new List<Member>();
            GetMemberAscendantList(member,members);
            return members;
        }
        public List<Member> GetMemberDescendants(Member member) {
            List<Member> members = new List<Member>();
            GetMemberDescendantList(member,members);
            return members;
        }
        /// <summary>
        /// Stops at a member whose Parent is an empty Guid; each parent ID on the way must exist in
        /// _members.
        /// </summary>
        private void GetMemberAscendantList(Member member, List<Member> members) {
            if (member.Parent != new Guid()) {
                Member parentmember = _members[member.Parent];
                members.Add(parentmember);
                GetMemberAscendantList(parentmember, members);
            }
        }
        private  void GetMemberDescendantList(Member member, List<Member> members) {
            // Children are found by their Parent link, but the search goes deeper only into a
            // child whose Children list is non-empty, so results depend on Children matching
            // Parent, as AddMember and RepairTree keep them.
            foreach (Member child in _members.Where(testmember => testmember.Parent == member.ID)) {
                members.Add(child);
                if (child.Children.Count > 0) { 
                    GetMemberDescendantList(child,members);
                }
            }
        }
        #endregion
    }
}
