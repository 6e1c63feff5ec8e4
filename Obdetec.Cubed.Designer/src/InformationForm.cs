using System.Drawing;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// A dialog that shows a longer piece of information from the server (such as the result of a
    /// consolidation) under a title, with the settings of the server it came from.
    /// </summary>
    public class InformationForm : Form
    {
        private TextBox InformationText;
        private System.Windows.Forms.Button CloseButton;
        private ServerSettings _settings;

        public InformationForm(string title, string text, ServerSettings settings)
        {
            InitializeComponent();
            _settings = settings;
            Text = title;
            InformationText.Text = text;
        }

        /// <summary>
        /// The settings of the server the information came from.
        /// </summary>
        public ServerSettings Settings
        {
            get { return _settings; }
        }

        private void InitializeComponent()
        {
            this.InformationText = new TextBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // InformationText
            // 
            this.InformationText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.InformationText.Font = new Font("Calibri", 10F);
            this.InformationText.Location = new Point(8, 8);
            this.InformationText.Multiline = true;
            this.InformationText.Name = "InformationText";
            this.InformationText.ReadOnly = true;
            this.InformationText.ScrollBars = ScrollBars.Both;
            this.InformationText.Size = new Size(464, 304);
            this.InformationText.TabIndex = 0;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CloseButton.DialogResult = DialogResult.OK;
            this.CloseButton.Location = new Point(397, 320);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 26);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Close";
            // 
            // InformationForm
            // 
            this.AcceptButton = this.CloseButton;
            this.ClientSize = new Size(480, 354);
            this.Controls.Add(this.InformationText);
            this.Controls.Add(this.CloseButton);
            this.Font = new Font("Calibri", 10F);
            this.MinimizeBox = false;
            this.Name = "InformationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
