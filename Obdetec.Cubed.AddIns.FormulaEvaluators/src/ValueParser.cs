/*
 * Turns formula tokens into numeric literals before the source is compiled, by plain text
 * replacement against a dictionary of values keyed by member or measure name. ParseMemberValues
 * rewrites PreviousMember(), NextMember(), Children(), Member("name") and Member() in that order,
 * and ParseMeasureValues rewrites Measure("name") and Measure(). The private helpers find the
 * first quoted name still in the text, so each loop removes one name per pass. A name missing from
 * the dictionary becomes 0, and each number is written with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.Utilities.Logging;
using Obdetec.Cubed.Engine.Persistence;

namespace Obdetec.Cubed.AddIns.FormulaEvaluators
{
    public static class ValueParser
    {
        /// <summary>
        /// PreviousMember() and NextMember() are replaced before Member() because both contain the
        /// text Member(); done the other way round, PreviousMember() would become Previous0. The
        /// rewritten text is returned, and the cube, member and dictionary are only read.
        /// </summary>
        public static string ParseMemberValues(Cube cube, Member member, Dictionary<string, double> valuescollection, string source) 
        {
            #region PreviousMember
            if (source.Contains("PreviousMember()"))
            {
                double _previousvalue = 0;
                // IndexOf returns -1 when the member is not in its dimension's list, which fails
                // the index check below and leaves the value at 0.
                int _currentindex = cube.Dimensions[member.Dimension].Members.IndexOf(member);
                // The neighbour counts only if it sits directly before this member, has the same
                // Level and has a dictionary entry; with values {A: 4} and A just before B at the
                // same level, B's PreviousMember() becomes 4, but it becomes 0 if A is at another
                // level.
                if (_currentindex > 0 && _currentindex < cube.Dimensions[member.Dimension].Members.Count && cube.Dimensions[member.Dimension].Members[_currentindex - 1].Level == member.Level && valuescollection.ContainsKey(cube.Dimensions[member.Dimension].Members[_currentindex - 1].Name))
                {
                    _previousvalue = valuescollection[cube.Dimensions[member.Dimension].Members[_currentindex - 1].Name];
                }
                // The invariant culture keeps a period as the decimal separator in the literal
                // handed to the compiler.
                source = source.Replace("PreviousMember()", _previousvalue.ToString(CultureInfo.InvariantCulture));
            }
            #endregion
            #region NextMember
            if (source.Contains("NextMember()"))
            {
                double _nextvalue = 0;
                int _currentindex = cube.Dimensions[member.Dimension].Members.IndexOf(member);
                // The upper bound is Count - 1 so that the index + 1 lookup stays inside the list;
                // the same Level and dictionary checks apply.
                if (_currentindex > 0 && _currentindex < cube.Dimensions[member.Dimension].Members.Count - 1 && cube.Dimensions[member.Dimension].Members[_currentindex + 1].Level == member.Level && valuescollection.ContainsKey(cube.Dimensions[member.Dimension].Members[_currentindex + 1].Name))
                {
                    _nextvalue = valuescollection[cube.Dimensions[member.Dimension].Members[_currentindex + 1].Name];
                }
                source = source.Replace("NextMember()", _nextvalue.ToString(CultureInfo.InvariantCulture));
            }
            #endregion
            #region Children
            if (source.Contains("Children()"))
            {
                double _childrenvalue = 0;
                // Children are members of the same dimension whose Parent equals this member's ID,
                // and their values are summed: children {X: 2, Y: 3} give 5, a child missing from
                // the dictionary adds nothing, and no children gives 0.
                foreach (Member membertest in from membertest
                                              in cube.Dimensions[member.Dimension].Members
                                              where membertest.Parent == member.ID
                                              select membertest)
                {
                    if (valuescollection.ContainsKey(membertest.Name))
                    {
                        _childrenvalue += valuescollection[membertest.Name];
                    }
                }
                source = source.Replace("Children()", _childrenvalue.ToString(CultureInfo.InvariantCulture));
            }
            #endregion
            #region Member("name")
            if (source.Contains("Member(\""))
            {
                string _membername = string.Empty;
                // Each loop pass removes one Member("...") name, so the loop ends when none is
                // left or a found name cannot be replaced; a name missing its closing quote makes
                // GetNextMemberName return false and leaves the text as is.
                while (GetNextMemberName(source, out _membername))
                {
                    double _value = 0;
                    if (valuescollection.ContainsKey(_membername))
                    {
                        _value = valuescollection[_membername];
                    }
                    // Replace swaps every occurrence of the same quoted name at once; for
                    // Member("Sales") with Sales at 12.5, each such reference becomes 12.5.
                    string _replaced = source.Replace("Member(\"" + _membername + "\")", _value.ToString(CultureInfo.InvariantCulture));
                    // The break ends the loop when a name is found but its text is not exactly
                    // Member("name"), for example Member("A" ) with a space before the bracket,
                    // because Replace then changes nothing.
                    if (_replaced == source) { break; }
                    source = _replaced;
                }
            }
            #endregion
            #region Member()
            if (source.Contains("Member()"))
            {
                double _value = 0;
                if (valuescollection.ContainsKey(member.Name))
                {
                    _value = valuescollection[member.Name];
                }
                source = source.Replace("Member()", _value.ToString(CultureInfo.InvariantCulture));
            }
            #endregion
            return source;
        }
        private static bool GetNextMemberName(string source, out string membername) 
        {
            membername = string.Empty;
            // The search always starts at position 0, so it returns the first Member(" left in the
            // text; the caller's replacement of that name lets the next pass see a different one.
            int _nameindexstart = source.IndexOf("Member(\"", 0);
            if (_nameindexstart < 0 || _nameindexstart > source.Length) { return false; }
            // 8 is the length of Member(" so the name starts just after the opening quote and runs
            // to the next quote; Member("Q1") yields Q1.
            _nameindexstart += 8;
            int _nameindexend = source.IndexOf("\"", _nameindexstart);
            if (_nameindexend < 0 || _nameindexend > source.Length) { return false; }
            membername = source.Substring(_nameindexstart, _nameindexend - _nameindexstart);
            return true;
        }
        public static string ParseMeasureValues(Cube cube, Measure measure, Dictionary<string, double> valuescollection, string source)
        {
            #region Measure("name")
            if (source.Contains("Measure(\""))
            {
                string _membername = string.Empty;
                while (GetNextMeasureName(source, out _membername))
                {
                    double _value = 0;
                    if (valuescollection.ContainsKey(_membername))
                    {
                        _value = valuescollection[_membername];
                    }
                    // As in the member loop, every occurrence of one name goes in a single pass, a
                    // missing name becomes 0, and the break stops the loop when nothing changes.
                    string _replaced = source.Replace("Measure(\"" + _membername + "\")", _value.ToString(CultureInfo.InvariantCulture));
                    if (_replaced == source) { break; }
                    source = _replaced;
                }
            }
            #endregion
            #region Measure()
            // Measure() is the current measure's own value, looked up by the measure's name;
            // Member tokens are not touched by this method.
            if (source.Contains("Measure()"))
            {
                double _value = 0;
                if (valuescollection.ContainsKey(measure.Name))
                {
                    _value = valuescollection[measure.Name];
                }
                source = source.Replace("Measure()", _value.ToString(CultureInfo.InvariantCulture));
            }
            #endregion
            return source;
        }
        private static bool GetNextMeasureName(string source, out string measurename)
        {
            measurename = string.Empty;
            int _nameindexstart = source.IndexOf("Measure(\"", 0);
            if (_nameindexstart < 0 || _nameindexstart > source.Length) { return false; }
            // 9 is the length of Measure(" so Measure("Cost") yields Cost.
            _nameindexstart += 9;
            int _nameindexend = source.IndexOf("\"", _nameindexstart);
            if (_nameindexend < 0 || _nameindexend > source.Length) { return false; }
            measurename = source.Substring(_nameindexstart, _nameindexend - _nameindexstart);
            return true;
        }
    }
}
