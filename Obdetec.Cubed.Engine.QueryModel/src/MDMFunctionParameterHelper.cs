/*
 * A function parameter whose ParamType is set once, from the constructor's Type argument.
 */
using System;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    using System;
    using System.Xml.Serialization;
    public class MDMFunctionParameterHelper : MDMFunctionParameter 
    {
        public MDMFunctionParameterHelper(Type type)
        {
            ParamType = type;
        }
    }
}
