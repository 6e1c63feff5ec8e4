using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Cubo</summary>
    /// <remarks>Cubo descrito por CubeInfo en el dataset.</remarks>
    [DataContract()]
    [Serializable()]
    public class CubeType
    {
        private string _cubename;

        /// <remarks/>
        [DataMember()]
        public string CubeName
        {
            get { return _cubename; }
            set { _cubename = value; }
        }
    }
}
