using System;
using System.Collections.Generic;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Engine.Formulas;
using Obdetec.Cubed.Engine.Functions;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Xunit;

namespace Obdetec.Cubed.Engine.Tests
{
    [Collection("Engine")]
    public class FunctionTests
    {
        private readonly Cube cube = new Cube("Functions");
        private readonly DataMatrix data;
        private readonly Measure amount;
        private readonly Member widgets;

        /// <summary>
        /// Amount of Widgets by region: North 10, South 30, East 20 (average 20, largest 30,
        /// smallest 10). Product comes before Region, the order in which cells are keyed.
        /// </summary>
        public FunctionTests()
        {
            Datasource source = cube.AddDataSource("Source", new DatabaseConnector());
            Dimension product = cube.AddDimension("Product", source);
            Dimension region = cube.AddDimension("Region", source);
            foreach (Dimension dimension in new[] { product, region })
            {
                // Scripted functions admit only users named in an enabled role of the dimension.
                Role role = new Role("Readers");
                role.Members.Add("tester");
                dimension.Roles.Add(role);
            }
            amount = cube.AddMeasure("Amount", source, DataTypes.Decimal);
            widgets = product.AddMember("Widgets");
            data = new DataMatrix(cube);
            foreach (var cell in new[] { Tuple.Create("North", 10.0), Tuple.Create("South", 30.0), Tuple.Create("East", 20.0) })
            {
                GenericKeyCollection<Guid, Member> members = new GenericKeyCollection<Guid, Member>();
                members.Add(widgets);
                members.Add(region.AddMember(cell.Item1));
                data.AddNode(members, amount, true, cell.Item2);
            }
        }

        private object Evaluate(string function, string configuration, params string[] parameters)
        {
            FunctionManager manager = new FunctionManager(new Function(function, new Guid(function), EncryptionManager.EncryptString(configuration), 1));
            for (int i = 0; i < parameters.Length; i++)
            {
                CubedFunctionParameter parameter = new CubedFunctionParameter("Parameter " + i, true, typeof(string));
                parameter.SetParameterValue(parameters[i]);
                manager.Calculator.FunctionInstance.Parameters.Add(parameter);
            }
            return manager.Calculator.FunctionInstance.Evaluate(cube, data, new List<Member> { widgets }, amount, "tester");
        }

        [Theory]
        [InlineData("3a4e803e-6b60-4e17-a784-7a9451a9d758", 20)] // Average
        [InlineData("eb4a4ac7-6b2c-42e0-bc6f-2a6ad50b4615", 30)] // Maximum
        [InlineData("13b615d4-d7a8-432e-a6b3-e98b4275225f", 10)] // Minimum
        public void AggregatingFunctionsReadTheNamedMembers(string function, double expected)
        {
            Assert.Equal(expected, (double)Evaluate(function, string.Empty, "Region.North", "Region.South", "Region.East"));
        }

        [Fact]
        public void MaxMembersLimitsTheMembersTaken()
        {
            // Only the first two parameters count: (10 + 30) / 2.
            Assert.Equal(20.0, (double)Evaluate("3a4e803e-6b60-4e17-a784-7a9451a9d758", "2", "Region.North", "Region.South", "Region.East"));
        }

        [Theory]
        [InlineData("c6a8f028-c5d1-4d5a-8381-932c0786a9c2", "_value = Member(\"Region.North\") + Member(\"Region.South\") * 2;", 70)] // C#
        [InlineData("351277ed-aab9-4762-813d-ae30c976e300", "_Value = Member(\"Region.East\") - Member(\"Region.North\")", 10)] // VB.NET
        public void ScriptedFunctionsCompileWithMemberValues(string function, string source, double expected)
        {
            Assert.Equal(expected, Evaluate(function, source));
        }

        [Fact]
        public void ADisabledRoleAdmitsNoOneAndADimensionWithoutRolesAdmitsEveryone()
        {
            Dimension product = cube.Dimensions[widgets.Dimension];
            product.Roles[0].Enabled = false;
            Assert.Throws<AddInSecurityException>(() => Evaluate("eb4a4ac7-6b2c-42e0-bc6f-2a6ad50b4615", string.Empty, "Region.North", "Region.South")); // Maximum

            product.Roles.Clear();
            Assert.Equal(70.0, Evaluate("c6a8f028-c5d1-4d5a-8381-932c0786a9c2", "_value = Member(\"Region.North\") + Member(\"Region.South\") * 2;")); // C#
        }

        [Fact]
        public void ScriptedFunctionsReturnTheCompilerErrors()
        {
            List<string> errors = Assert.IsType<List<string>>(Evaluate("c6a8f028-c5d1-4d5a-8381-932c0786a9c2", "_value = undefined;"));
            Assert.Contains(errors, e => e.Contains("undefined"));

            // A reference to no dimension of the cube is left to the compiler.
            Assert.NotEmpty(Assert.IsType<List<string>>(Evaluate("c6a8f028-c5d1-4d5a-8381-932c0786a9c2", "_value = Member(\"Nowhere.North\");")));
        }

        [Fact]
        public void FormulasCalculateMembersFromTheirNeighbours()
        {
            Dimension month = cube.AddDimension("Month", cube.Datasources[0]);
            Member quarter = month.AddMember("Q1");
            Member january = month.AddMember("Jan", quarter);
            Member february = month.AddMember("Feb", quarter);
            month.AddMember("Mar", quarter);
            Dictionary<string, double> values = new Dictionary<string, double> { { "Jan", 2 }, { "Feb", 3 }, { "Mar", 5 } };

            Assert.Equal(253, Formula("_Value = PreviousMember() * 100 + NextMember() * 10 + Member()").CalculateMember(cube, february, values));
            Assert.Equal(7, Formula("_Value = Children() - Member(\"Feb\")").CalculateMember(cube, quarter, values));
        }

        [Fact]
        public void FormulasCalculateMeasuresFromOtherMeasures()
        {
            Dictionary<string, double> values = new Dictionary<string, double> { { "Price", 4 }, { "Units", 3 }, { "Amount", 1 } };

            Assert.Equal(13, Formula("_Value = Measure(\"Price\") * Measure(\"Units\") + Measure()").CalculateMeasure(cube, amount, values));
        }

        private static FormulaManager Formula(string source)
        {
            // The VB.NET formula evaluator.
            return new FormulaManager(new FormulaEvaluator(new Guid("a676ea46-692e-4892-acf1-ae2acc812e07"), EncryptionManager.EncryptString(source), 1));
        }
    }
}
