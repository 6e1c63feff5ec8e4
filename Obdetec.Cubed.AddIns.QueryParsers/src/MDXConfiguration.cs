using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.AddIns.QueryParsers
{
    /// <summary>
    /// Settings panel of the MDX parser. Its ID and AddInName equal MDX's ID and Name so the two
    /// are paired; the configuration string is the MDX support level's name, as MDX reads it.
    /// </summary>
    [XmlRoot("MDXConfiguration")]
    public class MDXConfiguration : CubedQueryParserConfiguration
    {
        /// <summary>
        /// True while the screen is filled from the properties, so the selection handler does not
        /// write back.
        /// </summary>
        private bool screenupdating = true;

        private System.ComponentModel.IContainer components;
        private Label HeaderLabel;
        private GroupBox SettingsBox;
        private Label MDXSupportLabel;
        private ComboBox MDXSupport;

        private MDXProperties _properties;

        public MDXConfiguration()
        {
            InitializeComponent();
            _properties = new MDXProperties();
            base.InitialiseProperties(string.Empty, 1.0);
            UpdateScreen();
        }

        public MDXConfiguration(string configurationxml, double configurationversion)
        {
            InitializeComponent();
            _properties = new MDXProperties();
            base.InitialiseProperties(configurationxml, configurationversion);
            UpdateScreen();
        }

        private void UpdateScreen()
        {
            screenupdating = true;
            this.MDXSupport.SelectedItem = _properties.MDXSupport;
            screenupdating = false;
        }

        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("9da6e135-6e30-4ef0-8ae8-cba0c20fa672"); }
        }

        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "MDX Query Parser"; }
        }

        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1.0; }
        }

        public MDXProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        public override bool WriteConfiguration(string configurationstring)
        {
            if (configurationstring.Length > 0)
            {
                _properties.MDXSupport = (MDXSupportTypes)Enum.Parse(typeof(MDXSupportTypes), configurationstring);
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
            return _properties.MDXSupport.ToString();
        }

        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            return currentconfiguration;
        }

        private void MDXSupport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!screenupdating && this.MDXSupport.SelectedItem != null)
            {
                _properties.MDXSupport = (MDXSupportTypes)this.MDXSupport.SelectedItem;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.HeaderLabel = new Label();
            this.SettingsBox = new GroupBox();
            this.MDXSupportLabel = new Label();
            this.MDXSupport = new ComboBox();
            this.SettingsBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(3, 3);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "MDX Query Parser";
            // 
            // SettingsBox
            // 
            this.SettingsBox.Controls.Add(this.MDXSupportLabel);
            this.SettingsBox.Controls.Add(this.MDXSupport);
            this.SettingsBox.Location = new System.Drawing.Point(3, 30);
            this.SettingsBox.Name = "SettingsBox";
            this.SettingsBox.Size = new System.Drawing.Size(552, 65);
            this.SettingsBox.TabIndex = 1;
            this.SettingsBox.TabStop = false;
            this.SettingsBox.Text = "Settings";
            // 
            // MDXSupportLabel, MDXSupport
            // 
            this.MDXSupportLabel.AutoSize = true;
            this.MDXSupportLabel.Location = new System.Drawing.Point(6, 17);
            this.MDXSupportLabel.Name = "MDXSupportLabel";
            this.MDXSupportLabel.Text = "MDX Support";
            this.MDXSupport.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (object level in Enum.GetValues(typeof(MDXSupportTypes))) this.MDXSupport.Items.Add(level);
            this.MDXSupport.Location = new System.Drawing.Point(9, 33);
            this.MDXSupport.Name = "MDXSupport";
            this.MDXSupport.Size = new System.Drawing.Size(266, 21);
            this.MDXSupport.TabIndex = 2;
            this.MDXSupport.SelectedIndexChanged += new EventHandler(this.MDXSupport_SelectedIndexChanged);
            // 
            // MDXConfiguration
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.SettingsBox);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MDXConfiguration";
            this.Size = new System.Drawing.Size(560, 100);
            this.SettingsBox.ResumeLayout(false);
            this.SettingsBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
