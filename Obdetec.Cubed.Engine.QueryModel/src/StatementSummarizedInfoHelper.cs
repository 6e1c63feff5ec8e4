using System;
using System.Collections.Generic;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Collects what a parsed statement refers to, so it can be checked against the cube. Every
    /// array starts empty, not null, and is rebuilt from its list after each add.
    /// </summary>
    public class StatementSummarizedInfoHelper : StatementSummarizedInfo
    {
        List<MDMMember> members = new List<MDMMember>();
        List<string> measures = new List<string>();
        List<string> dimensions = new List<string>();
        List<MDMFunction> functions = new List<MDMFunction>();
        List<string> axis = new List<string>();
        List<MDMCalculatedMember> calculatedmembers = new List<MDMCalculatedMember>();
        List<MDMNamedSet> namedsets = new List<MDMNamedSet>();

        public StatementSummarizedInfoHelper()
        {
            QueryMembers = members.ToArray();
            QueryMeasures = measures.ToArray();
            QueryLevels = new MDMLevel[0];
            QueryFunctions = functions.ToArray();
            QueryDimensions = dimensions.ToArray();
            QueryAxis = axis.ToArray();
            QueryCalculatedMembers = calculatedmembers.ToArray();
            QueryNamedSets = namedsets.ToArray();
        }

        /// <summary>
        /// A member of the MEASURES (or MEASURE) dimension lists its name as a measure, any other
        /// its dimension; each name once, ignoring case. Calculated members are not in the cube,
        /// so they list neither.
        /// </summary>
        public void addMember(MDMMember member)
        {
            members.Add(member);
            QueryMembers = members.ToArray();
            if (IsCalculatedMember(member))
            {
                return;
            }
            if (IsMeasure(member))
            {
                AddName(measures, member.MemberName);
                QueryMeasures = measures.ToArray();
            }
            else
            {
                AddName(dimensions, member.MemberDimension);
                QueryDimensions = dimensions.ToArray();
            }
        }

        /// <summary>
        /// The parser adds the member before the calculated member itself, so a calculated
        /// measure's name is taken back out of the measures.
        /// </summary>
        public void addCalculatedMember(MDMCalculatedMember calculatedmember)
        {
            calculatedmembers.Add(calculatedmember);
            QueryCalculatedMembers = calculatedmembers.ToArray();
            if (calculatedmember.Member != null && IsMeasure(calculatedmember.Member))
            {
                measures.RemoveAll(delegate(string measure)
                { return measure.Equals(calculatedmember.Member.MemberName, StringComparison.OrdinalIgnoreCase); });
                QueryMeasures = measures.ToArray();
            }
        }

        public void addNamedSet(MDMNamedSet namedset)
        {
            namedsets.Add(namedset);
            QueryNamedSets = namedsets.ToArray();
        }

        public void addFunction(MDMFunction function)
        {
            functions.Add(function);
            QueryFunctions = functions.ToArray();
        }

        public void addAxis(string axisname)
        {
            axis.Add(axisname);
            QueryAxis = axis.ToArray();
        }

        public void addCube(string cube)
        {
            QueryCube = cube;
        }

        private static bool IsMeasure(MDMMember member)
        {
            return member.MemberDimension.ToUpper() == "MEASURES" || member.MemberDimension.ToUpper() == "MEASURE";
        }

        private static void AddName(List<string> names, string name)
        {
            if (!names.Exists(delegate(string testname) { return testname.Equals(name, StringComparison.OrdinalIgnoreCase); }))
            {
                names.Add(name);
            }
        }

        // Same match as the axis creator uses: name and dimension, ignoring case.
        private bool IsCalculatedMember(MDMMember member)
        {
            return calculatedmembers.Exists(delegate(MDMCalculatedMember calculatedmember)
            {
                return calculatedmember.Member != null
                    && calculatedmember.Member.MemberName.Equals(member.MemberName, StringComparison.OrdinalIgnoreCase)
                    && calculatedmember.Member.MemberDimension.Equals(member.MemberDimension, StringComparison.OrdinalIgnoreCase);
            });
        }
    }
}
