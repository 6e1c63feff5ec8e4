using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    /// One configured instance of a function: its own ID, an alias, the ID of the function it
    /// refers to, a configuration string and a version.
    /// </summary>
    [DataContract, Serializable]
    public class Function
    {
        #region Locals.
        Guid					_id;
        string                  _alias;
        Guid					_functionid;
        string                  _functionconfiguration;
        double                  _functionversion;
        #endregion

        #region Constructor.
        /// <summary>
        /// Initializes a new instance of the <see cref="Function"/> class.
        /// </summary>
        public Function()
        {
            // FunctionID starts as Guid.Empty and the version starts at 1 until they are set.
            _id = Guid.NewGuid();
            _alias = string.Empty;
            _functionid = Guid.Empty;
            _functionconfiguration = string.Empty;
            _functionversion = 1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Function"/> class.
        /// </summary>
        /// <param name="alias">The alias.</param>
        /// <param name="functionid">The function id.</param>
        /// <param name="functionconfiguration">The function configuration.</param>
        /// <param name="functionversion">The function version.</param>
        public Function(string alias, Guid functionid, string functionconfiguration, double functionversion)
        {
            _id = Guid.NewGuid();
            _alias = alias;
            _functionid = functionid;
            _functionconfiguration = functionconfiguration;
            _functionversion = functionversion;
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
        public string                               Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        /// <summary>
        /// Gets or sets the function id.
        /// </summary>
        /// <value>The function id.</value>
        [DataMember]
        public Guid                                 FunctionID
        {
            get { return _functionid; }
            set { _functionid = value; }
        }

        /// <summary>
        /// Gets or sets the function configuration.
        /// </summary>
        /// <value>The function configuration.</value>
        [DataMember]
        public string                               FunctionConfiguration
        {
            get { return _functionconfiguration; }
            set { _functionconfiguration = value; }
        }

        /// <summary>
        /// Gets or sets the function version.
        /// </summary>
        /// <value>The function version.</value>
        [DataMember]
        public double                               FunctionVersion
        {
            get { return _functionversion; }
            set { _functionversion = value; }
        }
        #endregion
    }
}
