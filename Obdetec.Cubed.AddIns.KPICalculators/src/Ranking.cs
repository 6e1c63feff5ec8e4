/*
 * Exposes the Ranking KPI calculator to the host with a fixed Guid, name, description and version
 * 1.0, and creates a RankingConfiguration when the control is requested. Each constructor sets up
 * a new RankingProperties before handing configuration text and a version to the base class.
 */
using System;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.KPICalculators
    {
    [XmlRoot( "Ranking" )]
    public class Ranking : Obdetec.Cubed.AddIns.CubedKPICalculator
        {
        #region Constructors
        /// <summary>
        /// This starts from an empty configuration string and version 1.0, matching CurrentVersion.
        /// </summary>
        public Ranking()
            {
            _properties = new RankingProperties();
            base.InitialiseProperties( string.Empty, 1.0 );
            }

        /// <summary>
        /// The properties field is filled before the base initialisation, so it is not null during
        /// that call.
        /// </summary>
        public Ranking( string configurationxml, double configurationversion )
            {
            _properties = new RankingProperties();
            base.InitialiseProperties( configurationxml, configurationversion );
            }
        #endregion

        #region Private Properties

        private RankingProperties _properties;

        #endregion

        #region Overridden Properties


        /// <summary>
        /// RankingConfiguration.ID carries this Guid as well, and the pairing depends on the two
        /// values staying equal.
        /// </summary>
        [XmlElement( "ID" )]
        public override Guid ID
            {
            get { return new Guid( "f8966f0e-8efc-40f8-a5ff-697afee83697" ); }
            }

        [XmlElement( "Name" )]
        public override string Name
            {
            get { return "Ranking"; }
            }

        [XmlElement( "Description" )]
        public override string Description
            {
            get { return "Ranking KPI sorts members into order based on their progress towards a set target."; }
            }
        
        [XmlElement( "CurrentVersion" )]
        public override double CurrentVersion
            {
            get { return 1.0; }
            }

        /// <summary>
        /// The getter returns a newly built control every time it is read.
        /// </summary>
        [XmlElement( "ConfigurationControl" )]
        public override CubedKPICalculatorConfiguration ConfigurationControl
            {
            get { return new RankingConfiguration(); }
            }

        #endregion

        #region Custom Properties

        /// <summary>
        /// A caller can swap in a different RankingProperties, or null, through this setter.
        /// </summary>
        public RankingProperties Properties
            {
            get { return _properties; }
            set { _properties = value; }
            }

        #endregion

        #region Custom Methods

        /// <summary>
        /// Only emptiness matters: length 0 gives false and anything longer gives true. A null
        /// string throws NullReferenceException.
        /// </summary>
        public override bool WriteConfiguration( string configurationstring )
            {
            if( configurationstring.Length > 0 )
                {
                return true;
                }
            else
                {
                return false;
                }

            }

        /// <summary>
        /// The configuration is handed back unchanged no matter what version accompanies it.
        /// </summary>
        public override string UpdateConfiguration( string currentconfiguration, double configurationversion )
            {
                return currentconfiguration;
            }

        public override string Evaluate(KPI kpi, Cube cube, DataMatrix datamatrix)
            {
            return string.Empty;
            }
        #endregion



        }
    }
