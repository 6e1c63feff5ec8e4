/*
 * A serializable, XML-rooted holder for Pass/Fail settings that declares no members.
 */
using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.KPICalculators
{
    [Serializable]
    [XmlRoot("PassFailProperties")]
    public class PassFailProperties
    {
    }
}
