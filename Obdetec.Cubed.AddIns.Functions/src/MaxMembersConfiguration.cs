using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Obdetec.Cubed.AddIns.Functions
{
    /// <summary>
    /// Settings panel shared by the functions whose configuration is the greatest number of members
    /// they take (Average, Maximum, Minimum). The configuration string is that number as text, the
    /// form the functions' WriteConfiguration reads. The constructor is protected so that add-in
    /// discovery, which creates every public type with a public parameterless constructor, passes
    /// this base over.
    /// </summary>
    public abstract class MaxMembersConfiguration : CubedFunctionConfiguration
    {
        private Label HeaderLabel;
        private Label MaxMembersLabel;
        private NumericUpDown MaxMembersBox;

        protected MaxMembersConfiguration()
        {
            InitializeComponent();
            this.HeaderLabel.Text = AddInName;
            this.MaxMembersBox.Value = MaxMembers;
        }

        /// <summary>
        /// The greatest number of members, held in the function's own properties object.
        /// </summary>
        protected abstract int MaxMembers { get; set; }

        [XmlElement("CurrentVersion")]
        public override double CurrentVersion
        {
            get { return 1.0; }
        }

        public override bool WriteConfiguration(string configurationstring)
        {
            // Same rule as the functions: an empty string fails, a non-number is kept out.
            if (configurationstring.Length > 0)
            {
                int maxmembers = 0;
                if (Int32.TryParse(configurationstring, out maxmembers))
                {
                    MaxMembers = maxmembers;
                    this.MaxMembersBox.Value = Math.Max(this.MaxMembersBox.Minimum, Math.Min(this.MaxMembersBox.Maximum, maxmembers));
                }
                return true;
            }
            return false;
        }

        public override string ReadConfiguration()
        {
            return MaxMembers.ToString();
        }

        public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
        {
            // Only version 1.0 exists.
            return currentconfiguration;
        }

        private void MaxMembersBox_ValueChanged(object sender, EventArgs e)
        {
            MaxMembers = (int)this.MaxMembersBox.Value;
        }

        private void InitializeComponent()
        {
            this.HeaderLabel = new Label();
            this.MaxMembersLabel = new Label();
            this.MaxMembersBox = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.MaxMembersBox)).BeginInit();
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
            // MaxMembersLabel
            //
            this.MaxMembersLabel.AutoSize = true;
            this.MaxMembersLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.MaxMembersLabel.Location = new Point(6, 40);
            this.MaxMembersLabel.Name = "MaxMembersLabel";
            this.MaxMembersLabel.TabIndex = 1;
            this.MaxMembersLabel.Text = "Maximum number of members (0 for no limit):";
            //
            // MaxMembersBox
            //
            this.MaxMembersBox.Location = new Point(300, 38);
            this.MaxMembersBox.Maximum = 100000;
            this.MaxMembersBox.Minimum = 0;
            this.MaxMembersBox.Name = "MaxMembersBox";
            this.MaxMembersBox.Size = new Size(80, 20);
            this.MaxMembersBox.TabIndex = 2;
            this.MaxMembersBox.ValueChanged += new EventHandler(this.MaxMembersBox_ValueChanged);
            //
            // MaxMembersConfiguration
            //
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.MaxMembersLabel);
            this.Controls.Add(this.MaxMembersBox);
            this.Name = "MaxMembersConfiguration";
            this.Size = new Size(400, 70);
            ((System.ComponentModel.ISupportInitialize)(this.MaxMembersBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
