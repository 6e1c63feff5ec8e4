/*
 * Describes a KPI calculator add-in by pairing a configuration control with a calculator instance
 * on top of the shared identity, name, description and version fields of AddInDescription. Both
 * instances start out null and stay so until a caller assigns them through the properties, while
 * Type always reports KPICalculator.
 */
using System;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.AddIns {
    [Serializable]
    public class CubedKPIDescription : AddInDescription {

        /// <summary>
        /// Null until set through ConfigurationInstance; nothing here creates it.
        /// </summary>
        private CubedKPICalculatorConfiguration configurationinstance;
        private CubedKPICalculator calculatorinstance;

        ///<summary>base constructor</summary>
        public CubedKPIDescription() {
            configurationinstance = null;
            calculatorinstance = null;

        }

        /// <summary>
        /// type of the Cubed addin
        /// </summary>
        [System.Xml.Serialization.XmlElement("Type")]
        public override AddInType Type {
            // Fixed value, so Type does not depend on whether either instance is set.
            get { return AddInType.KPICalculator; }
        }

        ///<summary>configuration control instance for this addin</summary>
        [System.Xml.Serialization.XmlElement("ConfigurationInstance")]
        public CubedKPICalculatorConfiguration ConfigurationInstance {
            get { return configurationinstance; }
            set { configurationinstance = value; }
        }

        ///<summary>calculator instance for this addin</summary>
        [System.Xml.Serialization.XmlElement("FunctionInstance")]
        public CubedKPICalculator CalculatorInstance {
            // Serialised under the element name FunctionInstance, the same name
            // CubedFunctionDescription gives its function instance.
            get { return calculatorinstance; }
            set { calculatorinstance = value; }
        }
    }

}
