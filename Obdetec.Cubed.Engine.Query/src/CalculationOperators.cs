/*
 * Defines arithmetic operators as bit flags, so one value can hold several operators, with names
 * given for XML serialization.
 */
namespace Obdetec.Cubed.Engine.Query
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Each member is a distinct power of two, so Addition | Division gives 9, and each bit can be
    /// tested separately.
    /// </summary>
    [Flags]
    [XmlRoot("CalculationOperators")]
    public enum CalculationOperators
    {
        [XmlEnum("Addition")]
        Addition = 1,

        [XmlElement("Subtraction")]
        Subtraction = 2,

        [XmlElement("Division")]
        Division = 8,

        [XmlElement("Multiplication")]
        Multiplication = 4,
    }
}
