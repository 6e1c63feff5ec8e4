using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    /// <summary>
    /// Connection settings of the Oracle connector. Serialized with XmlSerializer, so the
    /// XmlElement names are the saved format.
    /// </summary>
    [XmlRoot("OracleProperties")]
    public class OracleProperties
    {
        private ConnectAsType connectas;
        private string databaseinstance;
        private string userid;
        private string password;

        public OracleProperties()
        {
            // Defaults apply when elements are missing from loaded XML.
            this.connectas = ConnectAsType.Normal;
            this.databaseinstance = string.Empty;
            this.userid = string.Empty;
            this.password = string.Empty;
        }

        [XmlElement("ConnectAS")]
        public ConnectAsType ConnectAS
        {
            get { return connectas; }
            set { connectas = value; }
        }

        /// <summary>
        /// The Oracle data source (TNS name or host/service) to connect to.
        /// </summary>
        [XmlElement("DatabaseInstance")]
        public string DatabaseInstance
        {
            get { return databaseinstance; }
            set { databaseinstance = value; }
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
