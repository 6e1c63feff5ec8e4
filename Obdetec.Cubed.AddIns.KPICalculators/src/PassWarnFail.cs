/*
 * Registers the Pass/Warn/Fail KPI calculator with its host by giving a fixed Guid, a name, a
 * description, version 1.0 and a factory for PassWarnFailConfiguration. Both constructors create a
 * new PassWarnFailProperties before they pass configuration text and a version to the base class.
 */
using System;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.KPICalculators
    {
    [XmlRoot( "PassWarnFail" )]
    public class PassWarnFail : Obdetec.Cubed.AddIns.CubedKPICalculator
        {
        #region Constructors
        /// <summary>
        /// With no arguments, the base class gets an empty configuration string and version 1.0,
        /// which matches CurrentVersion.
        /// </summary>
        public PassWarnFail()
            {
            _properties = new PassWarnFailProperties();
            base.InitialiseProperties( string.Empty, 1.0 );
            }

        /// <summary>
        /// The properties are created before the base call, so the field is never null while
        /// InitialiseProperties runs.
        /// </summary>
        public PassWarnFail( string configurationxml, double configurationversion )
            {
            _properties = new PassWarnFailProperties();
            base.InitialiseProperties( configurationxml, configurationversion );
            }
        #endregion

        #region Private Properties

        /// <summary>
        /// The Properties accessor below reads and writes this field, which the constructors always
        /// set to a fresh instance.
        /// </summary>
        private PassWarnFailProperties _properties;

        #endregion

        #region Overridden Properties


        /// <summary>
        /// PassWarnFailConfiguration.ID returns the identical Guid, and this shared value is what
        /// ties calculator and control together.
        /// </summary>
        [XmlElement( "ID" )]
        public override Guid ID
            {
            get { return new Guid( "13c9d91f-c8da-411d-93d4-b858f2bae9aa" ); }
            }

        [XmlElement( "Name" )]
        public override string Name
            {
            get { return "Pass/Warn/Fail"; }
            }

        [XmlElement( "Description" )]
        public override string Description
            {
            get { return "A Pass/Warn/Fail calculator allows for setting a KPI target which is either achieved or not, but will display a warning if a KPI is neither passed nor failed."; }
            }
        
        [XmlElement( "CurrentVersion" )]
        public override double CurrentVersion
            {
            get { return 1.0; }
            }

        /// <summary>
        /// A new control is returned on each access rather than a cached one.
        /// </summary>
        [XmlElement( "ConfigurationControl" )]
        public override CubedKPICalculatorConfiguration ConfigurationControl
            {
            get { return new PassWarnFailConfiguration(); }
            }

        #endregion

        #region Custom Properties

        public PassWarnFailProperties Properties
            {
            get { return _properties; }
            set { _properties = value; }
            }

        #endregion

        #region Custom Methods

        /// <summary>
        /// The result depends only on whether the string has characters. For example, "x" gives
        /// true and "" gives false, and a null argument throws NullReferenceException.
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
        /// The configuration is returned as given whatever version is passed in.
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
