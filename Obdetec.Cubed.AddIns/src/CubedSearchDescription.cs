using System;

namespace Obdetec.Cubed.AddIns {
    ///<summary>Describes a search addin and contains which control is needed for the search's configuration</summary>
    [Serializable]
    public class CubedSearchDescription : AddInDescription {

        /// <summary>
        /// This is typed as the interface rather than a concrete control. Both references start
        /// null until they are assigned.
        /// </summary>
        private IAddInConfiguration configurationinstance;
        private CubedSearch searchinstance;

        ///<summary>base constructor</summary>
        public CubedSearchDescription() {
            configurationinstance = null;
            searchinstance = null;
        }

        /// <summary>
        /// type of the Cubed addin
        /// </summary>
        public override AddInType Type {
            // The same value CubedSearch.Type reports, so a description and its search agree.
            get { return AddInType.DesktopSearch; }
        }

        ///<summary>configuration control instance for this addin</summary>
        public IAddInConfiguration ConfigurationInstance {
            get { return configurationinstance; }
            set { configurationinstance = value; }
        }

        ///<summary>search instance for this addin</summary>
        public CubedSearch SearchInstance {
            get { return searchinstance; }
            set { searchinstance = value; }
        }

    }
}
