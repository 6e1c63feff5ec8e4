using System;
using System.Collections.Generic;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns {
    ///<summary>abstract interface for cubed addins that do calculations</summary>
    [Serializable]
    public abstract class CubedFormula : IAddIn {

        ///<summary>Guid of this AddIn</summary>
        [System.Xml.Serialization.XmlElement("ID")]
        public abstract Guid ID { get; }

        ///<summary>user defined name of this AddIn</summary>
        [System.Xml.Serialization.XmlElement("Name")]
        public abstract string Name { get; }

        ///<summary>user defined description of this AddIn</summary>
        [System.Xml.Serialization.XmlElement("Description")]
        public abstract string Description { get; }

        ///<summary>current version of this addin</summary>
        [System.Xml.Serialization.XmlElement("CurrentVersion")]
        public abstract double CurrentVersion { get; }

        ///<summary>configuration control for this function</summary>
        public abstract CubedFormulaConfiguration ConfigurationControl { get; }

        ///<summary>stores the configuration string</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<returns>true for success, falkse for failure</returns>
        public abstract bool WriteConfiguration(string configurationstring);

        ///<summary>updates configurations stored as strings to the latest version</summary>
        ///<param name="currentconfiguration">configuration string</param>
        ///<param name="configurationversion">version of the configuration string</param>
        ///<returns>updated configuration string</returns>
        public abstract string UpdateConfiguration(string currentconfiguration, double configurationversion);

        /// <summary>
        /// Evaluates a members value based on the formula/calculation rules in this AddIn
        /// </summary>
        /// <param name="cube">Cube that the measure and data belongs to</param>
        /// <param name="member">the member being evaluated</param>
        /// <param name="valuescollection">Values for the measures that the member is dependent on</param>
        /// <returns>value for the member that has been determined by this addin using the passed in data</returns>
        public abstract double EvaluateMember(Cube cube,Member member, Dictionary<string, double> valuescollection);

        ///<summary>Evalutes a measure based on the formula/calculation rules in this AddIn</summary>
        ///<param name="cube">Cube that the measure and data belongs to</param>
        ///<param name="measure">measure to calculate</param>
        ///<param name="valuescollection">data values for measures that this measure is dependent on and a tuple object encapsulating the members for these values</param>
        ///<returns>value for the measure calculated by this addin for the measures that were passed in</returns>
        public abstract double EvaluateMeasure(Cube cube, Measure measure, Dictionary<string, double> valuescollection);

        ///<summary>base constructor</summary>
        public CubedFormula() {
            // An empty string means no configuration is applied. InitialiseProperties returns
            // false and the result is ignored.
            InitialiseProperties(string.Empty, 1);
        }

        ///<summary>constructor that reads configuration and initialises</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<param name="configurationversion">version of the configuration string</param>
        public CubedFormula(string configurationstring, double configurationversion) {
            // This runs inside the base constructor, so subclass overrides are called before the
            // subclass's own fields are initialised.
            InitialiseProperties(configurationstring, configurationversion);
        }

        ///<summary>type of this addin</summary>
        [System.Xml.Serialization.XmlElement("Type")]
        public AddInType Type {
            // The type is fixed for every formula addin, whatever its configuration.
            get { return AddInType.FormulaEvaluator; }
        }

        ///<summary>decrypts and writes a configuration string from an encrypted format (used by safepoint when writing back an encrypted model)</summary>
        ///<param name="configurationstring">encrypted configuration string</param>
        ///<returns>true for success, falkse for failure</returns>
        public bool SetConfiguration(string configurationstring) {
            // The configuration stays encrypted outside the addin. Only WriteConfiguration ever
            // sees the plain text.
            return WriteConfiguration(Obdetec.Cubed.Utilities.EncryptionManager.DecryptString(configurationstring));
        }

        ///<summary>initialises an object based on a configuration string and configuration string version</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<param name="configurationversion">configuration string version</param>
        ///<returns>true for success, falkse for failure</returns>
        public bool InitialiseProperties(string configurationstring, double configurationversion) {
            // A null or empty string applies nothing and reports failure.
            if (configurationstring != null && configurationstring != string.Empty) {

                // The version must match exactly. Any other value, lower or higher, is routed
                // through UpdateConfiguration first.
                if (configurationversion == CurrentVersion) {
                    return SetConfiguration(configurationstring);
                }
                else {
                    // The updater gets the encrypted string and must hand back an encrypted one,
                    // because SetConfiguration decrypts whatever it receives.
                    return SetConfiguration(UpdateConfiguration(configurationstring, configurationversion));
                }
            }

            return false;
        }
    }
}
