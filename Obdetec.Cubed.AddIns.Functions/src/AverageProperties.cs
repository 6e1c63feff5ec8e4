/*
 * Holds the MaxMembers setting that XmlSerializer reads and writes under the AverageProperties
 * root; it defaults to 10 and the setter accepts any int.
 */
using System;
using System.Xml.Serialization;
namespace Obdetec.Cubed.AddIns.Functions
{
    [Serializable()]
    [XmlRoot("AverageProperties")]
    public class AverageProperties
    {
        private int _maxmembers;

        public AverageProperties()
        {
            _maxmembers = 10;
        }
        [XmlElement("MaxMembers")]
        public int MaxMembers
        {
            get { return _maxmembers; }
            set { _maxmembers = value; }
        }
    }
}
