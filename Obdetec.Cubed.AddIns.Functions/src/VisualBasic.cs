/*
 * Runs a user-written VB.NET snippet as a cube function. Evaluate checks the caller against
 * dimension roles and member deny lists. It then places the stored source, after
 * ParseMemberValues, inside a generated class inheriting SimpleFunctionCalculator, compiles it in
 * memory with VBCodeProvider and calls its Calculate. The snippet sits in VisualBasicProperties,
 * and WriteConfiguration replaces it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using Microsoft.VisualBasic;

using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;
using System.Reflection;

namespace Obdetec.Cubed.AddIns.Functions
{
    [XmlRoot("VisualBasic")]
    public class VisualBasic : CubedFunction
    {
        /// <summary>
        /// Created in both constructors before InitialiseProperties is called; Evaluate reads
        /// Source from it on every call.
        /// </summary>
        private VisualBasicProperties _properties;

        /// <summary>
        /// Defaults to an empty configuration at version 1 and an empty parameter collection.
        /// </summary>
        public VisualBasic()
        {
            _properties = new VisualBasicProperties();
            InitialiseProperties(string.Empty, 1);
            Parameters = new GenericKeyCollection<string, CubedFunctionParameter>();
        }

        public VisualBasic(string configurationxml, double configurationversion, GenericKeyCollection<string, CubedFunctionParameter> parameters)
        {
            _properties = new VisualBasicProperties();
            InitialiseProperties(configurationxml, configurationversion);
            Parameters = parameters;
        }

        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("351277ed-aab9-4762-813d-ae30c976e300"); }
        }

        [XmlElement("Name")]
        public override string Name
        {
            get { return "VB.NET 2.0"; }
        }

        [XmlElement("Description")]
        public override string Description
        {
            get { return "Provides the ability to evaluate functions based on VB.NET 2.0 compliant source."; }
        }

        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1; }
        }

        [XmlElement("ConfigurationControl")]
        public override CubedFunctionConfiguration ConfigurationControl
        {
            get { return new VisualBasicConfiguration(); }
        }

        public VisualBasicProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        /// <summary>
        /// Only a non-empty string is stored, replacing the whole snippet; an empty string returns
        /// false and keeps the old Source.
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
        /// <summary>
        /// Only version 1 exists, so the text comes back unchanged for any version.
        /// </summary>
        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            //future versions of this function may need to handle the update of the configuration.
            return currentconfiguration;
        }
        /// <summary>
        /// The result is either a boxed double or a List&lt;string&gt; of compiler messages. The
        /// role checks run first and throw AddInSecurityException without compiling.
        /// </summary>
        public override object Evaluate(Cube cube, DataMatrix data, List<Member> selectedmembers, Measure selectedmeasure, string username)
        {
            //Evaluate section
            foreach (Member member in selectedmembers)
            {
                // Dimension access needs any enabled role of that dimension whose members include
                // the user name, matched case-insensitively via ToUpper.
                bool permitted = ((List<Role>)cube.Dimensions[member.Dimension].Roles.List).Exists(delegate(Role thisrole) { return thisrole.Enabled && thisrole.Members.Exists(delegate(String testmember) { return testmember.ToUpper() == username.ToUpper(); }); });
                // Only a dimension with zero roles is open to everyone; roles that exist but are
                // all disabled still deny access.
                if (cube.Dimensions[member.Dimension].Roles.Count < 1) { permitted = true; }
                if (!permitted) { throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the dimension (" + cube.Dimensions[member.Dimension].Name + "). This function cannot be evaluated.", null, string.Empty); }
                // Denied roles are checked after dimension access succeeds, so one enabled denied
                // role naming the user rejects the member.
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
            // The stored snippet passes through the inherited ParseMemberValues, whose result is
            // pasted into the method body.
            string source = ParseMemberValues(cube, data, selectedmeasure, selectedmembers, _properties.Source, username);

            VBCodeProvider provider = new VBCodeProvider();
            CompilerParameters Params = new CompilerParameters();
            Params.GenerateInMemory = true;
            Params.GenerateExecutable = false;
            Params.ReferencedAssemblies.Add("System.dll");
            Params.ReferencedAssemblies.Add("System.Data.dll");
            Params.ReferencedAssemblies.Add("System.Xml.dll");
            // The executing assembly and the library in Information.MyDirectory are referenced so
            // the types named in the generated class resolve.
            Params.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
            Params.ReferencedAssemblies.Add(Information.MyDirectory + "Obdetec.Cubed.dll");

            //Build the calculate function.
            string CalculateFunction = string.Empty;
            // Each fragment ends with a line break because VB statements and Imports end at line
            // ends.
            CalculateFunction += "Imports System\n";
            CalculateFunction += "Imports System.Data\n";
            CalculateFunction += "Imports System.Xml\n";
            CalculateFunction += "Imports System.Collections\n";
            CalculateFunction += "Imports System.Collections.Generic\n";
            CalculateFunction += "Imports Obdetec.Cubed.Structures\n";
            CalculateFunction += "Imports Obdetec.Cubed.AddIns\n";
            CalculateFunction += "Class CalculateClass\n";
            CalculateFunction += "Inherits Obdetec.Cubed.Structures.SimpleFunctionCalculator\n";
            CalculateFunction += "Public Sub New()\n";
            CalculateFunction += "End Sub\n";
            // In the snippet the arguments are MyCube, MyData, MyParameters, MyMeasure and
            // MySelectedMembers; the result goes into _Value, which starts at 0.
            CalculateFunction += "Public Overrides Function Calculate(ByVal MyCube As Cube, ByVal MyData As DataMatrix, ByVal MyParameters As GenericKeyCollection(Of String, CubedFunctionParameter), ByVal MyMeasure As Measure, ByVal MySelectedMembers As List(Of Member)) As Double\n";
            CalculateFunction += "Dim _Value As Double = 0\n";
            CalculateFunction += source + "\n";
            CalculateFunction += "Return _Value\n";
            CalculateFunction += "End Function\n";
            CalculateFunction += "End Class\n";

            CompilerResults Results;
            Results = provider.CompileAssemblyFromSource(Params, CalculateFunction);
            // Warnings are in Results.Errors too, so any warning also turns the return value into
            // the message list.
            foreach (CompilerError compError in Results.Errors) { Errors.Add(compError.ErrorText); }
            if (Results.Errors.Count == 0 && Results.CompiledAssembly != null)
            {
                // No namespace is declared around the class, so the lookup uses the bare name
                // written at the class declaration.
                Type programClass = Results.CompiledAssembly.GetType("CalculateClass");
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
