/*
 * Presents the Percentage KPI calculator to the host through a fixed Guid, name, description and
 * version, and creates its configuration control on demand. Construction always makes a new
 * PercentageProperties first and then initialises the base class from configuration text and a
 * version.
 */
using System;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.KPICalculators
    {
    [XmlRoot( "Percentage" )]
    public class Percentage : Obdetec.Cubed.AddIns.CubedKPICalculator
        {
        #region Constructors
        /// <summary>
        /// An empty configuration at version 1.0 is the starting point, which is the same version
        /// CurrentVersion returns.
        /// </summary>
        public Percentage()
            {
            _properties = new PercentageProperties();
            base.InitialiseProperties( string.Empty, 1.0 );
            }

        /// <summary>
        /// Assigning the properties before the base call means the field is populated when
        /// InitialiseProperties executes.
        /// </summary>
        public Percentage( string configurationxml, double configurationversion )
            {
            _properties = new PercentageProperties();
            base.InitialiseProperties( configurationxml, configurationversion );
            }
        #endregion

        #region Private Properties

        private PercentageProperties _properties;

        #endregion

        #region Overridden Properties


        /// <summary>
        /// The same Guid appears in PercentageConfiguration.ID, and that match links this
        /// calculator to its control.
        /// </summary>
        [XmlElement( "ID" )]
        public override Guid ID
            {
            get { return new Guid( "bb2d6e91-d13e-48a1-b948-bc5505328b41" ); }
            }

        [XmlElement( "Name" )]
        public override string Name
            {
            get { return "Percentage"; }
            }

        [XmlElement( "Description" )]
        public override string Description
            {
            get { return "A Percentage KPI returns a percentage value relative to a set target."; }
            }
        
        [XmlElement( "CurrentVersion" )]
        public override double CurrentVersion
            {
            get { return 1.0; }
            }

        /// <summary>
        /// Each get constructs a fresh PercentageConfiguration, so the property never hands back a
        /// shared control.
        /// </summary>
        [XmlElement( "ConfigurationControl" )]
        public override CubedKPICalculatorConfiguration ConfigurationControl
            {
            get { return new PercentageConfiguration(); }
            }

        #endregion

        #region Custom Properties

        /// <summary>
        /// Any assigned reference, null included, replaces the instance the constructor created.
        /// </summary>
        public PercentageProperties Properties
            {
            get { return _properties; }
            set { _properties = value; }
            }

        #endregion

        #region Custom Methods

        /// <summary>
        /// True for any string of length one or more and false for "". Passing null throws
        /// NullReferenceException because Length is read.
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
        /// Every version gets the same treatment here: the input string is returned unchanged.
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
