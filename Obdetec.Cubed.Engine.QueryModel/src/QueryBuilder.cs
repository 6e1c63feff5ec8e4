using System;
using System.IO;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Builds a query from its parsed parts and writes queries as XML.
    /// </summary>
    public class QueryBuilder : MDMQueryHelper
    {
        /// <summary>
        /// Helper classes the parser leaves inside a statement; XmlSerializer must be told of them
        /// to write them (as xsi:type) or read them back.
        /// </summary>
        internal static readonly Type[] HelperTypes = new Type[]
        {
            typeof(StatementSummarizedInfoHelper), typeof(MDMQueryAxisHelper), typeof(MDMSetHelper),
            typeof(MDMTupleHelper), typeof(MDMRangeHelper), typeof(MDMMemberHelper),
            typeof(MDMFunctionHelper), typeof(MDMNamedSetHelper), typeof(MDMCalculatedMemberHelper)
        };

        /// <summary>
        /// A plain MDMQuery holding what was added; the parts themselves are shared, not copied.
        /// </summary>
        public MDMQuery Build()
        {
            MDMQuery query = new MDMQuery();
            query.Cube = Cube;
            query.StatementInfo = StatementInfo;
            query.NamedSets = NamedSets;
            query.CalculatedMembers = CalculatedMembers;
            query.Axes = Axes;
            query.SlicerAxis = SlicerAxis;
            return query;
        }

        public string SerializeQuery(MDMQuery query)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(MDMQuery), HelperTypes).Serialize(writer, query);
            return writer.ToString();
        }

        /// <summary>
        /// Writes the query to the file at location, replacing it if it exists.
        /// </summary>
        public void SerializeQuery(MDMQuery query, string location)
        {
            using (StreamWriter writer = new StreamWriter(location))
            {
                new XmlSerializer(typeof(MDMQuery), HelperTypes).Serialize(writer, query);
            }
        }
    }
}
