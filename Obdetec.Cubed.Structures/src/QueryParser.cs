using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    /// One registered query parser: its own ID, a type alias (default "MDX"), the ID of the parser
    /// it refers to, a configuration string and a version.
    /// </summary>
    [DataContract, Serializable]
    public class QueryParser
    {
        #region Locals.
        Guid					_id;
        string                  _typealias;
        Guid					_parserid;
        string                  _parserconfiguration;
        double                  _parserversion;
        #endregion

        #region Constructor.
        /// <summary>
        /// Initializes a new instance of the <see cref="QueryParser"/> class.
        /// </summary>
        public QueryParser()
        {
            _id = Guid.NewGuid();
            _typealias = "MDX";
            _parserid = Guid.Empty;
            _parserconfiguration = string.Empty;
            // ParserID starts as Guid.Empty and the version starts at 1 until they are set.
            _parserversion = 1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryParser"/> class.
        /// </summary>
        /// <param name="typealias">The alias.</param>
        /// <param name="parserid">The parserid.</param>
        /// <param name="parserconfiguration">The parserconfiguration.</param>
        /// <param name="parserversion">The parserversion.</param>
        public QueryParser(string typealias, Guid parserid, string parserconfiguration, double parserversion)
        {
            _id = Guid.NewGuid();
            _typealias = typealias;
            _parserid = parserid;
            _parserconfiguration = parserconfiguration;
            _parserversion = parserversion;
        }
        #endregion

        #region Properties.
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [DataMember]
        public Guid                                 ID
        {
            // None of the setters on this class track a dirty flag.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the alias.
        /// </summary>
        /// <value>The alias.</value>
        [DataMember]
        public string                               TypeAlias
        {
            get { return _typealias; }
            set { _typealias = value; }
        }

        /// <summary>
        /// Gets or sets the parserid.
        /// </summary>
        /// <value>The parserid.</value>
        [DataMember]
        public Guid                                 ParserID
        {
            get { return _parserid; }
            set { _parserid = value; }
        }

        /// <summary>
        /// Gets or sets the parserconfiguration.
        /// </summary>
        /// <value>The parserconfiguration.</value>
        [DataMember]
        public string                               ParserConfiguration
        {
            get { return _parserconfiguration; }
            set { _parserconfiguration = value; }
        }

        /// <summary>
        /// Gets or sets the parserversion.
        /// </summary>
        /// <value>The parserversion.</value>
        [DataMember]
        public double                               ParserVersion
        {
            get { return _parserversion; }
            set { _parserversion = value; }
        }
        #endregion
    }
}
