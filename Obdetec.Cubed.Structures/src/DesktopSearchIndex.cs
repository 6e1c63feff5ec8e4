/*
 * Pairs one keyword with a weighting under its own Guid ID; each new entry gets a fresh ID, and
 * the parameterless constructor uses an empty keyword and weighting 0.
 */
namespace Obdetec.Cubed.Structures
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class DesktopSearchIndex
    {
        private Guid _id;
        private string _keyword;
        /// <summary>
        /// Held as a short, so weightings range from -32768 to 32767.
        /// </summary>
        private short _weighting;

        public DesktopSearchIndex()
        {
            _id = Guid.NewGuid();
            _keyword = string.Empty;
            _weighting = 0;
        }

        public DesktopSearchIndex(string name, string keyword, short weighting)
        {
            _id = Guid.NewGuid();
            _keyword = keyword;
            _weighting = weighting;
        }

        [DataMember()]
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember()]
        public string Keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }

        [DataMember()]
        public short Weighting
        {
            get { return _weighting; }
            set { _weighting = value; }
        }
    }
}
