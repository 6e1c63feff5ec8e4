using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.Functions
{
    /// <summary>
    /// Settings panel for the C# 2.0 function. Its ID and AddInName equal CSharp's, so the two are paired.
    /// </summary>
    [XmlRoot("CSharpConfiguration")]
    public class CSharpConfiguration : SourceConfiguration
    {
        private CSharpProperties _properties = new CSharpProperties();

        public CSharpConfiguration()
            : base("Type the C# statements of your function. They should set the value called \"_value\"; cube, data, Parameters, measure and selectedmembers are in scope.")
        {
        }

        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("c6a8f028-c5d1-4d5a-8381-932c0786a9c2"); }
        }

        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "C# 2.0"; }
        }

        public CSharpProperties Properties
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
