using System;
using System.Windows.Forms;

namespace Obdetec.Cubed.AddIns {
    /// <summary>
    /// AddInDescription is used to describe a Cubed addin
    /// </summary>
    [System.Xml.Serialization.XmlRoot("AddInDescription")]
    public abstract class AddInDescription {
        /// <summary>
        /// Backing fields for the serialised metadata. The constructor gives each instance its own
        /// Guid, so two descriptions never share an ID unless ID is set explicitly.
        /// </summary>
        private Guid id;
        private string name;
        private string description;
        private double currentversion;

        /// <summary>
        /// type of the Cubed addin
        /// </summary>
        [System.Xml.Serialization.XmlElement("Type")]
        public abstract AddInType Type { get;}

        /// <summary>
        /// Blank constructor
        /// </summary>
        public AddInDescription() {
            // XmlSerializer creates the object through this constructor and then applies the ID
            // element, so a deserialised description keeps its stored ID, not this new one.
            id = Guid.NewGuid();
            name = string.Empty;
            // New descriptions start at version 1, the same version the configuration constructors
            // pass when they have no string.
            currentversion = 1;
            description = string.Empty;
        }

        ///<summary>ID of this addin</summary>
        [System.Xml.Serialization.XmlElement("ID")]
        public Guid ID {
            get { return id; }
            set { id = value; }
        }

        ///<summary>name of the addin</summary>
        [System.Xml.Serialization.XmlElement("Name")]
        public string Name {
            get { return name; }
            set { name = value; }
        }
        
        ///<summary>description of the addin</summary>
        [System.Xml.Serialization.XmlElement("Description")]
        public string Description {
            get { return description; }
            set { description = value; }
        }

        ///<summary>current version of the addin</summary>
        [System.Xml.Serialization.XmlElement("CurrentVersion")]
        public double CurrentVersion {
            get { return currentversion; }
            set { currentversion = value; }
        }


    }

    ///<summary>Describes a query parser and details what kind of query parser it is and contains which control is needed for the parser's configuration</summary>
    [Serializable]
    public class CubedQueryParserDescription : AddInDescription {

        /// <summary>
        /// Both references start null and stay null until assigned through the properties. Nothing
        /// in this class creates them.
        /// </summary>
        private CubedQueryParserConfiguration configurationinstance;
        private CubedQueryParser parserinstance;

        ///<summary>Base constructor</summary>
        public CubedQueryParserDescription() {
            configurationinstance = null;
            parserinstance = null;
        }

        /// <summary>
        /// type of the Cubed addin
        /// </summary>
        [System.Xml.Serialization.XmlElement("Type")]
        public override AddInType Type {
            get { return AddInType.QueryParser; }
        }

        ///<summary>configuration control instance for this addin</summary>
        [System.Xml.Serialization.XmlElement("ConfigurationInstance")]
        public CubedQueryParserConfiguration ConfigurationInstance {
            get { return configurationinstance; }
            set { configurationinstance = value; }
        }

        ///<summary>parser instance for this addin</summary>
        [System.Xml.Serialization.XmlElement("ParserInstance")]
        public CubedQueryParser ParserInstance {
            get { return parserinstance; }
            set { parserinstance = value; }
        }
    }

    ///<summary>extends a user control to create a Cubed query parser configuration control which is used to configure the parser</summary>
    [Serializable]
    public abstract class CubedQueryParserConfiguration : UserControl, IAddInConfiguration {

        ///<summary>blank constructor</summary>
        public CubedQueryParserConfiguration() {
            // InitializeComponent runs first so the components container exists before
            // InitialiseProperties calls into the subclass.
            InitializeComponent();
            // With an empty string, InitialiseProperties returns false without calling any
            // abstract member, so this constructor only does the designer setup.
            InitialiseProperties(string.Empty, 1);
        }

        ///<summary>constructor that reads configuration and initialises</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<param name="configurationversion">version of the configuration string</param>
        public CubedQueryParserConfiguration(string configurationstring, double configurationversion) {
            InitializeComponent();
            // This runs inside the base constructor, so the subclass overrides of CurrentVersion,
            // UpdateConfiguration and WriteConfiguration execute before the subclass constructor
            // body. They must not rely on fields that body sets.
            InitialiseProperties(configurationstring, configurationversion);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only the designer container is released here. base.Dispose still runs on both the
            // disposing and finalizer paths.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion


        ///<summary>Guid of this AddIn</summary>
        [System.Xml.Serialization.XmlElement("ID")]
        public abstract Guid ID { get; }

        ///<summary>user defined name of this AddIn</summary>
        [System.Xml.Serialization.XmlElement("AddInName")]
        public abstract string AddInName { get; }

        ///<summary>type of this AddIn</summary>
        [System.Xml.Serialization.XmlElement("Type")]
        public AddInType Type {
            get { return AddInType.QueryParser; }
        }

        ///<summary>configuration version</summary>
        public abstract double CurrentVersion { get; }

        ///<summary>stores the configuration string</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<returns>true for success, falkse for failure</returns>
        public abstract bool WriteConfiguration(string configurationstring);

        ///<summary>retreives the configuration string</summary>
        ///<returns>configuration string</returns>
        public abstract string ReadConfiguration();

        ///<summary>updates configurations stored as strings to the latest version</summary>
        ///<param name="currentconfiguration">configuration string</param>
        ///<param name="configurationversion">version of the configuration string</param>
        ///<returns>updated configuration string</returns>
        public abstract string UpdateConfiguration(string currentconfiguration, double configurationversion);

        ///<summary>decrypts and writes a configuration string from an encrypted format (used by safepoint)</summary>
        ///<param name="configurationstring">encrypted configuration string</param>
        ///<returns>true for success, falkse for failure</returns>
        public bool SetConfiguration(string configurationstring) {
            // The argument is expected in encrypted form. It is decrypted here, so
            // WriteConfiguration always receives plain text.
            return WriteConfiguration(Obdetec.Cubed.Utilities.EncryptionManager.DecryptString(configurationstring));
        }

        ///<summary>reads and encrypts the configuration string (used by safepoint)</summary>
        ///<returns>encrypted configuration string</returns>
        public string GetConfiguration() {
            // Mirror of SetConfiguration: the subclass returns plain text and only the encrypted
            // form leaves this method, so the result can be passed straight back to
            // SetConfiguration.
            return Obdetec.Cubed.Utilities.EncryptionManager.EncryptString(ReadConfiguration());
        }

        ///<summary>initialises an object based on a configuration string and configuration string version</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<param name="configurationversion">configuration string version</param>
        ///<returns>true for success, falkse for failure</returns>
        public bool InitialiseProperties(string configurationstring, double configurationversion) {

            // Null or empty means there is no stored configuration. The method returns false and
            // leaves the control's defaults untouched.
            if (configurationstring != null && configurationstring != string.Empty) {
                // This is exact double equality. A string saved at version 1 loads directly only
                // when CurrentVersion is exactly 1. Any other value, older or newer, goes through
                // UpdateConfiguration.
                if (configurationversion == CurrentVersion) {
                    return SetConfiguration(configurationstring);
                }
                else {
                    // UpdateConfiguration receives the string still encrypted and must return it
                    // encrypted, because its result goes to SetConfiguration, which decrypts it.
                    return SetConfiguration(UpdateConfiguration(configurationstring, configurationversion));
                }
            }
            return false;
        }
    }
}
