/*
 * Describes a named data source with its DatabaseConnector, and uses IsDirty to track whether it
 * has changed since the flag was last cleared. Every property setter sets the flag. Reading
 * Provider also sets it, so code that only reads the connector still marks the data source
 * changed. Callers clear the flag by setting IsDirty to false.
 */
namespace Obdetec.Cubed.Structures
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class Datasource
    {
        private Guid _id;
        private string _name;
        private string _description;
        private DatabaseConnector _provider;
        private bool _isdirty;

        public Datasource()
        {
            _id = Guid.NewGuid();
            _name = "New DataSource";
            _description = "New DataSource";
            _provider = new DatabaseConnector();
            // A data source built with no arguments starts clean, while the named constructor
            // below starts dirty.
            _isdirty = false;
        }

        public Datasource(string name, DatabaseConnector provider)
        {
            _id = Guid.NewGuid();
            _name = name;
            _description = name;
            _provider = provider;
            _isdirty = true;
        }

        [DataMember()]
        public Guid ID
        {
            get { return _id; }
            set { _id = value; _isdirty = true; }
        }

        [DataMember()]
        public string Name
        {
            get { return _name; }
            set { _name = value; _isdirty = true; }
        }

        [DataMember()]
        public string Description
        {
            get { return _description; }
            set { _description = value; _isdirty = true; }
        }

        [DataMember()]
        public DatabaseConnector Provider
        {
            get { _isdirty = true; return _provider; }
            set { _provider = value; _isdirty = true; }
        }

        /// <summary>
        /// Not a DataMember, so the flag is not part of the data contract.
        /// </summary>
        public bool IsDirty
        {
            get { return _isdirty; }
            set { _isdirty = value; }
        }
    }
}
