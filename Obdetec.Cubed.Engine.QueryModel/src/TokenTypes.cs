namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// What a lexer token stands for; MDXSet marks a function that returns a set.
    /// </summary>
    public enum TokenTypes
    {
        STATEMENT,
        OPERATOR,
        UNARYOPERATOR,
        ENCLOSINGSTART,
        ENCLOSINGEND,
        MDXSet
    }
}
