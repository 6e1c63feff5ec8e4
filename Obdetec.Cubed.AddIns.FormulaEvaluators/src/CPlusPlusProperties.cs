/*
 * Holds the formula source text as an XML-serializable object: the root element is
 * CPlusPlusProperties, the text travels in a Source element, and a new instance starts with a
 * source that sets _value to 0.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization; 
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.Utilities.Logging;
using Obdetec.Cubed.Engine.Persistence;

namespace Obdetec.Cubed.AddIns.FormulaEvaluators
{
    [Serializable]
    [XmlRoot("CPlusPlusProperties")]
    public class CPlusPlusProperties
    {
        private string source;
        public CPlusPlusProperties() { source = "_value = 0;"; }
        [XmlElement("Source")]
        public string Source
        {
            get { return source; }
            set { source = value; }
        }
    }
}
