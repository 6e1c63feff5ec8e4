/*
 * Evaluates user-written C++/CLI formula text for a cube member or measure by compiling it at run
 * time and calling the result. The stored source in _properties is first passed through
 * ValueParser with the cube, target and values. It is then wrapped as the body of a generated
 * calculateclass whose Calculate override starts _value at 0 and returns it. CppCodeProvider
 * compiles this into an in-memory assembly, and the class is created by reflection and its
 * Calculate called with the same arguments. Compiler messages are logged and the evaluation yields
 * 0; every evaluate call compiles anew from whatever source WriteConfiguration last set.
 */
namespace Obdetec.Cubed.AddIns.FormulaEvaluators
{
    using System;
    using System.Collections.Generic;
    using Microsoft.VisualC;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;
    using Obdetec.Cubed.Utilities.Logging;
    using Obdetec.Cubed.Structures;
    using Obdetec.Cubed.Engine.Persistence;
    using Information = Obdetec.Cubed.Utilities.Information;

    [XmlRoot("CPlusPlus")]
    public class CPlusPlus : CubedFormula
    {
        /// <summary>
        /// Holds the formula source; both evaluate methods read its Source on every call, so
        /// replacing it through Properties or WriteConfiguration changes later results.
        /// </summary>
        private CPlusPlusProperties _properties;

        /// <summary>
        /// Starts with fresh properties and hands the base InitialiseProperties an empty
        /// configuration at version 1.
        /// </summary>
        public CPlusPlus()
        {
            _properties = new CPlusPlusProperties();
            this.InitialiseProperties(string.Empty, 1);
        }

        /// <summary>
        /// Creates the properties object before the base InitialiseProperties runs with the saved
        /// configuration and its version.
        /// </summary>
        public CPlusPlus(string configurationxml, double configurationversion)
        {
            _properties = new CPlusPlusProperties();
            this.InitialiseProperties(configurationxml, configurationversion);
        }

        [XmlElement("ID")]
        public override System.Guid ID
        {
            // Each read builds a new Guid from the same fixed text, so the values compare equal.
            get { return new Guid("465afcf8-7fcf-46b2-8f81-62af7dccc7ca"); }
        }

        [XmlElement("Name")]
        public override string Name
        {
            // Name is also the suffix of the log titles written when compilation fails.
            get { return "C++.NET 2.0"; }
        }

        [XmlElement("Description")]
        public override string Description
        {
            get { return "Provides the ability to evaluate formulas based on C++.NET 2.0 compliant source."; }
        }

        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1; }
        }

        [XmlElement("ConfigurationControl")]
        public override CubedFormulaConfiguration ConfigurationControl
        {
            // Each read builds a new configuration control; nothing here passes _properties to it.
            get { return new CPlusPlusConfiguration(); }
        }

        public CPlusPlusProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        /// <summary>
        /// The whole configuration string is taken as formula source; an empty string is refused
        /// with false and leaves the current source in place.
        /// </summary>
        public override bool WriteConfiguration(string configurationstring)
        {
            if (configurationstring.Length > 0)
            {
                _properties.Source = configurationstring;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Configuration needs no migration between versions, so the text comes back unchanged
        /// whatever version is given.
        /// </summary>
        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            return currentconfiguration;
        }

        /// <summary>
        /// Example: stored source "_value = 3 * 4;" holds no directives, so the generated Calculate
        /// sets _value to 12 and this method returns 12.
        /// </summary>
        public override double EvaluateMember(Cube cube, Member member, Dictionary<string, double> valuescollection)
        {
            List<string> errorlist = new List<string>();

            // Parse the Data Directives
            string source = ValueParser.ParseMemberValues(cube, member, valuescollection, _properties.Source);

            // Create the code
            CppCodeProvider provider = new CppCodeProvider();
            CompilerParameters parameters = new CompilerParameters();

            // The assembly is a library loaded straight into memory rather than an executable
            // written to disk.
            parameters.GenerateInMemory = true;
            parameters.GenerateExecutable = false;

            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Data.dll");
            parameters.ReferencedAssemblies.Add("System.Xml.dll");
            // The running add-in assembly and Obdetec.Cubed.dll from Information.MyDirectory are
            // referenced so the generated class can resolve Cube, Member and the calculator base
            // classes named in the wrapper.
            parameters.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
            parameters.ReferencedAssemblies.Add(Information.MyDirectory + "Obdetec.Cubed.dll");

            // Source code - Using statements and wrapper function have to go in this string
            string SourceCode = "using namespace System;";

            SourceCode += "using namespace System::Data;";
            SourceCode += "using namespace System::Xml;";
            SourceCode += "using namespace System::Collections;";
            SourceCode += "using namespace System::Collections::Generic;";
            SourceCode += "using namespace Obdetec::Cubed::Structures;";
            SourceCode += "using namespace Obdetec::Cubed::AddIns;";

            // The generated class sits in the global namespace, which is why it is later looked up
            // by the bare name calculateclass.
            SourceCode += "ref class calculateclass : Obdetec::Cubed::AddIns::SimpleMemberCalculator";
            SourceCode += "{";
            SourceCode += "public: calculateclass() {};";
            // The pieces are joined with no line breaks except after the formula, so a line
            // comment on its last line does not hide "return _value;" and the closing braces.
            SourceCode += "public: virtual double Calculate(Cube^ cube, Member^ member, Dictionary<String^, double>^ valuescollection) = SimpleMemberCalculator::Calculate";
            SourceCode += "{";
            // _value starts at 0, so a formula that never assigns it returns 0.
            SourceCode += "double _value = 0;";

            SourceCode += source + "\n";

            // A formula may return directly; otherwise whatever it left in _value is returned
            // here.
            SourceCode += "return _value;";
            SourceCode += "};";
            SourceCode += "};";

            // Compile
            CompilerResults results = provider.CompileAssemblyFromSource(parameters, new string[] { SourceCode });

            // Add Errors
            foreach (CompilerError err in results.Errors)
                errorlist.Add(err.ErrorText);

            // Invoke
            if ((results.Errors.Count == 0) && (results.CompiledAssembly != null))
            {
                // Invoke the Function to get the value
                Type type = results.CompiledAssembly.GetType("calculateclass");
                // Calculate is virtual, so the call through the base type runs the generated
                // override holding the formula; exceptions thrown by the formula are not caught
                // here and reach the caller.
                SimpleMemberCalculator objcalc = (SimpleMemberCalculator)Activator.CreateInstance(type);
                return objcalc.Calculate(cube, member, valuescollection);
            }
            else
            {
                // Failed to compile - log error and return zero
                LoggingManager log = new LoggingManager(SettingsManager.Settings);

                // Write the Log
                log.Write("Error calculating formula for member using " + this.Name, string.Join(Environment.NewLine, errorlist.ToArray()), LoggingTypes.MinorError);

                // results.Errors also holds compiler warnings, so a compile with only warnings
                // ends here too, and this 0 looks the same as a formula that computed 0.
                return 0;
            }
        }

        /// <summary>
        /// Same pipeline as EvaluateMember, but the source is parsed with
        /// ValueParser.ParseMeasureValues and wrapped in a SimpleMeasureCalculator subclass whose
        /// Calculate takes a Measure.
        /// </summary>
        public override double EvaluateMeasure(Cube cube, Measure measure, Dictionary<string, double> valuescollection)
        {
            List<string> errorlist = new List<string>();

            // Parse the Data Directives
            string source = ValueParser.ParseMeasureValues(cube, measure, valuescollection, _properties.Source);

            // Create the code
            CppCodeProvider provider = new CppCodeProvider();
            CompilerParameters parameters = new CompilerParameters();

            parameters.GenerateInMemory = true;
            parameters.GenerateExecutable = false;

            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Data.dll");
            parameters.ReferencedAssemblies.Add("System.Xml.dll");
            parameters.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
            parameters.ReferencedAssemblies.Add(Information.MyDirectory + "Obdetec.Cubed.dll");

            // Source code - Using statements and wrapper function have to go in this string
            string SourceCode = "using namespace System;";

            SourceCode += "using namespace System::Data;";
            SourceCode += "using namespace System::Xml;";
            SourceCode += "using namespace System::Collections;";
            SourceCode += "using namespace System::Collections::Generic;";
            SourceCode += "using namespace Obdetec::Cubed::Structures;";
            SourceCode += "using namespace Obdetec::Cubed::AddIns;";

            SourceCode += "ref class calculateclass : Obdetec::Cubed::AddIns::SimpleMeasureCalculator";
            SourceCode += "{";
            SourceCode += "public: calculateclass() {};";
            SourceCode += "public: virtual double Calculate(Cube^ cube, Measure^ measure, Dictionary<String^, double>^ valuescollection) = SimpleMeasureCalculator::Calculate";
            SourceCode += "{";
            SourceCode += "double _value = 0;";

            SourceCode += source + "\n";

            SourceCode += "return _value;";
            SourceCode += "};";
            SourceCode += "};";

            // Compile
            CompilerResults results = provider.CompileAssemblyFromSource(parameters, new string[] { SourceCode });

            // Add Errors
            foreach (CompilerError err in results.Errors)
                errorlist.Add(err.ErrorText);

            // Invoke
            if ((results.Errors.Count == 0) && (results.CompiledAssembly != null))
            {
                // Invoke the Function to get the value
                Type type = results.CompiledAssembly.GetType("calculateclass");
                // The bare class name works here for the same reason as for members: the wrapper
                // declares no namespace.
                SimpleMeasureCalculator objcalc = (SimpleMeasureCalculator)Activator.CreateInstance(type);
                return objcalc.Calculate(cube, measure, valuescollection);
            }
            else
            {
                // Failed to compile - log error and return zero
                LoggingManager log = new LoggingManager(SettingsManager.Settings);

                // Write the Log
                log.Write("Error calculating formula for measure using " + this.Name, string.Join(Environment.NewLine, errorlist.ToArray()), LoggingTypes.MinorError);

                // As for members, failures are logged as a minor error under this evaluator's Name
                // and the measure evaluates to 0.
                return 0;
            }
        }
    }
}
