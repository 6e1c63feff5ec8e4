/*
 * Holds the source snippet as XML under the CPlusPlusProperties root; the default _value = 0;
 * makes a new function compile and return 0.
 */
using System;
using System.Xml.Serialization;
namespace Obdetec.Cubed.AddIns.Functions
{

    [Serializable()]
    [XmlRoot("CPlusPlusProperties")]
    public class CPlusPlusProperties
    {
        private string source;

        public CPlusPlusProperties()
        {
            source = "_value = 0;";
        }

        [XmlElement("Source")]
        public string Source
        {
            get { return source; }
            set { source = value; }
        }
    }
}
