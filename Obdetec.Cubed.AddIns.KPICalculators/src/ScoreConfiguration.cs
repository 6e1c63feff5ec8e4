/*
 * Holds the Windows Forms configuration control for the Score calculator, created each time
 * Score.ConfigurationControl is read. Construction builds the component container, creates a
 * ScoreProperties, initialises the base class from configuration text and version, and refreshes
 * the screen, in that order. Initialise then keeps the KPI and cube to be configured, and Dispose
 * frees the container.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.KPICalculators
    {
    [XmlRoot("ScoreConfiguration")]
    public class ScoreConfiguration : Obdetec.Cubed.AddIns.CubedKPICalculatorConfiguration
        {
        /// <summary>
        /// InitializeComponent creates this container, and Dispose is responsible for releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ScoreProperties _properties;

        /// <summary>
        /// Initialise is the only method that assigns these, so they start out null.
        /// </summary>
        Obdetec.Cubed.Structures.KPI MyKPI;
        Obdetec.Cubed.Structures.Cube MyCube;

        /// <summary>
        /// Owned components are released only when disposing is true. The base Dispose is called in
        /// all cases.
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
        /// The container is set up first and the screen refreshed last. The base class gets an
        /// empty configuration at version 1.0.
        /// </summary>
        public ScoreConfiguration()
            {
            InitializeComponent();
            _properties = new ScoreProperties();
            base.InitialiseProperties( string.Empty, 1.0 );
            UpdateScreen();
            }
        /// <summary>
        /// This follows the same steps as the default constructor, with the caller's XML and
        /// version passed to the base class.
        /// </summary>
        public ScoreConfiguration( string configurationxml, double configurationversion )
            {
            InitializeComponent();
            _properties = new ScoreProperties();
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
            get { return new Guid( "b2759db7-57ef-4cf1-9d8f-39d9fa88bd56" ); }
            }

        /// <summary>
        /// This is serialized as "Name" rather than "AddInName", the same element name the Score
        /// calculator uses.
        /// </summary>
        [XmlElement( "Name" )]
        public override string AddInName
            {
            get { return "Score"; }
            }

        [XmlElement( "CurrentVersion" )]
        public override double CurrentVersion
            {
            get { return 1.0; }
            }

        #endregion

        #region Custom Properties

        /// <summary>
        /// This is separate from Score.Properties, and each class creates its own ScoreProperties.
        /// </summary>
        public ScoreProperties Properties
            {
            get { return _properties; }
            set { _properties = value; }
            }

        #endregion

        #region Custom Methods

        /// <summary>
        /// Only a non-empty string refreshes the screen and returns true. An empty one returns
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
        /// Both arguments are stored directly, and null values are kept as null.
        /// </summary>
        public override void Initialise( Obdetec.Cubed.Structures.KPI _kpi, Obdetec.Cubed.Structures.Cube _cube )
            {
                MyKPI = _kpi;
                MyCube = _cube;
            }

        #endregion
        }
    }
