/*
 * Defines the XML-serializable model of a multidimensional query: a query holds named sets,
 * calculated members, axes and a slicer, and axes and named sets hold a literal set, a function,
 * or both. A set lists tuples, a tuple lists members and start/end ranges, and a member can nest
 * an ancestor member and a relationship. Function parameters carry objects of any permitted type:
 * MDMFunctionParameter writes the runtime type name as an attribute before the serialized object
 * and checks that name before reading it back. The enums fix the name written for each value.
 */
using System;

namespace Obdetec.Cubed.Structures.Query
{
    /// <summary>
    /// Tuples are written as repeated Tuple elements directly inside the set element, with no
    /// wrapping list element. A null array writes no Tuple elements.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRoot("MDMSet")]
    public class MDMSet
    {
        MDMTuple[] tuples;
        
        [System.Xml.Serialization.XmlElement("Tuple")]
        public MDMTuple[] Tuples
        {
            get { return this.tuples; }
            set { this.tuples = value; }
        }
    }

    [Serializable()]
    [System.Xml.Serialization.XmlRoot("MDMRange")]
    public class MDMRange
    {
        MDMMember startmember, endmember;
        
        [System.Xml.Serialization.XmlElement("StartMember")]
        public MDMMember StartMember
        {
            get { return this.startmember; }
            set { this.startmember = value; }
        }

        [System.Xml.Serialization.XmlElement("EndMember")]
        public MDMMember EndMember
        {
            get { return this.endmember; }
            set { this.endmember = value; }
        }
    }

    /// <summary>
    /// Members and ranges sit side by side as repeated Member and Range elements, so one tuple can
    /// mix single members with ranges.
    /// </summary>
    [Serializable()]
	[System.Xml.Serialization.XmlRoot("MDMTuple")]
	public class MDMTuple
	{
		MDMMember[] members;
        MDMRange[] ranges;
		/// <summary>
		/// Stored as given and not derived from the number of members or ranges, so it stays 0
		/// unless the creator assigns it.
		/// </summary>
		int dimensionality;

		[System.Xml.Serialization.XmlElement("Member")]
		public MDMMember[] Members
		{
			get { return this.members; }
			set { this.members = value; }
        }

		[System.Xml.Serialization.XmlElement("Range")]
		public MDMRange[] Ranges
		{
			get { return this.ranges; }
			set { this.ranges = value; }
		}

		[System.Xml.Serialization.XmlAttribute("TupleDimensionality")]
		//needs to be set at creation of tuple object
		public int Dimensionality
		{
			get { return this.dimensionality; }
			set { this.dimensionality = value; }
		}
	}
    
    [Serializable()]
	[System.Xml.Serialization.XmlRoot("MDMLevel")]
	public class MDMLevel
	{
		/// <summary>
		/// The dimension is written as a LevelDimension child element, while the level name is an
		/// attribute of the same element.
		/// </summary>
		string dimension, levelname;

		[System.Xml.Serialization.XmlElement("LevelDimension")]
		public string LevelDimension
		{
			get { return this.dimension; }
			set { this.dimension = value; }
		}

		[System.Xml.Serialization.XmlAttribute("LevelName")]
		public string LevelName
		{
			get { return this.levelname; }
			set { this.levelname = value; }
		}
	}

    /// <summary>
    /// Fixing the problem of having typed XML in the <Parameters> element
    /// </summary>
    public class MDMFunctionParameter : System.Xml.Serialization.IXmlSerializable
    {
        /// <summary>
        /// Holds the runtime type of Param after reading. WriteXml does not use it and reads
        /// Param's own runtime type instead.
        /// </summary>
        private Type paramtype;

        private object param;

        public MDMFunctionParameter()
        {
            paramtype = null;
            param = null;
        }

        /// <summary>
        /// The given type lives only in memory. A parameter built with typeof(object) and a string
        /// value is written with type System.String and read back with ParamType System.String.
        /// </summary>
        public MDMFunctionParameter(Type paramType, object paramObject)
        {
            paramtype = paramType;
            param = paramObject;
        }

        /// <summary>
        /// Both properties are marked XmlIgnore, but this class's XML comes only from WriteXml and
        /// ReadXml.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Type ParamType
        {
            get { return paramtype; }
            set { paramtype = value; }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public object Param
        {
            get { return param;}
            set { param = value;}
        }

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the type attribute while still on the wrapper's start tag, resolves and checks it,
        /// and deserializes the single inner element as that type plus the helper types. It then
        /// consumes the wrapper's end tag, so the enclosing serializer continues at the next
        /// Parameters element.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            Type memberType = ResolveParamType(reader.GetAttribute("type"));

            reader.ReadStartElement();
            param = new System.Xml.Serialization.XmlSerializer(memberType, Obdetec.Cubed.Engine.QueryModel.QueryBuilder.HelperTypes).Deserialize(reader);
            // Assigned only after Deserialize returns, so if it throws, neither Param nor
            // ParamType changes.
            paramtype = memberType;
            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Param must be non-null here, because its runtime type feeds both the attribute and
            // the serializer. The name comes from Type.ToString and carries no assembly part.
            writer.WriteAttributeString("type", param.GetType().ToString());
            // Sets and functions from the parser hold its helper classes, so the serializer is told of them.
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(param.GetType(), Obdetec.Cubed.Engine.QueryModel.QueryBuilder.HelperTypes);
            s.Serialize(writer, param);
        }

        /// <summary>
        /// A missing attribute, a name Type.GetType cannot resolve, or a type IsKnownType rejects
        /// each throws InvalidOperationException that includes the attribute text.
        /// </summary>
        private static Type ResolveParamType(string typeName)
        {
            Type type = typeName == null ? null : Type.GetType(typeName);
            if (type == null || !IsKnownType(type))
            {
                throw new InvalidOperationException("Unsupported parameter type: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Accepts a type only when, after array, pointer and by-ref layers are stripped, it and
        /// every generic argument (checked recursively) come from this class's assembly or the
        /// assembly that defines object. For example, int[] and List&lt;MDMFunction&gt; pass, while
        /// a generic whose argument lives in any other assembly fails.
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
            return type.Assembly == typeof(MDMFunctionParameter).Assembly
                || type.Assembly == typeof(object).Assembly;
        }

        #endregion
    }

    /// <summary>
    /// Set and SetFunction are independent, and the XML may contain either, both or neither.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRoot("MDMQueryAxis")]
    public class MDMQueryAxis
    {
        private string axisname;
        private MDMQueryAxisType type;
        private MDMSet set;
        private MDMFunction setfunction;

        [System.Xml.Serialization.XmlAttribute("AxisName")]
        public string AxisName
        {
            get { return this.axisname; }
            set { this.axisname = value; }
        }

        /// <summary>
        /// Written as an AxisType child element holding the XmlEnum name; for example, None becomes
        /// SLICER and Rows becomes ROWS.
        /// </summary>
        [System.Xml.Serialization.XmlElement("AxisType")]
        public MDMQueryAxisType AxisType
        {
            get { return this.type; }
            set { this.type = value; }
        }

        [System.Xml.Serialization.XmlElement("Set")]
        public MDMSet Set
        {
            get { return this.set; }
            set { this.set = value; }
        }

        [System.Xml.Serialization.XmlElement("SetFunction")]
        public MDMFunction SetFunction
        {
            get { return this.setfunction; }
            set { this.setfunction = value; }
        }
    }

	/// <summary>
	/// Identified by dimension, name and depth. Ancestor nests one MDMMember element inside
	/// another, and a chain of ancestors nests as deep as it goes.
	/// </summary>
	[Serializable()]
	[System.Xml.Serialization.XmlRoot("MDMMember")]
	public class MDMMember
	{
        private string memberdimension;//Query dimension needs a dictionary of Query dimensions and their levels in order to comply with requirements (Customer.customer_key)
        private int memberdepth;//wont be needed in preconditions
        private string _membername;//Needs to be searched in member cache for online lookup
        private MDMMember ancestor;
        /// <summary>
        /// Starts as Self rather than the enum's zero value, Default. A new member, or one read
        /// from XML without a Relationship attribute, therefore reports Self.
        /// </summary>
        private MemberRelationship relationship = MemberRelationship.Self;//restricts the usage of other properties
        private bool isid;//hack for some preconditions
        private bool isallmembers;//Used for All Member set functions and is syntax
        

		[System.Xml.Serialization.XmlAttribute("Dimension")]
		public string MemberDimension
		{
			get { return this.memberdimension; }
			set { this.memberdimension = value; }
		}

		[System.Xml.Serialization.XmlAttribute("MemberDepth")]
		public int MemberDepth
		{
			get { return this.memberdepth; }
			set { this.memberdepth = value; }
        }

		[System.Xml.Serialization.XmlAttribute("Name")]
		public string MemberName
		{
			get { return this._membername; }
			set { this._membername = value; }
		}

		[System.Xml.Serialization.XmlElement("Ancestor")]
		public MDMMember Ancestor
		{
			get { return this.ancestor; }
			set { this.ancestor = value; }
		}

		[System.Xml.Serialization.XmlAttribute("Relationship")]
		public MemberRelationship Relationship
		{
			get { return this.relationship; }
			set { this.relationship = value; }
        }

		[System.Xml.Serialization.XmlAttribute("IsId")]
		public bool IsId
		{
			get { return this.isid; }
			set { this.isid = value; }
		}

		[System.Xml.Serialization.XmlAttribute("IsAllMembers")]
		public bool IsAllMembers
		{
			get { return this.isallmembers; }
			set { this.isallmembers = value; }
        }
	}

    [Serializable()]
    [System.Xml.Serialization.XmlRoot("MDMFunction")]
    public class MDMFunction
    {
        private MDMFunctionParameter[] _parameters;
        private string _name;
        private string _returntypename;

        /// <summary>
        /// Starts with an empty parameter array and empty strings rather than nulls; XmlSerializer
        /// also uses this constructor when reading.
        /// </summary>
        public MDMFunction ()
        {
            _parameters = new MDMFunctionParameter[0];
            _name = string.Empty;
            _returntypename = string.Empty;
        }

        public MDMFunction(string functionname, MDMFunctionParameter[] parameters, string returntypename)
        {
            _parameters = parameters;
            _name = functionname;
            _returntypename = returntypename;
        }

        /// <summary>
        /// Each array entry becomes its own Parameters element, written and read by
        /// MDMFunctionParameter, with no outer wrapping element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Parameters")]
        public MDMFunctionParameter[] Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        [System.Xml.Serialization.XmlAttribute("FunctionName")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [System.Xml.Serialization.XmlAttribute("ReturnTypeName")]
        public string ReturnTypeName
        {
            get { return _returntypename; }
            set { _returntypename = value; }
        }
    }
    [Serializable()]
    [System.Xml.Serialization.XmlRoot("CalculatedMember")]
    public class MDMCalculatedMember
    {
        private int _solveorder;
        private MDMMember _member;
        private System.Collections.Generic.List<string> _operations;
        private MDMFunction _function;

        [System.Xml.Serialization.XmlElement("SolveOrder")]
        public int SolveOrder
        {
            get { return _solveorder; }
            set { _solveorder = value; }
        }

        [System.Xml.Serialization.XmlElement("Member")]
        public MDMMember Member
        {
            get { return _member; }
            set { _member = value; }
        }

        /// <summary>
        /// XmlArray puts all operations inside one Operation element, with each string as its own
        /// child element.
        /// </summary>
        [System.Xml.Serialization.XmlArray("Operation")]
        public System.Collections.Generic.List<string> Operations
        {
            // Never returns null: a null list, including one assigned through the setter, is
            // replaced by a new empty list on the next read. XmlSerializer also gets a list to add
            // into when reading.
            get
            {
                if (_operations == null)
                {
                    _operations = new System.Collections.Generic.List<string>();
                }

                return _operations;
            }

            set { _operations = value; }
        }

        [System.Xml.Serialization.XmlElement("Function")]
        public MDMFunction Function
        {
            get { return _function; }
            set { _function = value; }
        }
    }
    [Serializable()]
    [System.Xml.Serialization.XmlRoot("MDMNamedSet")]
    public class MDMNamedSet
    {
        private string name;
        private MDMSet set;
        private MDMFunction function;

        [System.Xml.Serialization.XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [System.Xml.Serialization.XmlElement("Set")]
        public MDMSet Set
        {
            get { return set; }
            set { set = value; }
        }

        [System.Xml.Serialization.XmlElement("Function")]
        public MDMFunction Function
        {
            get { return function; }
            set { function = value; }
        }
    }
    /// <summary>
    /// Holds the parts of a select statement; the cube comes from MDMStatement, and StatementType
    /// reports Query for this class.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRoot("MDMQuery")]
    public class MDMQuery : MDMStatement
    {
        private MDMNamedSet[] namedsets;
        private MDMCalculatedMember[] calculatedmembers;
        private System.Collections.Generic.List<MDMQueryAxis> axes;
        private MDMQueryAxis sliceraxis;

        /// <summary>
        /// Each named set becomes its own NamedSets element directly under the query, with no
        /// wrapping list element. The CalculatedMember and Axis entries below follow the same
        /// pattern.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NamedSets")]
        public MDMNamedSet[] NamedSets
        {
            get { return namedsets; }
            set { namedsets = value; }
        }

        [System.Xml.Serialization.XmlElement("CalculatedMember")]
        public MDMCalculatedMember[] CalculatedMembers
        {
            get { return calculatedmembers; }
            set { calculatedmembers = value; }
        }

        /// <summary>
        /// The XML keeps list order; nothing here sorts axes by AxisType or checks for repeated
        /// axis types.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Axis")]
        public System.Collections.Generic.List<MDMQueryAxis> Axes
        {
            get { return axes; }
            set { axes = value; }
        }

        [System.Xml.Serialization.XmlElement("Slicer")]
        public MDMQueryAxis SlicerAxis
        {
            get { return sliceraxis; }
            set { sliceraxis = value; }
        }
    }

    /// <summary>
    /// The values are consecutive numbers rather than single bits. Under [Flags], AFTER (3)
    /// therefore shares its bits with SELF | BEFORE (1 | 2), and a test such as HasFlag(BEFORE) is
    /// true for AFTER.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRoot("MDMFuncDescendantsFlag")]
    [Flags()]
    public enum MDMFunctionDescendantsFlag
    {
        [System.Xml.Serialization.XmlEnum("Self")]
        SELF = 0x00000001,
        [System.Xml.Serialization.XmlEnum("Before")]
        BEFORE = 0x00000002,
        [System.Xml.Serialization.XmlEnum("After")]
        AFTER = 0x00000003,
        [System.Xml.Serialization.XmlEnum("SelfAndBefore")]
        SELF_AND_BEFORE = 0x00000004,
        [System.Xml.Serialization.XmlEnum("SelfAndAfter")]
        SELF_AND_AFTER = 0x00000005,
        [System.Xml.Serialization.XmlEnum("SelfBeforeAndAfter")]
        SELF_BEFORE_AFTER = 0x00000006,
        [System.Xml.Serialization.XmlEnum("Leaves")]
        LEAVES = 0x00000007,
    }

    /// <summary>
    /// The values are consecutive, so ALLMEMBERS (3) has the same bits as MEMBER | CHILDREN (1 |
    /// 2).
    /// </summary>
    [Serializable()]
    [Flags()]
    [System.Xml.Serialization.XmlRoot("MDMMemberType")]
    public enum MDMMemberType
	{
        [System.Xml.Serialization.XmlEnum("Member")]
		MEMBER = 0x0001,
        [System.Xml.Serialization.XmlEnum("Children")]
        CHILDREN = 0x0002,
        [System.Xml.Serialization.XmlEnum("AllMembers")]
		ALLMEMBERS = 0x0003
	};

    [Serializable()]
    [System.Xml.Serialization.XmlRoot("MDMQueryAxisTypes")]
    public enum MDMQueryAxisType
    {
        /// <summary>
        /// The numbers follow axis positions: Columns is 0, Rows 1, and so on. None (no position,
        /// as for the slicer) is -1 so it sorts before them.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("SLICER")]
        None = -1,
        [System.Xml.Serialization.XmlEnum("COLUMNS")]
        Columns = 0,
        [System.Xml.Serialization.XmlEnum("ROWS")]
        Rows = 1,
        [System.Xml.Serialization.XmlEnum("PAGES")]
        Pages = 2,
        [System.Xml.Serialization.XmlEnum("CHAPTERS")]
        Chapters = 3,
        [System.Xml.Serialization.XmlEnum("SECTIONS")]
        Sections = 4,
    }

    /// <summary>
    /// Returned by MDMStatement.StatementType. Alter (3) has the same bits as Query | Update (1 |
    /// 2), so only equality tells the three apart.
    /// </summary>
    [Flags()]
    [System.Xml.Serialization.XmlRoot("MDMStatementTypes")]
    public enum MDMStatementTypes
    {
        [System.Xml.Serialization.XmlEnum("Select")]
        Query = 0x0001,
        [System.Xml.Serialization.XmlEnum("Update")]
        Update = 0x0002,
        [System.Xml.Serialization.XmlEnum("Alter")]
        Alter = 0x0003,
    }

    /// <summary>
    /// Values 1 to 7 count up by one, so Ancestors (5) has the bits of Self | Parent (1 | 4), and
    /// only equality separates such values.
    /// </summary>
    [Flags()]
    [System.Xml.Serialization.XmlRoot("MemberRelationship")]
    public enum MemberRelationship
    {
        [System.Xml.Serialization.XmlEnum("Default")]
        Default = 0x00000000, //Named member, as the engine adds it
        [System.Xml.Serialization.XmlEnum("Self")]
        Self = 0x00000001, //Exists
        [System.Xml.Serialization.XmlEnum("Siblings")]
        Siblings = 0x00000002, //Hack: Needs dimension as well, DSP needs to do compare
        [System.Xml.Serialization.XmlEnum("Cousins")]
        Cousins = 0x00000003, //Hack: Needs dimension as well
        /// <summary>
        /// The member Parent is written in XML as Parents.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("Parents")]
        Parent = 0x00000004, //Exists: needs dimension
        [System.Xml.Serialization.XmlEnum("Ancestors")]
        Ancestors = 0x00000005, //Exists: needs dimension
        [System.Xml.Serialization.XmlEnum("Children")]
        Children = 0x00000006, //Exists: needs dimension
        [System.Xml.Serialization.XmlEnum("Descendants")]
        Descendants = 0x00000007, //Exists: needs dimension
        [System.Xml.Serialization.XmlEnum("LevelMembers")]
        LevelMembers = 0x00000008, //Every member on the member's level
    }

    /// <summary>
    /// Error (3) has the same bits as Select | Update (1 | 2).
    /// </summary>
    [Flags()]
    [System.Xml.Serialization.XmlRoot("QueryTypes")]
    public enum QueryTypes
    {
        [System.Xml.Serialization.XmlEnum("Select")]
        Select = 0x01,
        [System.Xml.Serialization.XmlEnum("Update")]
        Update = 0x02,
        [System.Xml.Serialization.XmlEnum("Error")]
        Error = 0x03,
    }
}
