/*
 * Supplies the Windows Forms control that configures a Pass/Warn/Fail calculator, and
 * PassWarnFail.ConfigurationControl creates it on every read. Construction follows a fixed order:
 * build the component container, create PassWarnFailProperties, initialise the base class with
 * configuration text and version, then refresh the screen. Initialise later records the KPI and
 * cube to be configured, and Dispose releases the container.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.KPICalculators
    {
    [XmlRoot( "PassWarnFailConfiguration" )]
    public class PassWarnFailConfiguration : Obdetec.Cubed.AddIns.CubedKPICalculatorConfiguration
        {
        /// <summary>
        /// InitializeComponent assigns this, and Dispose is the only place that releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PassWarnFailProperties _properties;

        /// <summary>
        /// Initialise is the only method that fills these two fields, so they are null before it is
        /// called.
        /// </summary>
        Obdetec.Cubed.Structures.KPI MyKPI;
        Obdetec.Cubed.Structures.Cube MyCube;

        /// <summary>
        /// Owned components are released only on a deliberate dispose. The base implementation is
        /// called in every case so the control's own resources are freed too.
        /// </summary>
        protected override void Dispose( bool disposing )
            {
                if( disposing && components != null )
                    {
                        components.Dispose();
                    }
                base.Dispose( disposing );
            }

        /// <summary>
        /// This makes a new container and sets font-based auto scaling, and both constructors call
        /// it first.
        /// </summary>
        private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                
            }
        #region Constructors
        /// <summary>
        /// The empty configuration string and version 1.0 go to the base class. Version 1.0 agrees
        /// with CurrentVersion.
        /// </summary>
        public PassWarnFailConfiguration()
            {
            InitializeComponent();
            _properties = new PassWarnFailProperties();
            base.InitialiseProperties( string.Empty, 1.0 );
            UpdateScreen();
            }
        /// <summary>
        /// The caller's configuration XML and version are forwarded unchanged to the base class,
        /// after the same setup as the default constructor.
        /// </summary>
        public PassWarnFailConfiguration( string configurationxml, double configurationversion )
            {
            InitializeComponent();
            _properties = new PassWarnFailProperties();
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
            get { return new Guid( "13c9d91f-c8da-411d-93d4-b858f2bae9aa" ); }
            }

        /// <summary>
        /// The XML element is "Name" even though the property is AddInName, so serialized output
        /// uses the same element name as the calculator's Name.
        /// </summary>
        [XmlElement( "Name" )]
        public override string AddInName
            {
            get { return "Pass/Warn/Fail"; }
            }

        [XmlElement( "CurrentVersion" )]
        public override double CurrentVersion
            {
            get { return 1.0; }
            }

        #endregion

        #region Custom Properties

            /// <summary>
            /// This instance is separate from the one held by PassWarnFail, and nothing here copies
            /// values between them.
            /// </summary>
            public PassWarnFailProperties Properties
            {
                get { return _properties; }
                set { _properties = value; }
            }

        #endregion

        #region Custom Methods

        /// <summary>
        /// A screen refresh happens only for non-empty input, which then returns true. Empty input
        /// returns false, and null throws NullReferenceException when Length is read.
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
        /// The references are stored as they are, with no null check, so a null KPI or cube leaves
        /// the fields null.
        /// </summary>
        public override void Initialise( Obdetec.Cubed.Structures.KPI _kpi, Obdetec.Cubed.Structures.Cube _cube )
            {
                MyKPI = _kpi;
                MyCube = _cube;
            }

        #endregion
        }
    }
