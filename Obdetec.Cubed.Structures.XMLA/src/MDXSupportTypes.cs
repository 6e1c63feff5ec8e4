using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Level of MDX support.</summary>
    [DataContract]
    [Serializable]
    public enum MDXSupportTypes
    {
        [EnumMember]
        Core = 1
    }
}
