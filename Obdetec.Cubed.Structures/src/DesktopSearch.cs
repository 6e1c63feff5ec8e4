/*
 * Holds the definition of one desktop search: its keywords, keyword index entries, result viewers
 * keyed by Guid, a default result, search identity and version, free-text details, and whether it
 * supports web and Windows. It only stores values. Both constructors give it a fresh ID and an
 * empty index list. The collections are handed out by reference, so callers edit them in place.
 */
namespace Obdetec.Cubed.Structures
{
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [Serializable]
    [DataContract]
    public class DesktopSearch
    {
        private Guid _id;
        private string _name;
        private string _description;
        private List<string> _keywords;
        /// <summary>
        /// Viewers are keyed by Guid; DefaultResult and SearchID are also Guids, but nothing here
        /// checks them against these keys.
        /// </summary>
        private GenericKeyCollection<Guid,DesktopSearchResult> _availableviewers;
        private Guid _defaultresult;
        private Guid _searchid;
        private double _searchversion;
        private string _searchdetails;
        private List<DesktopSearchIndex> _index;
        private bool _supportsweb;
        private bool _supportswindows;

        public DesktopSearch()
        {
            _id = Guid.NewGuid();
            _name = "New Search";
            _description = string.Empty;
            _keywords = new List<string>();
            _availableviewers = new GenericKeyCollection<Guid,DesktopSearchResult>();
            // new Guid() gives the empty GUID, not a fresh value as Guid.NewGuid() does for _id.
            _defaultresult = new Guid();
            _searchid = new Guid();
            // A new search starts at version 1.0.
            _searchversion = 1.0;
            _searchdetails = string.Empty;
            _index = new List<DesktopSearchIndex>();
            // A new search defaults to web support only.
            _supportsweb = true;
            _supportswindows = false;
        }

        /// <summary>
        /// The keyword list and viewer collection are stored as given, not copied, so later changes
        /// by the caller appear here; the index always starts empty because none is passed in.
        /// </summary>
        public DesktopSearch(string name, List<string> keywords, GenericKeyCollection<Guid,DesktopSearchResult> availableviewers, Guid defaultresult, Guid searchid, double searchversion, string searchdetails, bool supportsweb, bool supportswindows)
        {
            _id = Guid.NewGuid();
            _name = name;
            _keywords = keywords;
            _availableviewers = availableviewers;
            _defaultresult = defaultresult;
            _searchid = searchid;
            _searchversion = searchversion;
            _searchdetails = searchdetails;
            _index = new List<DesktopSearchIndex>();
            _supportsweb = supportsweb;
            _supportswindows = supportswindows;
        }

        [DataMember()]
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember()]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember()]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember()]
        public List<string> Keywords
        {
            get { return _keywords; }
            set { _keywords = value; }
        }

        [DataMember()]
        public GenericKeyCollection<Guid,DesktopSearchResult> AvailableViewers
        {
            get { return _availableviewers; }
            set { _availableviewers = value; }
        }

        [DataMember()]
        public Guid DefaultResult
        {
            get { return _defaultresult; }
            set { _defaultresult = value; }
        }

        [DataMember()]
        public Guid SearchID
        {
            get { return _searchid; }
            set { _searchid = value; }
        }

        [DataMember()]
        public double SearchVersion
        {
            get { return _searchversion; }
            set { _searchversion = value; }
        }

        [DataMember()]
        public string SearchDetails
        {
            get { return _searchdetails; }
            set { _searchdetails = value; }
        }

        [DataMember()]
        public List<DesktopSearchIndex> Index
        {
            get { return _index; }
            set { _index = value; }
        }

        [DataMember()]
        public bool SupportsWeb
        {
            get { return _supportsweb; }
            set { _supportsweb = value; }
        }

        [DataMember()]
        public bool SupportsWindows
        {
            get { return _supportswindows; }
            set { _supportswindows = value; }
        }
    }
}
