namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Where a token stands relative to its operands.
    /// </summary>
    public enum PrecedenceTypes
    {
        PREFIX,
        INFIX,
        POSTFIX
    }
}
