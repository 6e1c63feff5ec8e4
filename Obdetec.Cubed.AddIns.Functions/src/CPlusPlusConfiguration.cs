using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.Functions
{
    /// <summary>
    /// Settings panel for the C++.NET 2.0 function. Its ID and AddInName equal CPlusPlus's, so the two are paired.
    /// </summary>
    [XmlRoot("CPlusPlusConfiguration")]
    public class CPlusPlusConfiguration : SourceConfiguration
    {
        private CPlusPlusProperties _properties = new CPlusPlusProperties();

        public CPlusPlusConfiguration()
            : base("Type the C++ statements of your function. They should set the value called \"_value\"; cube, data, Parameters, measure and selectedmembers are in scope.")
        {
        }

        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("87dda19c-a5bc-4d8d-8209-5f39f13a833f"); }
        }

        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "C++.NET 2.0"; }
        }

        public CPlusPlusProperties Properties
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
