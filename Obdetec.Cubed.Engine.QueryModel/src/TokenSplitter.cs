namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Lexer plugin: turns the text of a statement or function into the marker words the parser
    /// walks.
    /// </summary>
    /// <param name="words">the text to split</param>
    /// <param name="functionname">the matched keyword or function name</param>
    public delegate string TokenSplitter(string words, string functionname);
}
