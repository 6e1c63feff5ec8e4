/*
 * Wraps one expression string as an Expression child of QueryExpression. The parameterless
 * constructor starts it empty rather than null, so a new instance writes an empty Expression
 * element.
 */
using System.Xml.Serialization;

namespace Obdetec.Cubed.Structures.Query
{
    /// <summary>
    /// Encapsulates an Expression (as a string) in an XML structure.
    /// </summary>
    [XmlRoot("QueryExpression")]
    public class QueryExpression
    {
        private string _expression;

        public QueryExpression()
        {
            _expression = string.Empty;
        }

        public QueryExpression(string commandtext)
        {
            _expression = commandtext;
        }

        [XmlElement("Expression")]
        public string Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }
    }
}
