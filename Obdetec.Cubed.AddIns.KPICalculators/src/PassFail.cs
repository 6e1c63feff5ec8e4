/*
 * Describes the Pass/Fail KPI calculator add-in to its host: a fixed identity, display name,
 * description and version, and a factory for its configuration control. Each constructor first
 * creates a fresh PassFailProperties and then passes a configuration string and version to the
 * base class.
 */
using System;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.KPICalculators
    {
    [XmlRoot( "PassFail" )]
    public class PassFail : Obdetec.Cubed.AddIns.CubedKPICalculator
        {
        #region Constructors
        /// <summary>
        /// Default construction starts from an empty configuration string at version 1.0, which is
        /// the same value CurrentVersion reports.
        /// </summary>
        public PassFail()
            {
            _properties = new PassFailProperties();
            base.InitialiseProperties( string.Empty, 1.0 );
            }

        /// <summary>
        /// The properties object is created before the base call, so the field is already non-null
        /// when InitialiseProperties runs.
        /// </summary>
        public PassFail( string configurationxml, double configurationversion )
            {
            _properties = new PassFailProperties();
            base.InitialiseProperties( configurationxml, configurationversion );
            }
        #endregion

        #region Private Properties

        private PassFailProperties _properties;

        #endregion

        #region Overridden Properties


        /// <summary>
        /// PassFailConfiguration.ID returns this same Guid, which pairs the calculator with its
        /// control, so any change must be made in both places.
        /// </summary>
        [XmlElement( "ID" )]
        public override Guid ID
            {
            get { return new Guid( "814c8e4e-697d-4fe4-bac6-887bda78b87a" ); }
            }

        [XmlElement( "Name" )]
        public override string Name
            {
            get { return "Pass/Fail"; }
            }

        [XmlElement( "Description" )]
        public override string Description
            {
            get { return "A Pass/Fail calculator allows for setting a KPI target which is either achieved or not."; }
            }
        
        [XmlElement( "CurrentVersion" )]
        public override double CurrentVersion
            {
            get { return 1.0; }
            }

        /// <summary>
        /// Every read builds a new control, so two reads give two separate instances.
        /// </summary>
        [XmlElement( "ConfigurationControl" )]
        public override CubedKPICalculatorConfiguration ConfigurationControl
            {
            get { return new PassFailConfiguration(); }
            }

        #endregion

        #region Custom Properties

        /// <summary>
        /// The setter stores whatever reference it is given, including null, and replaces the
        /// instance created in the constructor.
        /// </summary>
        public PassFailProperties Properties
            {
            get { return _properties; }
            set { _properties = value; }
            }

        #endregion

        #region Custom Methods

        /// <summary>
        /// Only the length is checked. Any non-empty string gives true and an empty one gives
        /// false, while null throws NullReferenceException because Length is read.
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
        /// The string comes back unchanged for every version, so input stored at version 0.5 is
        /// returned exactly as given.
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
