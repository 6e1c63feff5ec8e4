using System.Collections.Generic;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Builds a tuple from members and ranges. Each is kept in a private list and copied to the
    /// base Members or Ranges array after every addition. Dimensionality counts distinct member
    /// dimensions: it goes up only when the added member's dimension differs from every earlier
    /// member's. For example, adding members in Time, Product, then Time again moves it by 1, 1 and
    /// 0. Ranges never change Dimensionality.
    /// </summary>
    public class MDMTupleHelper :MDMTuple
    {
        #region "Set1Helpers"
        List<MDMMember> members = new List<MDMMember>();

        List<MDMRange> ranges = new List<MDMRange>();

        public MDMMemberHelper addMember(string memberdimension, int memberdepth, string membername)
        {
            MDMMemberHelper member = new MDMMemberHelper();
            member.MemberDimension = memberdimension;
            member.MemberDepth = memberdepth;
            member.MemberName = membername;
            // memberFound stays true only when no earlier member shares this dimension. The string
            // comparison is ordinal and case-sensitive.
            bool memberFound = true;
            if (members.Count > 0)
            {
                foreach (MDMMemberHelper m in members)
                {
                    if (m.MemberDimension == memberdimension)
                    {
                        memberFound = false;
                    }
                }
            }
            if (memberFound)
            {
                // Increments whatever value Dimensionality held before, so the count starts from
                // the base class's initial value.
                Dimensionality += 1;
            }
            // A member is appended even when its dimension repeats. Only the count is held back.
            members.Add(member);
            Members = members.ToArray();
            return member;
        }


        /// <summary>
        /// Same distinct-dimension check as the other overload, using the passed member's
        /// MemberDimension.
        /// </summary>
        public MDMMemberHelper addMember(MDMMemberHelper member)
        {
            bool memberFound = true;
            if (members.Count > 0)
            {
                foreach (MDMMemberHelper m in members)
                {
                    if (m.MemberDimension == member.MemberDimension)
                    {
                        memberFound = false;
                    }
                }
            }
            if (memberFound)
            {
                Dimensionality += 1;
            }
            members.Add(member);
            Members = members.ToArray();
            return member;
        }
        public MDMMemberHelper getMember(int indexer)
        {
            return (MDMMemberHelper)members[indexer];
        }

        /// <summary>
        /// Returns an empty range. The caller sets its start and end members afterwards through
        /// MDMRangeHelper.
        /// </summary>
        public MDMRangeHelper addRange()
        {
            MDMRangeHelper range = new MDMRangeHelper();
            ranges.Add(range);
            Ranges = ranges.ToArray();
            return range;
        }

        public MDMRangeHelper getRange(int indexer)
        {
            return (MDMRangeHelper)ranges[indexer];
        }
        #endregion
    }
}
