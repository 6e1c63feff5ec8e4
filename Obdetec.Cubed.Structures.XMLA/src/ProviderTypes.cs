using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Kinds of connection a provider supports.</summary>
    [DataContract]
    [Serializable]
    public enum ProviderTypes
    {
        [EnumMember]
        TDP = 1,
        [EnumMember]
        MDP = 2,
        [EnumMember]
        DMP = 3
    }
}
