using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>OlapInfo</summary>
    /// <remarks>Esquema del dataset: cubo, ejes y celdas.</remarks>
    [DataContract()]
    [Serializable()]
    public class OlapInfo
    {
        /// <summary>
        /// Every member is created on first read, so getters never return null.
        /// </summary>
        private CubeInfo _cubeinfo;
        private List<AxisInfo> _axesinfo;
        private List<CellInfo> _cellinfo;

        /// <remarks/>
        [DataMember()]
        public CubeInfo CubeInfo
        {
            get { if (_cubeinfo == null) { _cubeinfo = new CubeInfo(); } return _cubeinfo; }
            set { _cubeinfo = value; }
        }

        /// <remarks/>
        [DataMember()]
        public List<AxisInfo> AxesInfo
        {
            get { if (_axesinfo == null) { _axesinfo = new List<AxisInfo>(); } return _axesinfo; }
            set { _axesinfo = value; }
        }

        /// <remarks/>
        [DataMember()]
        public List<CellInfo> CellInfo
        {
            get { if (_cellinfo == null) { _cellinfo = new List<CellInfo>(); } return _cellinfo; }
            set { _cellinfo = value; }
        }
    }
}
