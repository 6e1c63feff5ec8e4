/*
 * A serializable, XML-rooted type for Percentage settings that currently declares nothing.
 */
using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.KPICalculators
{
    [Serializable]
    [XmlRoot("PercentageProperties")]
    public class PercentageProperties
    {
    }
}
