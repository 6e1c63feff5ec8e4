using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Rowset requested by an XMLA Discover.</summary>
    [DataContract]
    [Serializable]
    public enum RequestTypes
    {
        [EnumMember]
        DISCOVER_DATASOURCES = 1,
        [EnumMember]
        DISCOVER_PROPERTIES = 2,
        [EnumMember]
        DISCOVER_SCHEMA_ROWSETS = 3,
        [EnumMember]
        DISCOVER_ENUMERATORS = 4,
        [EnumMember]
        DISCOVER_KEYWORDS = 5,
        [EnumMember]
        DISCOVER_LITERALS = 6,
        [EnumMember]
        DISCOVER_XML_METADATA = 7,
        [EnumMember]
        DBSCHEMA_CATALOGS = 8,
        [EnumMember]
        MDSCHEMA_ACTIONS = 9,
        [EnumMember]
        MDSCHEMA_CUBES = 10,
        [EnumMember]
        MDSCHEMA_DIMENSIONS = 11,
        [EnumMember]
        MDSCHEMA_FUNCTIONS = 12,
        [EnumMember]
        MDSCHEMA_HIERARCHIES = 13,
        [EnumMember]
        MDSCHEMA_MEASURES = 14,
        [EnumMember]
        MDSCHEMA_MEMBERS = 15,
        [EnumMember]
        MDSCHEMA_PROPERTIES = 16,
        [EnumMember]
        MDSCHEMA_SETS = 17
    }
}
