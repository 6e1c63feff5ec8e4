using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <version>1.0.0.0</version>
    /// <date>1980-01-20</date>
    /// <summary>Información de cubo</summary>
    /// <remarks>Contenedor del esquema del cubo. Adicional, esta clase viene a ser la raiz del dataset.</remarks>
    [DataContract()]
    [Serializable()]
    public class CubeInfo
    {
        /// <summary>
        /// The cube is created on first read, so MDDataSetCube is never null to callers.
        /// </summary>
        private CubeType cube;

        /// <remarks/>
        /// <summary>Cube described by the dataset.</summary>
        [DataMember()]
        public CubeType MDDataSetCube
        {
            get
            {
                if (cube == null)
                {
                    cube = new CubeType();
                }
                return cube;
            }
            // Null may be assigned; the next get then builds a new empty CubeType.
            set { cube = value; }
        }

    }
}
