/*
 * Holds MySQL connection settings that XmlSerializer reads and writes under a MySQLProperties
 * root, with one same-named element per property.
 */
using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
	[Serializable, XmlRoot("MySQLProperties")]
	public class MySQLProperties
	{
		private string server;
		private string database;
		private string userid;
		private string password;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor; elements missing from the XML
		/// keep these defaults, so Server is localhost and other strings are empty, not null.
		/// </summary>
		public MySQLProperties()
		{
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
