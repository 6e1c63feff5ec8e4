using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Level of state support.</summary>
    [DataContract]
    [Serializable]
    public enum StateSupportTypes
    {
        [EnumMember]
        None = 1,
        [EnumMember]
        Sessions = 2
    }
}
