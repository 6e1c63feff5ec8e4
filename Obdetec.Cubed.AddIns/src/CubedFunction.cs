using System;
using System.Collections.Generic;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.AddIns {
    ///<summary>abstract base for Cubed addins that evaluate functions</summary>
    [Serializable]
    public abstract class CubedFunction : IAddIn {

        /// <summary>
        /// Parameters are keyed by string. The blank constructor supplies an empty collection, and
        /// the other constructor stores whatever it is given.
        /// </summary>
        private GenericKeyCollection<string,CubedFunctionParameter> parameters;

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
        public abstract CubedFunctionConfiguration ConfigurationControl { get; }

        ///<summary>stores the configuration string</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<returns>true for success, falkse for failure</returns>
        public abstract bool WriteConfiguration(string configurationstring);

        ///<summary>updates configurations stored as strings to the latest version</summary>
        ///<param name="currentconfiguration">configuration string</param>
        ///<param name="configurationversion">version of the configuration string</param>
        ///<returns>updated configuration string</returns>
        public abstract string UpdateConfiguration(string currentconfiguration, double configurationversion);


        ///<summary>base constructor</summary>
        public CubedFunction() {
            // This runs before parameters is assigned, so a WriteConfiguration override that reads
            // Parameters sees null at this point.
            InitialiseProperties(string.Empty, 1);
            parameters = new GenericKeyCollection<string,CubedFunctionParameter>();
        }

        ///<summary>constructor that reads configuration and initialises</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<param name="configurationversion">version of the configuration string</param>
        ///<param name="_parameters">collection of parameters for this usage of the function</param>
        public CubedFunction(string configurationstring, double configurationversion, GenericKeyCollection<string, CubedFunctionParameter> _parameters) {
            InitialiseProperties(configurationstring, configurationversion);
            // The caller's collection is stored by reference, not copied, and is not checked for
            // null.
            parameters = _parameters;
        }

        ///<summary>resulttype of this function</summary>
        [System.Xml.Serialization.XmlElement("Type")]
        public AddInType Type {
            get { return AddInType.FunctionEvaluator; }
        }

        ///<summary>parameters set by user for the function</summary>
        [System.Xml.Serialization.XmlElement("Parameters")]
        public GenericKeyCollection<string, CubedFunctionParameter> Parameters {
            get { return parameters; }
            set { parameters = value; }
        }

        ///<summary>decrypts and writes a configuration string from an encrypted format (used by safepoint is writing back an encrypted model)</summary>
        ///<param name="configurationstring">encrypted configuration string</param>
        ///<returns>true for success, falkse for failure</returns>
        public bool SetConfiguration(string configurationstring) {
            return WriteConfiguration(Obdetec.Cubed.Utilities.EncryptionManager.DecryptString(configurationstring));
        }

     

        ///<summary>initialises an object based on a configuration string and configuration string version</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<param name="configurationversion">configuration string version</param>
        ///<returns>true for success, falkse for failure</returns>
        public bool InitialiseProperties(string configurationstring, double configurationversion) {

            // A null or empty string applies nothing and returns false.
            if (configurationstring != null && configurationstring != string.Empty) {
                // The version must match exactly. Any other value goes through UpdateConfiguration
                // before decryption.
                if (configurationversion == CurrentVersion) {
                    return SetConfiguration(configurationstring);
                }
                else {
                    // UpdateConfiguration works on the encrypted string and must return it
                    // encrypted for SetConfiguration.
                    return SetConfiguration(UpdateConfiguration(configurationstring, configurationversion));
                }
            }
            return false;
        }

        ///<summary>evaluates the function and retruns the result</summary>
        ///<param name="cube">Cube that the measure and data belongs to</param>
        ///<param name="data">Collection of data values to aggregrate</param>
        ///<param name="selectedmembers">Collection of other selected dimension members to use in calculations</param>
        ///<param name="selectedmeasure">measure being aggregrated, null for a dimension</param>
        ///<param name="username">User that is evaluating the function</param>
        ///<returns>result of function as an objects</returns>
        public abstract object Evaluate(Cube cube, DataMatrix data, List<Member> selectedmembers, Measure selectedmeasure, string username);

        ///<summary>type of resulr of this function (eg double value for a aggregration)</summary>
        [System.Xml.Serialization.XmlElement("ResultType")]
        public Type ResultType {
            // This property is not virtual, so every function reports object here, whatever
            // Evaluate actually returns.
            get { return typeof(object); }
        }

        ///<summary>parse specific members from source and replace with its value in the source string</summary>
        ///<param name="cube">Cube to use</param>
        ///<param name="data">Collection of data values to aggregrate</param>
        ///<param name="measure">measure being aggregrated, null for a dimension</param>
        ///<param name="otherdimensionmembers">Collection of other selected dimension members to use in calculations</param>
        ///<param name="source">source string</param>
        ///<param name="username">User that is evaluating the function</param>
        ///<returns>source with each member reference replaced by its value</returns>
        public virtual string ParseMemberValues(Cube cube,DataMatrix data,  Measure measure, List<Member> otherdimensionmembers, string source,string username) {

            // Quick exit when the text has no Member(" reference. The check is case-sensitive.
            if (source.Contains("Member(\"")) {
                // startindex advances past each name found, so the loop visits every reference
                // once and then ends.
                int startindex = 0;
                string membername = string.Empty;

                // while there are any members then parse and replace with value
                while (this.GetNextMemberName(source, ref startindex, out membername)) {

                    // A reference is split on '.'. The first part is matched against dimension
                    // names and the second against member names. For example,
                    // Member("Region.North") gives "Region" and "North". Any parts after the
                    // second are ignored.
                    string[] namesplits = membername.Split('.');
                    string dimensionname = string.Empty;
                    string actualmembername = string.Empty;

                    if (namesplits.Length > 1) {
                        dimensionname = namesplits[0];
                        actualmembername = namesplits[1];
                    }

                    // Dimension names are compared ignoring case. If several dimensions match, the
                    // last one wins.
                    Dimension dimension = null;
                    foreach(Dimension d in cube.Dimensions) {
                        if (d.Name.ToUpper().Equals(dimensionname.ToUpper())) {
                            dimension = d;
                        }
                    }
                    // A reference to no dimension of the cube, or a name without a dot, is passed
                    // over like one that could not be replaced.
                    if (dimension == null) { continue; }

                    // check that that user has access to the dimension
                    bool isvalid = false;
                    // Dimension access works as an allow-list. The user must be listed, ignoring
                    // case, in an enabled role of the dimension. Disabled roles grant nothing, and
                    // a dimension with no roles admits no one.
                    foreach (Role r in dimension.Roles) {
                        if (r.Enabled) {
                            foreach (string u in r.Members) {
                                if (u.ToUpper().Equals(username.ToUpper())) {
                                    isvalid = true;
                                }
                            }
                        }
                    }
                    if (!isvalid) {
                        // Throwing here aborts the whole parse, not just this reference.
                        throw new AddInSecurityException("Security Violation: user " + username + " is not permitted access to the dimension (" + dimension.Name + "). This function cannot be evaluated.", null, string.Empty);
                    }

                    // The value stays 0 when no member in the dimension matches the name.
                    double val = 0;
                    // If several members match the name ignoring case, each is checked in turn and
                    // the last one's value is kept.
                    foreach (Member m in dimension.Members) {
                        if (m.Name.ToUpper() == actualmembername.ToUpper()) {

                            // check that that user has access to the member
                            foreach (Role r in m.DeniedRoles) {
                                if (r.Enabled) {
                                    foreach (string u in r.Members) {
                                        if (u.ToUpper().Equals(username.ToUpper())) {
                                            throw new AddInSecurityException("Security Violation: user " + username + " is not permitted access to the member (" + m.Name + "). This function cannot be evaluated.", null, string.Empty);
                                        }
                                    }
                                }
                            }
                            
                            // The list is copied so the caller's list is not changed. The tuple is
                            // the other selected members plus this member.
                            List<Member> alldimensions = new List<Member>(otherdimensionmembers);
                            alldimensions.Add(m);
                            val = data.GetValue(alldimensions, measure);
                        }
                    }
                    string replaced = source.Replace("Member(\"" + membername + "\")", val.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    // A replaced reference is gone from the text, so the search starts again at the
                    // top; one that could not be replaced is passed over.
                    if (replaced != source) { source = replaced; startindex = 0; }
                }
            }
            return source;
        }

        /// <summary>
        /// Finds the next Member("name") at or after startsearchindex. It returns false when no
        /// opening marker, or no closing quote after it, remains.
        /// </summary>
        private bool GetNextMemberName(string source, ref int startsearchindex, out string membername) {
            
            // membername is empty on every false return.
            membername = string.Empty;

            // find the first "Member(\"" clause
            int memberstartindex = source.IndexOf("Member(\"", startsearchindex);

            // if not found return false to indicate that there are no more
            if (memberstartindex < 0 || memberstartindex > source.Length) {
                // No further reference exists, so the loop in ParseMemberValues ends.
                return false;
            }

            // else mark the start of the member name
            memberstartindex += 8;

            // find the next \" (i.e. the end of the member name)
            int memberendindex = source.IndexOf("\"", memberstartindex);

            // if not found return false to indicate that there are no more
            if (memberendindex < 0 || memberendindex > source.Length) {
                // An opening Member(" with no closing quote also ends the scan. The text after it
                // is never read.
                return false;
            }
            
            // else return a substring of the member name
            membername = source.Substring(memberstartindex,memberendindex-memberstartindex);

            // set the new search index to the end of the member's name so not to process it again
            startsearchindex = memberendindex;

            // The index now points at the closing quote, which cannot start another Member("
            // match. For example, in Member("A.B") the start moves 8 characters, the length of
            // Member(", to 8. The quote is found at 11, the name "A.B" is returned, and the next
            // search starts at 11.
            return true;
        }
    }
}
