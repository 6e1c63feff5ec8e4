using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Access a property supports.</summary>
    [DataContract]
    [Serializable]
    public enum PropertyAccessTypes
    {
        [EnumMember]
        Read = 1,
        [EnumMember]
        Write = 2,
        [EnumMember]
        ReadWrite = 3
    }
}
