using System;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.AddIns.QueryParsers
{
    /// <summary>
    /// Settings of the MDX parser: the level of MDX it supports. The configuration string is the
    /// name of that level.
    /// </summary>
    [Serializable]
    [XmlRoot("MDXProperties")]
    public class MDXProperties
    {
        private MDXSupportTypes mdxsupport;

        public MDXProperties()
        {
            mdxsupport = MDXSupportTypes.Core;
        }

        [XmlElement("MDXSupport")]
        public MDXSupportTypes MDXSupport
        {
            get { return mdxsupport; }
            set { mdxsupport = value; }
        }
    }
}
