/*
 * Evaluates a user-supplied C# statement body against cube data. Evaluate first checks each
 * selected member: the user must appear in an enabled role on the member's dimension, or the
 * dimension must have no roles, and must not appear in any enabled denied role on the member.
 * Either failure throws AddInSecurityException. The source held in CSharpProperties is then passed
 * through ParseMemberValues, wrapped in a generated class deriving from SimpleFunctionCalculator,
 * compiled in memory and run through Calculate. The result is a double on success, or a
 * List<string> of compiler messages.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;
using System.Reflection;

namespace Obdetec.Cubed.AddIns.Functions
{
    [Serializable()]
    [XmlRoot("CSharpProperties")]
    public class CSharpProperties
    {
        private string source;

        public CSharpProperties()
        {
            // The default body only assigns zero, so a function that has never been configured
            // still compiles and returns 0.
            source = "_value = 0;";
        }

        [XmlElement("Source")]
        public string Source
        {
            get { return source; }
            set { source = value; }
        }
    }

    [XmlRoot("CSharp")]
    public class CSharp : CubedFunction
    {
        private CSharpProperties _properties;

        public CSharp()
        {
            _properties = new CSharpProperties();
            InitialiseProperties(string.Empty, 1);
            Parameters = new GenericKeyCollection<string, CubedFunctionParameter>();
        }

        public CSharp(string configurationxml, double configurationversion, GenericKeyCollection<string, CubedFunctionParameter> parameters)
        {
            _properties = new CSharpProperties();
            InitialiseProperties(configurationxml, configurationversion);
            Parameters = parameters;
        }

        [XmlElement("ID")]
        public override Guid ID
        {
            // A new Guid is built on each call, but from the same literal, so every instance
            // reports the same identity.
            get { return new Guid("c6a8f028-c5d1-4d5a-8381-932c0786a9c2"); }
        }

        [XmlElement("Name")]
        public override string Name
        {
            get { return "C# 2.0"; }
        }

        [XmlElement("Description")]
        public override string Description
        {
            get { return "Provides the ability to evaluate functions based on C# 2.0 compliant source."; }
        }

        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1; }
        }

        [XmlElement("ConfigurationControl")]
        public override CubedFunctionConfiguration ConfigurationControl
        {
            get { return new CSharpConfiguration(); }
        }

        public CSharpProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        public override bool WriteConfiguration(string configurationstring)
        {
            // An empty string returns false and keeps the previous source; any non-empty string
            // replaces the whole body.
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

        public override object Evaluate(Cube cube, DataMatrix data, List<Member> selectedmembers, Measure selectedmeasure, string username)
        {
            //Evaluate section
            foreach (Member member in selectedmembers)
            {
                // Starts as denied and becomes true on any match; names are compared after
                // ToUpper, so "alice" matches a role entry "ALICE".
                bool permitted = false;
                foreach (Role role in cube.Dimensions[member.Dimension].Roles)
                {
                    if (role.Enabled == true)
                    {
                        foreach (string member2 in role.Members)
                        {
                            if (member2.ToUpper().Equals(username.ToUpper()))
                            {
                                permitted = true;
                            }
                        }
                    }
                }
                // Only a dimension with no roles at all is open to everyone; a dimension whose
                // roles are all disabled still leaves permitted false and throws.
                if (cube.Dimensions[member.Dimension].Roles.Count < 1) { permitted = true; }
                if (!permitted) { throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the dimension (" + cube.Dimensions[member.Dimension].Name + "). This function cannot be evaluated.", null, string.Empty); }
                // Denials are checked after the dimension grant, so a user listed in an enabled
                // denied role is refused even when a dimension role allowed them.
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
            // The value returned by ParseMemberValues is spliced verbatim into the body of the
            // generated Calculate method.
            string source = ParseMemberValues(cube, data, selectedmeasure, selectedmembers, _properties.Source, username);

            CSharpCodeProvider provider = new CSharpCodeProvider();
            CompilerParameters Params = new CompilerParameters();

            Params.GenerateInMemory = true;
            Params.GenerateExecutable = false;
            Params.ReferencedAssemblies.Add("System.dll");
            Params.ReferencedAssemblies.Add("System.Data.dll");
            Params.ReferencedAssemblies.Add("System.Xml.dll");
            // These two references let the generated code resolve SimpleFunctionCalculator, Cube,
            // DataMatrix and the other types named in its using directives.
            Params.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
            Params.ReferencedAssemblies.Add(Information.MyDirectory + "Obdetec.Cubed.dll");

            //Build the calculate function.
            string CalculateFunction = string.Empty;
            CalculateFunction += "using System;";
            CalculateFunction += "using System.Data;";
            CalculateFunction += "using System.Xml;";
            CalculateFunction += "using System.Collections;";
            CalculateFunction += "using System.Collections.Generic;";
            CalculateFunction += "using Obdetec.Cubed.Structures;";
            CalculateFunction += "using Obdetec.Cubed.AddIns;";
            // The generated class has no namespace, which is why the lookup below can use the bare
            // name "calculateclass".
            CalculateFunction += "class calculateclass : Obdetec.Cubed.Structures.SimpleFunctionCalculator";
            CalculateFunction += "{";
            CalculateFunction += "public calculateclass() {}";
            CalculateFunction += "public override double Calculate(Cube cube, DataMatrix data, GenericKeyCollection<string, CubedFunctionParameter> Parameters, Measure measure, List<Member> selectedmembers)";
            CalculateFunction += "{";
            // The body must be statements that assign _value, because the wrapper returns it; for
            // example, the source "_value = 2 * 3;" yields 6.
            CalculateFunction += "double _value = 0;";
            CalculateFunction += source;
            CalculateFunction += "return _value;";
            CalculateFunction += "}";
            CalculateFunction += "}";
           
            CompilerResults Results;
            Results = provider.CompileAssemblyFromSource(Params, CalculateFunction);
            foreach (CompilerError compError in Results.Errors) { Errors.Add(compError.ErrorText); }
            // Results.Errors also holds warnings, so a warning alone stops execution and causes
            // the message list to be returned.
            if (Results.Errors.Count == 0 && Results.CompiledAssembly != null)
            {
                Type programClass = Results.CompiledAssembly.GetType("calculateclass");
                // The parameterless constructor declared in the generated class is what
                // Activator.CreateInstance calls here.
                SimpleFunctionCalculator instance = (SimpleFunctionCalculator)Activator.CreateInstance(programClass);
                return instance.Calculate(cube, data, Parameters, selectedmeasure, selectedmembers);
            }
            else
            {
                // Compile failures are returned rather than thrown, so callers must check whether
                // the result is a double or a list of messages.
                return Errors;
            }
        }
    }
}
