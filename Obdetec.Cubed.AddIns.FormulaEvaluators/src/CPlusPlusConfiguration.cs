namespace Obdetec.Cubed.AddIns.FormulaEvaluators
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// Settings panel for the C++ formula. Its ID and AddInName equal CPlusPlus's, so the two are
    /// paired. The text box edits _properties.Source directly.
    /// </summary>
    [XmlRoot("CPlusPlusConfiguration")]
    public class CPlusPlusConfiguration : CubedFormulaConfiguration
    {
        /// <summary>
        /// Starts true so the TextChanged handler does nothing until the first UpdateScreen has
        /// run.
        /// </summary>
        private bool screenupdating = true;
        private Label HeaderLabel;
        private Label HintLabel;
        private RichTextBox Source;

        private CPlusPlusProperties _properties;

        public CPlusPlusConfiguration()
        {
            InitializeComponent();
            _properties = new CPlusPlusProperties();
            this.InitialiseProperties(string.Empty, 1);
            this.UpdateScreen();
        }

        private void UpdateScreen()
        {
            screenupdating = true;
            this.Source.Text = _properties.Source;
            screenupdating = false;
        }

        [XmlElement("ID")]
        public override Guid ID
        {
            get { return new Guid("465afcf8-7fcf-46b2-8f81-62af7dccc7ca"); }
        }

        [XmlElement("Name")]
        public override string AddInName
        {
            get { return "C++.NET 2.0"; }
        }

        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1; }
        }

        public CPlusPlusProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        public override bool WriteConfiguration(string configurationstring)
        {
            if (configurationstring.Length > 0)
            {
                _properties.Source = configurationstring;
                this.UpdateScreen();
                return true;
            }
            else
                return false;
        }

        public override string ReadConfiguration()
        {
            return _properties.Source;
        }

        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            return currentconfiguration;
        }

        private void Source_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
            {
                _properties.Source = this.Source.Text;
            }
        }

        private void InitializeComponent()
        {
            this.HeaderLabel = new Label();
            this.HintLabel = new Label();
            this.Source = new RichTextBox();
            this.SuspendLayout();
            //
            // HeaderLabel
            //
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.HeaderLabel.Location = new Point(6, 6);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "C++.NET 2.0 Formula Evaluator";
            //
            // HintLabel
            //
            this.HintLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.HintLabel.Location = new Point(6, 34);
            this.HintLabel.Name = "HintLabel";
            this.HintLabel.Size = new Size(658, 32);
            this.HintLabel.TabIndex = 1;
            this.HintLabel.Text = "Please type the C++ code of your formula here. Your formula should modify a value called \"_value\". PreviousMember(), NextMember(), Children(), Member(), Member(\"Name\"), Measure() and Measure(\"Name\") return values.";
            //
            // Source
            //
            this.Source.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Source.BorderStyle = BorderStyle.FixedSingle;
            this.Source.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Source.Location = new Point(6, 70);
            this.Source.Name = "Source";
            this.Source.Size = new Size(658, 250);
            this.Source.TabIndex = 2;
            this.Source.TextChanged += new EventHandler(this.Source_TextChanged);
            //
            // CPlusPlusConfiguration
            //
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.HintLabel);
            this.Controls.Add(this.Source);
            this.Name = "CPlusPlusConfiguration";
            this.Size = new Size(670, 326);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
