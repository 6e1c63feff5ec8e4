using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    [DataContract, Serializable]
    public class User
    {
        #region Locals.
        string          _domain;
        string          _username;
        string          _fullname;
        string          _email;
        string          _mobile;
        #endregion

        #region Constructor.
        /// <summary>
        /// Initializes a new instance of the <see cref="User"/> class.
        /// </summary>
        public User()
        {
            // Defaults come from the current Windows identity. The e-mail is built as user@domain
            // and is not checked to be a real address.
            _domain = Environment.UserDomainName;
            _username = Environment.UserName;
            _fullname = Environment.UserName;
            _email = Environment.UserName + "@" + Environment.UserDomainName;
            _mobile = String.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="User"/> class.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <param name="username">The username.</param>
        /// <param name="fullname">The fullname.</param>
        /// <param name="email">The email.</param>
        /// <param name="mobile">The mobile.</param>
        public User(string domain, string username, string fullname, string email, string mobile)
        {
            _domain = domain;
            _username = username;
            _fullname = fullname;
            _email = email;
            _mobile = mobile;
        }
        #endregion

        #region Properties.
        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        /// <value>The domain.</value>
        [DataMember]
        public string                   Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        [DataMember]
        public string                   UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// Gets or sets the full name.
        /// </summary>
        /// <value>The full name.</value>
        [DataMember]
        public string                   FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        [DataMember]
        public string                   Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Gets or sets the mobile no.
        /// </summary>
        /// <value>The mobile no.</value>
        [DataMember]
        public string                   MobileNo
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        /// <summary>
        /// Gets the domain user name.
        /// </summary>
        /// <value>The domain user name.</value>
        public string                   DomainUserName
        {
            get { return _domain + "\\" + _username; }
        }
        #endregion
    }
}
