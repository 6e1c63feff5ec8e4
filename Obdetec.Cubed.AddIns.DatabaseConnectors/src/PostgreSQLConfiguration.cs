using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    /// <summary>
    /// Configuration for PostgreSQL Connector: the same settings, in the same order, as the MySQL
    /// connector's, under the PostgreSQL connector's ID.
    /// </summary>
    [XmlRoot("PostgreSQLConfiguration")]
    public class PostgreSQLConfiguration : MySQLConfiguration
    {
        public PostgreSQLConfiguration()
        {
            HeaderLabel.Text = "PostgreSQL";
            Name = "PostgreSQLConfiguration";
        }

        /// <summary>
        /// The GUID of the database, the same as the PostgreSQL connector's.
        /// </summary>
        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("C89E3436-4F88-48cb-9376-330A632BED2C"); }
        }

        /// <summary>
        /// The human readable name of the database.
        /// </summary>
        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "PostgreSQL 8"; }
        }
    }
}
