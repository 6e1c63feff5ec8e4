/*
 * Collects function parameters in a private list. After each addParameter the base Parameters is
 * replaced with a new array, so parameters stay in the order they were added.
 */
using System;
using System.Collections.Generic;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class MDMFunctionHelper : MDMFunction
    {
        List<MDMFunctionParameter> _parameters = new List<MDMFunctionParameter>();
        /// <summary>
        /// Returns the new parameter. The array already holds this same object, so changes made to
        /// it later show through Parameters.
        /// </summary>
        public MDMFunctionParameterHelper addParameter(Type type)
        {
            
            MDMFunctionParameterHelper pc = new MDMFunctionParameterHelper(type);
            _parameters.Add(pc);
            Parameters = _parameters.ToArray();
            return pc;
        }
    }
}
