using System.Collections.Generic;

namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Parser plugin: builds a function from the marker words starting at index, leaving index on
    /// the last word it used, and records what it finds in StatementInfo.
    /// </summary>
    public delegate MDMFunctionHelper TokenParser(ref List<string> expressions, ref int index,
                                                  string functionname, ref StatementSummarizedInfoHelper StatementInfo);
}
