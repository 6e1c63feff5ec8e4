/*
 * Binary operator token. Its type is always OPERATOR and its precedence INFIX.
 */
namespace Obdetec.Cubed.Engine.QueryModel
{
    public class OperatorToken : Token
    {
        public OperatorToken(string _tokenexpression,TokenSplitter _processor):base(_tokenexpression,TokenTypes.OPERATOR,PrecedenceTypes.INFIX,_processor)
        {

        }
    }
        
}
