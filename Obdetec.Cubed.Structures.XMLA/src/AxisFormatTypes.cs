using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Format of the axes of a multidimensional dataset.</summary>
    [DataContract]
    [Serializable]
    public enum AxisFormatTypes
    {
        [EnumMember]
        TupleFormat = 1,
        [EnumMember]
        ClusterFormat = 2,
        [EnumMember]
        CustomFormat = 3
    }
}
