/*
 * Implements the Windows Forms configuration control for the Ranking calculator, which
 * Ranking.ConfigurationControl creates on each access. The constructors run InitializeComponent,
 * create a RankingProperties, initialise the base class from configuration text and version, and
 * refresh the screen, in that order. Initialise records the KPI and cube to configure, and Dispose
 * frees the component container.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.KPICalculators
    {
    [XmlRoot( "RankingConfiguration" )]
    public class RankingConfiguration : Obdetec.Cubed.AddIns.CubedKPICalculatorConfiguration
        {
        /// <summary>
        /// This container comes from InitializeComponent and is released by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RankingProperties _properties;

        /// <summary>
        /// Set only by Initialise, these remain null before it is called.
        /// </summary>
        Obdetec.Cubed.Structures.KPI MyKPI;
        Obdetec.Cubed.Structures.Cube MyCube;

        /// <summary>
        /// The container is freed only on an explicit dispose. The base class always receives the
        /// call afterwards.
        /// </summary>
        protected override void Dispose( bool disposing )
            {
                if( disposing && components != null )
                    {
                        components.Dispose();
                    }
                base.Dispose( disposing );
            }

        private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                
            }
        #region Constructors
        /// <summary>
        /// Because InitializeComponent runs first, the container exists before the base class is
        /// initialised. The defaults are an empty configuration at version 1.0.
        /// </summary>
        public RankingConfiguration()
            {
            InitializeComponent();
            _properties = new RankingProperties();
            base.InitialiseProperties( string.Empty, 1.0 );
            UpdateScreen();
            }
        /// <summary>
        /// The caller's configuration XML and version reach the base class, after the same setup
        /// steps as the default constructor.
        /// </summary>
        public RankingConfiguration( string configurationxml, double configurationversion )
            {
            InitializeComponent();
            _properties = new RankingProperties();
            base.InitialiseProperties( configurationxml, configurationversion );
            UpdateScreen();
            }
        
        private void UpdateScreen()
            {
            }
        #endregion

        #region Overridden Properties

        [XmlElement( "ID" )]
        public override Guid ID
            {
            get { return new Guid( "f8966f0e-8efc-40f8-a5ff-697afee83697" ); }
            }

        /// <summary>
        /// Although named AddInName, this property is serialized under "Name", the same element the
        /// Ranking calculator uses.
        /// </summary>
        [XmlElement( "Name" )]
        public override string AddInName
            {
            get { return "Ranking"; }
            }

        [XmlElement( "CurrentVersion" )]
        public override double CurrentVersion
            {
            get { return 1.0; }
            }

        #endregion

        #region Custom Properties

            /// <summary>
            /// This instance is independent of Ranking.Properties, since each class builds its own.
            /// </summary>
            public RankingProperties Properties
            {
                get { return _properties; }
                set { _properties = value; }
            }

        #endregion

        #region Custom Methods

        /// <summary>
        /// The screen is refreshed and true returned only for a non-empty string. Empty input gives
        /// false, and null throws NullReferenceException.
        /// </summary>
        public override bool WriteConfiguration( string configurationstring )
            {
            if( configurationstring.Length > 0 )
                {
                UpdateScreen();
                return true;
                }
            else
                {
                return false;
                }

            }

        public override string ReadConfiguration()
            {
            return string.Empty;
            }

        public override string UpdateConfiguration( string currentconfiguration, double configurationversion )
            {
                return currentconfiguration;
            }

        /// <summary>
        /// This stores both references without a null check.
        /// </summary>
        public override void Initialise( Obdetec.Cubed.Structures.KPI _kpi, Obdetec.Cubed.Structures.Cube _cube )
            {
                MyKPI = _kpi;
                MyCube = _cube;
            }

        #endregion
        }
    }
