/*
 * Supplies the Windows Forms configuration control for the Pass/Fail calculator, which
 * PassFail.ConfigurationControl creates on each read. The constructors build the component
 * container, create a fresh PassFailProperties, pass a configuration string and version to the
 * base class and then refresh the screen, in that order. Initialise is called afterwards to store
 * the KPI and cube that the control works against.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;


namespace Obdetec.Cubed.AddIns.KPICalculators
{
    [XmlRoot( "PassFailConfiguration" )]
    public class PassFailConfiguration : Obdetec.Cubed.AddIns.CubedKPICalculatorConfiguration
        {
        /// <summary>
        /// This container is created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PassFailProperties _properties;

        /// <summary>
        /// These stay null until Initialise assigns them, and nothing else in this class sets them.
        /// </summary>
        Obdetec.Cubed.Structures.KPI MyKPI;
        Obdetec.Cubed.Structures.Cube MyCube;

        /// <summary>
        /// The container is disposed only when disposing is true, which is not the case on a
        /// finalizer call. The base call always runs afterwards.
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
        /// InitializeComponent runs first so the container exists before any later step. Version
        /// 1.0 matches CurrentVersion.
        /// </summary>
        public PassFailConfiguration()
            {
            InitializeComponent();
            _properties = new PassFailProperties();
            base.InitialiseProperties( string.Empty, 1.0 );
            UpdateScreen();
            }
        /// <summary>
        /// This follows the same order as the default constructor, but the caller's XML and version
        /// go to the base class.
        /// </summary>
        public PassFailConfiguration( string configurationxml, double configurationversion )
            {
            InitializeComponent();
            _properties = new PassFailProperties();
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
            get { return new Guid( "814c8e4e-697d-4fe4-bac6-887bda78b87a" ); }
            }

        /// <summary>
        /// Although the property is named AddInName, it is written as the "Name" XML element, the
        /// same element name PassFail uses for its own Name.
        /// </summary>
        [XmlElement( "Name" )]
        public override string AddInName
            {
            get { return "Pass/Fail"; }
            }

        [XmlElement( "CurrentVersion" )]
        public override double CurrentVersion
            {
            get { return 1.0; }
            }

        #endregion

        #region Custom Properties

            /// <summary>
            /// This holds a separate PassFailProperties instance from the one held by the PassFail
            /// calculator, and the two are not linked here.
            /// </summary>
            public PassFailProperties Properties
            {
                get { return _properties; }
                set { _properties = value; }
            }

        #endregion

        #region Custom Methods

        /// <summary>
        /// A non-empty string refreshes the screen and returns true. An empty string returns false
        /// with no refresh, and null throws NullReferenceException.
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
        /// This only stores the two references and does not check either one for null.
        /// </summary>
        public override void Initialise( Obdetec.Cubed.Structures.KPI _kpi, Obdetec.Cubed.Structures.Cube _cube )
            {
                MyKPI = _kpi;
                MyCube = _cube;
            }

        #endregion
        }
    }
