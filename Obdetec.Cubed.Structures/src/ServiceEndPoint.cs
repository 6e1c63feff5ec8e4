using System;
using System.Net.Sockets;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    /// Marked [DataContract] only, not [Serializable], so BinaryFormatter cannot copy it the way
    /// the other structures can.
    /// </summary>
    [DataContract]
    public class ServiceEndPoint
    {
        #region Locals.
        private ServiceEndPointType             _endpointtype;
        private string                          _server;
        private int                             _port;
        private bool                            _integratedauthentication;
        private string                          _certificatefilename;
        private string                          _certificatepassword;
        private string                          _certificatedns;
        #endregion

        #region Constructor.
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceEndPoint"/> class.
        /// </summary>
        public ServiceEndPoint()
        {
            // By default a NetTcp endpoint on this machine, port 10000, with integrated
            // authentication. The certificate settings are filled with values that must be
            // replaced before use.
            _endpointtype = ServiceEndPointType.NetTcp;
            _server = Environment.MachineName;
            _port = 10000;
            _integratedauthentication = true;
            _certificatefilename = "service.example.pfx";
            _certificatepassword = "<certificate-password>";
            _certificatedns = "www.service.example";
        }
        #endregion

        #region Properties.
        /// <summary>
        /// Gets or sets the type of the endpoint.
        /// </summary>
        /// <value>The type of the endpoint.</value>
        [DataMember]
        public ServiceEndPointType EndpointType
        {
            get { return _endpointtype; }
            set { _endpointtype = value; }
        }

        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>The server.</value>
        [DataMember]
        public string Server
        {
            get { return _server; }
            set { _server = value; }
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        [DataMember]
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [integrated authentication].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [integrated authentication]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IntegratedAuthentication
        {
            get { return _integratedauthentication; }
            set { _integratedauthentication = value; }
        }

        /// <summary>
        /// Gets or sets the name of the certificate file.
        /// </summary>
        /// <value>The name of the certificate file.</value>
        [DataMember]
        public string CertificateFileName
        {
            get { return _certificatefilename; }
            set { _certificatefilename = value; }
        }

        /// <summary>
        /// Gets or sets the certificate password.
        /// </summary>
        /// <value>The certificate password.</value>
        [DataMember]
        public string CertificatePassword
        {
            get { return _certificatepassword; }
            set { _certificatepassword = value; }
        }

        /// <summary>
        /// Gets or sets the certificate DNS.
        /// </summary>
        /// <value>The certificate DNS.</value>
        [DataMember]
        public string CertificateDNS
        {
            get { return _certificatedns; }
            set { _certificatedns = value; }
        }
        #endregion
    }
}
