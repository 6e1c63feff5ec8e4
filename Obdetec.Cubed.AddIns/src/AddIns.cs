using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.AddIns
{
    /// <summary>
    /// Allows to deliver results on a desktop (experimental).
    /// </summary>
    [Serializable]
    public class CubedResultDescription : AddInDescription
    {

        /// <summary>
        /// This field is typed as the IAddInConfiguration interface. XmlSerializer cannot serialise
        /// interface-typed members, so XML serialisation of this description can fail while the
        /// formula and connector descriptions use concrete types.
        /// </summary>
        private IAddInConfiguration configurationinstance;

        /// <summary>
        /// Instance of the configuration of the result
        /// </summary>
        public IAddInConfiguration ConfigurationInstance
        {
            get { return configurationinstance; }
            set { configurationinstance = value; }
        }
        
        private CubedResult resultinstance;

        /// <summary>
        /// Instance of the result itself
        /// </summary>
        public CubedResult ResultInstance
        {
            get { return resultinstance; }
            set { resultinstance = value; }
        }

        /// <summary>
        /// Description for CubedResult add-ins.
        /// </summary>
        public CubedResultDescription()
        {

            // Both instances start out null and are filled in after the add-in is loaded. Callers
            // must check them for null before use.
            configurationinstance = null;
            resultinstance = null;

        }

        /// <summary>
        /// Mandatory type information
        /// </summary>
        public override AddInType Type
        {
            // Without an XmlElement attribute, XmlSerializer skips this getter-only property
            // entirely. The result type is fixed by this class alone and is never read from or
            // written to XML.
            get { return AddInType.DesktopResult; }
        }

    }

    /// <summary>
    /// Allows the evaluation of a string formula.
    /// </summary>
    [Serializable]
    public class CubedFormulaDescription : AddInDescription
    {

        /// <summary>
        /// The Type property only has a getter, so XmlSerializer writes it but will not read it
        /// back. On load the value always comes from the override, never from the stored XML.
        /// </summary>
        [XmlElement("Type")]
        public override AddInType Type
        {
            get { return AddInType.FormulaEvaluator; }
        }

        private CubedFormulaConfiguration configurationinstance;
            
        /// <summary>
        /// Instance of the configuration of the formula
        /// </summary>
        [XmlElement("ConfigurationInstance")]
        public CubedFormulaConfiguration ConfigurationInstance
        {
            get { return configurationinstance; }
            set { configurationinstance = value; }
        }

        private CubedFormula formulainstance;
        
        /// <summary>
        /// The element name matches the property name, so renaming the property keeps old XML
        /// readable only if this attribute is left unchanged.
        /// </summary>
        [XmlElement("FormulaInstance")]
        public CubedFormula FormulaInstance
        {
            get { return formulainstance; }
            set { formulainstance = value; }
        }

        /// <summary>
        /// Description for CubedFormula add-ins.
        /// </summary>
        public CubedFormulaDescription()
        {

            // Configuration and formula start out null. Deserialisation sets them only when the
            // matching elements are present in the XML.
            configurationinstance = null;
            formulainstance = null;

        }
    }

    /// <summary>
    /// Allows to integrate other database systems.
    /// </summary>
    [Serializable]
    public class CubedDatabaseConnectorDescription : AddInDescription
    {

        /// <summary>
        /// The Type property only has a getter, so it is written out but never restored. A
        /// deserialised connector description always reports DatabaseConnector, whatever the stored
        /// element says.
        /// </summary>
        [XmlElement("Type")]
        public override AddInType Type
        {
            get { return AddInType.DatabaseConnector; }
        }

        private CubedDatabaseConnectorConfiguration configurationinstance;

        /// <summary>
        /// Instance of the configuration of the connector
        /// </summary>
        [XmlElement("ConfigurationInstance")]
        public CubedDatabaseConnectorConfiguration ConfigurationInstance
        {
            get { return configurationinstance; }
            set { configurationinstance = value; }
        }

        /// <summary>
        /// This holds the live connector object. Serialising the description also writes the
        /// connector's public state unless that type hides it.
        /// </summary>
        private CubedDatabaseConnector connectorinstance;
        
        /// <summary>
        /// Instance of the connector
        /// </summary>
        [XmlElement("ConnectorInstance")]
        public CubedDatabaseConnector ConnectorInstance
        {
            get { return connectorinstance; }
            set { connectorinstance = value; }
        }

        /// <summary>
        /// Description for CubedDatabaseConnector add-ins.
        /// </summary>
        public CubedDatabaseConnectorDescription()
        {

            // Configuration and connector start out null until they are assigned or deserialised,
            // so code that reads them must handle null.
            configurationinstance = null;
            connectorinstance = null;

        }
    }

    /// <summary>
    /// Allows to create specific member calculation types.
    /// </summary>
    public abstract class SimpleMemberCalculator
    {

        /// <summary>
        /// Returns 0 unless a subclass overrides it, so a calculator that forgets to override
        /// yields zero for every member rather than failing.
        /// </summary>
        public virtual double Calculate(Cube cube, Member member, Dictionary<string, double> valuescollection)
        {
            return 0;
        }

    }

    #region Interfaces

    /// <summary>
    /// Determines available types of add-ins.
    /// </summary>
    [Serializable]
    public enum AddInType
    {

        /// <summary>
        /// CubedDatabaseConnectorAddIn
        /// </summary>
        DatabaseConnector = 1,

        /// <summary>
        /// CubedFormulaAddIn
        /// </summary>
        FormulaEvaluator = 2,

        /// <summary>
        /// CubedKPICalculatorAddIn
        /// </summary>
        KPICalculator = 3,

        /// <summary>
        /// CubedQueryParserAddIn
        /// </summary>
        QueryParser = 4,

        /// <summary>
        /// CubedFunctionEvaluatorAddIn
        /// </summary>
        FunctionEvaluator = 5,

        /// <summary>
        /// CubedDesktopSearchAddIn
        /// </summary>
        DesktopSearch = 6,

        /// <summary>
        /// CubedDesktopResultAddIn
        /// </summary>
        DesktopResult = 7

    }

    /// <summary>
    /// Required for creating Cubed add-ins.
    /// </summary>
    public interface IAddIn
    {

        /// <summary>
        /// Mandatory unique ID of the AddIn
        /// </summary>
        /// <value>Guid</value>
        Guid ID
        {
            get;
        }

        /// <summary>
        /// Mandatory name
        /// </summary>
        /// <value>string</value>
        string Name
        {
            get;
        }

        /// <summary>
        /// Mandatory type information
        /// </summary>
        /// <value>AddInType</value>
        AddInType Type
        {
            // The value should match the Type override of the description class that holds this
            // add-in.
            get;
        }

        /// <summary>
        /// Mandatory description
        /// </summary>
        /// <value>string</value>
        string Description
        {
            get;
        }

        /// <summary>
        /// Version number of the add-in
        /// </summary>
        /// <value>double</value>
        double CurrentVersion
        {
            // Stored configurations carry a version number as well. A lower version is expected to
            // go through UpdateConfiguration before InitialiseProperties.
            get;
        }

        /// <summary>
        /// Sets the current configuration of the add-in.
        /// </summary>
        /// <returns>Success</returns>
        bool SetConfiguration(string configurationstring);

        /// <summary>
        /// Stores the current configuration of the add-in.
        /// </summary>
        /// <returns>Success</returns>
        bool WriteConfiguration(string configurationstring);

        /// <summary>
        /// Updates from an old configuration syntax.
        /// </summary>
        /// <param name="currentconfiguration">post processed configuration</param>
        /// <param name="configurationversion">version number of the configuration</param>
        /// <returns>updated string</returns>
        string UpdateConfiguration(string currentconfiguration, double configurationversion);

        /// <summary>
        /// Post-process the configuration.
        /// </summary>
        /// <param name="configurationstring">post processed configuration</param>
        /// <param name="configurationversion">version number of the configuration</param>
        /// <returns>success</returns>
        bool InitialiseProperties(string configurationstring, double configurationversion);

    }

    /// <summary>
    /// This contract is for the settings object that comes with an add-in. Its ID, Type and
    /// CurrentVersion should match the add-in it configures, so that an old configuration can be
    /// sent through UpdateConfiguration.
    /// </summary>
    public interface IAddInConfiguration
    {

        /// <summary>
        /// Mandatory unique ID of the AddIn
        /// </summary>
        /// <value>Guid</value>
        Guid ID
        {
            get;
        }

        /// <summary>
        /// Name of the AddIn
        /// </summary>
        /// <value>string</value>
        string AddInName
        {
            get;
        }

        /// <summary>
        /// Version number of the add-in
        /// </summary>
        /// <value>double</value>
        double CurrentVersion
        {
            // This is compared with the version stored alongside a saved configuration string to
            // decide whether UpdateConfiguration has to run.
            get;
        }

        /// <summary>
        /// Type of the AddIn
        /// </summary>
        /// <value>AddInType</value>
        AddInType Type
        {
            get;
        }

        /// <summary>
        /// Sets the current configuration of the add-in.
        /// </summary>
        /// <returns>Success</returns>
        bool SetConfiguration(string configurationstring);

        /// <summary>
        /// Obtains the current configuration of the add-in.
        /// </summary>
        /// <returns>XML formatted configuration string</returns>
        string GetConfiguration();

        /// <summary>
        /// Stores the current configuration of the add-in.
        /// </summary>
        /// <returns>Success</returns>
        bool WriteConfiguration(string configurationstring);

        /// <summary>
        /// Shows a configuration dialog for fillin out the configuration of the add-in.
        /// </summary>
        /// <returns>configurationstring</returns>
        string ReadConfiguration();

        /// <summary>
        /// Updates from an old configuration syntax.
        /// </summary>
        /// <param name="currentconfiguration">post processed configuration</param>
        /// <param name="configurationversion">version number of the configuration</param>
        /// <returns>updated string</returns>
        string UpdateConfiguration(string currentconfiguration, double configurationversion);

        /// <summary>
        /// Post-process the configuration.
        /// </summary>
        /// <param name="configurationstring">post processed configuration</param>
        /// <param name="configurationversion">version number of the configuration</param>
        /// <returns>success</returns>
        bool InitialiseProperties(string configurationstring, double configurationversion);

    }

    #endregion

}
