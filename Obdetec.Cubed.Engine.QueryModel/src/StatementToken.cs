/*
 * Statement token. Its type is always STATEMENT and its precedence PREFIX.
 */
namespace Obdetec.Cubed.Engine.QueryModel
{
    public class StatementToken : Token
    {
        public StatementToken(string _tokenexpression, TokenSplitter _processor)
            : base(_tokenexpression, TokenTypes.STATEMENT, PrecedenceTypes.PREFIX, _processor)
        {

        }
    }
}
