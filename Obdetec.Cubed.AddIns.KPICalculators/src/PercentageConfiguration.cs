/*
 * Provides the Windows Forms configuration control for the Percentage calculator, which is
 * obtained from Percentage.ConfigurationControl. Each constructor builds the component container,
 * creates a PercentageProperties, hands configuration text and a version to the base class and
 * then refreshes the screen. Initialise stores the KPI and cube afterwards, and Dispose releases
 * the container the constructors created.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.KPICalculators
    {
    [XmlRoot( "PercentageConfiguration" )]
    public class PercentageConfiguration : Obdetec.Cubed.AddIns.CubedKPICalculatorConfiguration
        {
        /// <summary>
        /// InitializeComponent creates this container, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PercentageProperties _properties;

        /// <summary>
        /// These hold the KPI and cube given to Initialise and are null until that call.
        /// </summary>
        Obdetec.Cubed.Structures.KPI MyKPI;
        Obdetec.Cubed.Structures.Cube MyCube;

        /// <summary>
        /// The container is disposed only when disposing is true, and base.Dispose runs whether or
        /// not it was disposed here.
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
        /// The container is built first, then the properties and base state are set up, and the
        /// screen is refreshed last. The default configuration is empty at version 1.0.
        /// </summary>
        public PercentageConfiguration()
            {
            InitializeComponent();
            _properties = new PercentageProperties();
            base.InitialiseProperties( string.Empty, 1.0 );
            UpdateScreen();
            }
        /// <summary>
        /// This is the same sequence as the default constructor, using the caller's XML and version
        /// for the base class.
        /// </summary>
        public PercentageConfiguration( string configurationxml, double configurationversion )
            {
            InitializeComponent();
            _properties = new PercentageProperties();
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
            get { return new Guid( "bb2d6e91-d13e-48a1-b948-bc5505328b41" ); }
            }

        /// <summary>
        /// AddInName is serialized as the "Name" element, which matches the element name used by
        /// Percentage.Name.
        /// </summary>
        [XmlElement( "Name" )]
        public override string AddInName
            {
            get { return "Percentage"; }
            }

        [XmlElement( "CurrentVersion" )]
        public override double CurrentVersion
            {
            get { return 1.0; }
            }

        #endregion

        #region Custom Properties

            /// <summary>
            /// This is not shared with the Percentage calculator's Properties, because each class
            /// creates its own instance.
            /// </summary>
            public PercentageProperties Properties
            {
                get { return _properties; }
                set { _properties = value; }
            }

        #endregion

        #region Custom Methods

        /// <summary>
        /// Non-empty input triggers a screen refresh and returns true. "" returns false, and null
        /// throws NullReferenceException.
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
        /// No validation is done here, so null arguments are stored as null.
        /// </summary>
        public override void Initialise( Obdetec.Cubed.Structures.KPI _kpi, Obdetec.Cubed.Structures.Cube _cube )
            {
                MyKPI = _kpi;
                MyCube = _cube;
            }

        #endregion
        }
    }
