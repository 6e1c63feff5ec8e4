/*
 * Evaluates member and measure formulas written as VB.NET statements. ValueParser first turns the
 * tokens in the stored source into numbers. The result is pasted into a generated class deriving
 * from SimpleMemberCalculator or SimpleMeasureCalculator, compiled in memory, created by
 * reflection and called with the same cube, item and values. The configuration is just that source
 * string, held in a VisualBasicProperties instance and replaced through WriteConfiguration. Every
 * evaluation compiles a new assembly, and a failed compile is logged and yields 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization; 
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.AddIns.Functions;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.Utilities.Logging;
using Obdetec.Cubed.Engine.Persistence;

namespace Obdetec.Cubed.AddIns.FormulaEvaluators
{
    [XmlRoot("VisualBasic")]
    public class VisualBasic : CubedFormula
    {
        private VisualBasicProperties _properties;
        public VisualBasic()
        {
            // The default constructor passes an empty configuration and version 1, the same value
            // as CurrentVersion.
            _properties = new VisualBasicProperties(); InitialiseProperties(string.Empty, 1);
        }
        public VisualBasic(string configurationxml, double configurationversion)
        {
            _properties = new VisualBasicProperties(); 
            InitialiseProperties(configurationxml, configurationversion);
        }

        #region Properties
        [XmlElement("ID")]
        public override Guid ID 
        {
            // A new Guid is built on each read but always from the same text, so the identifier
            // stays fixed for this evaluator.
            get { return new Guid("a676ea46-692e-4892-acf1-ae2acc812e07"); }
        }
        [XmlElement("Name")]
        public override string Name
        {
            get { return "VB.NET 2.0"; }
        }
        [XmlElement("Description")]
        public override string Description
        {
            get { return "Provides the ability to evaluate formulas based on VB.NET 2.0 compliant source."; }
        }
        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1; }
        }
        [XmlElement("ConfigurationControl")]
        public override CubedFormulaConfiguration ConfigurationControl
        {
            get { return new VisualBasicConfiguration(); }
        }
        public VisualBasicProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// The whole configuration string becomes the formula source; an empty string is refused
        /// with false and the previous source is kept, and a null string throws at the Length
        /// check.
        /// </summary>
        public override bool WriteConfiguration(string configurationstring)
        {
            if (configurationstring.Length > 0)
            {
                _properties.Source = configurationstring;
                return true;
            }
            return false;
        }
        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            // Every version falls through to default, so the configuration is returned unchanged;
            // the cast truncates, so 1.9 is treated as 1.
            switch ((int)configurationversion)
            {
                case 0:
                default:
                    return currentconfiguration;
            }
        }
        public override double EvaluateMember(Cube cube, Member member, Dictionary<string, double> valuescollection)
        {
            #region Pre-Processing
            List<string> _errors = new List<string>();
            // The parsed result is kept for this call only, so the stored source keeps its tokens
            // for the next evaluation.
            string _source = ValueParser.ParseMemberValues(cube, member, valuescollection, _properties.Source);
            #endregion
            #region Compilation
            Microsoft.VisualBasic.VBCodeProvider codeProvider = new Microsoft.VisualBasic.VBCodeProvider();
            System.CodeDom.Compiler.CompilerParameters parameters = new System.CodeDom.Compiler.CompilerParameters();
            // GenerateInMemory makes CompiledAssembly available straight from the results, and
            // GenerateExecutable false builds a library, since only the class inside is used.
            parameters.GenerateInMemory = true;
            parameters.GenerateExecutable = false;
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Data.dll");
            parameters.ReferencedAssemblies.Add("System.Xml.dll");
            // The running assembly and Obdetec.Cubed.dll are referenced so the generated code can
            // resolve Cube, Member and the calculator base class; Information.MyDirectory is
            // joined by plain concatenation, so it must end with a path separator.
            parameters.ReferencedAssemblies.Add(System.Reflection.Assembly.GetExecutingAssembly().Location);
            parameters.ReferencedAssemblies.Add(Information.MyDirectory + @"Obdetec.Cubed.dll");
            string _template = "Imports System\n"; 
            _template += "Imports System.Data\n";
            _template += "Imports System.Xml\n";
            _template += "Imports System.Collections\n";
            _template += "Imports System.Collections.Generic\n";
            _template += "Imports Obdetec.Cubed.Structures\n";
            _template += "Imports Obdetec.Cubed.AddIns\n";
            // CalculateClass is declared outside any namespace, which is why GetType below finds
            // it by that bare name.
            _template += "Class CalculateClass\n";
            _template += "Inherits Obdetec.Cubed.AddIns.SimpleMemberCalculator\n";
            _template += "Public Sub New()\n";
            _template += "End Sub\n";
            // The user source can read MyCube, MyMember and MyValuesCollection as well as the
            // substituted numbers; for example, _Value = Member() * 2 with 3 stored for this
            // member becomes _Value = 3 * 2, and Calculate returns 6.
            _template += "Public Overrides Function Calculate(ByVal MyCube As Cube, ByVal MyMember As Member, ByVal MyValuesCollection As Dictionary(Of String, Double)) As Double\n";
            _template += "Dim _Value As Double = 0\n";
            // The user source is pasted directly inside the function body; it assigns _Value,
            // which Return reads.
            _template += _source + "\n";
            _template += "Return _Value\n";
            _template += "End Function\n";
            _template += "End Class\n";
            // Compile errors come back in results.Errors rather than being thrown, so the code
            // below decides what to do with them.
            System.CodeDom.Compiler.CompilerResults results = codeProvider.CompileAssemblyFromSource(parameters, new string[] { _template });
            #endregion
            #region CompileErrorRetrieval
            foreach (System.CodeDom.Compiler.CompilerError _compilererror in results.Errors) { _errors.Add(_compilererror.ErrorText); }
            #endregion
            #region Evaluation
            // Any entry in Errors blocks evaluation, warnings included, and a missing assembly
            // also falls to the logging branch.
            if (results.Errors.Count == 0 && results.CompiledAssembly != null)
            {
                Type _calculatetype = results.CompiledAssembly.GetType("CalculateClass");
                // Activator uses the public parameterless constructor written into the template,
                // and the cast holds because the template makes the class inherit
                // SimpleMemberCalculator.
                SimpleMemberCalculator _calculator = (SimpleMemberCalculator)Activator.CreateInstance(_calculatetype);
                // Exceptions thrown by the user code while Calculate runs are not caught here and
                // pass to the caller.
                return _calculator.Calculate(cube, member, valuescollection);
            }
            else
            {
                foreach (System.CodeDom.Compiler.CompilerError _compilererror in results.Errors) { _errors.Add(_compilererror.ErrorText); }
                LoggingManager _loggingmanager = new LoggingManager(SettingsManager.Settings);
                // A failed compile is recorded as a MinorError entry carrying the compiler
                // messages joined by newlines, and the formula then evaluates to 0 instead of
                // throwing.
                _loggingmanager.Write("Error calculating formula for member using " + Name, string.Join(Environment.NewLine, _errors.ToArray()), LoggingTypes.MinorError);
                return 0;
            }
            #endregion 
        }
        /// <summary>
        /// Mirrors EvaluateMember, with SimpleMeasureCalculator as the base class and MyMeasure as
        /// the parameter; only Measure tokens are substituted, so Member tokens reach the compiler
        /// as written.
        /// </summary>
        public override double EvaluateMeasure(Cube cube, Measure measure, Dictionary<string, double> valuescollection)
        {
            #region Pre-Processing
            List<string> _errors = new List<string>();
            // As with members, the parsed result is kept for this call only.
            string _source = ValueParser.ParseMeasureValues(cube, measure, valuescollection, _properties.Source);
            #endregion
            #region Compilation
            Microsoft.VisualBasic.VBCodeProvider codeProvider = new Microsoft.VisualBasic.VBCodeProvider();
            System.CodeDom.Compiler.CompilerParameters parameters = new System.CodeDom.Compiler.CompilerParameters();
            parameters.GenerateInMemory = true;
            parameters.GenerateExecutable = false;
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Data.dll");
            parameters.ReferencedAssemblies.Add("System.Xml.dll");
            parameters.ReferencedAssemblies.Add(System.Reflection.Assembly.GetExecutingAssembly().Location);
            parameters.ReferencedAssemblies.Add(Information.MyDirectory + @"Obdetec.Cubed.dll");
            string _template = "Imports System\n";
            _template += "Imports System.Data\n";
            _template += "Imports System.Xml\n";
            _template += "Imports System.Collections\n";
            _template += "Imports System.Collections.Generic\n";
            _template += "Imports Obdetec.Cubed.Structures\n";
            _template += "Imports Obdetec.Cubed.AddIns\n";
            _template += "Class CalculateClass\n";
            _template += "Inherits Obdetec.Cubed.AddIns.SimpleMeasureCalculator\n";
            _template += "Public Sub New()\n";
            _template += "End Sub\n";
            _template += "Public Overrides Function Calculate(ByVal MyCube As Cube, ByVal MyMeasure As Measure, ByVal MyValuesCollection As Dictionary(Of String, Double)) As Double\n";
            _template += "Dim _Value As Double = 0\n";
            _template += _source + "\n";
            _template += "Return _Value\n";
            _template += "End Function\n";
            _template += "End Class\n";
            System.CodeDom.Compiler.CompilerResults results = codeProvider.CompileAssemblyFromSource(parameters, new string[] { _template });
            #endregion
            #region CompileErrorRetrieval
            foreach (System.CodeDom.Compiler.CompilerError _compilererror in results.Errors) { _errors.Add(_compilererror.ErrorText); }
            #endregion
            #region Evaluation
            if (results.Errors.Count == 0 && results.CompiledAssembly != null)
            {
                Type _calculatetype = results.CompiledAssembly.GetType("CalculateClass");
                SimpleMeasureCalculator _calculator = (SimpleMeasureCalculator)Activator.CreateInstance(_calculatetype);
                // The measure calculator is created and called the same way, with no catch around
                // Calculate.
                return _calculator.Calculate(cube, measure, valuescollection);
            }
            else
            {
                foreach (System.CodeDom.Compiler.CompilerError _compilererror in results.Errors) { _errors.Add(_compilererror.ErrorText); }
                LoggingManager _loggingmanager = new LoggingManager(SettingsManager.Settings);
                // Compile failures for measures are logged the same way and also evaluate to 0.
                _loggingmanager.Write("Error calculating formula for measure using " + Name, string.Join(Environment.NewLine, _errors.ToArray()), LoggingTypes.MinorError);
                return 0;
            }
            #endregion
        }
        #endregion
    }
}
