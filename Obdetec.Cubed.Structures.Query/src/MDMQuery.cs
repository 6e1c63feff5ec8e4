/*
 * Defines the statement classes exchanged as XML, plus a wrapper that carries an object of any
 * permitted type. MDMStatement holds the target cube and a summary of what the statement uses, and
 * derives its kind from its runtime subclass. MdmOperationMember writes the member's runtime type
 * name as a type attribute, followed by the member itself. On reading, it resolves that name,
 * accepts it only from this assembly or the core library, and then deserializes the inner element
 * as that type.
 */
using System;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Structures.Query
{
    [Serializable()]
    [XmlRoot("Statement")]
    public class MDMStatement
    {
        private string _cube;
        private StatementSummarizedInfo _statementinfo;

        [XmlAttribute("Cube")]
        public string Cube
        {
            get { return this._cube; }
            set { this._cube = value; }
        }

        /// <summary>
        /// Computed from the runtime class on each read. Because it has no setter, XmlSerializer
        /// does not write it. MDMQuery gives Query, MDMUpdate gives Update, and every other
        /// instance, a plain MDMStatement included, gives Alter.
        /// </summary>
        public MDMStatementTypes StatementType
        {
            get
            {
                if (this is MDMQuery)
                {
                    return MDMStatementTypes.Query;
                }
                else if (this is MDMUpdate)
                {
                    return MDMStatementTypes.Update;
                }
                else
                {
                    return MDMStatementTypes.Alter;
                }
            }
        }

        /// <summary>
        /// It has no XML attribute, so XmlSerializer writes it as a StatementInfo child element
        /// whenever it is not null.
        /// </summary>
        public StatementSummarizedInfo StatementInfo
        {
            get { return this._statementinfo; }
            set { this._statementinfo = value; }
        }
    }

    [Serializable()]
    [XmlRoot("Update")]
    public class MDMUpdate : MDMStatement
    {
        MDMTuple tuple;
        string newvalue;

        [XmlElement("Tuple")]
        public MDMTuple Tuple
        {
            get { return this.tuple; }
            set { this.tuple = value; }
        }

        [XmlAttribute("NewValue")]
        public string NewValue
        {
            get { return newvalue; }
            set { newvalue = value; }
        }
    }

    /// <summary>
    /// Plain holder for the parts a statement refers to. Every array stays null until assigned, and
    /// nothing here fills them from a statement.
    /// </summary>
    public class StatementSummarizedInfo
    {
        MDMMember[] querymembers;
        string[] querymeasures;
        MDMLevel[] querylevels;
        MDMFunction[] queryfunctions;
        string[] dimensions;
        string[] queryaxis;
        string cube;
        MDMCalculatedMember[] querycalculatedmembers;
        MDMNamedSet[] querynamedsets;

        public MDMMember[] QueryMembers
        {
            get { return querymembers; }
            set { querymembers = value; }
        }

        public string[] QueryMeasures
        {
            get { return querymeasures; }
            set { querymeasures = value; }
        }

        public MDMLevel[] QueryLevels
        {
            get { return querylevels; }
            set { querylevels = value; }
        }

        public MDMFunction[] QueryFunctions
        {
            get { return queryfunctions; }
            set { queryfunctions = value; }
        }

        public string[] QueryDimensions
        {
            get { return dimensions; }
            set { dimensions = value; }
        }

        public string[] QueryAxis
        {
            get { return queryaxis; }
            set { queryaxis = value; }
        }

        /// <summary>
        /// Kept in its own field, apart from MDMStatement.Cube; nothing here keeps the two in step.
        /// </summary>
        public string QueryCube
        {
            get { return cube; }
            set { cube = value; }
        }

        public MDMCalculatedMember[] QueryCalculatedMembers
        {
            get { return querycalculatedmembers; }
            set { querycalculatedmembers = value; }
        }

        public MDMNamedSet[] QueryNamedSets
        {
            get { return querynamedsets; }
            set { querynamedsets = value; }
        }
    }

    /// <summary>
    /// Custom serializer/deserializer for MDMMember xml messages
    /// </summary>
    [Serializable()]
    [XmlRoot("MdmOperationMember")]
    public class MdmOperationMember : System.Xml.Serialization.IXmlSerializable
    {
        private object member;
        public object Member
        {
            get { return member; }
            set { member = value; }
        }


        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// The type attribute must be read before ReadStartElement, which moves the reader past the
        /// wrapper's start tag and its attributes. ReadEndElement then consumes the wrapper's
        /// closing tag, so the enclosing serializer resumes at the next sibling.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            Type memberType = ResolveMemberType(reader.GetAttribute("type"));

            reader.ReadStartElement();
            member = new XmlSerializer(memberType, Obdetec.Cubed.Engine.QueryModel.QueryBuilder.HelperTypes).Deserialize(reader);
            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Member must be non-null, since its runtime type is read. Type.ToString gives a name
            // such as Obdetec.Cubed.Structures.Query.MDMMember, with no assembly part, which
            // ReadXml passes to Type.GetType.
            writer.WriteAttributeString("type", member.GetType().ToString());
            // The parser's helper classes may sit inside the member, so the serializer is told of them.
            XmlSerializer s = new XmlSerializer(member.GetType(), Obdetec.Cubed.Engine.QueryModel.QueryBuilder.HelperTypes);
            s.Serialize(writer, member);           
        }

        /// <summary>
        /// Type.GetType, given a name without an assembly part, searches only the calling assembly
        /// and the core library and returns null when nothing matches. A missing attribute, an
        /// unresolved name and a rejected type all end in InvalidOperationException.
        /// </summary>
        private static Type ResolveMemberType(string typeName)
        {
            Type type = typeName == null ? null : Type.GetType(typeName);
            if (type == null || !IsKnownType(type))
            {
                throw new InvalidOperationException("Unsupported member type: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Strips array, pointer and by-ref layers, checks each generic argument recursively, and
        /// then accepts the type only if its assembly is this class's or the one that defines
        /// object. For example, MDMMember[][] reduces to MDMMember and passes, and
        /// List&lt;MDMMember&gt; passes because MDMMember qualifies and List&lt;T&gt; is in the
        /// core library.
        /// </summary>
        private static bool IsKnownType(Type type)
        {
            while (type.HasElementType)
            {
                type = type.GetElementType();
            }
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsKnownType(argument))
                    {
                        return false;
                    }
                }
            }
            return type.Assembly == typeof(MdmOperationMember).Assembly
                || type.Assembly == typeof(object).Assembly;
        }

        #endregion
    }
}
