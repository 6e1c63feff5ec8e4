using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Authentication a provider requires.</summary>
    [DataContract]
    [Serializable]
    public enum AuthenticationModeTypes
    {
        [EnumMember]
        Unauthenticated = 1,
        [EnumMember]
        Authenticated = 2,
        [EnumMember]
        Integrated = 3
    }
}
