using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.Functions
{
    /// <summary>
    /// Settings panel for the VB.NET 2.0 function. Its ID and AddInName equal VisualBasic's, so the two are paired.
    /// </summary>
    [XmlRoot("VisualBasicConfiguration")]
    public class VisualBasicConfiguration : SourceConfiguration
    {
        private VisualBasicProperties _properties = new VisualBasicProperties();

        public VisualBasicConfiguration()
            : base("Type the VB.NET statements of your function. They should set the value called \"_Value\"; MyCube, MyData, MyParameters, MyMeasure and MySelectedMembers are in scope.")
        {
        }

        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("351277ed-aab9-4762-813d-ae30c976e300"); }
        }

        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "VB.NET 2.0"; }
        }

        public VisualBasicProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        protected override string Source
        {
            get { return _properties.Source; }
            set { _properties.Source = value; }
        }
    }
}
