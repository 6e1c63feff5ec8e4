/*
 * Lists connection roles that serialize to XML by name; under Flags, SysDBA (3) is bitwise Normal
 * | System, so HasFlag matches both.
 */
using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    [Flags, XmlRoot("ConnectAsType")]
    public enum ConnectAsType
    {
        [XmlEnum("Normal")] Normal = 1,
        [XmlEnum("System")] System = 2,
        [XmlEnum("SysDBA")] SysDBA = 3
    }
}
