/*
 * Names a role, holds its member names as plain strings and carries an Enabled switch. Both
 * constructors give a fresh Guid ID, enable the role and start with an empty member list.
 */
namespace Obdetec.Cubed.Structures
{
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [Serializable]
    [DataContract]
    public class Role
    {
        private Guid _id;
        private string _name;
        private bool _enabled;
        private List<string> _members;

        public Role()
        {
            _id = Guid.NewGuid();
            _name = "New Role";
            _enabled = true;
            _members = new List<string>();
        }

        public Role(string name)
        {
            _id = Guid.NewGuid();
            _name = name;
            _enabled = true;
            _members = new List<string>();
        }

        [DataMember()]
        public Guid ID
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
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        [DataMember()]
        public List<string> Members
        {
            get { return _members; }
            // The setter replaces the whole list; nothing here checks entries for duplicates or
            // format.
            set { _members = value; }
        }
    }
}
