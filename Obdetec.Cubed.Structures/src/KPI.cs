/*
 * Configures one KPI for display: a name, the IDs of the dimension and measure it reads, and the
 * ID, configuration string and version of a calculator. The constructor that takes a Dimension and
 * a Measure keeps only their IDs, so the KPI refers to those objects instead of holding them.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Structures
{
    // contains a configuration for representing a single KPI on screen
    [Serializable, DataContract()]
    public class KPI
    {
        private System.Guid _id;
        private string _name;
        private System.Guid _dimension;
        private System.Guid _measure;
        /// <summary>
        /// Identifies the calculator; its settings are kept separately as a plain string in
        /// _calculatorconfiguration.
        /// </summary>
        private System.Guid _calculatorid;
        private string _calculatorconfiguration;
        private double _calculatorversion;

        /// <summary>
        /// Defaults are the name "New KPI", calculator version 1 and an empty configuration; the
        /// dimension, measure and calculator references stay new Guid() until they are set.
        /// </summary>
        public KPI()
        {
            _id=System.Guid.NewGuid();
            _name="New KPI";
            _dimension=new Guid();
            _measure=new Guid();
            _calculatorid=new Guid();
            _calculatorconfiguration= string.Empty;
            _calculatorversion = 1;
        }
        /// <summary>
        /// dimension and measure must not be null, since their ID properties are read; the
        /// calculationconfiguration argument fills _calculatorconfiguration.
        /// </summary>
        public KPI(string name, Dimension dimension, Measure measure, Guid calculatorid, string calculationconfiguration, double calculatorversion)
        {
            _id=System.Guid.NewGuid();
            _name=name;
            _dimension=dimension.ID;
            _measure=measure.ID;
            _calculatorid=calculatorid;
            _calculatorconfiguration=calculationconfiguration;
            _calculatorversion = calculatorversion;
        }
        [DataMember()]
        public System.Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember()]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [DataMember()]
        public System.Guid Dimension
        {
            get { return _dimension; }
            set { _dimension = value; }
        }
        [DataMember()]
        public System.Guid Measure
        {
            get { return _measure; }
            set { _measure = value; }
        }
        [DataMember()]
        public System.Guid CalulatorID
        {
            get { return _calculatorid; }
            set { _calculatorid = value; }
        }
        [DataMember()]
        public string CalculatorConfiguration
        {
            get { return _calculatorconfiguration; }
            set { _calculatorconfiguration = value; }
        }
        [DataMember()]
        public double CalculatorVersion
        {
            get { return _calculatorversion; }
            set { _calculatorversion = value; }
        }
    }
}
