using System;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns {
    ///<summary>extends a user control to create a Cubed function configuration control which is used to configure the function</summary>
    [Serializable]
    public abstract class CubedFunctionConfiguration : UserControl, IAddInConfiguration {

        /// <summary>
        /// Parameters are keyed by string and shared by reference with whoever supplied them.
        /// </summary>
        private GenericKeyCollection<string, CubedFunctionParameter> parameters;

        ///<summary>blank constructor</summary>
        public CubedFunctionConfiguration() {
            InitializeComponent();
            // This is assigned before InitialiseProperties, so WriteConfiguration overrides see an
            // empty collection rather than null.
            parameters = new GenericKeyCollection<string, CubedFunctionParameter>();
            InitialiseProperties(string.Empty, 1);
        }

        ///<summary>constructor that reads configuration and initialises</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<param name="configurationversion">version of the configuration string</param>
        public CubedFunctionConfiguration(string configurationstring, double configurationversion, GenericKeyCollection<string, CubedFunctionParameter> _parameters) {
            InitializeComponent();
            // This is set before configuration is applied so subclass overrides can read the
            // caller's parameters. It is stored by reference and not checked for null.
            parameters = _parameters;
            InitialiseProperties(configurationstring, configurationversion);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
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
            get { return AddInType.FunctionEvaluator; }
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
            // The input must be encrypted. WriteConfiguration only ever receives the decrypted
            // text.
            return WriteConfiguration(Obdetec.Cubed.Utilities.EncryptionManager.DecryptString(configurationstring));
        }

        ///<summary>reads and encrypts the configuration string (used by safepoint)</summary>
        ///<returns>encrypted configuration string</returns>
        public string GetConfiguration() {
            // The subclass returns plain text and only the encrypted form leaves here, so the
            // result round-trips through SetConfiguration.
            return Obdetec.Cubed.Utilities.EncryptionManager.EncryptString(ReadConfiguration());
        }

        ///<summary>initialises an object based on a configuration string and configuration string version</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<param name="configurationversion">configuration string version</param>
        ///<returns>true for success, falkse for failure</returns>
        public bool InitialiseProperties(string configurationstring, double configurationversion) {

            // Null or empty applies nothing and returns false.
            if (configurationstring != null && configurationstring != string.Empty) {
                // The version must match exactly. Any other value is converted by
                // UpdateConfiguration first.
                if (configurationversion == CurrentVersion) {
                    return SetConfiguration(configurationstring);
                }
                else {
                    // The updater receives and must return encrypted text, because
                    // SetConfiguration decrypts its input.
                    return SetConfiguration(UpdateConfiguration(configurationstring, configurationversion));
                }
            }
            return false;
        }

        ///<summary>parameters set by user for the function</summary>
        [System.Xml.Serialization.XmlElement("Parameters")]
        public GenericKeyCollection<string, CubedFunctionParameter> Parameters {
            get { return parameters; }
            set { parameters = value; }
        }        
    }
}
