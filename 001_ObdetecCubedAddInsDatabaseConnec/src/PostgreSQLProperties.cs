using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    /// <summary>
    /// Connection settings of the PostgreSQL connector. Serialized with XmlSerializer, so the
    /// XmlElement names are the saved format.
    /// </summary>
    [XmlRoot("PostgreSQLProperties")]
    public class PostgreSQLProperties
    {
        private string server;
        private string database;
        private string userid;
        private string password;

        public PostgreSQLProperties()
        {
            // Defaults apply when elements are missing from loaded XML.
            this.server = "localhost";
            this.database = string.Empty;
            this.userid = string.Empty;
            this.password = string.Empty;
        }

        [XmlElement("Server")]
        public string Server
        {
            get { return server; }
            set { server = value; }
        }

        [XmlElement("Database")]
        public string Database
        {
            get { return database; }
            set { database = value; }
        }

        [XmlElement("UserID")]
        public string UserID
        {
            get { return userid; }
            set { userid = value; }
        }

        [XmlElement("Password")]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }
}
