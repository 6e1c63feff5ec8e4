/*
 * Converts MDX text to the engine's statement model and back. Parse cleans the text in Normalize,
 * has each clause keyword's splitter rewrite its clause into a flat stream of marker words such as
 * MdmSet, MdmTuple, MdmMember and MemberValue, splits that stream on spaces, and walks it with the
 * parse methods. Those methods share one index passed by ref and a StatementSummarizedInfoHelper
 * that collects cubes, axes, members and functions. Unparse walks MDMQuery or MDMUpdate objects
 * and writes MDX with a StringBuilder; each member ends in a comma that the caller trims.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text.RegularExpressions;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using Obdetec.Cubed.Engine.QueryModel;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Structures.Query;


namespace Obdetec.Cubed.AddIns.QueryParsers
{
    /// <summary>
    /// Extends CubedQueryParser with MDX-specific splitting and parsing; one instance holds the
    /// token tables that every parse call reuses.
    /// </summary>
    [XmlRoot("MDX")]
    public class MDX : CubedQueryParser
    {
        /// <summary>
        /// Configuration of this parser; in the shown code only WriteConfiguration changes its
        /// MDXSupport value, and the Properties setter can replace the object whole.
        /// </summary>
        private MDXProperties _properties;

        /// <summary>
        /// Operator tokens for EMPTY, NON, NOT, AND, AS and ELSE, each built with no splitter.
        /// </summary>
        private Token[] MDXOperatorTokens;
        /// <summary>
        /// Clause tokens tried in array order by Evaluate, so output for the clauses found appears
        /// in the order UPDATE, WITH, SELECT, CASE, FROM, WHERE, whatever their order in the query.
        /// </summary>
        private Token[] MDXStatementTokens;
        /// <summary>
        /// Function tokens, consulted both when text is split into markers and when markers are
        /// parsed; order matters where a lookup takes the first match, as in NamedSetSplitter and
        /// CalculatedMemberSplitter.
        /// </summary>
        private Token[] MDXFunctionTokens;

        /// <summary>
        /// Uses an empty configuration at version 1.0. _properties is assigned before
        /// InitialiseProperties, so a WriteConfiguration call made while initialising finds it; the
        /// token tables are built last.
        /// </summary>
        public MDX()
        {
            _properties = new MDXProperties();
            base.InitialiseProperties(string.Empty, 1.0);
            this.InitialiseParser();
        }

        /// <summary>
        /// Same sequence as the default constructor, with the caller's configuration text and
        /// version.
        /// </summary>
        public MDX(string configurationxml, double configurationversion)
        {
            _properties = new MDXProperties();
            base.InitialiseProperties(configurationxml, configurationversion);
            this.InitialiseParser();
        }

        [XmlElement("ID")]
        public override Guid ID
        {
            // A new Guid is built from the same constant on each read, so every read returns an
            // equal value.
            get { return new Guid("9da6e135-6e30-4ef0-8ae8-cba0c20fa672"); }
        }

        [XmlElement("Name")]
        public override string Name
        {
            get { return "MDX Query Parser"; }
        }

        [XmlElement("Description")]
        public override string Description
        {
            get
            {
                return "Provides the ability to parse MDX queries for exchanging data to/from the cube.";
            }
        }

        /// <summary>
        /// Version number this code writes; UpdateConfiguration does not convert between versions.
        /// </summary>
        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1.0; }
        }

        /// <summary>
        /// Each read creates a new MDXConfiguration control rather than reusing one.
        /// </summary>
        [XmlElement("ConfigurationControl")]
        public override CubedQueryParserConfiguration ConfigurationControl
        {
            get { return new MDXConfiguration(); }
        }

        public MDXProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        /// <summary>
        /// A non-empty string must be the name of an MDXSupportTypes value, since Enum.Parse throws
        /// for an unknown name; an empty string changes nothing and returns false. A null string
        /// throws when its Length is read.
        /// </summary>
        public override bool WriteConfiguration(string configurationstring)
        {
            if (configurationstring.Length > 0)
            {
                this._properties.MDXSupport =
                    (MDXSupportTypes)Enum.Parse(typeof(MDXSupportTypes),
                                                configurationstring);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the stored configuration unchanged for any version number.
        /// </summary>
        public override string UpdateConfiguration(string currentconfiguration,
                                                   double configurationversion)
        {
            return currentconfiguration;
        }

        /// <summary>
        /// Builds the three token tables. Each pattern spells its keyword one letter at a time as
        /// [Xx], so matching ignores case without RegexOptions. Statement patterns need trailing
        /// whitespace, and function patterns need word boundaries, so NONEMPTYCROSSJOIN does not
        /// also match CROSSJOIN. Each function token pairs a splitter, which rewrites the
        /// function's text into markers, with a parse method that reads those markers back, plus
        /// strings naming its argument and result kinds. FILTER is the only one that takes a set
        /// and an operation.
        /// </summary>
        private void InitialiseParser()
        {
            //Operator Tokens
            MDXOperatorTokens = new Token[]
                                    {
                                        new UnaryOperatorToken("[Ee][Mm][Pp][Tt][Yy]", null),
                                        new UnaryOperatorToken("[Nn][Oo][Nn]", null),
                                        new UnaryOperatorToken("[Nn][Oo][Tt]", null),
                                        new OperatorToken("[Aa][Nn][Dd]", null),
                                        new OperatorToken("[Aa][Ss]", null),
                                        new OperatorToken("[Ee][Ll][Ss][Ee]", null)
                                    };

            //Statment Tokens
            MDXStatementTokens = new Token[]
                                     {
                                         new StatementToken("[Uu][Pp][Dd][Aa][Tt][Ee]\\s",
                                                            new TokenSplitter(UpdateSplitter)),
                                         new StatementToken("[Ww][Ii][Tt][Hh]\\s",
                                                            new TokenSplitter(WithSplitter)),
                                         new StatementToken("[Ss][Ee][Ll][Ee][Cc][Tt]\\s",
                                                            new TokenSplitter(SelectSplitter)),
                                         new StatementToken("[Cc][Aa][Ss][Ee]\\s", null),
                                         new StatementToken("[Ff][Rr][Oo][Mm]\\s",
                                                            new TokenSplitter(FromSplitter)),
                                         new StatementToken("[Ww][Hh][Ee][Rr][Ee]\\s",
                                                            new TokenSplitter(WhereSplitter))
                                     };


            //Function Tokens
            MDXFunctionTokens = new FunctionToken[]
                                    {
                                        new FunctionToken("\\b[Cc][Rr][Oo][Ss][Ss][Jj][Oo][Ii][Nn]\\b", 
                                                          new TokenSplitter(this.TwoSetFunctionSplitter),
                                                          TokenTypes.MDXSet,
                                                          parseSetsFunction,
                                                          new string[] {"MdmSet", "MdmSet"},
                                                          "MdmSet"
                                                        ),
                                        new FunctionToken("\\b[Nn][Oo][Nn][Ee][Mm][Pp][Tt][Yy][Cc][Rr][Oo][Ss][Ss][Jj][Oo][Ii][Nn]\\b", 
                                                          new TokenSplitter(this.TwoSetFunctionSplitter),
                                                          TokenTypes.MDXSet,
                                                          parseSetsFunction,
                                                          new string[] {"MdmSet", "MdmSet"},
                                                          "MdmSet"
                                                        ),
                                        new FunctionToken("\\b[Ii][Nn][Tt][Ee][Rr][Ss][Ee][Cc][Tt]\\b", 
                                                          new TokenSplitter(this.TwoSetFunctionSplitter),
                                                          TokenTypes.MDXSet,
                                                          parseSetsFunction,
                                                          new string[] {"MdmSet", "MdmSet"},
                                                          "MdmSet"
                                                        ),
                                        new FunctionToken("\\b[Hh][Ee][Aa][Dd]\\b", 
                                                          new TokenSplitter(this.SetFunctionSplitter),
                                                          TokenTypes.MDXSet,
                                                          parseSetsFunction,
                                                          new string[] {"MdmSet"},
                                                          "MdmSet"
                                                        ),
                                        new FunctionToken("\\b[Hh][Ii][Ee][Rr][Aa][Rr][Cc][Hh][Ii][Zz][Ee]\\b", 
                                                          new TokenSplitter(this.SetFunctionSplitter),
                                                          TokenTypes.MDXSet,
                                                          parseSetsFunction,
                                                          new string[] {"MdmSet"},
                                                          "MdmSet"
                                                        ),
                                        new FunctionToken("\\b[Ss][Uu][Mm]\\b", 
                                                          new TokenSplitter(this.SetFunctionSplitter),
                                                          TokenTypes.MDXSet,
                                                          parseSetsFunction,
                                                          new string[] {"MdmSet"},
                                                          "MdmSet"
                                                        ),
                                        new FunctionToken("\\b[Oo][Rr][Dd][Ee][Rr]\\b", 
                                                          new TokenSplitter(this.SetFunctionSplitter),
                                                          TokenTypes.MDXSet,
                                                          parseSetsFunction,
                                                          new string[] {"MdmSet"},
                                                          "MdmSet"
                                                        ),
                                        new FunctionToken("\\b[Ff][Ii][Ll][Tt][Ee][Rr]\\b", 
                                                          new TokenSplitter(this.FilterFunctionSplitter),
                                                          TokenTypes.MDXSet,
                                                          parseFilterFunction,
                                                          new string[] {"MdmSet","MdmOperation"},
                                                          "MdmSet"
                                                        ),
                                        new FunctionToken("\\b[Dd][Ii][Ss][Tt][Ii][Nn][Cc][Tt]\\b", 
                                                          new TokenSplitter(this.SetFunctionSplitter),
                                                          TokenTypes.MDXSet,
                                                          parseSetsFunction,
                                                          new string[] {"MdmSet"},
                                                          "MdmSet"
                                                        )
                                    };
        }


        /// <summary>
        /// The same QueryExpression is normalized in place and then split. getStatementType sees
        /// the normalized text, so an UPDATE CUBE prefix has already become UPDATE. An Alter
        /// statement, and anything not recognised as an update, goes through parseQuery.
        /// </summary>
        public override MDMStatement Parse(string commandtext)
        {
            QueryExpression expression = new QueryExpression(commandtext);
            try
            {
                // Must run before getStatementType and Evaluate: the splitters depend on the
                // single spacing, the @whitespace@ placeholders and the Range and CROSSJOIN
                // rewrites it makes.
                this.Normalize(ref expression);

                switch (this.getStatementType(expression))
                {
                    case MDMStatementTypes.Query:
                        return this.parseQuery(this.Evaluate(expression));
                    case MDMStatementTypes.Update:
                        return this.parseUpdate(this.Evaluate(expression));
                    case MDMStatementTypes.Alter:
                    default:
                        return this.parseQuery(this.Evaluate(expression));
                }
            }
            catch (Exception ex)
            {
                // Text the splitters cannot follow is reported as the parser's own error.
                this.AddToErrorCollection(ex.Message);
                throw new QueryParsingException("The statement could not be parsed: " + ex.Message, string.Empty);
            }
        }

        /// <summary>
        /// Only Query is written with UnparseQuery; every other statement type is cast to
        /// MDMUpdate, so the object must be one.
        /// </summary>
        public override string Unparse(MDMStatement statement)
        {
            if (statement.StatementType == MDMStatementTypes.Query)
            {
                return this.UnparseQuery((MDMQuery)statement);
            }
            else
            {
                return this.UnparseUpdate((MDMUpdate)statement);
            }

        }

        /// <summary>
        /// Accepts any expression without inspecting it; Parse does not call it.
        /// </summary>
        public override bool Validate(QueryExpression Expression)
        {
            return true;
        }

        /// <summary>
        /// Rewrites the expression in place in a fixed order: strip comments, flatten line breaks,
        /// shorten UPDATE CUBE, collapse whitespace, put spaces around punctuation, protect spaces
        /// inside brackets, mark ranges, and turn a '*' product of braced sets into CROSSJOIN
        /// calls. Later steps rely on earlier ones, such as the spaced commas TupleSplitter splits
        /// on. Always returns true.
        /// </summary>
        public override bool Normalize(ref QueryExpression Expression)
        {
            //Remove comments, NewLines, replace multiple white spaces with one (the following code works just fine)
            Regex regexComment = new Regex("[\\/][\\/].*",
                                            RegexOptions.Multiline);
            // '//' removes to the end of the line, because '.' does not match a newline.
            Expression.Expression = regexComment.Replace(Expression.Expression,"");

            regexComment = new Regex("[\\-][\\-].*",
                                            RegexOptions.Multiline);
            // '--' comments are removed the same way; the pattern matches '--' wherever it
            // appears.
            Expression.Expression = regexComment.Replace(Expression.Expression,"");
            
            regexComment = new Regex("[\\/][\\*].*?[\\*][\\/]",
                                            RegexOptions.Singleline);
            Expression.Expression = regexComment.Replace(Expression.Expression,"");
            
            // Line breaks become spaces only after line comments are gone, because those patterns
            // end at the newline.
            Expression.Expression = Expression.Expression.Replace(Environment.NewLine," ");

            //update cube is not really valid syntax so remove it.
            Expression.Expression = Regex.Replace(Expression.Expression,
                                                  "[Uu][Pp][Dd][Aa][Tt][Ee]\\s[Cc][Uu][Bb][Ee]\\s",
                                                  "UPDATE ");

            // Runs of whitespace, including tabs, collapse to one space. The UPDATE CUBE pattern
            // above runs first, so it only matches when a single whitespace character separates
            // the words.
            Expression.Expression = Regex.Replace(Expression.Expression, @"\s\s*", " ");
            
            //breath some air into this baby; a minus is spaced only after a closing bracket and
            // before an opening one, so a hyphen inside a name stays as it is
            Regex regex = new Regex("[^\\s][/*-+:,'\\(\\)]|[\\])]-");
            // Matches come from the string as it was when Matches ran, so each insertion shifts
            // later positions by one; plusindex adds 1 for the in-match offset plus one per space
            // already inserted. Example: 'a,b' matches at 0 and gets a space at 1, giving 'a ,b';
            // the second pass matches ',b' at 2 and inserts at 3, giving 'a , b'.
            int plusindex = 1;
            foreach (Match m in regex.Matches(Expression.Expression))
            {
                Expression.Expression = Expression.Expression.Insert(
                                                        m.Index + (plusindex++), " ");
            }

            // Second pass spaces the other side: after each punctuation mark followed by a
            // non-space, and between a minus and an opening bracket or parenthesis.
            regex = new Regex("[/*-+:,'\\(\\)][^\\s]|-[\\[(]");
            plusindex = 1;
            foreach (Match m in regex.Matches(Expression.Expression))
            {
                Expression.Expression = Expression.Expression.Insert(
                                                        m.Index + (plusindex++), " ");
            }
            
            //lets ignore spaces that are within Brackets
            regex = new Regex(@"\[(?>[^\[\]]+|\[(?<number>)|\](?<-number>))*(?(number)(?!))\]");
            // The balancing group 'number' pushes at each '[' and pops at each ']', and
            // (?(number)(?!)) fails if any remain, so each match is one outermost bracketed name
            // with its nested brackets. Its spaces become @whitespace@ so the name stays one word
            // when the marker stream is split on spaces; parse and unparse code turns the
            // placeholder back into spaces.
            foreach (Match m in regex.Matches(Expression.Expression))
            {
                Expression.Expression = Expression.Expression.Replace(m.Value,m.Value.Replace(" ", "@whitespace@"));
            }
            
            //MDX hack for range function.
            Expression.Expression = Expression.Expression.Replace(" : ", " Range ");

            // Same balancing pattern for outermost {...} sets. A set followed by ' * {' is paired
            // with the next outermost set, the one to the right of the '*'.
            regex = new Regex(@"\{(?>[^\{\}]+|\{(?<number>)|\}(?<-number>))*(?(number)(?!))\}");
            List<string[]> cross = new List<string[]>();
            foreach (Match m in regex.Matches(Expression.Expression))
            {
                // Example: '{ [A].[x] } * { [B].[y] }' records one pair holding the left and right
                // sets.
                if (Expression.Expression.IndexOf(m.Value + " * {") > -1)
                    cross.Add(new string[] { m.Value, m.NextMatch().Value });   
            }

            // Pairs are rewritten right to left. A lone pair becomes 'CROSSJOIN ( left , right )
            // ', so the example above gives 'CROSSJOIN ( { [A].[x] } , { [B].[y] } ) '. When a
            // pair's right set is the next pair's left set, the chain nests: the left set opens a
            // CROSSJOIN whose second argument is the join built one step earlier, and closing
            // brackets are added after the rightmost set, i counting how many. A pair that does
            // not link starts a new chain with i back at 1.
            for (int i = 1, j = cross.Count - 1; j >= 0; j--)
            {
                //this is the right most only one set to the right
                if (j == cross.Count - 1)
                {
                    Expression.Expression = Expression.Expression.Replace(cross[j][0] + " * " + cross[j][1],
                        "CROSSJOIN ( " + cross[j][0] + " , " + cross[j][1] + " ) ");
                }
                //all others sets and we crossjoin 2 sets only hense we never close a bracket if we have a set
                else if (cross[j][1] == cross[j + 1][0])
                {
                    Expression.Expression = Expression.Expression.Replace(cross[j][0] + " * ", "CROSSJOIN ( " + cross[j][0] + " , ");
                    string tobereplaced = cross[j + 1][1] + " ) ) ";
                    for (int k = 0; k < i; k++) tobereplaced += ") ";
                    Expression.Expression = Expression.Expression.Replace(cross[j + 1][1] + " ) ", tobereplaced);
                    i++;
                }
                //we are restarting
                else
                {
                    Expression.Expression = Expression.Expression.Replace(cross[j][0] + " * " + cross[j][1],
                        "CROSSJOIN ( " + cross[j][0] + " , " + cross[j][1] + " ) ");
                    i = 1;
                }
            }
            return true;
        }


        public override List<string> Evaluate(QueryExpression Expression)
        {
            List<string> statements = new List<string>();
            string statementText = "";

            foreach (StatementToken token in MDXStatementTokens)
            {
                Match m = Regex.Match(Expression.Expression, token.TokenExpression);
                if (m.Value != null && m.Value != "")
                {
                    // A space keeps the last word of one splitter apart from the first of the next.
                    statementText += token.ProcessToken(Expression.Expression, m.Value) + " ";
                }
            }

            foreach (string s in statementText.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
            {
                statements.Add(s);
            }

            return statements;
        }

        /// <summary>
        /// Writes UPDATE, the cube, SET, the tuple, ' = ' and the new value, with line breaks
        /// between them. Example: cube Company, tuple member Sales in Measures, value 12.1 gives
        /// the lines 'UPDATE', 'Company', 'SET', '([Measures].[Sales]) = ' and '12.1'. The cube
        /// name is written exactly as stored.
        /// </summary>
        private string UnparseUpdate(MDMUpdate update)
        {
            StringBuilder mdxBuilder = new StringBuilder();
            
            mdxBuilder.AppendLine("UPDATE");
            mdxBuilder.AppendLine(update.Cube);
            mdxBuilder.AppendLine("SET");

            //Member
            unparseMDMTuple(update.Tuple, ref mdxBuilder);
            // The tuple writer ends with '),'; only the comma is dropped.
            mdxBuilder.Remove(mdxBuilder.Length - 1, 1);//remove last comma

            mdxBuilder.AppendLine(" = ");
            mdxBuilder.AppendLine(update.NewValue);
            
            return mdxBuilder.ToString();
        }

        /// <summary>
        /// Writes one WITH before the first named set or calculated member, then the definitions,
        /// then SELECT with each axis followed by 'ON &lt;name&gt;, ', then FROM with the cube, and
        /// WHERE with the slicer when there is one. A query with no Axes yields only the WITH part.
        /// </summary>
        private string UnparseQuery(MDMQuery query)
        {
            StringBuilder mdxBuilder = new StringBuilder();
            // Shared by both WITH blocks, so the keyword is written once even when there are both
            // named sets and calculated members.
            Boolean firstWith = true;

            //With NamedSet
            if (query.NamedSets != null)
            {
                if (firstWith) { mdxBuilder.AppendLine("WITH"); firstWith = false; }
                
                foreach (MDMNamedSet namedset in query.NamedSets)
                {
                    unparseMDMNamedSet(namedset, ref mdxBuilder);
                }
            }

            //With Calcs
            if (query.CalculatedMembers != null)
            {
                if (firstWith) { mdxBuilder.AppendLine("WITH"); firstWith = false; }
                
                foreach (MDMCalculatedMember calculatedmember in query.CalculatedMembers)
                {
                    unparseMDMCalculatedMember(calculatedmember, ref mdxBuilder);
                }
            }
            
            //Statement
            if (query.Axes != null)
            {
                mdxBuilder.AppendLine("SELECT");

                foreach (MDMQueryAxis axis in query.Axes)
                {
                    unparseMDMQueryAxis(axis, ref mdxBuilder);
                    mdxBuilder.Append("ON " + axis.AxisName + ", ");
                }
                mdxBuilder.Remove(mdxBuilder.Length - 2, 2); //removes the last comma and space
                mdxBuilder.AppendLine();
                
                mdxBuilder.AppendLine("FROM");
                mdxBuilder.AppendLine(query.Cube);

                if (query.SlicerAxis != null)
                {
                    mdxBuilder.AppendLine("WHERE");
                    unparseMDMQueryAxis(query.SlicerAxis, ref mdxBuilder);
                }
            }
            return mdxBuilder.ToString();
        }

        /// <summary>
        /// Writes 'MEMBER', the member path, ' AS ', then in single quotes either the operation
        /// items or the function, then the solve order; operations win when the list has items.
        /// Example: member Profit in Measures with operations Sales, '-', Cost gives
        /// '[Measures].[Sales] - [Measures].[Cost]' inside the quotes, followed by ',' and the
        /// SOLVE_ORDER line.
        /// </summary>
        private void unparseMDMCalculatedMember(MDMCalculatedMember calculatedmember, ref StringBuilder mdxBuilder)
        {
            mdxBuilder.AppendLine("MEMBER ");
            unparseMDMMember(calculatedmember.Member, ref mdxBuilder, false);
            // Drops the member's trailing comma so ' AS ' follows the name directly.
            mdxBuilder.Remove(mdxBuilder.Length - 1, 1); //remove the last comma
            mdxBuilder.AppendLine(" AS ");
            mdxBuilder.Append("'");
            if (calculatedmember.Operations != null && calculatedmember.Operations.Count > 0)
            {
                foreach (string s in calculatedmember.Operations)
                {
                    // One-character items are operators, longer ones are member names; such a
                    // member is written in the calculated member's own dimension, where the axis
                    // creator looks its operands up.
                    if (s.Length > 1)
                    {
                        MDMMember m = new MDMMember();
                        m.MemberName = s;
                        m.MemberDimension = calculatedmember.Member.MemberDimension;
                        unparseMDMMember(m, ref mdxBuilder, false);
                        mdxBuilder.Remove(mdxBuilder.Length - 1, 1); // we need to remove the last comma
                    }
                    else
                    {
                        mdxBuilder.Append(" " + s + " ");
                    }
                }
            }
            else if (calculatedmember.Function != null)
            {
                unparseMDMSetFunction(calculatedmember.Function, ref mdxBuilder);
            }
            mdxBuilder.Append("',");
            // Written as SOLVE_ORDER, the word the parser reads back.
            mdxBuilder.AppendLine(" SOLVE_ORDER = " + calculatedmember.SolveOrder);
        }

        /// <summary>
        /// Writes 'SET', the name in brackets, 'AS '', then the function or, when Function is null,
        /// the literal set, and a closing quote. The name is written as stored, and parseNamedSet
        /// stores it upper-cased.
        /// </summary>
        private void unparseMDMNamedSet(MDMNamedSet namedset, ref StringBuilder mdxBuilder)
        {
            mdxBuilder.AppendLine("SET ");
            mdxBuilder.AppendLine(" [" + namedset.Name + "] ");
            mdxBuilder.AppendLine("AS '");
            if (namedset.Function != null)
            {
                unparseMDMSetFunction(namedset.Function, ref mdxBuilder);
            }
            else
            {
                unparseMDMSet(namedset.Set, ref mdxBuilder);
            }
            mdxBuilder.AppendLine("'");

        }

        /// <summary>
        /// An axis holds either a literal set or a function; Set is used whenever it is not null.
        /// </summary>
        private void unparseMDMQueryAxis(MDMQueryAxis axis, ref StringBuilder mdxBuilder)
        {
            if (axis.Set != null)
            {
                unparseMDMSet(axis.Set, ref mdxBuilder);
            }
            else
            {
                unparseMDMSetFunction(axis.SetFunction, ref mdxBuilder);
            }
        }

        /// <summary>
        /// Writes the function name and '(' on their own lines, then each parameter according to
        /// its runtime type, and ')'. A comma is written before every parameter except the first.
        /// Nested functions recurse into this method.
        /// </summary>
        private void unparseMDMSetFunction(MDMFunction function, ref StringBuilder mdxBuilder)
        {
            mdxBuilder.AppendLine();
            mdxBuilder.AppendLine(function.Name);
            mdxBuilder.AppendLine("(");

            bool first = true;

            if (function.Parameters != null)
            {
                foreach (MDMFunctionParameter param in function.Parameters)
                {
                    if (!first) mdxBuilder.Append(",");
                    if (param.Param is MDMSet)
                    {
                        unparseMDMSet((MDMSet)param.Param, ref mdxBuilder);
                    }
                    else if (param.Param is MDMMember)
                    {
                        unparseMDMMember((MDMMember)param.Param, ref mdxBuilder, false);
                    }
                    else if (param.Param is MDMTuple)
                    {
                        unparseMDMTuple((MDMTuple)param.Param, ref mdxBuilder);
                    }
                    else if (param.Param is MDMRange)
                    {
                        // A range parameter is written 'start : end'; the start member's trailing
                        // comma is removed first.
                        unparseMDMMember(((MDMRange)param.Param).StartMember, ref mdxBuilder, false);
                        mdxBuilder.Remove(mdxBuilder.Length - 1, 1);
                        mdxBuilder.Append(" : ");
                        unparseMDMMember(((MDMRange)param.Param).EndMember, ref mdxBuilder, false);
                    }
                    else if (param.Param is MDMLevel)
                    {
                        unparseMDMLevel((MDMLevel)param.Param, ref mdxBuilder);
                    }
                    else if (param.Param is MDMFunction)
                    {
                        unparseMDMSetFunction((MDMFunction)param.Param,
                                            ref mdxBuilder);
                    }
                    else if (param.Param is MdmOperationMember[])
                    {
                        // Operation parameters, such as FILTER's condition, are written item by
                        // item: members without their trailing comma, operator tokens padded with
                        // spaces.
                        foreach (MdmOperationMember op in (MdmOperationMember[])param.Param)
                        {
                            if (op.Member is MDMMember)
                            {
                                unparseMDMMember((MDMMember)op.Member, ref mdxBuilder, false);
                                mdxBuilder.Remove(mdxBuilder.Length - 1, 1);
                            }
                            else
                            {
                                mdxBuilder.Append(" " + ((MdmOperationToken)op.Member).Token + " ");
                            }
                        }
                    }
                    // An enum-typed parameter is written as the name of its value, looked up
                    // through ParamType.
                    if (param.ParamType != null && param.ParamType.BaseType == typeof(Enum))
                    {
                        mdxBuilder.AppendLine(Enum.GetName(param.ParamType, param.Param));
                    }
                    first = false;
                }
            }

            mdxBuilder.AppendLine(")");
        }

        /// <summary>
        /// Writes '{', each tuple as '(...),', drops the last comma and closes with '}'. A set
        /// whose Tuples is null writes nothing at all.
        /// </summary>
        private void unparseMDMSet(MDMSet set, ref StringBuilder mdxBuilder)
        {
            if (set.Tuples != null)
            {
                mdxBuilder.AppendLine();
                mdxBuilder.AppendLine("{");

                foreach (MDMTuple tuple in set.Tuples)
                {
                    unparseMDMTuple(tuple, ref mdxBuilder);
                }

                mdxBuilder.Remove(mdxBuilder.Length - 1, 1);//remove last ,
                mdxBuilder.AppendLine("}");
            }
        }

        /// <summary>
        /// Writes '(' plus members and ranges plus '),', leaving the trailing comma for the
        /// enclosing set or statement writer to remove. Each member ends in a comma, so one removal
        /// after them leaves 'a,b'. Example: members Time/2006 and Product/Bikes give
        /// '([Time].[2006],[Product].[Bikes]),'.
        /// </summary>
        private void unparseMDMTuple(MDMTuple tuple, ref StringBuilder mdxBuilder)
        {
            //Tuple
            mdxBuilder.Append("(");
            
            //Member
            if (tuple.Members != null)
            {
                foreach (MDMMember member in tuple.Members)
                {
                    unparseMDMMember(member, ref mdxBuilder, false);
                }
            }

            //Range
            if (tuple.Ranges != null)
            {
                // Each range is written 'start : end' with the start member's comma removed; only
                // the comma after the last end member is removed after the loop.
                foreach (MDMRange range in tuple.Ranges)
                {
                    unparseMDMMember(range.StartMember, ref mdxBuilder, false);
                    mdxBuilder.Remove(mdxBuilder.Length - 1, 1);//remove last comma
                    mdxBuilder.Append(" : ");
                    unparseMDMMember(range.EndMember, ref mdxBuilder, false);
                }
                mdxBuilder.Remove(mdxBuilder.Length - 1, 1);//remove last comma
            }
            else
            {
                mdxBuilder.Remove(mdxBuilder.Length - 1, 1);//remove last comma
            }

            mdxBuilder.Append("),");
        }

        private void unparseMDMMember(MDMMember mbr, ref StringBuilder mdxBuilder, bool isAncestor)
        {
            if (!isAncestor)
            {
                mdxBuilder.Append("[" + mbr.MemberDimension.Replace("@whitespace@", " ") + "].");
            }

            if (isAncestor)
            {
                if (mbr.IsId && mbr.MemberName.Substring(0, 1) != "&")
                {
                    mdxBuilder.Append("&");
                }
                mdxBuilder.Append("[" + mbr.MemberName.Replace("@whitespace@", " ") + "].");
            }

            if (mbr.Ancestor != null)
            {
                unparseMDMMember(mbr.Ancestor, ref mdxBuilder, true);
            }

            if (!isAncestor)
            {
                if (mbr.IsId && mbr.MemberName.Substring(0, 1) != "&")
                {
                    mdxBuilder.Append("&");
                }

                mdxBuilder.Append("[" + mbr.MemberName.Replace("@whitespace@", " ") + "]");

                if(mbr.Relationship != MemberRelationship.Self)
                    mdxBuilder.Append( "." + Enum.GetName(typeof(MemberRelationship), mbr.Relationship));

                //a comma here demarks a divider between itself and it's parent
                mdxBuilder.Append(",");
            }

        }

        /// <summary>
        /// Returns one member's MDX text, trailing comma included.
        /// </summary>
        private string unparseMDMMember(MDMMember mbr)
        {
            StringBuilder mdxBuilder = new StringBuilder();
            unparseMDMMember(mbr,ref mdxBuilder, false);
            return mdxBuilder.ToString();
        }

        /// <summary>
        /// Writes '[dimension].[level],', keeping a trailing comma like the member writer.
        /// </summary>
        private void unparseMDMLevel(MDMLevel lvl, ref StringBuilder mdxBuilder)
        {
            mdxBuilder.Append("["+lvl.LevelDimension+"].");
            mdxBuilder.Append("["+lvl.LevelName+"],");
        }

        /// <summary>
        /// Adds a message to the base class's ErrorCollection; Parse and UpdateSplitter report
        /// through it.
        /// </summary>
        private void AddToErrorCollection(string error)
        {
            ErrorCollection.Add(error);
        }


        /// <summary>
        /// On entry indexer is on MdmStartOperation; each loop step moves forward first, so the
        /// loop ends with indexer on MdmEndOperation. An 'OperationToken' or 'OperationNumber'
        /// marker is followed by its value word; anything else must be the MdmMember marker,
        /// because parseMember reads the words after it. Example: 'MdmStartOperation MdmMember ...
        /// OperationToken &gt; OperationNumber 100 MdmEndOperation' yields a member, a '&gt;' token
        /// and a '100' token.
        /// </summary>
        private MdmOperationMember[] parseOperation(ref List<string> expression,
                                                    ref int indexer,
                                                    ref StatementSummarizedInfoHelper QueryInfo)
        {
            List<MdmOperationMember> helpers = new List<MdmOperationMember>();
            MdmOperationMember memHelper;
            MdmOperationToken tokenHelper;

            while ((expression[++indexer] != "MdmEndOperation"))
            {
                memHelper = new MdmOperationMember();
                if (expression[indexer].Trim() == "OperationToken" ||
                    expression[indexer].Trim() == "OperationNumber")
                {
                    tokenHelper = new MdmOperationToken();
                    tokenHelper.Token = expression[++indexer].Trim();
                    memHelper.Member = tokenHelper;
                }
                else
                {
                    //must be a member
                    memHelper.Member = parseMember(ref expression, ref indexer, ref QueryInfo);
                }
                helpers.Add(memHelper);
            }
            return helpers.ToArray();
        }


        /// <summary>
        /// Reads FILTER's first argument with parseSetsFunction, which leaves indexer on the last
        /// word it used. The look-ahead then checks for the MdmStartOperation that
        /// FilterFunctionSplitter writes and, if it is there, adds the condition as an
        /// MdmOperationMember[] parameter. The final decrement steps back one word from wherever
        /// indexer ended.
        /// </summary>
        private MDMFunctionHelper parseFilterFunction(ref List<string> expression,
                                                    ref int indexer,
                                                    string functionName,
                                                    ref StatementSummarizedInfoHelper QueryInfo)
        {
            //A function currently parses two sets and an operator (at the minute)
            //so we put the string of the function on to the function... then parse the set

            MDMFunctionHelper helper = this.parseSetsFunction(ref expression,
                                                      ref indexer,
                                                      functionName,
                                                      ref QueryInfo);

            if (expression[++indexer] == "MdmStartOperation")
            {
                ((MDMFunctionParameter)helper.addParameter(typeof(MdmOperationMember[]))).Param =
                    this.parseOperation(ref expression, ref indexer, ref QueryInfo);
            }
            //take a back step
            indexer--;

            return helper;
        }

        /// <summary>
        /// The first increment steps past the word the caller left indexer on. The helper gets
        /// functionName and return type Structures.MDMSet, then one MDMSet parameter per
        /// consecutive MdmSet group and one MDMFunction parameter per consecutive nested
        /// MdmFunction group, sets first. Example: 'CROSSJOIN MdmSet MdmTuple ... MdmSet MdmTuple
        /// ...' gives two set parameters. It returns with indexer on the last word read, so the
        /// caller's own step forward reaches the next marker.
        /// </summary>
        private MDMFunctionHelper parseSetsFunction(ref List<string> expression,
                                                    ref int indexer,
                                                    string functionName,
                                                    ref StatementSummarizedInfoHelper QueryInfo)
        {
            //A function currently parses two sets and an operator (at the minute)
            //so we put the string of the function on to the function... then parse the set

            MDMFunctionHelper helper = new MDMFunctionHelper();
            helper.Name = functionName;
            helper.ReturnTypeName = "Structures.MDMSet";

            //pass one "Mdm Function"
            indexer++;

            // parseSet leaves indexer on the set's last word; the increment moves to the next
            // marker, which may start another set.
            while (expression[indexer] == "MdmSet")
            {
                //parse the sets first
                ((MDMFunctionParameter)helper.addParameter(typeof(MDMSet))).Param =
                    parseSet(ref expression, ref indexer, ref QueryInfo);
                indexer++;
            }


            // A nested function's name follows its MdmFunction marker; each function token whose
            // pattern matches that name parses it from the shared index, and the result becomes a
            // parameter and is recorded in QueryInfo.
            while (expression[indexer] == "MdmFunction")
            {
                indexer++;
                foreach (Token token in MDXFunctionTokens)
                {
                    FunctionToken fToken = (FunctionToken)token;
                    Regex evaluator = new Regex(((Token)fToken).TokenExpression);
                    foreach (Match match in evaluator.Matches(expression[indexer]))
                    {
                        MDMFunction function = ((Token)fToken).ParseToken(ref expression,
                                                                        ref indexer,
                                                                        match.Value.ToUpper(),
                                                                        ref QueryInfo);

                        ((MDMFunctionParameter)helper.addParameter(typeof(MDMFunction))).Param =
                            function;

                        QueryInfo.addFunction(function);
                    }
                }
                indexer++;
            }

            //we have parsed all the members of the function so we take one step back
            indexer--;

            return helper;
        }



        /// <summary>
        /// Entered with i on MdmMember. Reads an optional 'MemberRelationship &lt;name&gt;' pair,
        /// then the MemberDimension, MemberDepth and MemberValue pairs, each by checking the next
        /// word and taking the one after it, and ends with i on the last value read. Example:
        /// 'MdmMember MemberDimension Time MemberDepth 2 MemberValue Q1 Ancestor MemberDimension
        /// Time MemberDepth 1 MemberValue 2006' gives member Q1 at depth 2 with one ancestor, 2006.
        /// </summary>
        private MDMMemberHelper parseMember(ref List<string> expression,
                                            ref int i,
                                            ref StatementSummarizedInfoHelper QueryInfo)
        {
            string ancestorDimension = "";
            string ancestorValue = "";
            int ancestorDepth = 0;

            MDMMemberHelper mbr = new MDMMemberHelper();

            if (expression[i + 1] == "MemberRelationship")
            {
                i++;
                // Upper-cased and trimmed so any case of the keyword matches; PARENT and PARENTS
                // both give Parent, and an unknown word gives Self.
                string relationship = expression[++i].Replace("@whitespace@", " ").Replace("@WHITESPACE@", " ").Trim().ToUpper();
                switch (relationship)
                {
                    case "DESCENDANTS": mbr.Relationship = MemberRelationship.Descendants; break;
                    case "SIBLINGS": mbr.Relationship = MemberRelationship.Siblings; break;
                    case "ANCESTORS": mbr.Relationship = MemberRelationship.Ancestors; break;
                    case "CHILDREN": mbr.Relationship = MemberRelationship.Children; break;
                    case "COUSINS": mbr.Relationship = MemberRelationship.Cousins; break;
                    case "PARENT":
                    case "PARENTS": mbr.Relationship = MemberRelationship.Parent; break;
                    default: mbr.Relationship = MemberRelationship.Self; break;
                }
            }

            if (expression[++i] == "MemberDimension")
                mbr.MemberDimension = expression[++i].Replace("@whitespace@", " ").Replace("@WHITESPACE@", " ");

            if (expression[++i] == "MemberDepth")
                mbr.MemberDepth = int.Parse(expression[++i].ToString());

            if (expression[++i] == "MemberValue")
                mbr.MemberName = expression[++i].Replace("@whitespace@", " ").Replace("@WHITESPACE@", " ");

            // A leading '&' marks a key rather than a name: it is stripped and IsId set, and
            // unparseMDMMember writes it back. Substring(0, 1) needs the name to have at least one
            // character.
            if (mbr.MemberName.Substring(0, 1) == "&")
            {
                mbr.IsId = true;
                mbr.MemberName = mbr.MemberName.Substring(1);
            }
            
            // ALL MEMBERS, ALLMEMBERS, ALL or '*', in any case and ignoring outer spaces, mark the
            // member as standing for all members.
            if (mbr.MemberName.ToUpper().Trim() == "ALL MEMBERS" ||
                mbr.MemberName.ToUpper().Trim() == "ALLMEMBERS" ||
                mbr.MemberName.Trim() == "*" ||
                mbr.MemberName.ToUpper().Trim() == "ALL")
            {
                mbr.IsAllMembers = true;
            }
            
            // retVal keeps the member itself; mbr is reassigned to whatever addAncestor returns,
            // so later ancestors attach to that object while the caller still gets the original
            // member.
            MDMMemberHelper retVal = mbr;

            //test for an ancestor ... there is only ever one lock here
            if (i+1 < expression.Count && expression[i + 1] == "Ancestor")
            {
                i++;
                // The first pass uses z = 0 because i already sits on 'Ancestor'; later passes use
                // z = 1 to test and move onto the word after the previous value. The loop stops at
                // the end of the list or at the first word that is not 'Ancestor', leaving i on
                // the last ancestor's value.
                for (int z = 0; i+z < expression.Count && expression[i+z] == "Ancestor"; z = 1)
                {
                    i = i + z;
                    if (expression[++i] == "MemberDimension")
                        ancestorDimension = expression[++i].Replace("@whitespace@", " ").Replace("@WHITESPACE@", " ");

                    if (expression[++i] == "MemberDepth")
                        ancestorDepth = int.Parse(expression[++i].ToString());

                    if (expression[++i] == "MemberValue")
                        ancestorValue = expression[++i].Replace("@whitespace@", " ").Replace("@WHITESPACE@", " ");

                    mbr = mbr.addAncestor(ancestorDimension, ancestorDepth, ancestorValue);
                }
            }

            // Only the member itself is recorded in QueryInfo; its ancestors are not added
            // separately.
            QueryInfo.addMember(retVal);

            return retVal;
        }


        /// <summary>
        /// Entered with i on the tuple's first word, just after MdmTuple. A range reads 'MdmRange
        /// StartMember MdmMember ... EndMember MdmMember ...' into one range; otherwise consecutive
        /// MdmMember groups become the tuple's members.
        /// </summary>
        private MDMTupleHelper parseTuple(ref List<string> expression,
                                          ref int i,
                                          ref StatementSummarizedInfoHelper QueryInfo)
        {
            MDMTupleHelper tupHelper = new MDMTupleHelper();

            int rangeCounter = 0;
            //a tuple holds either a range or a list of members
            if (expression[i] == "MdmRange")
            {
                tupHelper.addRange();
                if (expression[++i] == "StartMember")
                {
                    if (expression[++i] == "MdmMember")
                    {
                        tupHelper.getRange(rangeCounter).addStartMember(this.parseMember(ref expression, ref i, ref QueryInfo));
                    }
                }

                if (expression[++i] == "EndMember")
                {
                    if (expression[++i] == "MdmMember")
                    {
                        tupHelper.getRange(rangeCounter).addEndMember(this.parseMember(ref expression, ref i, ref QueryInfo));
                    }
                }
                rangeCounter++;
            }
            else
            {
                while (expression[i] == "MdmMember")//we increment i before this method so i is set to the correct token to point at
                {
                    tupHelper.addMember(this.parseMember(ref expression, ref i, ref QueryInfo));
                    // The bound keeps i inside the list when the member ends the stream, so the
                    // loop test then reads the value word and stops.
                    if (i < expression.Count - 1) i++;
                }
                //step back one position
                i--;
            }

            return tupHelper;
        }


        /// <summary>
        /// Entered with i on MdmSet. Each 'MdmTuple' marker is followed by one parseTuple call;
        /// after a tuple i rests on its last word, so the single step after it lands on the next
        /// marker. The loop stops at the first word that is not MdmTuple or at the end of the list,
        /// and the final step back leaves i on the set's last word. Example: 'MdmSet MdmTuple
        /// MdmMember ... MdmTuple MdmMember ...' gives two tuples.
        /// </summary>
        private MDMSetHelper parseSet(ref List<string> expression,
                                      ref int i,
                                      ref StatementSummarizedInfoHelper QueryInfo)
        {
            MDMSetHelper newSet = new MDMSetHelper();
            //step over {
            i += 1;

            if (i < expression.Count)
            {
                while (expression[i] == "MdmTuple")
                {
                    //step over the MdmTuple token
                    i += 1;
                    newSet.addTuple(parseTuple(ref expression, ref i, ref QueryInfo));
                    //step over the inner }
                    i += 1;
                    if (i == expression.Count)
                        break;
                }
                //step a token back
                i -= 1;
            }
            return newSet;
        }

        /// <summary>
        /// Entered with i on 'Axis'; the next word is the axis name from SelectSplitter, such as
        /// COLUMNS, passed as both constructor arguments. A literal set or a function follows; for
        /// a function, each matching function token parses from the shared index, the result is
        /// added to the axis and to QueryInfo, and the axis name is recorded last.
        /// </summary>
        private MDMQueryAxisHelper parseAxis(ref List<string> expression,
                                             ref int i,
                                             ref StatementSummarizedInfoHelper QueryInfo)
        {
            //In this case axis name is set as the cube name would be to as far as our internal structure is concerned
            //an evaluation is not needed .. the important information is the Axis number this is used to return the data

            string axisName = expression[++i];
            MDMQueryAxisHelper axes = new MDMQueryAxisHelper(axisName, axisName);

            i += 1;
            if (expression[i] == "MdmSet")
            {
                axes.addSet(parseSet(ref expression, ref i, ref QueryInfo));
            }

            if (expression[i] == "MdmFunction")
            {
                i++;
                foreach (Token token in MDXFunctionTokens)
                {
                    FunctionToken fToken = (FunctionToken)token;
                    Regex evaluator = new Regex(((Token)fToken).TokenExpression);
                    foreach (Match match in evaluator.Matches(expression[i]))
                    {
                        QueryInfo.addFunction(
                            (MDMFunction)axes.addFunction(
                                        ((Token)fToken).ParseToken(ref expression,
                                                                    ref i,
                                                                    match.Value.ToUpper(),
                                                                    ref QueryInfo)));
                    }
                }
            }

            QueryInfo.addAxis(axes.AxisName);

            return axes;
        }

        /// <summary>
        /// Entered with i on MdmCalculatedMember. Reads the MdmMember that names the calculation
        /// and registers the calculation in QueryInfo before its body, so the body's members and
        /// functions are recorded after it; then reads either a function or an operation between
        /// MdmStartOperation and MdmEndOperation, and finally 'SolveOrder &lt;n&gt;'.
        /// </summary>
        private MDMCalculatedMemberHelper parseCalculatedMember(ref List<string> expression,
                                                                ref int i,
                                                                ref StatementSummarizedInfoHelper QueryInfo)
        {
            MDMCalculatedMemberHelper calcHelper = new MDMCalculatedMemberHelper();

            i += 1; // as i is equal to "MdmMemberCalc" pattern we need to step over this
            if (expression[i] == "MdmMember")
            {
                calcHelper.addMember(parseMember(ref expression, ref i, ref QueryInfo));
                QueryInfo.addCalculatedMember(calcHelper);
            }

            // The pre-increment moves from the member's last word to the body's first marker.
            if (expression[++i] == "MdmFunction")
            {
                i++;
                foreach (Token token in MDXFunctionTokens)
                {
                    FunctionToken fToken = (FunctionToken)token;
                    Regex evaluator = new Regex(((Token)fToken).TokenExpression);
                    foreach (Match match in evaluator.Matches(expression[i]))
                    {
                        QueryInfo.addFunction(
                            (MDMFunction)calcHelper.addFunction(
                                        ((Token)fToken).ParseToken(ref expression,
                                                                    ref i,
                                                                    match.Value.ToUpper(),
                                                                    ref QueryInfo)));
                    }
                }
            }
            else if (expression[i] == "MdmStartOperation")
            {
                // Same reading as parseOperation, but tokens and members go straight onto the
                // helper; the loop ends with i on MdmEndOperation, so the next increment reaches
                // SolveOrder.
                while ((expression[++i] != "MdmEndOperation"))
                {
                    if (expression[i].Trim() == "OperationToken" ||
                        expression[i].Trim() == "OperationNumber")
                    {
                        calcHelper.addOperationToken(new MDMOperationTokenHelper(expression[++i]));
                    }
                    else
                    {
                        //must be a member
                        calcHelper.addOperationMember(this.parseMember(ref expression, ref i, ref QueryInfo));
                    }
                }

            }

            // CalculatedMemberSplitter always writes SolveOrder, with -1 when the query gives
            // none.
            if (expression[++i] == "SolveOrder")
            {
                calcHelper.SolveOrder = int.Parse(expression[++i]);
            }

            return calcHelper;
        }

        /// <summary>
        /// The name is upper-cased, which is why only the upper-case placeholder is replaced; the
        /// helper is registered in QueryInfo after its body is parsed.
        /// </summary>
        private MDMNamedSetHelper parseNamedSet(ref List<string> expression,
                                                ref int i,
                                                ref StatementSummarizedInfoHelper QueryInfo)
        {
            //expected pattern: MdmNamedSet MdmNamedSetName <set name> MdmSet MdmTuple etc...
            i += 1;// as i is equal to "MdmNamedSet" pattern we need to step over this
            string namedSetName = expression[++i].ToUpper().Replace("@WHITESPACE@", " ");

            MDMNamedSetHelper setHelper = new MDMNamedSetHelper(namedSetName);

            i += 1;

            //if we have a set just evaluate that
            if (expression[i] == "MdmSet")
            {
                setHelper.addSet(this.parseSet(ref expression, ref i, ref QueryInfo));
            }

            //if we have a function it will contain a set
            if (expression[i] == "MdmFunction")
            {
                i++;
                foreach (Token token in MDXFunctionTokens)
                {
                    FunctionToken fToken = (FunctionToken)token;
                    Regex evaluator = new Regex(((Token)fToken).TokenExpression);
                    foreach (Match match in evaluator.Matches(expression[i]))
                    {
                        QueryInfo.addFunction(
                            (MDMFunction)setHelper.addFunction(
                                        ((Token)fToken).ParseToken(ref expression,
                                                ref i,
                                                match.Value.ToUpper(),
                                                ref QueryInfo)));
                    }
                }
            }

            QueryInfo.addNamedSet(setHelper);
            return setHelper;
        }

        /// <summary>
        /// Entered with i on 'Slicer'; reads a literal set or a function in the same way as
        /// parseAxis and names the axis SLICER. The caller records the SLICER axis in the statement
        /// info.
        /// </summary>
        private MDMQueryAxisHelper parseSlicer(ref List<string> expression,
                                               ref int i,
                                               ref StatementSummarizedInfoHelper QueryInfo)
        {
            MDMQueryAxisHelper slicerHelper = new MDMQueryAxisHelper("SLICER", "SLICER");

            //step over the Slicer token
            i += 1;
            if (expression[i] == "MdmSet")
            {
                slicerHelper.addSet(this.parseSet(ref expression, ref i, ref QueryInfo));
            }

            if (expression[i] == "MdmFunction")
            {
                i++;
                foreach (Token token in MDXFunctionTokens)
                {
                    FunctionToken fToken = (FunctionToken)token;
                    Regex evaluator = new Regex(((Token)fToken).TokenExpression);
                    foreach (Match match in evaluator.Matches(expression[i]))
                    {
                        QueryInfo.addFunction(
                            (MDMFunction)slicerHelper.addFunction(
                                ((Token)fToken).ParseToken(ref expression,
                                                    ref i,
                                                    match.Value.ToUpper(),
                                                    ref QueryInfo)));
                    }
                }
            }
            return slicerHelper;
        }

        /// <summary>
        /// Checked in order: UPDATE followed by whitespace, in any case and anywhere in the text,
        /// makes an Update; otherwise ALTER followed by whitespace makes an Alter; everything else
        /// is a Query.
        /// </summary>
        private MDMStatementTypes getStatementType(QueryExpression Expression)
        {

            if (Regex.IsMatch(Expression.Expression,
                            "\\s[Uu][Pp][Dd][Aa][Tt][Ee]\\s|\\[Uu][Pp][Dd][Aa][Tt][Ee]\\s|[Uu][Pp][Dd][Aa][Tt][Ee]\\s"))
            {
                return MDMStatementTypes.Update;
            }
            else if (Regex.IsMatch(Expression.Expression,
                            "\\s[Aa][Ll][Tt][Ee][Rr]\\s|\\[Aa][Ll][Tt][Ee][Rr]\\s|[Aa][Ll][Tt][Ee][Rr]\\s"))
            {
                return MDMStatementTypes.Alter;
            }
            else
            {
                return MDMStatementTypes.Query;
            }
        }
        /// <summary>
        /// Parses a standalone operation such as '[Measures].[Sales] * 2': the text is normalized
        /// in place, wrapped in MdmStartOperation and MdmEndOperation, split into words and read by
        /// parseOperation from index 0, with a fresh statement helper whose collected information
        /// is not kept.
        /// </summary>
        private MdmOperationMember[] ParseOperation(QueryExpression Expression)
        {
            this.Normalize(ref Expression);

            string operationString = " MdmStartOperation " + this.OperationSplitter(Expression.Expression) + " MdmEndOperation";
            int i = 0;
            List<string> expression = new List<string>(operationString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries));
            StatementSummarizedInfoHelper statementHelper = new StatementSummarizedInfoHelper();
            return this.parseOperation(ref expression, ref i, ref statementHelper);
        }

        /// <summary>
        /// Reads the stream UpdateSplitter writes, 'Cube &lt;name&gt; MdmTuple &lt;tuple&gt;
        /// NewValue &lt;value&gt;', at fixed steps. The cube name loses its brackets and
        /// placeholders, and the tuple is read from the word after MdmTuple. An empty list yields
        /// null, which Parse returns as is.
        /// </summary>
        private MDMStatement parseUpdate(List<string> expression)
        {
            if (expression.Count > 0)
            {
                UpdateBuilder updateBuilder = new UpdateBuilder();
                StatementSummarizedInfoHelper statementHelper = new StatementSummarizedInfoHelper();
                int i = 0;

                if (expression[i] == "Cube")
                {
                    updateBuilder.setCube(
                                            expression[++i].ToString().Replace("[", "")
                                            .Replace("]", "").Replace("@whitespace@", " ")
                                            .Replace("@WHITESPACE@", " "));

                    statementHelper.addCube(updateBuilder.Cube);
                }

                if (expression[++i] == "MdmTuple")
                {
                    i++;
                    updateBuilder.addTuple(this.parseTuple(ref expression, ref i, ref statementHelper));
                    // The tuple slices the cube down to the cells written, so it is the update's
                    // one axis.
                    statementHelper.addAxis("SLICER");
                }

                if (expression[++i] == "NewValue")
                {
                    // Only the single word after NewValue is taken as the value.
                    updateBuilder.setValue(expression[++i].ToString());
                }

                updateBuilder.StatementInfo = statementHelper;
                return updateBuilder.Build();
            }
            return null;
        }

        /// <summary>
        /// Walks the stream once; each parse method leaves i on the last word it read, and the
        /// loop's increment moves on to the next marker. The tests run one after another in the
        /// same pass, so a word reached by an earlier branch is still checked by the later ones.
        /// Example: 'Axis COLUMNS MdmSet ... Cube [Company] Slicer MdmSet ...' gives one axis, cube
        /// Company and a slicer.
        /// </summary>
        private MDMStatement parseQuery(List<string> expression)
        {
            // by here we have a list containing members and function patterns
            QueryBuilder queryBuilder = new QueryBuilder();

            StatementSummarizedInfoHelper statementHelper = new StatementSummarizedInfoHelper();
            for (int i = 0; i < expression.Count; i++)
            {
                //Calc/Named
                if (expression[i] == "MdmCalculatedMember")
                {
                    //this will always parse the entire calc (i gets incremented inside method
                    queryBuilder.addCalculatedMember(this.parseCalculatedMember(ref expression, ref i, ref statementHelper));
                }

                if (expression[i] == "MdmNamedSet")
                {
                    //this will always parse the entire set (i gets incremented inside method)
                    queryBuilder.addNamedSet(this.parseNamedSet(ref expression, ref i, ref statementHelper));
                }

                //Slicer/Axis
                if (expression[i] == "Axis")
                {
                    queryBuilder.addAxis(this.parseAxis(ref expression, ref i, ref statementHelper));
                }
                if (expression[i] == "Cube")
                {
                    // Brackets and placeholders are removed from the word after Cube, so
                    // '[Company]' is stored as 'Company'.
                    queryBuilder.Cube = expression[++i].ToString().Replace("[", "").Replace("]", "").Replace("@whitespace@", " ").Replace("@WHITESPACE@", " ");
                    statementHelper.addCube(queryBuilder.Cube);
                }
                if (expression[i] == "Slicer")
                {
                    queryBuilder.addSlicer(this.parseSlicer(ref expression, ref i, ref statementHelper));
                    // The slicer is recorded as an axis named SLICER, the name parseSlicer gives
                    // it.
                    statementHelper.addAxis("SLICER");
                }
            }

            queryBuilder.StatementInfo = statementHelper;
            return queryBuilder.Build();
        }

        //Updates (Key Phrase).. Update <<pattern>> Update "Update Cube [Company] set [measures] = 12.1"
        //When evaluating if this is an update statement we have to remove the word update from string otherwise our following logic fails.
        public string UpdateSplitter(string mdx, string token)
        {
            // cubeMdx is the text between 'UPDATE ' and the last ' SET ', because the greedy '.*'
            // takes as much as it can. Example: 'UPDATE [Company] SET ( [Measures].[Sales] ) =
            // 12.1' gives '[Company]', tuple text '( [Measures].[Sales] )' and new value '12.1'
            // with a leading space, so the result is ' Cube [Company] MdmTuple <member markers>
            // NewValue  12.1'.
            string cubeMdx = new Regex("(?<=[Uu][Pp][Dd][Aa][Tt][Ee]\\s).*(?=\\s[Ss][Ee][Tt]\\s)").Match(mdx).Value;
            if (cubeMdx != "")
            {
                // Everything after the first '=' is the new value, with every '=' in it removed.
                string newValue = mdx.Substring(mdx.IndexOf("=")).Trim().Replace("=", "");

                cubeMdx = " Cube " + cubeMdx; //Building for future expansion (cubes aren't worth much if you can not changethe data in them

                string tupleMdx = new Regex("(?<=[Ss][Ee][Tt]\\s).*(?=\\=)").Match(mdx).Value.Trim();

                // A '.Value' suffix after the tuple is dropped, so '( ... ).Value = 5' updates the
                // tuple itself; the check reads the tuple text's last six characters.
                if (tupleMdx.Substring(tupleMdx.Length - 6).ToUpper() == ".VALUE")
                {
                    tupleMdx = tupleMdx.Substring(0, tupleMdx.Length - 6).Trim();
                }

                mdx = cubeMdx + " MdmTuple " + this.TupleSplitter(tupleMdx) + " NewValue " + newValue;
                return mdx;
            }
            else
            {
                this.AddToErrorCollection("Some portions of the update statement have been ignored");
                return "";
            }
        }


        public string SelectSplitter(string mdx, string token)
        {
            mdx = new Regex("(?<=[Ss][Ee][Ll][Ee][Cc][Tt]\\s).*(?=\\s[Ff][Rr][Oo][Mm]\\s)").Match(mdx).Value;

            //search for
            Regex axisRegex = new Regex("[Oo][Nn]\\s\\w+|[Oo][Nn]\\s\\w+\\s\\,\\s");
            string returnToken = "";

            int curLocation = 0;
            foreach (Match m in axisRegex.Matches(mdx))
            {
                returnToken += "Axis ( " + m.Value.ToUpper().Replace("ON ", "") + " , ";
                returnToken += mdx.Substring(curLocation, m.Index - curLocation) + " ) @newaxis@ ";
                curLocation = m.Index + m.Length + 3;
            }
            // '@newaxis@ ' is ten characters, so this drops the separator after the last axis.
            returnToken = returnToken.Remove(returnToken.Length - 10, 10);

            string[] axisSplitter = returnToken.Split(new string[] { "@newaxis@" }, StringSplitOptions.None);
            returnToken = "";

            foreach (string s in axisSplitter)
            {
                returnToken += this.AxisSplitter(s);
            }

            return returnToken.Replace("(", "").Replace(")", "").Replace(" , ", " ").Replace("  ", " ");

        }

        //From (Key)
        //"From (Key) <Pattern> .. From Cube ".. there may not be a where ... remove cubename when done
        public string FromSplitter(string mdx, string token)
        {
            // Example: '... FROM [Company] WHERE ...' gives ' Cube [Company] ', the slice running
            // from FROM to just before WHERE; without WHERE it runs to the end of the text.
            int whereIndex = mdx.ToUpper().IndexOf("WHERE");
            if (whereIndex > 0)
            {
                // The token is found in the upper-cased text whatever its case in the query, and
                // replaced as it was written.
                return mdx.Substring(mdx.ToUpper().IndexOf(token.ToUpper()), whereIndex - mdx.ToUpper().IndexOf("FROM")).Replace(token, " Cube ");
            }
            else
            {
                return mdx.Substring(mdx.ToUpper().IndexOf(token.ToUpper())).Replace(token, " Cube ");
            }
        }


        //Where (Key)
        //"where (Key) <Pattern> .. Slicer ".. there may not be a where
        public string WhereSplitter(string mdx, string token)
        {
            // The text after the keyword goes to SlicerSplitter behind a ' Slicer ' marker; when
            // the keyword is absent, or at position 0, nothing is added.
            int i = mdx.ToUpper().IndexOf(token.ToUpper());
            if (i > 0)
            {
                mdx = mdx.Substring(i).Replace(token, "");
                return " Slicer " + this.SlicerSplitter(mdx);
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Takes the text after WITH up to the first 'SELECT ', finds each 'SET ' or 'MEMBER ' that
        /// starts a definition, and slices from one to the next, the last slice running to SELECT.
        /// The first letters of a slice choose NamedSetSplitter or CalculatedMemberSplitter, and
        /// their outputs are joined. Example: a MEMBER definition followed by a SET definition
        /// yields one calculated member group, then one named set group.
        /// </summary>
        public string WithSplitter(string mdx, string token)
        {
            int tokenIndex = mdx.ToUpper().IndexOf(token.ToUpper());
            mdx = mdx.Substring(tokenIndex + token.Length);

            // dividerIndex marks SELECT; when there is none, the definitions run to the end of the
            // text.
            int dividerIndex = mdx.Length;

            if (Regex.IsMatch(mdx, "[Ss][Ee][Ll][Ee][Cc][Tt]\\s"))
            {
                dividerIndex = Regex.Match(mdx, "[Ss][Ee][Ll][Ee][Cc][Tt]\\s").Index;
            }

            string setDefinition = "";
            string returnToken = "";

            foreach (Match m in Regex.Matches(mdx.Substring(0, dividerIndex - 1), "[Ss][Ee][Tt]\\s|[Mm][Ee][Mm][Bb][Ee][Rr]\\s"))
            {
                if (m.NextMatch().Success)
                {//between named sets
                    setDefinition = mdx.Substring(m.Index, m.NextMatch().Index - m.Index);
                }
                else
                {//this is the last named set
                    setDefinition = mdx.Substring(m.Index, dividerIndex - m.Index);
                }

                //if its a set or member this should be faster than two regexes
                if (setDefinition.Substring(0, 3).ToUpper() == "SET")
                {
                    returnToken += this.NamedSetSplitter(setDefinition);
                }
                else if (setDefinition.Substring(0, 6).ToUpper() == "MEMBER")
                {
                    returnToken += this.CalculatedMemberSplitter(setDefinition);
                }

            }

            return returnToken;
        }



        /// <summary>
        /// Takes one 'Axis ( NAME , &lt;content&gt; )' part. When the content after the first comma
        /// starts with '{', the text before the first '{' is kept as the axis part, and the text
        /// after it, with '}  )' removed, goes to SetSplitter behind MdmSet; otherwise the text
        /// after ' , ' goes to FunctionSplitter. SelectSplitter later removes the leftover '(' and
        /// ','.
        /// </summary>
        private string AxisSplitter(string mdx)
        {
            string retVal = "";

            string axisName = "";
            string axisSet = "";

            if (mdx.Substring(mdx.IndexOf(",") + 1).Trim().Substring(0, 1) == "{")
            {
                axisName = mdx.Split(new Char[] { '{' })[0].Replace("  ", " ");
                axisSet = mdx.Split(new Char[] { '{' })[1].Replace("}  )", "");
                retVal = retVal + axisName + " MdmSet " + this.SetSplitter(axisSet);
            }
            else
            {
                axisName = mdx.Substring(0, mdx.IndexOf(" , ")).Replace("  ", " ");
                axisSet = mdx.Substring(mdx.IndexOf(" , ") + 2).Replace("  ", " ");
                retVal = retVal + axisName + this.FunctionSplitter(axisSet);
            }
            return retVal;
        }

        /// <summary>
        /// A slicer written as a bare tuple or member without braces becomes a braced set with its
        /// parentheses removed. Example: '( [Time].[2006] , [Product].[Bikes] )' becomes ' {
        /// [Time].[2006] , [Product].[Bikes]  } ', and the text inside the braces goes to
        /// SetSplitter, where, with no parenthesis left, each comma-separated member becomes its
        /// own tuple. Text that does not start with '{' goes to FunctionSplitter.
        /// </summary>
        private string SlicerSplitter(string mdx)
        {
            string returnToken = "";
            string slicerMdx = "";

            //as far as I'm aware if there is no '}' without a '(' then there is no set in the slicer ... so we 
            //set some and wrap it in curly'ish braces :)
            if ((mdx.IndexOf("{") < 0 && mdx.Trim().IndexOf("(") == 0)
                || (mdx.IndexOf("{") < 0 && mdx.Trim().IndexOf("[") == 0))
            {
                mdx = " { " + mdx.Replace("(", "").Replace(")", "") + " } ";
            }

            if (mdx.Trim().IndexOf('{') == 0)
            {
                slicerMdx = mdx.Split(new Char[] { '{' })[1].Replace("}", "").Replace("(", "").Replace(")", "").Replace("}  )", "");
                returnToken = returnToken + " MdmSet " + this.SetSplitter(slicerMdx);
            }
            else
            {
                slicerMdx = mdx.Split(new Char[] { '{' })[1].Replace("}  )", "");

                returnToken += this.FunctionSplitter(mdx);
            }
            return returnToken;
        }


        /// <summary>
        /// Finds where each parenthesised tuple starts: after ', (', after '{ (', or at a '(' at
        /// the start of the text, with an optional leading word before it. Each tuple slice runs to
        /// the next ')' and becomes 'MdmTuple' plus TupleSplitter's markers. Braces left in the
        /// output are removed at the end.
        /// </summary>
        private string SetSplitter(string mdx)
        {
            string returnToken = "";
            Regex regex = new Regex(",\\s\\(|\\{\\s\\(|^\\w*\\(|^\\w*\\s\\(");
            //he have a regex for '( .. )'
            bool setFound = false;
            foreach (Match m in regex.Matches(mdx))
            {
                setFound = true;
                // The start skips the two characters of "{ " or ", ". The slice ends with the next
                // ")", so TupleSplitter finds the tuple's own brackets at both ends.
                string tupleMdx = mdx.Substring(m.Index + 2, mdx.IndexOf(")", m.Index) - m.Index - 1);
                //step forward 2 (bracked , space(' ')) from the match
                returnToken = returnToken + " MdmTuple " + this.TupleSplitter(tupleMdx);
            }

            if (!setFound)
            {
                // With no parenthesis, the text is split on commas and each piece is one tuple.
                string[] tuples = mdx.Split(new Char[] { ',' });
                foreach (string tuple in tuples)
                {
                    returnToken = returnToken + " MdmTuple " + this.TupleSplitter(tuple);
                }
            }
            returnToken = returnToken.Replace("{", "").Replace("}", "");

            return returnToken;
        }

        /// <summary>
        /// After the outer parentheses are dropped, text containing the Range marker that Normalize
        /// wrote for ':' goes to RangeSplitter. Otherwise it is split on ' , ', the comma spacing
        /// Normalize guarantees, and each piece becomes one MdmMember group. Example: '(
        /// [Time].[2006] , [Product].[Bikes] )' gives two member groups.
        /// </summary>
        private string TupleSplitter(string mdx)
        {
            //clean up the tuple remove start and end brackets
            if (mdx.Trim().Substring(0, 1) == "(" &&
                // substring length - 1 will return ')' 
                mdx.Trim().Substring(mdx.Trim().Length - 1, 1) == ")")
            {
                //ignore the start & end brackets
                mdx = mdx.Trim().Substring(1, mdx.Trim().Length - 2);
            }
            
            string returnToken = "";

            if (mdx.IndexOf("Range") > -1)
            {
                return this.RangeSplitter(mdx);
            }

            foreach (string member in mdx.Split(new string[] { " , " }, StringSplitOptions.None))
            {
                returnToken += this.MemberSplitter(member);
            }
            return returnToken;
        }

        /// <summary>
        /// Splits a member path on '.', takes the first part as the dimension, the last as the
        /// value and the number of parts after the dimension as the depth; each middle part becomes
        /// an Ancestor group with its position as depth. Example: '[Time].[2006].[Q1]' gives
        /// 'MdmMember MemberDimension Time MemberDepth 2 MemberValue Q1 Ancestor MemberDimension
        /// Time MemberDepth 1 MemberValue 2006'.
        /// </summary>
        private string MemberSplitter(string mdx)
        {
            //helper
            string retVal = " MdmMember ";

            string[] member = mdx.Split(new Char[] { '.' });
            int plusToLength = 1;
            //find the last item (need to remove any trailing white space, and the close of a tuple or set, as it it usually retained in the regex parsing)
            string lastItem = member[member.Length - 1].ToUpper().Replace(")", "").Replace("}", "").Trim();
            string memberDimension = " MemberDimension " + member[0].Replace("[", "").Replace("]", "");
            string memberDepth;

            // The test uses the upper-cased last part with ')' and '}' removed, while the written
            // relationship keeps the part's own case, which parseMember upper-cases. Example:
            // '[Time].[2006].Children' gives relationship Children, depth 1 and value 2006, with
            // no ancestors.
            if (lastItem == "DESCENDANTS" ||
                lastItem == "SIBLINGS" ||
                lastItem == "COUSINS" ||
                lastItem == "PARENTS" ||
                lastItem == "PARENT" ||
                lastItem == "ANCESTORS" ||
                lastItem == "CHILDREN" ||
                lastItem == "SIBILING")
            {
                plusToLength = 2;
                memberDepth = " MemberDepth " + (member.Length - plusToLength) + " MemberValue " + member[member.Length - plusToLength].Replace("[", "").Replace("]", "");
                //insert the rsesult obtained above
                retVal += "MemberRelationship " + member[member.Length - 1].Replace("[", "").Replace("]", "");
            }
            else
            {
                memberDepth = " MemberDepth " + (member.Length - 1) + " MemberValue " + member[member.Length - 1].Replace("[", "").Replace("]", "");
            }
            retVal += memberDimension + memberDepth;

            // Every ancestor is given the member's own dimension, and the loop stops before the
            // value part.
            for (int i = 1; i < member.Length - plusToLength; i++)
            {
                retVal += " Ancestor " + memberDimension + " MemberDepth " +
                    i + " MemberValue " + member[i].Replace("[", "").Replace("]", "");
            }

            return retVal;
        }


        /// <summary>
        /// Tests each function token against the first word of the trimmed text, so the function
        /// must come first, as in 'HEAD ( { ... } )'. On a match, each occurrence of the matched
        /// name is upper-cased in the text and ProcessToken's output for the upper-case name is
        /// appended, so the function splitters find 'NAME (' in that spelling. The text needs a
        /// space after its first word; otherwise IndexOf returns -1 and Substring throws.
        /// </summary>
        private string FunctionSplitter(string mdx)
        {
            string returnToken = "";
            foreach (Token token in MDXFunctionTokens)
            {
                FunctionToken fToken = (FunctionToken)token;
                Regex evaluator = new Regex(((Token)fToken).TokenExpression);
                Match match = evaluator.Match(mdx.Trim().Substring(0, mdx.Trim().IndexOf(' ')));
                if (match.Value != null && match.Value != "")
                {
                    mdx = mdx.Replace(match.Value, match.Value.ToUpper());
                    returnToken += ((Token)fToken).ProcessToken(mdx, match.Value.ToUpper());
                }
            }
            return returnToken;
        }

        /// <summary>
        /// Example: '[Time].[2005] Range [Time].[2007]' gives ' MdmRange StartMember MdmMember ...
        /// EndMember MdmMember ...', the layout parseTuple reads. Parentheses are removed first,
        /// and only the parts before and after the first Range are used.
        /// </summary>
        private string RangeSplitter(string mdx)
        {
            mdx = mdx.Replace("(", "").Replace(")", "");
            string[] members = mdx.Split(new string[] { "Range" }, StringSplitOptions.None);

            return " MdmRange StartMember " + this.MemberSplitter(members[0]) +
                        " EndMember " + this.MemberSplitter(members[1]) + "  ";
        }


        /// <summary>
        /// Splits the text at 'NAME (': what comes before passes through unchanged, and the rest,
        /// starting after the bracket, holds both arguments, since the name's length plus two skips
        /// ' ('. The output is the prefix, ' MdmFunction NAME' and both arguments' markers, which
        /// parseSetsFunction reads as consecutive MdmSet or MdmFunction groups. Example: 'CROSSJOIN
        /// ( { [A].[x] } , { [B].[y] } )' gives 'MdmFunction CROSSJOIN MdmSet MdmTuple ... MdmSet
        /// MdmTuple ...'.
        /// </summary>
        private string TwoSetFunctionSplitter(string mdx, string functionName)
        {
            string returnToken = "";
            string functionEvalPortionOne = mdx.Substring(0, mdx.IndexOf(functionName + " (")).Replace("  ", " ");
            string functionEvalPortionTwo = mdx.Substring(mdx.IndexOf(functionName + " (") + functionName.Length + 2).Replace("  ", " ");

            returnToken += functionEvalPortionOne + " MdmFunction " + functionName;

            int resIndex = 0;

            // The first character of the argument text decides whether the first argument is a
            // literal set ending at "} ," (the set is split without that comma) or a function
            // ending at ") ,".
            if (functionEvalPortionTwo.Trim().Substring(0, 1) == "{")
            {
                resIndex = functionEvalPortionTwo.IndexOf("} ,") + 3;
                returnToken += " MdmSet " +
                            this.SetSplitter(functionEvalPortionTwo.Substring(0, resIndex - 1));
            }
            else
            {
                resIndex = functionEvalPortionTwo.IndexOf(") ,") + 3;
                returnToken += this.FunctionSplitter(functionEvalPortionTwo.Substring(0, resIndex - 1));
            }

            // The second argument is classified the same way, from the text after the first
            // argument's comma.
            if (functionEvalPortionTwo.Trim().Substring(resIndex, 1).Trim() == "{")
            {
                returnToken += " MdmSet " + this.SetSplitter(functionEvalPortionTwo.Substring(resIndex));
            }
            else
            {
                returnToken += this.FunctionSplitter(functionEvalPortionTwo.Substring(resIndex));
            }

            return returnToken;
        }

        /// <summary>
        /// Handles one-argument functions such as HEAD or ORDER. The argument is a literal set up
        /// to the first '}', a nested function up to the first ')', or, when it starts with '(', a
        /// tuple handled as a set up to the first ')'.
        /// </summary>
        private string SetFunctionSplitter(string mdx, string functionName)
        {
            string returnToken = "";
            string functionEvalPortionOne = mdx.Substring(0, mdx.IndexOf(functionName + " (")).Replace("  ", " ");
            string functionEvalPortionTwo = mdx.Substring(mdx.IndexOf(functionName + " (") + functionName.Length + 2).Replace("  ", " ");

            returnToken = returnToken + functionEvalPortionOne + " MdmFunction " + functionName;

            if (functionEvalPortionTwo.Trim().Substring(0, 1) == "{")
            {
                returnToken = returnToken + " MdmSet " +
                            this.SetSplitter(functionEvalPortionTwo.Substring(0, functionEvalPortionTwo.IndexOf("}")));
            }
            else if (functionEvalPortionTwo.Trim().Substring(0, 1) != "(")
            {
                returnToken += this.FunctionSplitter(functionEvalPortionTwo.Substring(0, functionEvalPortionTwo.IndexOf(")")));
            }
            else
            {
                returnToken = returnToken + " MdmSet " + this.SetSplitter(functionEvalPortionTwo.Substring(0, functionEvalPortionTwo.IndexOf(")")));
            }
            return returnToken;
        }

        /// <summary>
        /// Reads the first argument like TwoSetFunctionSplitter. The condition, from after the
        /// comma up to the next ')', then goes through OperationSplitter between MdmStartOperation
        /// and MdmEndOperation, which parseFilterFunction looks for. Example: 'FILTER ( { [A].[x] }
        /// , [Measures].[Sales] &gt; 100 )' gives a set, then 'MdmStartOperation MdmMember ...
        /// OperationToken &gt; OperationNumber 100 MdmEndOperation'.
        /// </summary>
        private string FilterFunctionSplitter(string mdx, string functionName)
        {
            string returnToken = "";
            string functionEvalPortionOne = mdx.Substring(0, mdx.IndexOf(functionName + " (")).Replace("  ", " ");
            string functionEvalPortionTwo = mdx.Substring(mdx.IndexOf(functionName + " (") + functionName.Length + 2).Replace("  ", " ");


            returnToken += functionEvalPortionOne + " MdmFunction " + functionName;

            int resIndex = 0;

            if (functionEvalPortionTwo.Trim().Substring(0, 1) == "{")
            {
                resIndex = functionEvalPortionTwo.IndexOf("} ,") + 3;
                returnToken += " MdmSet " +
                            this.SetSplitter(functionEvalPortionTwo.Substring(0, resIndex - 1));
            }
            else
            {
                resIndex = functionEvalPortionTwo.IndexOf(") ,") + 3;
                returnToken += this.FunctionSplitter(functionEvalPortionTwo.Substring(0, resIndex));
            }

            returnToken += " MdmStartOperation " +
                this.OperationSplitter(functionEvalPortionTwo.Substring(resIndex, functionEvalPortionTwo.IndexOf(')', resIndex) - resIndex));

            returnToken += " MdmEndOperation";

            return returnToken;
        }

        private string NamedSetSplitter(string mdx)
        {
            // Name is between the first "SET" and " AS", in any case, with brackets removed; the
            // first "SET" must be the keyword itself.
            int beginIndex = mdx.ToUpper().IndexOf("SET") + 3;
            // endIndex is a length measured from beginIndex to ' AS'. Example: 'SET [Top] AS ' {
            // [Time].[2006] } ' ' gives the name ' Top' and the clause '{ [Time].[2006] }'. The
            // clause is taken between space-quote-space pairs because Normalize spaced the quotes,
            // and the greedy '.*' runs to the last such pair.
            int endIndex = mdx.ToUpper().IndexOf(" AS") - beginIndex;

            //have to use regex conditional as set can be mdx ( not * as !!! )
            Match setClause = new Regex("(?<=\\s'\\s).*(?=\\s'\\s)").Match(mdx);
            string returnToken = " MdmNamedSet MdmNamedSetName " + mdx.Substring(beginIndex, endIndex).Replace("[", "").Replace("]", "") + " ";

            //test for a function
            bool functionFound = false;

            // Function tokens are tried anywhere in the clause in array order, and the first match
            // is used; in 'HEAD ( CROSSJOIN ( ... ) )', CROSSJOIN comes earlier in the table and
            // is the one chosen.
            foreach (Token token in MDXFunctionTokens)
            {
                FunctionToken fToken = (FunctionToken)token;
                Regex evaluator = new Regex(((Token)fToken).TokenExpression);
                Match match = evaluator.Match(setClause.Value.Trim());
                if (match.Value != null && match.Value != "")
                {
                    // The function splitter writes the MdmFunction marker itself.
                    returnToken = returnToken +
                        ((Token)fToken).ProcessToken(setClause.Value.Trim().ToUpper(), match.Value.Trim().ToUpper());

                    functionFound = true;
                    break;
                }
            }

            if (!functionFound)
            {
                // With no function name found, the clause is split as a literal set.
                returnToken = returnToken + " MdmSet " + this.SetSplitter(setClause.Value.Trim());
            }

            return returnToken;
        }

        /// <summary>
        /// The member name and solve order are read from the upper-cased text, so the name comes
        /// out upper-case; the body is read from the text as written. The solve order follows
        /// 'SOLVE_ORDER =' and ends at the last whitespace, so text must follow it. The output is
        /// 'MdmCalculatedMember', the member's markers, the body's function or operation markers,
        /// and 'SolveOrder n', the order parseCalculatedMember reads.
        /// </summary>
        private string CalculatedMemberSplitter(string mdx)
        {
            Match memberClause = new Regex("(?<=[M][E][M][B][E][R]).*(?=[A][S]\\s)").Match(mdx.ToUpper().Trim());

            //Pass -1 because 0 is a valid SolveOrder (we want a gross handler)

            Match solveOrderClause = new Regex("(?<=\\s[S][O][L][V][E][_][O][R][D][E][R]\\s\\=).*(?=\\s)").Match(mdx.ToUpper());
            Match setClause = new Regex("(?<=\\s'\\s).*(?=\\s'\\s)").Match(mdx);

            int solveOrder = -1;

            // -1 remains when there is no SOLVE_ORDER; when one is present but is not a number,
            // TryParse sets 0.
            if (solveOrderClause.Success)
                int.TryParse(solveOrderClause.Value.Trim(), out solveOrder);
            /*since we have the need to evaluate either a set or a function we build the calculated member backwards
                because we need the this calculated member added to the main query before evaluation*/
            string returnToken = " MdmCalculatedMember " + this.MemberSplitter(memberClause.Value.Trim()) + " ";

            bool functionFound = false;

            // Same first-match search over the function table as NamedSetSplitter; a body with no
            // function name is split as arithmetic.
            foreach (Token token in MDXFunctionTokens)
            {
                FunctionToken fToken = (FunctionToken)token;
                Regex evaluator = new Regex(((Token)fToken).TokenExpression);
                Match match = evaluator.Match(setClause.Value.Trim());
                if (match.Value != null && match.Value != "")
                {
                    returnToken = returnToken + ((Token)fToken).ProcessToken(setClause.Value.Trim().ToUpper(), match.Value.Trim().ToUpper()) + " ";

                    functionFound = true;
                    break;
                }
            }

            if (!functionFound)
            {
                returnToken = returnToken + " MdmStartOperation " +
                    this.OperationSplitter(setClause.Value.Trim()) + " MdmEndOperation";
            }

            returnToken = returnToken + " SolveOrder " + solveOrder.ToString() + " ";
            return returnToken;
        }

        /// <summary>
        /// Classifies each token from TokenizeOperation: a bracketed name without spaces is a
        /// member and goes through MemberSplitter, a token containing digits is an
        /// 'OperationNumber', and the rest, such as '*', '&gt;' or OR, is an 'OperationToken'.
        /// Example: '[Measures].[Sales] * 2' gives 'MdmMember ... OperationToken * OperationNumber
        /// 2'.
        /// </summary>
        private string OperationSplitter(string operation)
        {
            string returnToken = "";
            string[] tokenizedOperation = this.TokenizeOperation(operation);

            foreach (string s in tokenizedOperation)
            {
                if (Regex.IsMatch(s, @"\[[^\s]*\b\]"))
                {
                    returnToken += this.MemberSplitter(s);
                }
                else if (Regex.IsMatch(s, @"\b[0-9]+\.?[0-9]*"))
                {
                    returnToken += " OperationNumber " + s;
                }
                else
                {
                    returnToken += " OperationToken " + s;
                }
            }
            return returnToken;
        }

        private string[] TokenizeOperation(string operation)
        {
            List<string> evaluatedOperation = new List<string>();
            //Operations are More OR Less Simple (famous last words!)
            //a series of members, numbers or characters

            //Operation: [Time].[Time]. [2006] * [Measures].[Net Sales] + 200
            //Needs To be: Member ( Members | Net Sales ) Operator( * ) Member ( [Time].[Time]. [2006] ) Number ( 200 ) + OPerator ( + )

            Regex operands = new Regex(@"[Oo][Rr]|[Aa][Nn][Dd]|[\/\*\+\-\(\)\<\>\=]|\[[^\s]*\b\]|\b[0-9]+\.?[0-9]*");
            foreach (Match m in operands.Matches(operation))
            {
                evaluatedOperation.Add(m.Value.Trim());
            }

            return evaluatedOperation.ToArray();
        }
    }
}
