// Stand-in for Microsoft.VisualC.CppCodeProvider (CppCodeProvider.dll), the C++/CLI CodeDom provider
// that comes only with Visual Studio on Windows. It lets the C++ function and formula add-ins build;
// every compilation reports that C++ compilation is not available.
using System;
using System.CodeDom.Compiler;

namespace Microsoft.VisualC
{
    public class CppCodeProvider : CodeDomProvider
    {
        public const string NotAvailable = "C++ compilation is not available: the C++/CLI CodeDom provider comes only with Visual Studio on Windows.";

        public override string FileExtension
        {
            get { return "cpp"; }
        }

        [Obsolete]
        public override ICodeGenerator CreateGenerator()
        {
            throw new NotSupportedException(NotAvailable);
        }

        [Obsolete]
        public override ICodeCompiler CreateCompiler()
        {
            throw new NotSupportedException(NotAvailable);
        }

        public override CompilerResults CompileAssemblyFromSource(CompilerParameters options, params string[] sources)
        {
            CompilerResults results = new CompilerResults(options.TempFiles);
            results.Errors.Add(new CompilerError(string.Empty, 0, 0, string.Empty, NotAvailable));
            return results;
        }
    }
}
