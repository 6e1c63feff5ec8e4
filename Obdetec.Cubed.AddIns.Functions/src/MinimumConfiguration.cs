using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.Functions
{
    /// <summary>
    /// Settings panel for the Minimum function. Its ID and AddInName equal Minimum's, so the two are paired.
    /// </summary>
    [XmlRoot("MinimumConfiguration")]
    public class MinimumConfiguration : MaxMembersConfiguration
    {
        private MinimumProperties _properties = new MinimumProperties();

        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("13b615d4-d7a8-432e-a6b3-e98b4275225f"); }
        }

        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "Minimum"; }
        }

        public MinimumProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        protected override int MaxMembers
        {
            get { return _properties.MaxMembers; }
            set { _properties.MaxMembers = value; }
        }
    }
}
