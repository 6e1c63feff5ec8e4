/*
 * Token that closes an enclosing group. Its type is always ENCLOSINGEND and its precedence
 * POSTFIX; only the text and splitter vary.
 */
namespace Obdetec.Cubed.Engine.QueryModel
{
    public class EnclosingEndToken : Token
    {
        public EnclosingEndToken(string _tokenexpression,TokenSplitter _processor)
            : base(_tokenexpression, TokenTypes.ENCLOSINGEND, PrecedenceTypes.POSTFIX, _processor)
        {

        }
    }
}
