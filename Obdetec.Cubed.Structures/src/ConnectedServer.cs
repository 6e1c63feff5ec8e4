#region Using
using System;
using System.Runtime.Serialization;
#endregion

namespace Obdetec.Cubed.Structures {
    /// <summary>
    ///   The ConnectedServer structure.
    /// </summary>
    [DataContractAttribute()]
    public class ConnectedServer {
        #region Private Fields
        private ServiceEndPoint _endpoint;
        private int _timeout;
        private string _username;
        private string _password;
        #endregion
        #region Constructors
        public ConnectedServer() {
             _endpoint = new ServiceEndPoint();
            _timeout = 5;
            _username = Environment.UserDomainName + "\\" + Environment.UserName;
            _password = string.Empty;
        }
        #endregion

        #region Public Properties
        /// <summary>
        ///   Gets or sets the EndPoint field.
        /// </summary>
        /// <value>The EndPoint field.</value>
        public ServiceEndPoint EndPoint {
            get { return _endpoint; }
            set { _endpoint = value; }
        }
        /// <summary>
        ///   Gets or sets the TimeOut field.
        /// </summary>
        /// <value>The TimeOut field.</value>
        public int TimeOut {
            get { return _timeout; }
            set { _timeout = value; }
        }
        /// <summary>
        ///   Gets or sets the Username field.
        /// </summary>
        /// <value>The Username field.</value>
        public string Username {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        ///   Gets or sets the Password field.
        /// </summary>
        /// <value>The Password field.</value>
        public string Password {
            get { return _password; }
            set { _password = value; }
        }
        #endregion
    }
}
