/*
 * Lists authentication modes that serialize to XML by name; under Flags, Integrated (3) equals
 * Unauthenticated | Authenticated, so HasFlag tests on Integrated match both.
 */
using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.DatabaseConnectors
{
    [Flags, XmlRoot("AuthenticationModes")]
    public enum AuthenticationModes
    {
        [XmlEnum("Unauthenticated")] Unauthenticated = 1,
        [XmlEnum("Authenticated")] Authenticated = 2,
        [XmlEnum("Integrated")] Integrated = 3
    }
}
