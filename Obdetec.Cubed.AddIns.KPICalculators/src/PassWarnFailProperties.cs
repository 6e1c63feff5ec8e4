/*
 * A serializable, XML-rooted container for Pass/Warn/Fail settings that has no members.
 */
using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.KPICalculators
{
    [Serializable]
    [XmlRoot("PassWarnFailProperties")]
    public class PassWarnFailProperties
    {
    }
}
