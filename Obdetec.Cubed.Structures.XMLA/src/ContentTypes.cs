using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Content returned by Discover or Execute.</summary>
    [DataContract]
    [Serializable]
    public enum ContentTypes
    {
        [EnumMember]
        Schema = 1,
        [EnumMember]
        Data = 2,
        [EnumMember]
        SchemaData = 3
    }
}
