/*
 * Shows and edits one server's settings; each public property reads and writes its control
 * directly, so the controls are the only place these values are kept. The constructor fills the
 * two drop-downs from enum names, then pushes every passed value through those properties while
 * the `_loading` flag is set. After that, the event handlers react to user input. Ticking SSL
 * resets the SMTP port, the integrated-security box enables or disables the certificate fields,
 * and the folder icons fill path boxes from dialogs.
 */
using System;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    public partial class ManageServerSettings : UserControl
    {
        /// <summary>
        /// True only while the constructor is assigning values. It stops UseSSL_CheckedChanged from
        /// replacing the supplied SMTP port: the port is set before UseSSL, so with usessl false
        /// and port 587 the handler would otherwise change it to 25.
        /// </summary>
        private bool _loading = false;

        /// <summary>
        /// Kept only in the field. The header label is built from it once in the constructor, so
        /// assigning a new value later does not change the header text.
        /// </summary>
        public string Server
        {
            get { return _server; }
            set
            {
                _server = value;
            }
        }
        private string _server = string.Empty;

        public string CubeStructuresTable
        {
            get { return this.StructuresTable.Text; }
            set
            {
                this.StructuresTable.Text = value;
            }
        }

        public string CubeDataTablePrefix
        {
            get { return this.DataTablePrefix.Text; }
            set
            {
                this.DataTablePrefix.Text = value;
            }
        }

        public string CubeLogFileLocation
        {
            get { return this.LogFileLocation.Text; }
            set
            {
                this.LogFileLocation.Text = value;
            }
        }

        public string CubeAddInsDirectory
        {
            get { return this.AddInsDirectory.Text; }
            set
            {
                this.AddInsDirectory.Text = value;
            }
        }
        public LoggingLevels CubeLoggingLevel
        {
            // Parses whatever the drop-down shows back into the enum. Enum.Parse throws an
            // ArgumentException if the text is empty or is not one of the names, so this relies on
            // the items holding exactly Enum.GetNames output.
            get { return (LoggingLevels)Enum.Parse(typeof(LoggingLevels), this.LoggingLevel.Text); }
            set
            {
                // The combo is a DropDownList, so this must match an item already loaded; that is
                // why the constructor fills the items before assigning this.
                this.LoggingLevel.Text = value.ToString();
            }
        }

        public string SMTPServerLocation
        {
            get { return this.SMTPServer.Text; }
            set
            {
                this.SMTPServer.Text = value;
            }
        }

        public int SMTPPortNumber
        {
            // Convert.ToInt32 on the decimal value; the designer limits SMTPPort to 1 through
            // 65536 with 465 as the default.
            get { return Convert.ToInt32(this.SMTPPort.Value); }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException for values outside its Minimum
                // and Maximum, so passing 0 here fails.
                this.SMTPPort.Value = Convert.ToDecimal(value);
            }
        }

        public ServiceEndPointType ServerEndPointType
        {
            // Same contract as CubeLoggingLevel: the text must be a ServiceEndPointType name, or
            // Enum.Parse throws.
            get { return (ServiceEndPointType)Enum.Parse(typeof(ServiceEndPointType), this.EndPointType.Text); }
            set
            {
                this.EndPointType.Text = value.ToString();
            }
        }

        public string ServerName
        {
            get { return this.EndPointServer.Text; }
            set
            {
                this.EndPointServer.Text = value;
            }
        }

        public int ServerPort
        {
            get { return Convert.ToInt32(this.EndPointPort.Value); }
            set
            {
                // Bounded like SMTPPort (1 to 65536, default 10000); an out-of-range port throws
                // rather than being clamped.
                this.EndPointPort.Value = Convert.ToDecimal(value);
            }
        }
        
        public bool UseServerAuthentication
        {
            get { return this.UseAuthentication.Checked; }
            set
            {
                this.UseAuthentication.Checked = value;
            }
        }
        
        public bool UseServerSSL
        {
            get { return this.UseSSL.Checked; }
            set
            {
                this.UseSSL.Checked = value;
            }
        }

        public string SMTPServerUsername
        {
            get { return this.SMTPUser.Text; }
            set
            {
                this.SMTPUser.Text = value;
            }
        }

        public string SMTPServerPassword
        {
            get { return this.SMTPPassword.Text; }
            set
            {
                this.SMTPPassword.Text = value;
            }
        }

        public bool IntegratedAuthentication
        {
            get { return this.IntegratedSecurity.Checked; }
            set
            {
                this.IntegratedSecurity.Checked = value;
            }
        }

        public string Certificate
        {
            get { return this.EncryptionCertificate.Text; }
            set
            {
                this.EncryptionCertificate.Text = value;
            }
        }

        public string CertificatePassword
        {
            get { return this.EncryptionCertificatePassword.Text; }
            set
            {
                this.EncryptionCertificatePassword.Text = value;
            }
        }

        public string CertificateDNS
        {
            get { return this.EncryptionCertificateDNS.Text; }
            set
            {
                this.EncryptionCertificateDNS.Text = value;
            }
        }

        public int MaxMemoryUsage
        {
            // Range is 128 to 4096 with a default of 512; the setter throws for anything outside
            // it.
            get { return Convert.ToInt32(this.MaxMemory.Value); }
            set
            {
                this.MaxMemory.Value = Convert.ToDecimal(value);
            }
        }

        public ManageServerSettings(string server, string structurestable, string datatableprefix, LoggingLevels logginglevel, string logfilelocation, string smtpserverlocation, int smtpportnumber, bool usessl, bool useauthentication, string smtpuser, string smtppassword, ServiceEndPointType serverendpointtype, string servername, int serverport, bool integratedauthentication, string certificate, string certificatepassword, string certificatedns, int maxmemory, string addinsdirectory)
        {
            // Must run first, because every property below writes to controls that
            // InitializeComponent creates.
            InitializeComponent();

            _loading = true;

            this._server = server;

            // Set header...
            this.HeaderLabel.Text = "Manage server settings for: " + _server;

            // Load Logging Level...
            this.LoggingLevel.Items.Clear();

            foreach (string s in Enum.GetNames(typeof(LoggingLevels)))
            {
                this.LoggingLevel.Items.Add(s);
            }

            this.CubeLoggingLevel = logginglevel;

            this.CubeLogFileLocation = logfilelocation;

            this.CubeStructuresTable = structurestable;

            this.CubeDataTablePrefix = datatableprefix;

            //Configure SMTP server settings...
            this.SMTPServerLocation = smtpserverlocation;

            this.SMTPPortNumber = smtpportnumber;

            this.UseServerAuthentication = useauthentication;

            this.UseServerSSL = usessl;

            this.SMTPServerUsername = smtpuser;

            this.SMTPServerPassword = smtppassword;

            // Configure end point settings...
            this.EndPointType.Items.Clear();

            foreach (string s in Enum.GetNames(typeof(ServiceEndPointType)))
            {
                this.EndPointType.Items.Add(s);
            }

            this.ServerEndPointType = serverendpointtype;

            this.ServerName = servername;

            this.ServerPort = serverport;

            this.IntegratedAuthentication = integratedauthentication;

            // Called directly because assigning Checked raises CheckedChanged only when the value
            // changes. This keeps the certificate fields' enabled state in step with the supplied
            // flag either way. The handler ignores sender and e, so nulls are fine.
            this.IntegratedSecurity_CheckedChanged(null, null);

            this.Certificate = certificate;

            this.CertificatePassword = certificatepassword;

            this.CertificateDNS = certificatedns;

            this.MaxMemoryUsage = maxmemory;

            this.CubeAddInsDirectory = addinsdirectory;

            // From here on, user changes to the SSL box adjust the port again.
            _loading = false;
        }

        private void ChooseLogPathButton_MouseEnter(object sender, EventArgs e)
        {
            // Sets the cursor on the whole user control, not on the picture box; the MouseLeave
            // handler restores it.
            this.Cursor = Cursors.Hand;
        }

        private void ChooseLogPathButton_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void ChooseLogPathButton_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void ChooseLogPathButton_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the current text unchanged. Unlike the add-ins picker, no
            // trailing backslash is appended to the chosen path.
            if (this.LogDirectoryBrowser.ShowDialog() == DialogResult.OK)
            {
                this.CubeLogFileLocation = this.LogDirectoryBrowser.SelectedPath;
            }
        }

        private void UseSSL_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped during construction so the port passed to the constructor survives.
            if (!_loading)
            {
                if (this.UseSSL.Checked)
                {
                    // Checking SSL sets the port to 465 and unchecking sets it to 25, overwriting
                    // any custom port the user entered.
                    this.SMTPPortNumber = 465;
                }
                else
                {
                    this.SMTPPortNumber = 25;
                }
            }
        }

        private void IntegratedSecurity_CheckedChanged(object sender, EventArgs e)
        {
            // Integrated security and the certificate fields are mutually exclusive. When checked,
            // all seven certificate controls (three boxes, the browse icon and three labels) are
            // disabled; otherwise all are enabled. The values in them are kept either way.
            if (this.IntegratedSecurity.Checked)
            {
                this.EncryptionCertificate.Enabled = false;
                this.EncryptionCertificateDNS.Enabled = false;
                this.EncryptionCertificatePassword.Enabled = false;
                this.FindCertificateButton.Enabled = false;
                this.CertificateLabel.Enabled = false;
                this.CertificateDNSLabel.Enabled = false;
                this.CertificatePasswordLabel.Enabled = false;
            }
            else
            {
                this.EncryptionCertificate.Enabled = true;
                this.EncryptionCertificateDNS.Enabled = true;
                this.EncryptionCertificatePassword.Enabled = true;
                this.FindCertificateButton.Enabled = true;
                this.CertificateLabel.Enabled = true;
                this.CertificateDNSLabel.Enabled = true;
                this.CertificatePasswordLabel.Enabled = true;
            }
        }

        private void FindCertificateButton_Click(object sender, EventArgs e)
        {
            if (this.OpenCertificateDialog.ShowDialog() == DialogResult.OK)
            {
                // Stores the full path of the chosen .pfx or .cer file, not its contents.
                this.EncryptionCertificate.Text = this.OpenCertificateDialog.FileName;
            }
        }

        private void FindCertificateButton_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void FindCertificateButton_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void FindCertificateButton_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void FindAddInsButton_Click(object sender, EventArgs e)
        {
            if (this.AddInsDirectoryFinder.ShowDialog() == DialogResult.OK)
            {
                // A trailing backslash is appended, so choosing C:\AddIns stores C:\AddIns\.
                this.AddInsDirectory.Text = this.AddInsDirectoryFinder.SelectedPath + "\\";
            }
        }

    }

}
