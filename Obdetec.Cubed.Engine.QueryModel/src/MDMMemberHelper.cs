/*
 * A member that can build its ancestor as another MDMMemberHelper. Its text form is its
 * MemberName, which calculated members store in Operations.
 */
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    public class MDMMemberHelper : MDMMember
    {
        MDMMemberHelper ancestor;
        #region "AncestorHelper"
        
        /// <summary>
        /// Each call makes a new ancestor and replaces the previous one on both the field and
        /// Ancestor.
        /// </summary>
        public MDMMemberHelper addAncestor(string memberdimension, int memberdepth, string membername)
        {
            ancestor = new MDMMemberHelper();
            ancestor.MemberDimension = memberdimension;
            ancestor.MemberDepth = memberdepth;
            ancestor.MemberName = membername;
            Ancestor = ancestor;
            return ancestor;
        }

        #endregion

        /// <summary>
        /// The member name, as stored in a calculated member's Operations.
        /// </summary>
        public override string ToString()
        {
            return MemberName;
        }
    }
}
