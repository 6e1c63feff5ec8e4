/*
 * Stores the MaxMembers setting for XML serialization under the MinimumProperties root; a new
 * instance starts at 10 and no range is enforced.
 */
using System;
using System.Xml.Serialization;
namespace Obdetec.Cubed.AddIns.Functions
{

    [Serializable()]
    [XmlRoot("MinimumProperties")]
    public class MinimumProperties
    {
        private int _maxmembers;

        public MinimumProperties()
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
