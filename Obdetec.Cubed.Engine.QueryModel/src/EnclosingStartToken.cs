/*
 * Token that opens an enclosing group. Its type is always ENCLOSINGSTART and its precedence
 * PREFIX, the counterpart of EnclosingEndToken.
 */
namespace Obdetec.Cubed.Engine.QueryModel
{
    public class EnclosingStartToken : Token
    {
        public EnclosingStartToken(string _tokenexpression,TokenSplitter _processor)
            : base(_tokenexpression, TokenTypes.ENCLOSINGSTART, PrecedenceTypes.PREFIX, _processor)
        {

        }
    }
}
