/*
 * Holds SQL Server connection settings, an authentication mode, server, instance, database and
 * credentials, that XmlSerializer maps to same-named elements under a SQLServerProperties root.
 * Unlike the MySQL settings class, it has no Serializable attribute, which XmlSerializer does not
 * require.
 */
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    [XmlRoot("SQLServerProperties")]
    public class SQLServerProperties
    {
        private AuthenticationModes authenticationmode;
        private string server;
        private string instance;
        private string database;
        private string userid;
        private string password;

        /// <summary>
        /// These defaults stay for any element absent from deserialized XML: Authenticated mode,
        /// localhost, and empty strings so no string property starts null.
        /// </summary>
        public SQLServerProperties()
        {
            this.authenticationmode = AuthenticationModes.Authenticated;

            this.server = "localhost";
            this.instance = string.Empty;
            this.database = string.Empty;

            this.userid = string.Empty;
            this.password = string.Empty;
        }

        /// <summary>
        /// XmlSerializer writes the enum by member name, so renaming an AuthenticationModes member
        /// stops older stored files from loading.
        /// </summary>
        [XmlElement("AuthenticationMode")]
        public AuthenticationModes AuthenticationMode
        {
            get { return authenticationmode; }
            set { authenticationmode = value; }
        }

        [XmlElement("Server")]
        public string Server
        {
            get { return server; }
            set { server = value; }
        }

        [XmlElement("Instance")]
        public string Instance
        {
            get { return instance; }
            set { instance = value; }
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
