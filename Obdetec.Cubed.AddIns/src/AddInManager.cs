/*
 * Discovers add-ins by loading every assembly under the add-ins folder, creating an instance of
 * each type that can be built without arguments, and keeping those that are one of seven add-in
 * kinds as descriptions keyed by Guid. Each lazily filled property runs its own full scan of the
 * folder on its first read, and again whenever its collection is empty. Refresh runs all seven
 * scans in turn. The abstract bases share one configuration rule: DecryptString is applied to a
 * stored string before the derived WriteConfiguration sees it, configuration controls encrypt what
 * ReadConfiguration returns, and a string saved under another version passes through
 * UpdateConfiguration first. When a constructor is given a non-empty string, it runs that rule, so
 * derived overrides execute before the derived constructor body.
 */
using Obdetec.Cubed.Structures;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Obdetec.Cubed.Utilities;

namespace Obdetec.Cubed.AddIns
{
#region General AddIn Manager
/// <summary>
/// Static registry with one set of collections per process. Each collection is filled by its own
/// scan of the add-ins folder and kept until Refresh runs or until it reads as empty.
/// </summary>
[Serializable()]
public static class AddInManager {
    #region Properties

    /// <summary>
    /// The initial value is built from Information.MyDirectory. The scans below read this field
    /// directly, so the fallback in the AddInsDirectory getter reaches them only after that getter
    /// has run and written the fallback back into the field.
    /// </summary>
    private static string addinsdirectory = Information.MyDirectory + @".\AddIns\";
    /// <summary>
    /// Setting this does not rescan. Collections that are already filled keep the add-ins from the
    /// old folder until Refresh is called, while empty ones use the new folder on their next read.
    /// </summary>
    public static string AddInsDirectory
    {
        get
        {
            // Null or empty falls back to a relative folder, resolved against the process's
            // current directory. It is stored so that later reads, and scans that follow, use it.
            if ((addinsdirectory == null || addinsdirectory == string.Empty)) {
                addinsdirectory = ".\\AddIns\\";
            }
            return addinsdirectory;
        }
        set { addinsdirectory = value; }
    }
    /// <summary>
    /// Unlike the other six collections, this one starts out empty rather than null. Both states
    /// trigger a scan on the first read of Functions.
    /// </summary>
    private static GenericKeyCollection<Guid, CubedFunctionDescription> functions = new GenericKeyCollection<Guid, CubedFunctionDescription>();

    public static GenericKeyCollection<Guid, CubedFunctionDescription> Functions
    {
        get
        {
            // A scan that finds no functions leaves the collection empty. Each later read then
            // walks the folder again, reloads the files and constructs every eligible type once
            // more.
            if ((functions == null || functions.Count < 1)) {
                GetFunctions();
            }
            return functions;
        }
    }

    /// <summary>
    /// Stays null until the first read of KPICalculators or a call to Refresh.
    /// </summary>
    private static GenericKeyCollection<Guid, CubedKPIDescription> kpicalculators;

    public static GenericKeyCollection<Guid, CubedKPIDescription> KPICalculators
    {
        get
        {
            // Same rule as Functions: null or empty triggers GetKPICalculators, which replaces the
            // field before filling it.
            if ((kpicalculators == null || kpicalculators.Count < 1)) {
                GetKPICalculators();
            }
            return kpicalculators;
        }
    }

    private static GenericKeyCollection<Guid, CubedFormulaDescription> formulas;
    public static GenericKeyCollection<Guid, CubedFormulaDescription> Formulas
    {
        get
        {
            // GetFormulas assigns the field only when its scan ends. A reader here therefore sees
            // either the previous collection or the complete new one, never a half-filled list.
            if ((formulas == null || formulas.Count < 1)) {
                GetFormulas();
            }
            return formulas;
        }
    }

    private static GenericKeyCollection<Guid, CubedQueryParserDescription> parsers;

    public static GenericKeyCollection<Guid, CubedQueryParserDescription> Parsers
    {
        get
        {
            // The field is replaced at the start of GetParsers, so a read made while that scan is
            // still running sees the partly filled collection.
            if ((parsers == null || parsers.Count < 1)) {
                GetParsers();
            }
            return parsers;
        }
    }

    private static GenericKeyCollection<Guid, CubedDatabaseConnectorDescription> connectors;

    public static GenericKeyCollection<Guid, CubedDatabaseConnectorDescription> Connectors
    {
        get
        {
            // Each read returns the collection holding the connector instances created during the
            // scan. Every caller shares those same objects until the next scan.
            if ((connectors == null || connectors.Count < 1)) {
                GetConnectors();
            }
            return connectors;
        }
    }

    private static GenericKeyCollection<Guid, CubedSearchDescription> _searchcontrols;

    public static GenericKeyCollection<Guid, CubedSearchDescription> SearchControls
    {
        get
        {
            // Keys in this collection come from CubedSearch.AddInID rather than from an ID
            // property.
            if ((_searchcontrols == null || _searchcontrols.Count < 1)) {
                GetSearchControls();
            }
            return _searchcontrols;
        }
    }

    private static GenericKeyCollection<Guid, CubedResultDescription> _resultcontrols;

    public static GenericKeyCollection<Guid, CubedResultDescription> ResultControls
    {
        get
        {
            // Keys in this collection come from CubedResult.AddInID. Every description here
            // carries a null ConfigurationInstance.
            if ((_resultcontrols == null || _resultcontrols.Count < 1)) {
                GetResultControls();
            }
            return _resultcontrols;
        }
    }
    #endregion
    #region General AddIn Manager

    /// <summary>
    /// Depth-first walk that appends to the caller's list: a folder's own files are added before
    /// those of its subfolders. The list is neither cleared nor de-duplicated, and the ref
    /// parameter is never reassigned, so the caller's own list is the one filled. A missing or
    /// unreadable folder makes Directory.GetFiles or GetDirectories throw, and nothing here catches
    /// that.
    /// </summary>
    public static void GetAssemblyFiles(string StartDirectory, ref List<string> Assemblies)
    {
        foreach (string _file in Directory.GetFiles(StartDirectory)) {
            // The match compares the last three characters in upper case. For example, "Calc.dll"
            // gives "dll", which becomes "DLL" and is kept, while "Calc.pdb" gives "PDB" and is
            // skipped. Any name ending in those three letters matches, whether or not a dot
            // precedes them.
            if (((_file.Substring(_file.Length - 3, 3).ToUpper()).Equals("DLL"))) {
                Assemblies.Add(_file);
            }
        }
        foreach (string subdirectory in Directory.GetDirectories(StartDirectory)) {
            GetAssemblyFiles(subdirectory, ref Assemblies);
        }
    }

    /// <summary>
    /// Loads each path with Assembly.LoadFrom in list order. A file that fails to load for any
    /// reason is skipped without a trace, so the result can be shorter than the input, and an empty
    /// folder yields an empty list.
    /// </summary>
    public static List<Assembly> LoadAssemblies(List<string> AssemblyFiles)
    {
        List<Assembly> _assemblylist = new List<Assembly>();
        foreach (string _dllFile in AssemblyFiles) {
            try {
                Assembly assembly = Assembly.LoadFrom(_dllFile);
                if ((assembly != null)) {
                    _assemblylist.Add(assembly);
                }
            } catch {
            }
        }
        return _assemblylist;
    }

    /// <summary>
    /// Every concrete, non-generic-definition type in every scanned assembly that has a public parameterless constructor is
    /// instantiated, whatever its kind. Add-in constructors therefore run once for each kind that
    /// is scanned. The field is replaced before filling, so an exception from GetTypes or from a
    /// constructor leaves a partly filled collection. If that collection is not empty, it is not
    /// rescanned.
    /// </summary>
    private static void GetFunctions()
    {
        functions = new GenericKeyCollection<Guid, CubedFunctionDescription>();
        List<string> _assemblyfilelist = new List<string>();
        GetAssemblyFiles(addinsdirectory, ref _assemblyfilelist);
        List<Assembly> _assemblylist = LoadAssemblies(_assemblyfilelist);
        foreach (Assembly _assembly in _assemblylist) {
            Module[] _modules = _assembly.GetModules();
            foreach (Module _module in _modules) {
                // Module.GetTypes throws ReflectionTypeLoadException when any type in the module
                // cannot be loaded. Nothing in the scan catches it, so the exception ends the scan
                // and reaches whoever read the property.
                Type[] _types = _module.GetTypes();
                foreach (Type _type in _types) {
                    // GetConstructor with Type.EmptyTypes finds only a public instance constructor
                    // taking no arguments. Interfaces, static classes and types whose only
                    // constructors are non-public or take parameters are therefore skipped before
                    // anything is created.
                    System.Reflection.ConstructorInfo constructorinfo = _type.GetConstructor(Type.EmptyTypes);
                    // Activator cannot create abstract types or open generic definitions, so they
                    // are filtered out here even when they declare a public parameterless
                    // constructor.
                    if ((constructorinfo != null && !_type.IsAbstract && !_type.ContainsGenericParameters)) {
                        object o = Activator.CreateInstance(_type);
                        if ((o is CubedFunction)) {
                            CubedFunction cubedaddin = ((CubedFunction)o);
                            CubedFunctionDescription desc = new CubedFunctionDescription();
                            desc.ID = cubedaddin.ID;
                            desc.FunctionInstance = cubedaddin;
                            // ConfigurationControl is read once, at scan time. The description
                            // keeps whatever object that getter returned then, and later changes
                            // to the getter's result are not reflected.
                            desc.ConfigurationInstance = cubedaddin.ConfigurationControl;
                            desc.Name = cubedaddin.Name;
                            desc.Description = cubedaddin.Description;
                            desc.CurrentVersion = cubedaddin.CurrentVersion;
                            functions.Add(desc);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same scan as GetFunctions, keeping only CubedKPICalculator instances; each one is stored as
    /// CalculatorInstance. The field is replaced before filling, as in GetFunctions.
    /// </summary>
    private static void GetKPICalculators()
    {
        kpicalculators = new GenericKeyCollection<Guid, CubedKPIDescription>();
        List<string> _assemblyfilelist = new List<string>();
        GetAssemblyFiles(addinsdirectory, ref _assemblyfilelist);
        List<Assembly> _assemblylist = LoadAssemblies(_assemblyfilelist);
        foreach (Assembly _assembly in _assemblylist) {
            Module[] _modules = _assembly.GetModules();
            foreach (Module _module in _modules) {
                Type[] _types = _module.GetTypes();
                foreach (Type _type in _types) {
                    System.Reflection.ConstructorInfo constructorinfo = _type.GetConstructor(Type.EmptyTypes);
                    if ((constructorinfo != null && !_type.IsAbstract && !_type.ContainsGenericParameters)) {
                        // The base part of constructing a CubedKPICalculator calls
                        // InitialiseProperties with an empty string. That call returns false at
                        // once, so the base constructor runs no derived override during the scan.
                        object o = Activator.CreateInstance(_type);
                        if ((o is CubedKPICalculator)) {
                            CubedKPICalculator cubedaddin = ((CubedKPICalculator)o);
                            CubedKPIDescription desc = new CubedKPIDescription();
                            desc.ID = cubedaddin.ID;
                            desc.CalculatorInstance = cubedaddin;
                            desc.ConfigurationInstance = cubedaddin.ConfigurationControl;
                            desc.Name = cubedaddin.Name;
                            desc.Description = cubedaddin.Description;
                            desc.CurrentVersion = cubedaddin.CurrentVersion;
                            kpicalculators.Add(desc);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same scan as GetFunctions, keeping only CubedFormula instances. The list is filled aside and
    /// set when whole, as the cubes of a full consolidation read it each on a thread of its own.
    /// </summary>
    private static void GetFormulas()
    {
        // The list is collected in a local, so an exception from GetTypes or from a constructor
        // leaves the previous formulas collection in place instead of a partial one.
        GenericKeyCollection<Guid, CubedFormulaDescription> found = new GenericKeyCollection<Guid, CubedFormulaDescription>();
        List<string> _assemblyfilelist = new List<string>();
        GetAssemblyFiles(addinsdirectory, ref _assemblyfilelist);
        List<Assembly> _assemblylist = LoadAssemblies(_assemblyfilelist);
        foreach (Assembly _assembly in _assemblylist) {
            Module[] _modules = _assembly.GetModules();
            foreach (Module _module in _modules) {
                Type[] _types = _module.GetTypes();
                foreach (Type _type in _types) {
                    System.Reflection.ConstructorInfo constructorinfo = _type.GetConstructor(Type.EmptyTypes);
                    if ((constructorinfo != null && !_type.IsAbstract && !_type.ContainsGenericParameters)) {
                        object o = Activator.CreateInstance(_type);
                        if ((o is CubedFormula)) {
                            CubedFormula cubedaddin = ((CubedFormula)o);
                            CubedFormulaDescription desc = new CubedFormulaDescription();
                            desc.ID = cubedaddin.ID;
                            desc.FormulaInstance = cubedaddin;
                            desc.ConfigurationInstance = cubedaddin.ConfigurationControl;
                            desc.Name = cubedaddin.Name;
                            desc.Description = cubedaddin.Description;
                            desc.CurrentVersion = cubedaddin.CurrentVersion;
                            found.Add(desc);
                        }
                    }
                }
            }
        }
        formulas = found;
    }

    /// <summary>
    /// Same scan as GetFunctions, keeping only CubedQueryParser instances, stored as
    /// ParserInstance.
    /// </summary>
    private static void GetParsers()
    {
        parsers = new GenericKeyCollection<Guid, CubedQueryParserDescription>();
        List<string> _assemblyfilelist = new List<string>();
        GetAssemblyFiles(addinsdirectory, ref _assemblyfilelist);
        List<Assembly> _assemblylist = LoadAssemblies(_assemblyfilelist);
        foreach (Assembly _assembly in _assemblylist) {
            Module[] _modules = _assembly.GetModules();
            foreach (Module _module in _modules) {
                Type[] _types = _module.GetTypes();
                foreach (Type _type in _types) {
                    System.Reflection.ConstructorInfo constructorinfo = _type.GetConstructor(Type.EmptyTypes);
                    if ((constructorinfo != null && !_type.IsAbstract && !_type.ContainsGenericParameters)) {
                        // A parser created through its parameterless constructor ends up with an
                        // empty ErrorCollection and no configuration written, because the empty
                        // string makes InitialiseProperties return false.
                        object o = Activator.CreateInstance(_type);
                        if ((o is CubedQueryParser)) {
                            CubedQueryParser cubedaddin = ((CubedQueryParser)o);
                            CubedQueryParserDescription desc = new CubedQueryParserDescription();
                            desc.ID = cubedaddin.ID;
                            desc.ParserInstance = cubedaddin;
                            desc.ConfigurationInstance = cubedaddin.ConfigurationControl;
                            desc.Name = cubedaddin.Name;
                            desc.Description = cubedaddin.Description;
                            desc.CurrentVersion = cubedaddin.CurrentVersion;
                            parsers.Add(desc);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same scan as GetFunctions, keeping only CubedDatabaseConnector instances. One instance per
    /// connector type is created and stored in its description.
    /// </summary>
    private static void GetConnectors()
    {
        connectors = new GenericKeyCollection<Guid, CubedDatabaseConnectorDescription>();
        List<string> _assemblyfilelist = new List<string>();
        GetAssemblyFiles(addinsdirectory, ref _assemblyfilelist);
        List<Assembly> _assemblylist = LoadAssemblies(_assemblyfilelist);
        foreach (Assembly _assembly in _assemblylist) {
            Module[] _modules = _assembly.GetModules();
            foreach (Module _module in _modules) {
                Type[] _types = _module.GetTypes();
                foreach (Type _type in _types) {
                    System.Reflection.ConstructorInfo constructorinfo = _type.GetConstructor(Type.EmptyTypes);
                    if ((constructorinfo != null && !_type.IsAbstract && !_type.ContainsGenericParameters)) {
                        object o = Activator.CreateInstance(_type);
                        if ((o is CubedDatabaseConnector)) {
                            CubedDatabaseConnector cubedaddin = ((CubedDatabaseConnector)o);
                            CubedDatabaseConnectorDescription desc = new CubedDatabaseConnectorDescription();
                            desc.ID = cubedaddin.ID;
                            desc.ConnectorInstance = cubedaddin;
                            desc.ConfigurationInstance = cubedaddin.ConfigurationControl;
                            desc.Name = cubedaddin.Name;
                            desc.Description = cubedaddin.Description;
                            desc.CurrentVersion = cubedaddin.CurrentVersion;
                            connectors.Add(desc);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same scan as GetFunctions, keeping only CubedSearch instances.
    /// </summary>
    private static void GetSearchControls()
    {
        _searchcontrols = new GenericKeyCollection<Guid, CubedSearchDescription>();
        List<string> _assemblyfilelist = new List<string>();
        GetAssemblyFiles(addinsdirectory, ref _assemblyfilelist);
        List<Assembly> _assemblylist = LoadAssemblies(_assemblyfilelist);
        foreach (Assembly _assembly in _assemblylist) {
            Module[] _modules = _assembly.GetModules();
            foreach (Module _module in _modules) {
                Type[] _types = _module.GetTypes();
                foreach (Type _type in _types) {
                    System.Reflection.ConstructorInfo constructorinfo = _type.GetConstructor(Type.EmptyTypes);
                    if ((constructorinfo != null && !_type.IsAbstract && !_type.ContainsGenericParameters)) {
                        object o = Activator.CreateInstance(_type);
                        if ((o is CubedSearch)) {
                            CubedSearch cubedaddin = ((CubedSearch)o);
                            CubedSearchDescription desc = new CubedSearchDescription();
                            // The description's ID is taken from AddInID here, not from an ID
                            // property.
                            desc.ID = cubedaddin.AddInID;
                            desc.SearchInstance = cubedaddin;
                            desc.ConfigurationInstance = cubedaddin.ConfigurationControl;
                            desc.Name = cubedaddin.Name;
                            desc.Description = cubedaddin.Description;
                            desc.CurrentVersion = cubedaddin.CurrentVersion;
                            _searchcontrols.Add(desc);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same scan as GetFunctions, keeping only CubedResult instances. These are web user controls
    /// created directly by Activator.
    /// </summary>
    private static void GetResultControls()
    {
        _resultcontrols = new GenericKeyCollection<Guid, CubedResultDescription>();
        List<string> _assemblyfilelist = new List<string>();
        GetAssemblyFiles(addinsdirectory, ref _assemblyfilelist);
        List<Assembly> _assemblylist = LoadAssemblies(_assemblyfilelist);
        foreach (Assembly _assembly in _assemblylist) {
            Module[] _modules = _assembly.GetModules();
            foreach (Module _module in _modules) {
                Type[] _types = _module.GetTypes();
                foreach (Type _type in _types) {
                    System.Reflection.ConstructorInfo constructorinfo = _type.GetConstructor(Type.EmptyTypes);
                    if ((constructorinfo != null && !_type.IsAbstract && !_type.ContainsGenericParameters)) {
                        object o = Activator.CreateInstance(_type);
                        if ((o is CubedResult)) {
                            CubedResult cubedaddin = ((CubedResult)o);
                            CubedResultDescription desc = new CubedResultDescription();
                            desc.ID = cubedaddin.AddInID;
                            desc.ResultInstance = cubedaddin;
                            // CubedResult.ConfigurationControl is not virtual and returns null,
                            // and the instance is held as CubedResult here. Every result
                            // description therefore gets a null ConfigurationInstance.
                            desc.ConfigurationInstance = cubedaddin.ConfigurationControl;
                            desc.Name = cubedaddin.Name;
                            desc.Description = cubedaddin.Description;
                            desc.CurrentVersion = cubedaddin.CurrentVersion;
                            _resultcontrols.Add(desc);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs the seven scans in a fixed order. Each scan walks the folder, loads the files and
    /// constructs every eligible type again, so if no scan throws, each such type's constructor
    /// runs seven times per Refresh. An exception in one scan skips all the scans after it, and six
    /// of the fields have already been replaced at the start of their scan.
    /// </summary>
    public static void Refresh()
    {
        GetFunctions();
        GetKPICalculators();
        GetFormulas();
        GetParsers();
        GetConnectors();
        GetSearchControls();
        GetResultControls();
    }
    #endregion
}
#endregion
#region Query Parser
/// <summary>
/// Base for query parsers. It adds an error list to the shared configuration rule, and leaves
/// parsing, unparsing, validation, normalization and evaluation of query expressions to derived
/// classes.
/// </summary>
[Serializable()]
public abstract class CubedQueryParser : IAddIn {
    /// <summary>
    /// Message returns only the stored text, and Source holds the second constructor argument.
    /// Handlers therefore find that value in Source, not inside the message.
    /// </summary>
    public class QueryParsingException : Exception {
        public QueryParsingException()
        {
            // The base Exception receives no message. The Message override supplies this text
            // instead.
            message = "Unknown error parsing the command.";
            this.Source = "Unknown";
        }

        public QueryParsingException(string parsererror, string linenumber)
        {
            message = parsererror;
            this.Source = linenumber;
        }
        private string message;

        public override string Message
        {
            get { return message; }
        }
    }
    /// <summary>
    /// With the empty string, InitialiseProperties returns false without calling any override. The
    /// error list is created only afterwards.
    /// </summary>
    public CubedQueryParser() : base()
    {
        InitialiseProperties(string.Empty, 1.0);
        _errorcollection = new List<string>();
    }
    /// <summary>
    /// Overrides reached through InitialiseProperties here run before the derived constructor body,
    /// and before _errorcollection is assigned. While they run, ErrorCollection is null, and any
    /// fields the derived body sets still hold their defaults.
    /// </summary>
    public CubedQueryParser(string configurationstring, double configurationversion) : base()
    {
        InitialiseProperties(configurationstring, configurationversion);
        _errorcollection = new List<string>();
    }
    #region Interface properties
    [System.Xml.Serialization.XmlElement("ID")]
    public abstract Guid ID { get; }
    [System.Xml.Serialization.XmlElement("Name")]
    public abstract string Name { get; }
    [System.Xml.Serialization.XmlElement("Description")]
    public abstract string Description { get; }
    [System.Xml.Serialization.XmlElement("Type")]
    public AddInType Type
    {
        get { return AddInType.QueryParser; }

    }

    [System.Xml.Serialization.XmlElement("CurrentVersion")]
    public abstract double CurrentVersion { get; }
    public abstract CubedQueryParserConfiguration ConfigurationControl { get; }
    #endregion
    #region IAddIn Implementation

    /// <summary>
    /// The argument is the stored, encrypted form. DecryptString turns it into the text
    /// WriteConfiguration parses, and WriteConfiguration's result is returned unchanged.
    /// </summary>
    public bool SetConfiguration(string configurationstring)
    {
        string _decrypteddata = Obdetec.Cubed.Utilities.EncryptionManager.DecryptString(configurationstring);
        return WriteConfiguration(_decrypteddata);
    }

    /// <summary>
    /// Null or empty input returns false without touching the add-in. Otherwise the saved version
    /// is compared with CurrentVersion by exact double equality. For example, saved 1.0 with
    /// CurrentVersion 1.0 goes straight to SetConfiguration. Saved 1.0 with CurrentVersion 1.1
    /// first passes the still-encrypted string to UpdateConfiguration, and its result is then
    /// decrypted, so UpdateConfiguration must accept and return the encrypted form.
    /// </summary>
    public bool InitialiseProperties(string configurationstring, double configurationversion)
    {
        if ((!(configurationstring == null) & !(configurationstring == string.Empty))) {
            if ((configurationversion == CurrentVersion)) {
                return SetConfiguration(configurationstring);
            } else {
                return SetConfiguration(UpdateConfiguration(configurationstring, configurationversion));
            }
        } else {
            return false;
        }
    }

    /// <summary>
    /// Receives decrypted text. Its bool is what SetConfiguration and InitialiseProperties report.
    /// </summary>
    public abstract bool WriteConfiguration(string configurationstring);
    /// <summary>
    /// Called only when the saved version differs from CurrentVersion. It receives the encrypted
    /// string, and its return value is decrypted next.
    /// </summary>
    public abstract string UpdateConfiguration(string currentconfiguration, double configurationversion);
    #endregion
    #region Properties for use by the designer

    /// <summary>
    /// Assigned in both constructors, but only after InitialiseProperties has run.
    /// </summary>
    private List<string> _errorcollection;
    /// <summary>
    /// Virtual and settable, so a derived parser or a caller can replace the list, null included.
    /// </summary>
    public virtual List<string> ErrorCollection
    {
        get { return _errorcollection; }
        set { _errorcollection = value; }
    }
    #endregion
    #region Custom methods for use by the designer

    public abstract Obdetec.Cubed.Structures.Query.MDMStatement Parse(string commandtext);
    public abstract string Unparse(Obdetec.Cubed.Structures.Query.MDMStatement statement);
    public abstract bool Validate(Obdetec.Cubed.Structures.Query.QueryExpression Expression);
    public abstract bool Normalize(ref Obdetec.Cubed.Structures.Query.QueryExpression Expression);
    public abstract List<string> Evaluate(Obdetec.Cubed.Structures.Query.QueryExpression Expression);
    #endregion
}
#endregion
#region Formula Evaluator
/// <summary>
/// Windows Forms control that edits a formula add-in's configuration. GetConfiguration encrypts
/// what ReadConfiguration returns, and SetConfiguration applies DecryptString before
/// WriteConfiguration, so text from one can be fed to the other.
/// </summary>
[Serializable()]
public abstract class CubedFormulaConfiguration : System.Windows.Forms.UserControl, IAddInConfiguration {
    /// <summary>
    /// InitializeComponent runs first so that the components container exists before any
    /// WriteConfiguration override touches the control. With the empty string, InitialiseProperties
    /// then returns false and writes nothing.
    /// </summary>
    public CubedFormulaConfiguration() : base()
    {
        //This call is required by the Windows Form Designer.
        InitializeComponent();
        InitialiseProperties(string.Empty, 1.0);
    }
    public CubedFormulaConfiguration(string configurationstring, double configurationversion) : base()
    {
        //This call is required by the Windows Form Designer.
        InitializeComponent();
        InitialiseProperties(configurationstring, configurationversion);
    }

    //UserControl overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if ((disposing && components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    //Required by the Windows Form Designer
    private System.ComponentModel.IContainer components;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #region General methods required by the host

    public bool SetConfiguration(string configurationstring)
    {
        return WriteConfiguration(Obdetec.Cubed.Utilities.EncryptionManager.DecryptString(configurationstring));
    }

    /// <summary>
    /// Counterpart of SetConfiguration: the derived control's current state, read through
    /// ReadConfiguration, is returned in the encrypted form that SetConfiguration and
    /// InitialiseProperties accept.
    /// </summary>
    public string GetConfiguration()
    {
        return Obdetec.Cubed.Utilities.EncryptionManager.EncryptString(ReadConfiguration());
    }

    /// <summary>
    /// Same version rule as CubedQueryParser.InitialiseProperties: UpdateConfiguration receives
    /// encrypted text and its result is decrypted before WriteConfiguration.
    /// </summary>
    public bool InitialiseProperties(string configurationstring, double configurationversion)
    {
        if ((!(configurationstring == null) & !(configurationstring == string.Empty))) {
            if ((configurationversion == CurrentVersion)) {
                return SetConfiguration(configurationstring);
            } else {
                return SetConfiguration(UpdateConfiguration(configurationstring, configurationversion));
            }
        } else {
            return false;
        }
    }
    #endregion
    #region Properties/Methods that are descended and then used be the host

    public abstract bool WriteConfiguration(string configurationstring);
    public abstract string ReadConfiguration();
    public abstract string UpdateConfiguration(string currentconfiguration, double configurationversion);
    #endregion
    #region Methods needed by the host

    [System.Xml.Serialization.XmlElement("ID")]
    public abstract Guid ID { get; }
    [System.Xml.Serialization.XmlElement("AddInName")]
    public abstract string AddInName { get; }

    [System.Xml.Serialization.XmlElement("Type")]
    public AddInType Type
    {
        get { return AddInType.FormulaEvaluator; }

    }

    /// <summary>
    /// Read by InitialiseProperties during construction, before the derived constructor body. An
    /// override that reads fields set in that body sees their default values at that point.
    /// </summary>
    public abstract double CurrentVersion { get; }
    #endregion
}
#endregion
#region Database Connector
/// <summary>
/// Configuration control for database connectors. It has the same constructor order and
/// encrypt/decrypt pairing as CubedFormulaConfiguration and reports DatabaseConnector as its type.
/// </summary>
[Serializable()]
public abstract class CubedDatabaseConnectorConfiguration : System.Windows.Forms.UserControl, IAddInConfiguration {
    public CubedDatabaseConnectorConfiguration() : base()
    {
        //This call is required by the Windows Form Designer.
        InitializeComponent();
        InitialiseProperties(string.Empty, 1.0);
    }
    public CubedDatabaseConnectorConfiguration(string configurationstring, double configurationversion) : base()
    {
        //This call is required by the Windows Form Designer.
        InitializeComponent();
        InitialiseProperties(configurationstring, configurationversion);
    }

    //UserControl overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if ((disposing && components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    //Required by the Windows Form Designer
    private System.ComponentModel.IContainer components;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #region General methods required by the host

    public bool SetConfiguration(string configurationstring)
    {
        return WriteConfiguration(Obdetec.Cubed.Utilities.EncryptionManager.DecryptString(configurationstring));
    }

    /// <summary>
    /// The plain text from ReadConfiguration is encrypted before it is returned, matching the
    /// DecryptString step in SetConfiguration.
    /// </summary>
    public string GetConfiguration()
    {
        string _unencrypteddata = ReadConfiguration();
        return Obdetec.Cubed.Utilities.EncryptionManager.EncryptString(_unencrypteddata);
    }

    public bool InitialiseProperties(string configurationstring, double configurationversion)
    {
        if ((!(configurationstring == null) & !(configurationstring == string.Empty))) {
            if ((configurationversion == CurrentVersion)) {
                return SetConfiguration(configurationstring);
            } else {
                return SetConfiguration(UpdateConfiguration(configurationstring, configurationversion));
            }
        } else {
            return false;
        }
    }
    #endregion
    #region Properties/Methods that are descended and then used be the host

    public abstract bool WriteConfiguration(string configurationstring);
    public abstract string ReadConfiguration();
    public abstract string UpdateConfiguration(string currentconfiguration, double configurationversion);
    #endregion
    #region Methods needed by the host

    [System.Xml.Serialization.XmlElement("ID")]
    public abstract Guid ID { get; }
    [System.Xml.Serialization.XmlElement("AddInName")]
    public abstract string AddInName { get; }

    [System.Xml.Serialization.XmlElement("Type")]
    public AddInType Type
    {
        get { return AddInType.DatabaseConnector; }

    }

    public abstract double CurrentVersion { get; }
    #endregion
}

/// <summary>
/// Base for database connectors. AddInManager creates one instance per type and shares it through
/// its description. Every schema, record and query operation is abstract, so all behavior comes
/// from the derived class.
/// </summary>
[Serializable()]
public abstract class CubedDatabaseConnector : IAddIn {
    #region Properties for implementing the interface

    [System.Xml.Serialization.XmlElement("ID")]
    public abstract Guid ID { get; }
    [System.Xml.Serialization.XmlElement("Name")]
    public abstract string Name { get; }
    [System.Xml.Serialization.XmlElement("Description")]
    public abstract string Description { get; }
    [System.Xml.Serialization.XmlElement("Type")]
    public AddInType Type
    {
        get { return AddInType.DatabaseConnector; }

    }

    [System.Xml.Serialization.XmlElement("CurrentVersion")]
    public abstract double CurrentVersion { get; }
    /// <summary>
    /// Typed as the matching configuration control. AddInManager copies its value into the
    /// description when it scans.
    /// </summary>
    public abstract CubedDatabaseConnectorConfiguration ConfigurationControl { get; }
    #endregion
    #region Methods for Implementing the interface

    public bool SetConfiguration(string configurationstring)
    {
        return WriteConfiguration(Obdetec.Cubed.Utilities.EncryptionManager.DecryptString(configurationstring));
    }
    #endregion
    #region Extra stuff for caching

    /// <summary>
    /// Same version rule as the other add-in bases. A changed version sends the encrypted string
    /// through UpdateConfiguration before it is decrypted.
    /// </summary>
    public bool InitialiseProperties(string configurationstring, double configurationversion)
    {
        if ((!(configurationstring == null) & !(configurationstring == string.Empty))) {
            if ((configurationversion == CurrentVersion)) {
                return SetConfiguration(configurationstring);
            } else {
                return SetConfiguration(UpdateConfiguration(configurationstring, configurationversion));
            }
        } else {
            return false;
        }
    }
    /// <summary>
    /// With the empty string, InitialiseProperties returns false. The two-argument constructor can
    /// call UpdateConfiguration and WriteConfiguration before the derived constructor body runs.
    /// </summary>
    public CubedDatabaseConnector() : base()
    {
        InitialiseProperties(string.Empty, 1.0);
    }
    public CubedDatabaseConnector(string configurationstring, double configurationversion) : base()
    {
        InitialiseProperties(configurationstring, configurationversion);
    }
    public abstract bool WriteConfiguration(string configurationstring);
    public abstract string UpdateConfiguration(string currentconfiguration, double configurationversion);
    #endregion
    #region Abstract Properties

    public abstract string LeftWrappingCharacter
    {
        get;
    }

    public abstract string RightWrappingCharacter
    {
        get;
    }

    public abstract ConnectionState State
    {
        get;
    }
    #endregion
    #region Abstract Methods

    public abstract bool Open();
    public abstract bool Commit();
    public abstract bool Rollback();
    public abstract bool CreateDatabase(bool checkifexists);
    public abstract bool CreateTable(string table, string[] fieldnames, DataCreationTypes[] fieldtypes, string primarykeyfield, bool checkifexists);
    public abstract bool DeleteTable(string table);
    public abstract bool CreateFunction(string function, SQLFunctionTypes functiontype, string[] parameternames, DataCreationTypes[] parametertypes, string code, string leftwrappingcharacter, string rightwrappingcharacter, SQLQueryGenerator tablegenerator, DataCreationTypes returntype, bool checkifexists);
    public abstract bool DeleteFunction(string function);
    public abstract List<string> DatabaseTables();
    public abstract List<string> DatabaseTableFields(string table);
    public abstract bool InsertRecord(string tablename, string[] fieldnames, object[] fieldvalues, DataCreationTypes[] fieldtypes, string keyfield, bool checkifexists);
    public abstract bool DeleteRecord(string tablename, string[] filterfieldnames, object[] filterfieldvalues);
    /// <summary>
    /// Each query form has two overloads, one taking a raw query string and one taking an
    /// SQLQueryGenerator. The results come back as a DataSet, a forward-only IDataReader or an
    /// IDataAdapter.
    /// </summary>
    public abstract DataSet SelectRecords(string query);
    public abstract DataSet SelectRecords(SQLQueryGenerator generator);
    public abstract IDataReader SelectReader(string query);
    public abstract IDataReader SelectReader(SQLQueryGenerator generator);
    public abstract IDataAdapter SelectAdapter(string query);
    public abstract IDataAdapter SelectAdapter(SQLQueryGenerator generator);
    #endregion
}
#endregion
#region AddInSecurityException
/// <summary>
/// Exception whose Message, StackTrace and InnerException all come from its constructor arguments.
/// </summary>
public class AddInSecurityException : Exception {
    /// <summary>
    /// The base constructor receives the same message and inner exception, so code reading through
    /// the base class gets those values too. Details is kept as the stack trace text and is not
    /// added to the message.
    /// </summary>
    public AddInSecurityException(string ErrorMessage, Exception OriginalException, string Details)
        : base(ErrorMessage, OriginalException)
    {
        innerexception = OriginalException;
        message = ErrorMessage;
        stacktrace = Details;
    }
    private string message;

    public override string Message
    {
        get { return message; }
    }

    private string stacktrace;

    /// <summary>
    /// Returns the Details text passed to the constructor, when one was given, instead of the
    /// runtime trace.
    /// </summary>
    public override string StackTrace
    {
        get { return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace; }
    }

    private Exception innerexception;

    /// <summary>
    /// This hides InnerException rather than overriding it. Code holding the object as Exception
    /// reads the base property instead, which the constructor gives the same inner exception.
    /// </summary>
    public new Exception InnerException
    {
        get { return innerexception; }
    }


}
#endregion
#region KPI Calculator
/// <summary>
/// Base for KPI calculators. It has the same configuration rule and constructor order as the other
/// add-in bases, and no error list. Evaluate gets the KPI, its cube and a DataMatrix and returns a
/// string.
/// </summary>
[Serializable()]
public abstract class CubedKPICalculator : IAddIn {

    public CubedKPICalculator() : base()
    {
        // Empty string: InitialiseProperties returns false and no override runs. This is the path
        // AddInManager's scan takes.
        InitialiseProperties(string.Empty, 1.0);
    }
    public CubedKPICalculator(string configurationstring, double configurationversion) : base()
    {
        // Overrides called from here run before the derived constructor body has set anything.
        InitialiseProperties(configurationstring, configurationversion);
    }
    #region Interface properties
    [System.Xml.Serialization.XmlElement("ID")]
    public abstract Guid ID { get; }
    [System.Xml.Serialization.XmlElement("Name")]
    public abstract string Name { get; }
    [System.Xml.Serialization.XmlElement("Description")]
    public abstract string Description { get; }
    [System.Xml.Serialization.XmlElement("Type")]
    public AddInType Type
    {
        get { return AddInType.KPICalculator; }

    }

    [System.Xml.Serialization.XmlElement("CurrentVersion")]
    public abstract double CurrentVersion { get; }
    /// <summary>
    /// Typed as CubedKPICalculatorConfiguration; AddInManager copies it into the KPI description
    /// when it scans.
    /// </summary>
    public abstract CubedKPICalculatorConfiguration ConfigurationControl { get; }
    #endregion
    #region IAddIn Implementation

    public bool SetConfiguration(string configurationstring)
    {
        return WriteConfiguration(Obdetec.Cubed.Utilities.EncryptionManager.DecryptString(configurationstring));
    }

    public bool InitialiseProperties(string configurationstring, double configurationversion)
    {
        if ((!(configurationstring == null) & !(configurationstring == string.Empty))) {
            if ((configurationversion == CurrentVersion)) {
                return SetConfiguration(configurationstring);
            } else {
                return SetConfiguration(UpdateConfiguration(configurationstring, configurationversion));
            }
        } else {
            return false;
        }
    }

    public abstract bool WriteConfiguration(string configurationstring);
    public abstract string UpdateConfiguration(string currentconfiguration, double configurationversion);
    #endregion
    #region Methods for use by the designer

    public abstract string Evaluate(KPI kpi, Cube cube, DataMatrix datamatrix);
    #endregion
}

/// <summary>
/// Configuration control for KPI calculators. It adds KPI and Cube properties to the
/// encrypt/decrypt pairing used by the other configuration controls.
/// </summary>
[Serializable()]
public abstract class CubedKPICalculatorConfiguration : System.Windows.Forms.UserControl, IAddInConfiguration {
    public CubedKPICalculatorConfiguration() : base()
    {
        //This call is required by the Windows Form Designer.
        InitializeComponent();
        InitialiseProperties(string.Empty, 1.0);
    }
    public CubedKPICalculatorConfiguration(string configurationstring, double configurationversion) : base()
    {
        //This call is required by the Windows Form Designer.
        InitializeComponent();
        InitialiseProperties(configurationstring, configurationversion);
    }

    //UserControl overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if ((disposing && components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    //Required by the Windows Form Designer
    private System.ComponentModel.IContainer components;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #region General methods required by the host

    public bool SetConfiguration(string configurationstring)
    {
        return WriteConfiguration(Obdetec.Cubed.Utilities.EncryptionManager.DecryptString(configurationstring));
    }

    public string GetConfiguration()
    {
        string _unencrypteddata = ReadConfiguration();
        return Obdetec.Cubed.Utilities.EncryptionManager.EncryptString(_unencrypteddata);
    }

    public bool InitialiseProperties(string configurationstring, double configurationversion)
    {
        if ((!(configurationstring == null) & !(configurationstring == string.Empty))) {
            if ((configurationversion == CurrentVersion)) {
                return SetConfiguration(configurationstring);
            } else {
                return SetConfiguration(UpdateConfiguration(configurationstring, configurationversion));
            }
        } else {
            return false;
        }
    }
    #endregion
    #region Properties/Methods that are descended and then used be the host

    public abstract bool WriteConfiguration(string configurationstring);
    public abstract string ReadConfiguration();
    public abstract string UpdateConfiguration(string currentconfiguration, double configurationversion);
    #endregion
    #region Methods needed by the host

    [System.Xml.Serialization.XmlElement("ID")]
    public abstract Guid ID { get; }
    [System.Xml.Serialization.XmlElement("AddInName")]
    public abstract string AddInName { get; }

    [System.Xml.Serialization.XmlElement("Type")]
    public AddInType Type
    {
        get { return AddInType.KPICalculator; }

    }

    public abstract double CurrentVersion { get; }

    /// <summary>
    /// KPI and Cube are plain fields that no constructor sets, so both are null while
    /// InitialiseProperties runs during construction.
    /// </summary>
    [System.Xml.Serialization.XmlElement("KPI")]
    public KPI KPI
    {
        get { return kpi; }
        set { kpi = value; }
    }
    private KPI kpi;
    [System.Xml.Serialization.XmlElement("Cube")]
    public Cube Cube
    {
        get { return cube; }
        set { cube = value; }
    }
    private Cube cube;

    /// <summary>
    /// Abstract, and separate from the KPI and Cube setters; nothing in this base calls it or
    /// assigns those properties from its arguments.
    /// </summary>
    public abstract void Initialise(KPI _kpi, Cube _cube);
    #endregion
}
#endregion
#region Results Add-Ins
/// <summary>
/// Web user control base for result add-ins. Unlike the other bases it does not implement IAddIn,
/// and its configuration members are fixed: writes and setup report true without storing anything,
/// UpdateConfiguration returns an empty string and ConfigurationControl is null. Its Type reports
/// DesktopResult.
/// </summary>
[Serializable()]
public abstract class CubedResult : System.Web.UI.UserControl {
    /// <summary>
    /// InitialiseProperties ignores its arguments and returns true, so both constructors have the
    /// same effect.
    /// </summary>
    public CubedResult() : base()
    {
        InitialiseProperties(string.Empty, 1.0);
    }
    public CubedResult(string configurationstring, double configurationversion) : base()
    {
        InitialiseProperties(configurationstring, configurationversion);
    }

    public AddInType Type
    {
        get { return AddInType.DesktopResult; }
    }
    /// <summary>
    /// Not virtual, so AddInManager, which holds instances as CubedResult, always reads null from
    /// this getter.
    /// </summary>
    public IAddInConfiguration ConfigurationControl
    {
        get { return null; }
    }

    public bool WriteConfiguration(string configurationstring)
    {
        return true;
    }

    public bool SetConfiguration(string configurationstring)
    {
        return true;
    }

    public bool InitialiseProperties(string configurationstring, double configurationversion)
    {
        return true;
    }
    public string UpdateConfiguration(string currentconfiguration, double configurationversion)
    {
        return string.Empty;
    }
    #region Interface Requirements

    public abstract Guid AddInID
    {
        get;
    }

    public abstract string Name
    {
        get;
    }

    public abstract string Description
    {
        get;
    }

    public abstract double CurrentVersion
    {
        get;
    }

    public abstract string UserControlName
    {
        get;
    }

    public abstract string SearchLogo
    {
        get;
    }

    public abstract bool DashboardMode
    {
        get;
        set;
    }

    public abstract object Results
    {
        get;
        set;
    }
    #endregion
    #region Extra Required Methods

    /// <summary>
    /// Display settings are saved and loaded as a string through these abstract methods. This is
    /// separate from the configuration methods above, which store nothing in this class.
    /// </summary>
    public abstract string SaveWebDisplaySettings();
    public abstract bool LoadWebDisplaySettings(string settings);
    #endregion
}
#endregion
#region Simple Measure Add-Ins
/// <summary>
/// No AddInManager collection keeps this type. Calculate is virtual and returns 0 for any cube,
/// measure and values unless a derived class overrides it.
/// </summary>
public abstract class SimpleMeasureCalculator {
    public virtual double Calculate(Cube cube, Measure measure, Dictionary<string, double> valuescollection)
    {
        return 0;
    }
}
#endregion
}
