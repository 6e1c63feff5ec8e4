using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>DimensionInfo</summary>
    /// <remarks>Describe una dimensión de un eje en AxisInfo.</remarks>
    [DataContract()]
    [Serializable()]
    public class DimensionInfo
    {
        private string _name;
        private Guid _uname;
        private string _lname;
        private string _caption;
        private bool _displayinfo;

        /// <remarks/>
        [DataMember()]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <remarks/>
        [DataMember()]
        public Guid UName
        {
            get { return _uname; }
            set { _uname = value; }
        }

        /// <remarks/>
        [DataMember()]
        public string LName
        {
            get { return _lname; }
            set { _lname = value; }
        }

        /// <remarks/>
        [DataMember()]
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <remarks/>
        [DataMember()]
        public bool DisplayInfo
        {
            get { return _displayinfo; }
            set { _displayinfo = value; }
        }
    }
}
