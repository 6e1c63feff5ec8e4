/*
 * Runs a user-written C++/CLI snippet as a cube function. Evaluate checks the caller against
 * dimension roles and member deny lists. It then wraps the stored source, after ParseMemberValues,
 * in a generated class derived from SimpleFunctionCalculator, compiles it in memory and calls its
 * Calculate. WriteConfiguration replaces the snippet held in CPlusPlusProperties.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using Microsoft.VisualC;


using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;
using System.Reflection;
using System.Windows.Forms;

namespace Obdetec.Cubed.AddIns.Functions
{
    [XmlRoot("CPlusPlus")]
    public class CPlusPlus : CubedFunction
    {
        /// <summary>
        /// Created in every constructor before InitialiseProperties runs; Evaluate reads its Source
        /// on each call.
        /// </summary>
        private CPlusPlusProperties _properties;

        public CPlusPlus()
        {
            _properties = new CPlusPlusProperties();
            InitialiseProperties(string.Empty, 1);
            Parameters = new GenericKeyCollection<string, CubedFunctionParameter>();
        }

        /// <summary>
        /// The given parameter collection is kept as passed and later handed to the compiled
        /// Calculate.
        /// </summary>
        public CPlusPlus(string configurationxml, double configurationversion, GenericKeyCollection<string, CubedFunctionParameter> parameters)
        {
            _properties = new CPlusPlusProperties();
            InitialiseProperties(configurationxml, configurationversion);
            Parameters = parameters;
        }

        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("87dda19c-a5bc-4d8d-8209-5f39f13a833f"); }
        }

        [XmlElement("Name")]
        public override string Name
        {
            get { return "C++.NET 2.0"; }
        }

        [XmlElement("Description")]
        public override string Description
        {
            get { return "Provides the ability to evaluate functions based on C++.NET 2.0 compliant source."; }
        }

        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1; }
        }

        [XmlElement("ConfigurationControl")]
        public override CubedFunctionConfiguration ConfigurationControl
        {
            // Each read creates a new control, so callers never share one.
            get { return new CPlusPlusConfiguration(); }
        }

        public CPlusPlusProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        /// <summary>
        /// A non-empty string replaces the whole snippet and returns true; an empty one keeps the
        /// current Source and returns false.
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
            //future versions of this function may need to handle the update of the configuration.
            return currentconfiguration;
        }
        /// <summary>
        /// Returns a boxed double on success or a List&lt;string&gt; of compiler messages, so
        /// callers must test the result's type. The security checks throw AddInSecurityException
        /// before anything is compiled.
        /// </summary>
        public override object Evaluate(Cube cube, DataMatrix data, List<Member> selectedmembers, Measure selectedmeasure, string username)
        {
            //Evaluate section
            foreach (Member member in selectedmembers)
            {
                // Access to a dimension needs an enabled role of that dimension that lists the
                // user name, compared case-insensitively through ToUpper.
                bool permitted = ((List<Role>)cube.Dimensions[member.Dimension].Roles.List).Exists(delegate(Role thisrole) { return thisrole.Enabled && thisrole.Members.Exists(delegate(String testmember) { return testmember.ToUpper() == username.ToUpper(); }); });
                // A dimension with no roles is open to all. A dimension whose only role is
                // disabled but lists the user gives Count 1 and permitted false, so the next line
                // throws.
                if (cube.Dimensions[member.Dimension].Roles.Count < 1) { permitted = true; }
                if (!permitted) { throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the dimension (" + cube.Dimensions[member.Dimension].Name + "). This function cannot be evaluated.", null, string.Empty); }
                // Even with dimension access, an enabled denied role naming the user blocks that
                // member; disabled denied roles are skipped.
                foreach (Role denyrole in member.DeniedRoles)
                {
                    if (denyrole.Enabled == true)
                    {
                        foreach (string deny in denyrole.Members)
                        {
                            if (deny.ToUpper().Equals(username.ToUpper())) { throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the member (" + member.Name + "). This function cannot be evaluated.", null, string.Empty); }
                        }
                    }
                }
            }
            //end evaluate section
            List<string> Errors = new List<string>();
            string source = ParseMemberValues(cube, data, selectedmeasure, selectedmembers, _properties.Source, username);

            CppCodeProvider provider = new CppCodeProvider();
            CompilerParameters Params = new CompilerParameters();
            // Compiled as an in-memory library, so the assembly is taken from
            // Results.CompiledAssembly, not loaded from a path.
            Params.GenerateInMemory = true;
            Params.GenerateExecutable = false;
            Params.ReferencedAssemblies.Add("System.dll");
            Params.ReferencedAssemblies.Add("System.Data.dll");
            Params.ReferencedAssemblies.Add("System.Xml.dll");
            Params.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
            Params.ReferencedAssemblies.Add(Information.MyDirectory + "Obdetec.Cubed.dll");

            //Build the calculate function.
            string CalculateFunction = string.Empty;
            // These fragments carry no line breaks, so all text before the snippet is one source
            // line, separated only by semicolons and braces.
            CalculateFunction += "using namespace System;";
            CalculateFunction += "using namespace System::Data;";
            CalculateFunction += "using namespace System::Xml;";
            CalculateFunction += "using namespace System::Collections;";
            CalculateFunction += "using namespace System::Collections::Generic;";
            CalculateFunction += "using namespace Obdetec::Cubed::Structures;";
            CalculateFunction += "using namespace Obdetec::Cubed::AddIns;";
            CalculateFunction += "ref class calculateclass : Obdetec::Cubed::Structures::SimpleFunctionCalculator";
            CalculateFunction += "{";
            CalculateFunction += "public: calculateclass() {};";
            // Inside the snippet the arguments are cube, data, Parameters, measure and
            // selectedmembers, and the result must go into _value, which starts at 0.
            CalculateFunction += "public: virtual double Calculate(Cube^ cube, DataMatrix^ data, GenericKeyCollection<String^, CubedFunctionParameter^>^ Parameters, Measure^ measure, List<Member^>^ selectedmembers) = SimpleFunctionCalculator::Calculate";
            CalculateFunction += "{";
            CalculateFunction += "double _value = 0;";
            // The line break ends any trailing // comment in the snippet, so return _value; is
            // still compiled.
            CalculateFunction += source + "\n";
            CalculateFunction += "return _value;";
            CalculateFunction += "};";
            CalculateFunction += "};";

            CompilerResults Results;
            Results = provider.CompileAssemblyFromSource(Params, CalculateFunction);
            // Results.Errors also holds warnings, so a warning alone makes the message list the
            // return value.
            foreach (CompilerError compError in Results.Errors) { Errors.Add(compError.ErrorText); }
            if (Results.Errors.Count == 0 && Results.CompiledAssembly != null)
            {
                // The class is declared outside any namespace, so this plain name must match the
                // one in the generated text.
                Type programClass = Results.CompiledAssembly.GetType("calculateclass");
                SimpleFunctionCalculator instance = (SimpleFunctionCalculator)Activator.CreateInstance(programClass);
                return instance.Calculate(cube, data, Parameters, selectedmeasure, selectedmembers);
            }
            else
            {
                return Errors;
            }
        }
    }
}
