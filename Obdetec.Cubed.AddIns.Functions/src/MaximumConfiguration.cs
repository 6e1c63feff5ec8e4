using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.Functions
{
    /// <summary>
    /// Settings panel for the Maximum function. Its ID and AddInName equal Maximum's, so the two are paired.
    /// </summary>
    [XmlRoot("MaximumConfiguration")]
    public class MaximumConfiguration : MaxMembersConfiguration
    {
        private MaximumProperties _properties = new MaximumProperties();

        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("eb4a4ac7-6b2c-42e0-bc6f-2a6ad50b4615"); }
        }

        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "Maximum"; }
        }

        public MaximumProperties Properties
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
