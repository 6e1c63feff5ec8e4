/*
 * Keeps one shared DesignerSettings instance, loaded lazily from Designer.xml under
 * Information.MyDirectory on first read and saved back whenever the property is assigned. Saving
 * encrypts each connected server's credentials in place, serialises, then decrypts them again so
 * the in-memory copy stays readable. Reading deserialises and decrypts, and any failure replaces
 * the settings with fresh defaults that are saved immediately.
 */
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;

namespace Obdetec.Cubed.Designer
{
	public static class DesignerSettingsManager
	{
		/// <summary>
		/// Null until the first read or assignment; the getter treats null as the signal to load.
		/// </summary>
		private static DesignerSettings _settings;

		[System.Xml.Serialization.XmlElement("Settings")]
		public static DesignerSettings Settings
		{
			get
			{
				if (_settings == null)
				{
					ReadSettings(Information.MyDirectory + "Designer.xml");
				}
				return _settings;
			}
			set
			{
				_settings = value;
				SaveSettings(Information.MyDirectory + "Designer.xml");
			}
		}

		public static bool SaveSettings(string filename)
		{
			try
			{
				// Encrypt all Usernames and Passwords for connected Addresses
				foreach (ConnectedServer connection in _settings.ConnectedServers)
				{
					// Either credential being non-null causes both to be encrypted; the decrypt
					// loops use the same test so the pair round-trips.
					if (connection.Username != null || connection.Password != null)
					{
						connection.Username = EncryptionManager.EncryptString(connection.Username);
						connection.Password = EncryptionManager.EncryptString(connection.Password);
					}
				}

				// Serialise to File
				XMLManager<DesignerSettings>.SerialiseToFile(filename, _settings);

				// Restore Decrypted Connections
				foreach (ConnectedServer connection in _settings.ConnectedServers)
				{
					if (connection.Username != null || connection.Password != null)
					{
						connection.Username = EncryptionManager.DecryptString(connection.Username);
						connection.Password = EncryptionManager.DecryptString(connection.Password);
					}
				}
				return true;
			}
			catch
			{
				// Any exception, including one from serialisation, is swallowed and reported only
				// as false.
				return false;
			}
		}

		public static void ReadSettings(string filename)
		{
			_settings = new DesignerSettings();

			try
			{
				// Deserialise from File
				_settings = XMLManager<DesignerSettings>.DeserialiseFromFile(filename);

				// Restore Decrypted Connections
				foreach (ConnectedServer connection in _settings.ConnectedServers)
				{
					if (connection.Username != null || connection.Password != null)
					{
						connection.Username = EncryptionManager.DecryptString(connection.Username);
						connection.Password = EncryptionManager.DecryptString(connection.Password);
					}
				}
			}
			catch
			{
				// A missing or unreadable file therefore ends with defaults written to that same
				// filename.
				_settings = new DesignerSettings();
				SaveSettings(filename);
			}
		}
	}
}
