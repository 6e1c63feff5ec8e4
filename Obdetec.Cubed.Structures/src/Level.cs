/*
 * Describes one level of a dimension: its depth, name, description and the Guids of its members.
 * It refers to its dimension only by Guid, not by object. It also exposes the name again as a
 * read-only Caption and the ID again as UniqueName.
 */
namespace Obdetec.Cubed.Structures
{
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [Serializable]
    [DataContract]
    public class Level
    {
        private Guid _id;
        private Guid _dimension;
        private int _depth;
        private string _name;
        private List<Guid> _members;
        private string _description;

        public Level()
        {
            _id = Guid.NewGuid();
            // Holds the empty GUID until a dimension is assigned.
            _dimension = new Guid();
            _members = new List<Guid>();
            _depth = 0;
            _name = "New Level";
            _description = "New Level";
        }

        public Level(string name, Dimension dimension, int depth)
        {
            _id = Guid.NewGuid();
            // Only the dimension's ID is kept; passing a null dimension throws a
            // NullReferenceException here.
            _dimension = dimension.ID;
            _members = new List<Guid>();
            _depth = depth;
            _name = name;
            // The description starts as a copy of the name.
            _description = name;
        }

        [DataMember()]
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember()]
        public Guid Dimension
        {
            get { return _dimension; }
            set { _dimension = value; }
        }

        [DataMember()]
        public int Depth
        {
            get { return _depth; }
            set { _depth = value; }
        }

        /// <summary>
        /// Reads and writes the same field as ID, so setting UniqueName also changes ID; it is not
        /// a DataMember.
        /// </summary>
        public Guid UniqueName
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

        /// <summary>
        /// Returns the same text as Name, has no setter and is not serialized.
        /// </summary>
        public string Caption
        {
            get { return _name; }
        }

        [DataMember()]
        public List<Guid> Members
        {
            get { return _members; }
            set { _members = value; }
        }

        [DataMember()]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
