using System.Collections.Generic;

namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Base lexer token: holds the token text, its type, its prefix/infix/postfix position and
    /// optional splitter and parser plugins.
    /// </summary>
    public class Token
    {
        /// <summary>
        /// Protected so subclasses can install a parser; stays null for plain tokens, making
        /// ParseToken return null.
        /// </summary>
        protected TokenParser ParserToken;
        private TokenSplitter _processor;
        private string _tokenexpression;
        private TokenTypes _tokenexpressiontype;
        private PrecedenceTypes _precedence;
        /// <summary>
        /// initializes a new instance of the token class (used in lexer -- analyzing a string by characters)
        /// </summary>
        /// <param name="tokenexpression">the actual characters of the token</param>
        /// <param name="tokentype">the type of the token</param>
        /// <param name="precedence">indicates whether the operator is prefix,infix or postfix</param>
        /// <param name="processor">plugin for lexer -- function that handles the key substrings between the tokens
        /// in a typical token string</param>
        public Token(string tokenexpression, TokenTypes tokentype, PrecedenceTypes precedence,TokenSplitter processor)
        {
            _tokenexpression = tokenexpression;
            _tokenexpressiontype = tokentype;
            _precedence = precedence;
            _processor = processor;
        }

        /// <summary>
        /// invokes the processor function in the lexer
        /// </summary>
        /// <param name="words">words that are passed to the processor</param>
        /// <param name="functionname">name of the function, passed on to the processor</param>
        /// <returns>the processor's result, or an empty string when there is no processor</returns>
        public string ProcessToken(string words, string functionname)
        {
            if (_processor != null)
            {
                return _processor(words, functionname);
            }
            return "";
        }

        /// <summary>
        /// Delegates to the parser plugin; the index is passed by reference so the plugin can
        /// advance past what it consumes. Returns null when no parser was set, which only
        /// FunctionToken sets.
        /// </summary>
        public MDMFunctionHelper ParseToken(ref List<string> expressions, ref int index,
                                                string functionname, ref StatementSummarizedInfoHelper StatementInfo)
        {
            if (ParserToken != null)
            {
                return ParserToken(ref expressions, ref index, functionname, ref StatementInfo);
            }
            return null;
        }

        public PrecedenceTypes Precedence
        {
            get { return _precedence; }
            set { _precedence = value; }
        }
        
        public string TokenExpression
        {
            get { return _tokenexpression; }
            set { _tokenexpression = value; }
        }
        public TokenTypes TokenExpressionType
        {
            get { return _tokenexpressiontype; }
            set { _tokenexpressiontype = value; }
        }
    }
    
}
