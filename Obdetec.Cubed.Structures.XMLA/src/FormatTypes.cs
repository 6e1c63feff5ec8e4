using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Format of the data returned.</summary>
    [DataContract]
    [Serializable]
    public enum FormatTypes
    {
        [EnumMember]
        Tabular = 1,
        [EnumMember]
        Multidimensional = 2,
        [EnumMember]
        Native = 3
    }
}
