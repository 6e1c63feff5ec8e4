/*
 * Loads and stores the server settings as an XML file, by default Server.xml in the application
 * directory. The Settings property reads through ReadSettings with the current user and writes
 * through SaveSettings, both using the path from SettingsLocation. Root users, the SMTP server,
 * user and password, and each endpoint's certificate password and DNS are encrypted in the file
 * and kept as plain text in memory. When the file does not exist, ReadSettings builds defaults
 * from the loaded add-ins and the given user, logs the failure and saves those defaults, so the
 * first read creates the file.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Utilities.Logging;

namespace Obdetec.Cubed.Engine.Persistence {
    /// <summary>
    /// This static class defines the functionality used to manage the Server Settings.
    /// </summary>
    public static class SettingsManager {
        /// <summary>
        /// Holds the path to the settings file.
        /// </summary>
        static string settingslocation = Information.MyDirectory + "Server.xml";
        /// <summary>
        /// Gets or sets the location of the settings file.
        /// </summary>
        /// <value>The settings location.</value>
        public static string SettingsLocation {
            get {
                // A null or empty path falls back to the default, so setting SettingsLocation to
                // an empty string restores Server.xml under Information.MyDirectory.
                if((settingslocation == null)||(settingslocation == String.Empty))
                    settingslocation = Information.MyDirectory + "Server.xml";
                    
                return settingslocation;
            }
            set {
                settingslocation = value;
            }
        }
        /// <summary>
        /// Gets or sets the Server Settings settings.
        /// </summary>
        /// <value>The Server Settings settings.</value>
        [XmlElement(ElementName="Settings")]
        public static ServerSettings Settings {
            get {
                // Each get reads and decrypts the file again and returns a new object, so edits to
                // it reach the file only when the object is assigned back through the setter.
                return ReadSettings(SettingsLocation,UserManager.CurrentUser);
            }
            set {
                SaveSettings(value,SettingsLocation);
            }
        }
        /// <summary>
        /// Writes an Server Settings structure to disk.
        /// </summary>
        /// <param name="settings">The settings to save.</param>
        /// <param name="filename">File to save settings to.</param>
        [MethodImpl(MethodImplOptions.Synchronized)] // a read never meets the file deleted or half written
        public static bool SaveSettings(ServerSettings settings,string filename) {
            //Create Logging Object
            LoggingManager Logger = new LoggingManager(settings);
            try {
                // The existing file is removed first; if the write below then fails, no file
                // remains and the next ReadSettings falls back to the default settings.
                FileAccess.DeleteFile(filename);
            }
            catch (FileAccessException e) {
                throw new SettingsAccessException("Error saving settings to disk - cannot delete current settings.", e, string.Empty);
            }
            //Encrypt certain fields
            for (int i=0;i<settings.RootUsers.Count;i++)
                settings.RootUsers[i] = EncryptionManager.EncryptString(settings.RootUsers[i]);
            // Encryption happens in place on the caller's object, so during serialisation the
            // passed instance holds ciphertext in these fields.
            settings.SMTPServer = EncryptionManager.EncryptString(settings.SMTPServer);
            settings.SMTPUser = EncryptionManager.EncryptString(settings.SMTPUser);
            settings.SMTPPassword = EncryptionManager.EncryptString(settings.SMTPPassword);
            foreach (ServiceEndPoint endpoint in settings.EndPoints) {
                endpoint.CertificatePassword = EncryptionManager.EncryptString(endpoint.CertificatePassword);
                endpoint.CertificateDNS = EncryptionManager.EncryptString(endpoint.CertificateDNS);
            }

            //Serialise to file
            try {
                // Any exception from serialisation is wrapped in a SettingsAccessException, with
                // the original kept as the inner exception.
                XMLManager<ServerSettings>.SerialiseToFile(filename,settings);
            }
            catch (Exception e) {
                throw new SettingsAccessException("Error saving settings to disk - cannot write to settings file.", e, string.Empty);
            }

            //Decrypt certain fields
            for (int i=0;i<settings.RootUsers.Count;i++)
                settings.RootUsers[i] = EncryptionManager.DecryptString(settings.RootUsers[i]);
            // This restores the caller's object to plain text after a successful write; if the
            // write threw, this step is skipped and the object keeps the encrypted values.
            settings.SMTPServer = EncryptionManager.DecryptString(settings.SMTPServer);
            settings.SMTPUser = EncryptionManager.DecryptString(settings.SMTPUser);
            settings.SMTPPassword = EncryptionManager.DecryptString(settings.SMTPPassword);
            foreach (ServiceEndPoint endpoint in settings.EndPoints) {
                endpoint.CertificatePassword = EncryptionManager.DecryptString(endpoint.CertificatePassword);
                endpoint.CertificateDNS = EncryptionManager.DecryptString(endpoint.CertificateDNS);
            }


            // The method either returns true or throws; no path returns false.
            return true;
        }

        /// <summary>
        /// Reads an Settings structure from disk.
        /// </summary>
        /// <param name="filename">File to read settings from.</param>
        /// <param name="user">User attempting to read settings.</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ServerSettings ReadSettings(string filename,User user) {
            ServerSettings settings;
            try {
                
                    // A missing file raises SettingsAccessException, which the catch below turns
                    // into the default-settings path.
                    if (System.IO.File.Exists(filename)) {
                        settings = XMLManager<ServerSettings>.DeserialiseFromFile(filename);
                        //Sort the encryption stuff out
                        for (int i = 0; i < settings.RootUsers.Count; i++)
                            settings.RootUsers[i] = EncryptionManager.DecryptString(settings.RootUsers[i]);
                        // This mirrors the encryption in SaveSettings, so every field encrypted
                        // there must also be decrypted here, or it reaches callers as ciphertext.
                        settings.SMTPServer = EncryptionManager.DecryptString(settings.SMTPServer);
                        settings.SMTPUser = EncryptionManager.DecryptString(settings.SMTPUser);
                        settings.SMTPPassword = EncryptionManager.DecryptString(settings.SMTPPassword);
                        foreach (ServiceEndPoint endpoint in settings.EndPoints) {
                            endpoint.CertificatePassword = EncryptionManager.DecryptString(endpoint.CertificatePassword);
                            endpoint.CertificateDNS = EncryptionManager.DecryptString(endpoint.CertificateDNS);
                        }
                        return settings;
                    }
                    else throw new SettingsAccessException("Error accessing settings: file not found.", null, string.Empty);
            }
            catch (SettingsAccessException e) {
                //Create new Settings object
                settings = new ServerSettings();
                // The logger below is built from this partly filled object, which already holds
                // one default endpoint.
                settings.EndPoints.Add(new ServiceEndPoint());
                //Create logger so exception details can be logged
                LoggingManager logger = new LoggingManager(settings);
                logger.Write(e,LoggingTypes.MinorError);
                //Set settings to defaults
                settings.RootUsers.Add(user.Domain + @"\" + user.UserName);
                // Every loaded function add-in, and then every parser add-in, is added with an
                // empty third argument and its current version; with two function add-ins,
                // Functions gets two entries.
                foreach (CubedFunctionDescription description in AddInManager.Functions) {
                    Function function = new Function(description.Name, description.ID,string.Empty, description.CurrentVersion);
                    settings.Functions.Add(function);
                }
                foreach(CubedQueryParserDescription description in AddInManager.Parsers) {
                    QueryParser function = new QueryParser(description.Name, description.ID,string.Empty, description.CurrentVersion);
                    settings.Parsers.Add(function);
                }
                // Only the first connector becomes the storage provider; with no connectors,
                // StorageProvider keeps whatever value a new ServerSettings has.
                if(AddInManager.Connectors.Count > 0)
                {
                    DatabaseConnector function = new DatabaseConnector(AddInManager.Connectors[0].ID, string.Empty, AddInManager.Connectors[0].CurrentVersion);
                        settings.StorageProvider = function;
                }
                settings.LogDirectory = Information.LoggingDirectory;
                // The defaults log to the application's logging directory at the low level and use
                // fixed names for the structures table and the data table prefix.
                settings.LogLevel = LoggingLevels.Low;
                settings.StructuresTableName = "Cubed_Structures";
                settings.DataTablePrefix = "Cubed_Data";
                // Saving the defaults creates the file, so the next read deserialises it instead
                // of rebuilding. A SettingsAccessException thrown by this save propagates out of
                // the catch to the caller.
                SaveSettings(settings,filename);
                return settings;
            }
        }
    }
}
