/*
 * Defines the Score KPI calculator for its host: a constant Guid, display name, description and
 * version 1.0, plus a factory for ScoreConfiguration. On construction it creates a new
 * ScoreProperties and then passes configuration text and a version to the base class.
 */
using System;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.AddIns.KPICalculators
    {
    [XmlRoot( "Score" )]
    public class Score : Obdetec.Cubed.AddIns.CubedKPICalculator
        {
        #region Constructors
        /// <summary>
        /// With no arguments, an empty configuration at version 1.0 is used, agreeing with
        /// CurrentVersion.
        /// </summary>
        public Score()
            {
            _properties = new ScoreProperties();
            base.InitialiseProperties( string.Empty, 1.0 );
            }

        /// <summary>
        /// Creating the properties first guarantees the field holds an object while
        /// InitialiseProperties runs.
        /// </summary>
        public Score( string configurationxml, double configurationversion )
            {
            _properties = new ScoreProperties();
            base.InitialiseProperties( configurationxml, configurationversion );
            }
        #endregion

        #region Private Properties

        private ScoreProperties _properties;

        #endregion

        #region Overridden Properties


        /// <summary>
        /// ScoreConfiguration.ID returns this exact Guid, and keeping both values equal keeps
        /// calculator and control paired.
        /// </summary>
        [XmlElement( "ID" )]
        public override Guid ID
            {
            get { return new Guid( "b2759db7-57ef-4cf1-9d8f-39d9fa88bd56" ); }
            }

        [XmlElement( "Name" )]
        public override string Name
            {
            get { return "Score"; }
            }

        [XmlElement( "Description" )]
        public override string Description
            {
            get { return "A Score KPI returns a configurable score (not necessarily out of 100 of how close a member is to reaching a target."; }
            }
        
        [XmlElement( "CurrentVersion" )]
        public override double CurrentVersion
            {
            get { return 1.0; }
            }

        /// <summary>
        /// Each read returns a freshly built ScoreConfiguration.
        /// </summary>
        [XmlElement( "ConfigurationControl" )]
        public override CubedKPICalculatorConfiguration ConfigurationControl
            {
            get { return new ScoreConfiguration(); }
            }

        #endregion

        #region Custom Properties

        /// <summary>
        /// Assigning here replaces the constructor's instance, and null is accepted without a
        /// check.
        /// </summary>
        public ScoreProperties Properties
            {
            get { return _properties; }
            set { _properties = value; }
            }

        #endregion

        #region Custom Methods

        /// <summary>
        /// For example, "a" yields true and "" yields false. A null argument throws
        /// NullReferenceException because Length is accessed.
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
        /// The current configuration is returned untouched, with the version ignored.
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
