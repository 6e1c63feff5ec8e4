using System;

namespace Obdetec.Cubed.AddIns {
    ///<summary>Describes a function and details what kind of function it is and contains which control is needed for the function's configuration</summary>
    [Serializable]
    public class CubedFunctionDescription : AddInDescription {

        /// <summary>
        /// Both references start null and stay null until they are assigned through the properties.
        /// </summary>
        private CubedFunctionConfiguration configurationinstance;
        private CubedFunction functioninstance;

        ///<summary>base constructor</summary>
        public CubedFunctionDescription() {
            configurationinstance = null;
            functioninstance = null;

        }

        /// <summary>
        /// type of the Cubed addin
        /// </summary>
        [System.Xml.Serialization.XmlElement("Type")]
        public override AddInType Type {
            // The same value CubedFunction.Type and CubedFunctionConfiguration.Type report, so a
            // description, its function and its control agree.
            get { return AddInType.FunctionEvaluator; }
        }

        ///<summary>configuration control instance for this addin</summary>
        [System.Xml.Serialization.XmlElement("ConfigurationInstance")]
        public CubedFunctionConfiguration ConfigurationInstance {
            get { return configurationinstance; }
            set { configurationinstance = value; }
        }

        ///<summary>function instance for this addin</summary>
        [System.Xml.Serialization.XmlElement("FunctionInstance")]
        public CubedFunction FunctionInstance {
            get { return functioninstance; }
            set { functioninstance = value; }
        }
    }
}
