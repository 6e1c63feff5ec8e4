/*
 * A serializable, XML-rooted container for Score settings that declares no members.
 */
using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.KPICalculators
{
    [Serializable]
    [XmlRoot("ScoreProperties")]
    public class ScoreProperties
    {
    }
}
