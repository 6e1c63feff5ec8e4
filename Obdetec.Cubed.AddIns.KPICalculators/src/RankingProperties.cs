/*
 * A serializable, XML-rooted class for Ranking settings that has no members.
 */
using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.KPICalculators
{
    [Serializable]
    [XmlRoot("RankingProperties")]
    public class RankingProperties
    {
    }
}
