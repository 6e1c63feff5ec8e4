/*
 * Builds a range from a start member and an end member. Each end is held in a private field and
 * mirrored onto the base StartMember or EndMember. Each end can be built from dimension, depth and
 * name, which creates a new MDMMemberHelper, or set to an existing helper. Neither method reads or
 * changes the other end.
 */
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    public class MDMRangeHelper : MDMRange
    {
        MDMMemberHelper startMember;
       
        #region "Ranges"
        

        MDMMemberHelper endmember;
  

        /// <summary>
        /// Each call creates a new member, so a start member returned by an earlier call is
        /// detached from the range, not modified.
        /// </summary>
        public MDMMemberHelper addStartMember(string memberdimension, int memberdepth, string membername)
        {
            startMember = new MDMMemberHelper();
            startMember.MemberDimension = memberdimension;
            startMember.MemberDepth = memberdepth;
            startMember.MemberName = membername;
            StartMember = startMember;
            return startMember;
        }


        public MDMMemberHelper addStartMember(MDMMemberHelper member)
        {
            startMember = member;
            StartMember = startMember;
            return startMember;
        }

        /// <summary>
        /// Same steps as addStartMember, applied to the end of the range.
        /// </summary>
        public MDMMemberHelper addEndMember(string memberdimension, int memberdepth, string membername)
        {
            endmember = new MDMMemberHelper();
            endmember.MemberDimension = memberdimension;
            endmember.MemberDepth = memberdepth;
            endmember.MemberName = membername;
            EndMember = endmember;
            return endmember;
        }

        public MDMMemberHelper addEndMember(MDMMemberHelper member)
        {
            endmember = member;
            EndMember = endmember;
            return endmember;
        }
        #endregion
    }
}
