using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.Functions
{
    /// <summary>
    /// Settings panel for the Average function. Its ID and AddInName equal Average's, so the two are paired.
    /// </summary>
    [XmlRoot("AverageConfiguration")]
    public class AverageConfiguration : MaxMembersConfiguration
    {
        private AverageProperties _properties = new AverageProperties();

        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("3a4e803e-6b60-4e17-a784-7a9451a9d758"); }
        }

        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "Average"; }
        }

        public AverageProperties Properties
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
