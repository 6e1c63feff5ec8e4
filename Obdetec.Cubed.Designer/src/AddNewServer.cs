/*
 * Edits a Cubed server's connection settings in a user control. The constructor fills the Protocol
 * list with the ServiceEndPointType names, then copies a ConnectedServer's endpoint, timeout,
 * credentials and certificate details into the controls. The public properties read and write
 * those controls directly, converting between int and decimal and parsing the protocol text back
 * into the enum. Ticking integrated security disables the user name, password and certificate
 * fields, and unticking enables them. The certificate path can also be picked through a file
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

using Ascend;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    public partial class AddNewServer : UserControl
    {

        public AddNewServer(ConnectedServer server)
        {
            InitializeComponent();

            // The names must be in the list before Protocol.Text is set below, because in
            // drop-down-list style setting Text selects the matching item.
            Protocol.Items.Clear();

            foreach (string enumName in Enum.GetNames(typeof(ServiceEndPointType)))
            {
                Protocol.Items.Add(enumName);
            }

            ServerAddress.Text = server.EndPoint.Server;
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its range, so a
            // timeout above 300, a port above 65535, or either below 0 fails here.
            Timeout.Value = Convert.ToInt32(server.TimeOut);
            Port.Value = Convert.ToInt32(server.EndPoint.Port);
            Protocol.Text = server.EndPoint.EndpointType.ToString();
            IntegratedSecurityCheckBox.Checked = server.EndPoint.IntegratedAuthentication;
            // Setting Checked raises CheckedChanged only when the value actually changes, so
            // calling the handler directly makes the enabled state of the fields match the
            // server's setting whatever the box held before.
            IntegratedSecurityCheckBox_CheckedChanged(null, null);
            UserNameTextBox.Text = server.Username;
            PasswordTextBox.Text = server.Password;
            EncryptionCertificate.Text = server.EndPoint.CertificateFileName;
            EncryptionCertificateDNS.Text = server.EndPoint.CertificateDNS;
            EncryptionCertificatePassword.Text = server.EndPoint.CertificatePassword;
        }

        #region Properties

        public string Server
        {
            get { return ServerAddress.Text; }
            set { ServerAddress.Text = value; }
        }
        public int TimeOut
        {
            get { return Convert.ToInt32(Timeout.Value); }
            set { Timeout.Value = Convert.ToDecimal(value); }
        }
        public int PortNumber
        {
            get { return Convert.ToInt32(Port.Value); }
            set { Port.Value = Convert.ToDecimal(value); }
        }
        public ServiceEndPointType ProtocolType
        {
            // Enum.Parse throws ArgumentException when nothing is selected and the text is empty.
            get { return (ServiceEndPointType)Enum.Parse(typeof(ServiceEndPointType), Protocol.Text); }
            set { Protocol.Text = value.ToString(); }
        }
        public bool IntegratedSecurity
        {
            get { return IntegratedSecurityCheckBox.Checked; }
            // Assigning a different value raises CheckedChanged, which also enables or disables
            // the credential and certificate fields.
            set { IntegratedSecurityCheckBox.Checked = value; }
        }
        public string Username
        {
            get { return UserNameTextBox.Text; }
            set { UserNameTextBox.Text = value; }
        }
        public string Password
        {
            get { return PasswordTextBox.Text; }
            set { PasswordTextBox.Text = value; }
        }
        public string Certificate
        {
            get { return EncryptionCertificate.Text; }
            set { EncryptionCertificate.Text = value; }
        }
        public string CertificatePassword
        {
            get { return EncryptionCertificatePassword.Text; }
            set { EncryptionCertificatePassword.Text = value; }
        }
        public string CertificateDNS
        {
            get { return EncryptionCertificateDNS.Text; }
            set { EncryptionCertificateDNS.Text = value; }
        }
        #endregion

        /// <summary>
        /// Ignores sender and e, which is why the constructor can call it with nulls.
        /// </summary>
        private void IntegratedSecurityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (IntegratedSecurityCheckBox.Checked)
            {
                UserNameTextBox.Enabled = false;
                UsernameLabel.Enabled = false;
                PasswordTextBox.Enabled = false;
                PasswordLabel.Enabled = false;
                EncryptionCertificate.Enabled = false;
                CertificateLabel.Enabled = false;
                EncryptionCertificatePassword.Enabled = false;
                CertificatePasswordLabel.Enabled = false;
                EncryptionCertificateDNS.Enabled = false;
                CertificateDNSLabel.Enabled = false;
              
            }
            else
            {
                UserNameTextBox.Enabled = true;
                UsernameLabel.Enabled = true;
                PasswordTextBox.Enabled = true;
                PasswordLabel.Enabled = true;
                EncryptionCertificate.Enabled = true;
                CertificateLabel.Enabled = true;
                EncryptionCertificatePassword.Enabled = true;
                CertificatePasswordLabel.Enabled = true;
                EncryptionCertificateDNS.Enabled = true;
                CertificateDNSLabel.Enabled = true;
              
            }
        }

        private void FindCertificateButton_Click(object sender, EventArgs e)
        {
            // Only an OK result copies the chosen path. Cancelling leaves the current certificate
            // text unchanged.
            if (OpenCertificateDialog.ShowDialog() == DialogResult.OK)
            {
                EncryptionCertificate.Text = OpenCertificateDialog.FileName;
            }
        }


    }
}
