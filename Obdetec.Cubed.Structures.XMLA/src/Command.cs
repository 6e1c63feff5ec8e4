using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Comando</summary>
    /// <remarks>Sentencia enviada en un Execute de XMLA.</remarks>
    [DataContract()]
    [Serializable()]
    public class Command
    {
        private string _statement;

        public Command()
        {
            _statement = String.Empty;
        }

        /// <remarks/>
        [DataMember()]
        public string Statement
        {
            get { return _statement; }
            set { _statement = value; }
        }
    }
}
