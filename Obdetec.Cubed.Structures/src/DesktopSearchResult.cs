/*
 * Records how one search result is shown: the result's ID and version, a display settings string,
 * and flags for web and Windows support. Each record gets its own random ID, separate from
 * ResultID.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Structures
{
    // a specific result for a search
    [Serializable, DataContract()]
    public class DesktopSearchResult
    {
        private System.Guid _id;
        /// <summary>
        /// Refers to the result being shown, while _id identifies this record itself.
        /// </summary>
        private System.Guid _resultid;
        private double _resultversion;
        /// <summary>
        /// Kept as a single string; this class does not parse it.
        /// </summary>
        private string _displaysettings;
        private bool _supportsweb;
        private bool _supportswindows;

        /// <summary>
        /// Defaults are version 1, empty display settings, web support on and Windows support off;
        /// ResultID stays new Guid() until it is set.
        /// </summary>
        public DesktopSearchResult()
        {
            _id=System.Guid.NewGuid();
            _resultid=new Guid();
            _resultversion = 1;
            _displaysettings=string.Empty;
            _supportsweb = true;
            _supportswindows = false;
        }
        /// <summary>
        /// Stores every argument as given, with no checks; resultversion is a double, so fractional
        /// versions are accepted.
        /// </summary>
        public DesktopSearchResult(Guid resultid, double resultversion, string displaysettings, bool supportsweb, bool supportswindows)
        {
            _id=System.Guid.NewGuid();
            _resultid=resultid;
            _resultversion = resultversion;
            _displaysettings=displaysettings;
            _supportsweb = supportsweb;
            _supportswindows = supportswindows;
        }
        [DataMember()]
        public System.Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember()]
        public System.Guid ResultID
        {
            get { return _resultid; }
            set { _resultid = value; }
        }
        [DataMember()]
        public double ResultVersion
        {
            get { return _resultversion; }
            set { _resultversion = value; }
        }
        [DataMember()]
        public string DisplaySettings
        {
            get { return _displaysettings; }
            set { _displaysettings = value; }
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
