using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Named set builder; the set and the function are each replaced by a later add.
    /// </summary>
    public class MDMNamedSetHelper : MDMNamedSet
    {
        // XmlSerializer needs this to write or read a query holding the helper.
        public MDMNamedSetHelper()
        {
        }

        public MDMNamedSetHelper(string name)
        {
            Name = name;
        }

        public MDMSetHelper addSet(MDMSetHelper set)
        {
            Set = set;
            return set;
        }

        public MDMFunctionHelper addFunction(MDMFunctionHelper function)
        {
            Function = function;
            return function;
        }
    }
}
