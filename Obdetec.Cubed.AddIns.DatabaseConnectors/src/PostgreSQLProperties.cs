using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    /// <summary>
    /// Connection settings of the PostgreSQL connector: the MySQL connector's settings (server,
    /// database, user, password), saved under their own root name.
    /// </summary>
    [XmlRoot("PostgreSQLProperties")]
    public class PostgreSQLProperties : MySQLProperties
    {
    }
}
