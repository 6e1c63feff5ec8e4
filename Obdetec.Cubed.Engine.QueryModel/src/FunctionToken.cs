using System.Collections.Generic;

namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Function token: type is supplied by the caller, position is always PREFIX, and it carries a
    /// parser plus a signature.
    /// </summary>
    public class FunctionToken : Token
    {
        private string returntype;
        private List<string> paramtypes;
        /// <summary>
        /// initializes a new instance of the token class (used in lexer -- analyzing a string by characters)
        /// this is a token class specific for functions
        /// </summary>
        /// <param name="_tokenexpression">the actual characters of the token</param>
        /// <param name="_tokentype">the type of the token</param>
        /// <param name="_processor">plugin for lexer -- function that handles the key substrings between the tokens
        /// in a typical token string</param>
        public FunctionToken(string _tokenexpression,
                             TokenSplitter _processor, TokenTypes _tokentype,
                             TokenParser _tokenparser, string[] _paramtypes,string _returntype)
            : base(_tokenexpression, _tokentype, PrecedenceTypes.PREFIX, _processor)
        {
            // Copies the array, so later edits to the caller's array do not reach the token; a
            // null array throws.
            paramtypes = new List<string>(_paramtypes);
            returntype = _returntype;
            // Installs the parser so ParseToken delegates to it and does not return null.
            ParserToken = _tokenparser;
        }

        public string ReturnType
        {
            get { return returntype; }
            set { returntype = value; }
        }

        public List<string> ParamTypes
        {
            get { return paramtypes; }
            set { paramtypes = value; }
        }
    }

}
