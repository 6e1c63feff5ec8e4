/*
 * Unary operator token. Its type is always UNARYOPERATOR and its precedence PREFIX, unlike
 * OperatorToken's INFIX.
 */
namespace Obdetec.Cubed.Engine.QueryModel
{
    public class UnaryOperatorToken : Token
    {
        public UnaryOperatorToken(string _tokenexpression,TokenSplitter _processor)
            : base(_tokenexpression, TokenTypes.UNARYOPERATOR, PrecedenceTypes.PREFIX, _processor)
        {
        }
    }
}
