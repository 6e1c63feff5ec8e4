using System;
using System.Collections.Generic;
using System.Linq;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Engine.QueryModel;
using Obdetec.Cubed.Structures.Query;
using Xunit;

namespace Obdetec.Cubed.Query.Tests
{
    /// <summary>
    /// The MDX parser as the server finds it among the add-ins.
    /// </summary>
    public class ParserTests
    {
        private readonly CubedQueryParser _parser;

        public ParserTests()
        {
            QueryFixture.UseAddIns();
            _parser = AddInManager.Parsers[new Guid("9da6e135-6e30-4ef0-8ae8-cba0c20fa672")].ParserInstance;
        }

        private MDMQuery Query(string mdx)
        {
            return Assert.IsType<MDMQuery>(_parser.Parse(mdx));
        }

        private static IEnumerable<string> Names(MDMSet set)
        {
            return set.Tuples.Select(tuple => tuple.Members[0].MemberName);
        }

        [Fact]
        public void SelectPutsTheSetsOnTheirAxesAndTheWhereClauseOnTheSlicer()
        {
            MDMQuery query = Query("SELECT {[Measures].[Amount]} ON COLUMNS, {[Region].[North], [Region].[South]} ON ROWS FROM [Shop] WHERE ([Product].[Widgets])");

            Assert.Equal("Shop", query.Cube);
            Assert.Equal(new[] { MDMQueryAxisType.Columns, MDMQueryAxisType.Rows }, query.Axes.Select(axis => axis.AxisType).ToArray());
            Assert.Equal(new[] { "North", "South" }, Names(query.Axes[1].Set));
            Assert.Equal(MDMQueryAxisType.None, query.SlicerAxis.AxisType);
            Assert.Equal(new[] { "Widgets" }, Names(query.SlicerAxis.Set));
            Assert.Equal(new[] { "Amount" }, query.StatementInfo.QueryMeasures);
            Assert.Equal(new[] { "Region", "Product" }, query.StatementInfo.QueryDimensions);

            // Each block comment is taken out alone, with no text between two of them.
            query = Query("SELECT /* measures */ {[Measures].[Amount]} ON COLUMNS /* regions */ FROM [Shop]");
            Assert.Equal("Shop", query.Cube);
            Assert.Equal(new[] { "Amount" }, Names(Assert.Single(query.Axes).Set));
        }

        [Fact]
        public void KeywordsAreReadInLowerCase()
        {
            MDMQuery query = Query("select {[Measures].[Amount]} on columns from [Shop] where ([Product].[Widgets])");

            Assert.Equal("Shop", query.Cube);
            Assert.Equal(new[] { "Widgets" }, Names(query.SlicerAxis.Set));

            query = Query("with set [Pair] as '{[Product].[Widgets], [Product].[Gadgets]}' select {[Measures].[Amount]} on columns from [Shop]");
            Assert.Equal("PAIR", Assert.Single(query.NamedSets).Name);
            Assert.Equal(new[] { "Widgets", "Gadgets" }, Names(query.NamedSets[0].Set));
        }

        [Fact]
        public void EachTupleOfASetKeepsItsOwnMembers()
        {
            MDMQuery query = Query("SELECT {([Region].[North], [Product].[Widgets]), ([Region].[South], [Product].[Gadgets])} ON ROWS FROM [Shop]");

            Assert.Equal(new[] { "North", "Widgets" }, query.Axes[0].Set.Tuples[0].Members.Select(member => member.MemberName));
            Assert.Equal(new[] { "South", "Gadgets" }, query.Axes[0].Set.Tuples[1].Members.Select(member => member.MemberName));

            query = Query("WITH SET [Pair] AS '{([Region].[North], [Product].[Widgets]), ([Region].[South], [Product].[Gadgets])}' SELECT {[Measures].[Amount]} ON COLUMNS FROM [Shop]");
            MDMSet pair = Assert.Single(query.NamedSets).Set;
            Assert.Equal(new[] { "Region", "Product", "Region", "Product" }, pair.Tuples.SelectMany(tuple => tuple.Members).Select(member => member.MemberDimension));
            Assert.Equal(new[] { "North", "Widgets", "South", "Gadgets" }, pair.Tuples.SelectMany(tuple => tuple.Members).Select(member => member.MemberName));
        }

        [Fact]
        public void WithDefinesNamedSetsAndCalculatedMembersAheadOfTheAxes()
        {
            MDMQuery query = Query("WITH SET [Pair] AS '{[Product].[Widgets], [Product].[Gadgets]}' MEMBER [Region].[Both] AS '[Region].[North] + [Region].[South]', SOLVE_ORDER = 2 SELECT {[Region].[Both]} ON COLUMNS FROM [Shop]");

            MDMNamedSet pair = Assert.Single(query.NamedSets);
            Assert.Equal("PAIR", pair.Name);
            Assert.Equal(new[] { "Widgets", "Gadgets" }, Names(pair.Set));
            MDMCalculatedMember both = Assert.Single(query.CalculatedMembers);
            Assert.Equal("BOTH", both.Member.MemberName);
            Assert.Equal(new[] { "North", "+", "South" }, both.Operations);
            Assert.Equal(2, both.SolveOrder);
            Assert.Equal(MDMQueryAxisType.Columns, Assert.Single(query.Axes).AxisType);
            Assert.Empty(query.StatementInfo.QueryMeasures);

            // Each of three definitions holds only its own members.
            query = Query("WITH SET [North] AS '{[Region].[North]}' SET [Pair] AS '{[Product].[Widgets], [Product].[Gadgets]}' MEMBER [Region].[Both] AS '[Region].[North] + [Region].[South]' SELECT {[Region].[Both]} ON COLUMNS FROM [Shop]");
            Assert.Equal(new[] { "NORTH", "PAIR" }, query.NamedSets.Select(set => set.Name));
            Assert.Equal(new[] { "Widgets", "Gadgets" }, Names(query.NamedSets[1].Set));
            Assert.Equal(new[] { "North", "+", "South" }, Assert.Single(query.CalculatedMembers).Operations);

            // A minus right beside its members is an operator, and a hyphen inside a name stays.
            query = Query("WITH MEMBER [Region].[Rest] AS '[Region].[North]-[Region].[South]' SELECT {[Region].[North-East]} ON COLUMNS FROM [Shop]");
            Assert.Equal(new[] { "North", "-", "South" }, Assert.Single(query.CalculatedMembers).Operations);
            Assert.Equal(new[] { "North-East" }, Names(query.Axes[0].Set));
        }

        [Fact]
        public void SetFunctionsKeepTheirSets()
        {
            MDMQuery query = Query("SELECT CROSSJOIN({[Region].[North], [Region].[South]}, {[Product].[Widgets]}) ON ROWS FROM [Shop]");

            MDMFunction crossjoin = query.Axes[0].SetFunction;
            Assert.Equal("CROSSJOIN", crossjoin.Name);
            Assert.Equal(new[] { "North", "South" }, Names((MDMSet)crossjoin.Parameters[0].Param));
            Assert.Equal(new[] { "Widgets" }, Names((MDMSet)crossjoin.Parameters[1].Param));
            Assert.Contains("Name=\"Widgets\"", new StatementBuilder().SerializeStatement(query));

            MDMFunction named = Query("WITH SET [Pair] AS 'CROSSJOIN({[Region].[North]}, {[Product].[Widgets]})' SELECT {[Measures].[Amount]} ON COLUMNS FROM [Shop]").NamedSets[0].Function;
            Assert.Equal("CROSSJOIN", named.Name);
            Assert.Equal(new[] { "WIDGETS" }, Names((MDMSet)named.Parameters[1].Param));

            // A function as the first set is read with its own set.
            MDMFunction nested = Query("SELECT CROSSJOIN(DISTINCT({[Region].[North]}), {[Product].[Widgets]}) ON ROWS FROM [Shop]").Axes[0].SetFunction;
            MDMFunction distinct = Assert.IsAssignableFrom<MDMFunction>(nested.Parameters[0].Param);
            Assert.Equal(new[] { "North" }, Names((MDMSet)distinct.Parameters[0].Param));
        }

        [Fact]
        public void RelationshipWordsFollowTheMember()
        {
            MDMQuery query = Query("SELECT {[Region].[Total Region].CHILDREN, [Region].[North].PARENT, [Region].[South].Parents} ON ROWS FROM [Shop]");

            Assert.Equal(new[] { "Total Region", "North", "South" }, Names(query.Axes[0].Set));
            Assert.Equal(new[] { MemberRelationship.Children, MemberRelationship.Parent, MemberRelationship.Parent },
                query.Axes[0].Set.Tuples.Select(tuple => tuple.Members[0].Relationship).ToArray());
        }

        [Fact]
        public void UpdateSetsOneTupleToTheNewValue()
        {
            MDMUpdate update = Assert.IsType<MDMUpdate>(_parser.Parse("UPDATE CUBE [Shop] SET ([Region].[North], [Product].[Widgets], [Measures].[Amount]) = 12.5"));

            Assert.Equal("Shop", update.Cube);
            Assert.Equal("12.5", update.NewValue);
            Assert.Equal(new[] { "North", "Widgets", "Amount" }, update.Tuple.Members.Select(member => member.MemberName));
            Assert.Equal(new[] { "Amount" }, update.StatementInfo.QueryMeasures);
            Assert.NotEmpty(update.StatementInfo.QueryAxis);
        }

        [Fact]
        public void UnparsedTextParsesBackToTheSameStatement()
        {
            MDMQuery query = Query("WITH MEMBER [Region].[Both] AS '[Region].[North] + [Region].[South]', SOLVE_ORDER = 2 SELECT {[Region].[North].PARENT} ON COLUMNS FROM [Shop]");

            MDMQuery again = Query(_parser.Unparse(query));

            MDMCalculatedMember both = Assert.Single(again.CalculatedMembers);
            Assert.Equal(new[] { "North", "+", "South" }, both.Operations);
            Assert.Equal(2, both.SolveOrder);
            Assert.Equal(MemberRelationship.Parent, again.Axes[0].Set.Tuples[0].Members[0].Relationship);
        }

        [Fact]
        public void TextTheSplittersCannotFollowIsAParsingError()
        {
            var error = Assert.Throws<CubedQueryParser.QueryParsingException>(() => _parser.Parse("SELECT {[Measures].[Amount]} FROM [Shop]"));

            Assert.Contains(_parser.ErrorCollection, message => error.Message.EndsWith(message));
        }

        [Fact]
        public void TokensKeepTheirKindAndPositionAndHandTheirTextOn()
        {
            Assert.Equal(new[] { TokenTypes.STATEMENT, TokenTypes.OPERATOR, TokenTypes.UNARYOPERATOR, TokenTypes.ENCLOSINGSTART, TokenTypes.ENCLOSINGEND },
                new Token[] { new StatementToken("a", null), new OperatorToken("a", null), new UnaryOperatorToken("a", null), new EnclosingStartToken("a", null), new EnclosingEndToken("a", null) }.Select(token => token.TokenExpressionType).ToArray());
            Assert.Equal(new[] { PrecedenceTypes.PREFIX, PrecedenceTypes.INFIX, PrecedenceTypes.PREFIX, PrecedenceTypes.PREFIX, PrecedenceTypes.POSTFIX },
                new Token[] { new StatementToken("a", null), new OperatorToken("a", null), new UnaryOperatorToken("a", null), new EnclosingStartToken("a", null), new EnclosingEndToken("a", null) }.Select(token => token.Precedence).ToArray());

            FunctionToken function = new FunctionToken("SUM", (text, name) => name + ":" + text, TokenTypes.MDXSet,
                delegate (ref List<string> expressions, ref int index, string name, ref StatementSummarizedInfoHelper info) { index++; return new MDMFunctionHelper { Name = name }; },
                new[] { "MdmSet" }, "MdmSet");
            List<string> words = new List<string> { "MdmFunction", "SUM" };
            int at = 0;
            StatementSummarizedInfoHelper summary = new StatementSummarizedInfoHelper();
            Assert.Equal("SUM:x", function.ProcessToken("x", "SUM"));
            Assert.Equal("SUM", function.ParseToken(ref words, ref at, "SUM", ref summary).Name);
            Assert.Equal(1, at);
            Assert.Equal(string.Empty, new StatementToken("a", null).ProcessToken("x", "a"));
        }
    }
}
