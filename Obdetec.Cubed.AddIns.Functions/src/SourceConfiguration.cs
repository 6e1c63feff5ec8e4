using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.Functions
{
    /// <summary>
    /// Settings panel shared by the scripted functions (C#, VB.NET, C++). The configuration string
    /// is the source itself, the form the functions' WriteConfiguration reads. The constructor is
    /// protected so that add-in discovery, which creates every public type with a public
    /// parameterless constructor, passes this base over.
    /// </summary>
    public abstract class SourceConfiguration : CubedFunctionConfiguration
    {
        /// <summary>
        /// Starts true so the TextChanged handler does nothing while the screen is being filled.
        /// </summary>
        private bool screenupdating = true;
        private Label HeaderLabel;
        private Label HintLabel;
        private RichTextBox SourceBox;

        protected SourceConfiguration(string hint)
        {
            InitializeComponent();
            this.HeaderLabel.Text = AddInName;
            this.HintLabel.Text = hint;
            UpdateScreen();
        }

        /// <summary>
        /// The function's source, held in the function's own properties object.
        /// </summary>
        protected abstract string Source { get; set; }

        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1; }
        }

        private void UpdateScreen()
        {
            screenupdating = true;
            this.SourceBox.Text = Source;
            screenupdating = false;
        }

        public override bool WriteConfiguration(string configurationstring)
        {
            if (configurationstring.Length > 0)
            {
                Source = configurationstring;
                UpdateScreen();
                return true;
            }
            return false;
        }

        public override string ReadConfiguration()
        {
            return Source;
        }

        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            // Only version 1 exists.
            return currentconfiguration;
        }

        private void SourceBox_TextChanged(object sender, EventArgs e)
        {
            if (!screenupdating)
            {
                Source = this.SourceBox.Text;
            }
        }

        private void InitializeComponent()
        {
            this.HeaderLabel = new Label();
            this.HintLabel = new Label();
            this.SourceBox = new RichTextBox();
            this.SuspendLayout();
            //
            // HeaderLabel
            //
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.HeaderLabel.Location = new Point(6, 6);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.TabIndex = 0;
            //
            // HintLabel
            //
            this.HintLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.HintLabel.Location = new Point(6, 34);
            this.HintLabel.Name = "HintLabel";
            this.HintLabel.Size = new Size(658, 32);
            this.HintLabel.TabIndex = 1;
            //
            // SourceBox
            //
            this.SourceBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.SourceBox.BorderStyle = BorderStyle.FixedSingle;
            this.SourceBox.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.SourceBox.Location = new Point(6, 70);
            this.SourceBox.Name = "SourceBox";
            this.SourceBox.Size = new Size(658, 250);
            this.SourceBox.TabIndex = 2;
            this.SourceBox.TextChanged += new EventHandler(this.SourceBox_TextChanged);
            //
            // SourceConfiguration
            //
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.HintLabel);
            this.Controls.Add(this.SourceBox);
            this.Name = "SourceConfiguration";
            this.Size = new Size(670, 326);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
