/*
 * Holds the settings for one service connection and converts them to and from a
 * semicolon-separated "KEY=value" string. Either constructor or the ConnectionString setter sets
 * defaults and then lets ParseString overwrite whatever the string names. Server, port, protocol
 * and certificate details land on the ServiceEndPoint object, while user, domain, password, cube,
 * admin and timeout stay in this class. The ConnectionString getter rebuilds a string from the
 * current values instead of returning the one given, so it reflects edits made through the
 * properties.
 */
namespace Obdetec.Cubed.Structures
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class ConnectionParameters
    {
        /// <summary>
        /// Raw string last passed to the string constructor or the ConnectionString setter; the
        /// getter does not read it back.
        /// </summary>
        private string _connectionstring;
        /// <summary>
        /// Server, port, protocol, integrated-authentication and certificate values parsed from the
        /// string are stored on this object, not in fields of this class.
        /// </summary>
        private ServiceEndPoint _endpoint;
        private string _username;
        private string _domain;
        private string _password;
        private string _cube;
        private bool _admin;
        /// <summary>
        /// Stays 300 when the string has no timeout key.
        /// </summary>
        private int _timeout;

        public ConnectionParameters()
        {
            _endpoint = new ServiceEndPoint();
            _timeout = 300;
            _username = string.Empty;
            _domain = string.Empty;
            _cube = "Default";
            _admin = false;
            _password = string.Empty;
            _connectionstring = string.Empty;
        }

        public ConnectionParameters(string connectionstring)
        {
            _endpoint = new ServiceEndPoint();
            _domain = string.Empty;
            _cube = string.Empty;
            _admin = false;
            _timeout = 300;
            _password = string.Empty;
            _connectionstring = connectionstring;
            ParseString(connectionstring);
        }

        private void ParseString(string connectionstring)
        {
            // Entries without '=' are skipped. Keys are upper-cased and trimmed, so key matching
            // ignores case, but values keep their case. Everything after the first '=' is the
            // value, so "PASSWORD=a=b" yields "a=b".
            string[] parameters = connectionstring.Split(new char[] { ';' });
            // Entries are handled left to right and a repeated key overwrites the earlier one, so
            // "CUBE=A;CUBE=B" leaves the cube as "B"; because entries are split on ';', no value
            // can contain a semicolon.
            foreach (string parameter in parameters)
            {
                string[] keyvaluepair = parameter.Split(new char[] { '=' }, 2);
                if (keyvaluepair.Length > 1)
                {
                    string key = keyvaluepair[0].ToUpper().Trim();
                    string value = keyvaluepair[1].Trim();
                    // A key that matches none of the branches below is ignored.
                    if (key.Equals("SERVER") || key.Equals("LOCATION") || key.Equals("DATA SOURCE"))
                    {
                        _endpoint.Server = value;
                    }
                    else if (key.Equals("PORT"))
                    {
                        int port = 10000;
                        // int.TryParse writes 0 into port when the value is not a whole number, so
                        // "PORT=abc" sets Port to 0.
                        int.TryParse(value, out port);
                        _endpoint.Port = port;
                    }
                    else if (key.Equals("PROTOCOL") || key.Equals("METHOD"))
                    {
                        try
                        {
                            // The two-argument Enum.Parse matches names case-sensitively and also
                            // accepts numbers; an unknown name throws, and the empty catch leaves
                            // EndpointType as it was.
                            _endpoint.EndpointType = (ServiceEndPointType)Enum.Parse(typeof(ServiceEndPointType), value);
                        }
                        catch
                        {
                        }
                    }
                    else if (key.Equals("USERNAME") || key.Equals("USER") || key.Equals("USER ID") || key.Equals("USER NAME") || key.Equals("USER ID") || key.Equals("USERID"))
                    {
                        string[] usernameparts = value.Split('\\');
                        // Only a value with exactly one backslash is split: "CORP\bob" gives
                        // domain "CORP" and user "bob", while "bob" or "a\b\c" clears the domain
                        // and keeps the whole value as the user name.
                        if (usernameparts.Length == 2) { _domain = usernameparts[0]; _username = usernameparts[1]; }
                        else { _domain = string.Empty; _username = value; }
                    }
                    else if (key.Equals("PASSWORD") || key.Equals("PWD")) { _password = value; }
                    else if (key.Equals("CERTIFICATE") || key.Equals("CERTIFICATEFILENAME")) { _endpoint.CertificateFileName = value; }
                    else if (key.Equals("CERTIFICATEPASSWORD") || key.Equals("CERTIFICATEPWD")) { _endpoint.CertificatePassword = value; }
                    else if (key.Equals("CERTIFICATEDNS") || key.Equals("CERTIFICATEADDRESS")) { _endpoint.CertificateDNS = value; }
                    else if (key.Equals("INTEGRATEDSECURITY") || key.Equals("INTEGRATED SECURITY") || key.Equals("INTEGRATEDAUTHENTICATION") || key.Equals("INTEGRATED AUTHENTICATION"))
                    {
                        bool integratedauthentication = true;
                        // bool.TryParse accepts only "true" or "false" in any case and writes
                        // false for anything else, so "INTEGRATED SECURITY=yes" turns integrated
                        // authentication off.
                        bool.TryParse(value, out integratedauthentication);
                        _endpoint.IntegratedAuthentication = integratedauthentication;
                    }
                    else if (key.Equals("INITIAL CATALOG") || key.Equals("CATALOG") || key.Equals("CUBE")) { _cube = value; }
                    else if (key.Equals("TIMEOUT") || key.Equals("TIME OUT") || key.Equals("CONNECT TIMEOUT"))
                    {
                        // Convert.ToInt16 accepts whole numbers from -32768 to 32767 only;
                        // "TIMEOUT=40000" overflows and "TIMEOUT=abc" fails to parse, and both
                        // leave the timeout at 0.
                        try { _timeout = Convert.ToInt16(value); }
                        catch { _timeout = 0; }
                    }
                    else if (key.Equals("ADMIN") || key.Equals("ADMINSTRATION") || key.Equals("ADMINMODE") || key.Equals("ADMIN MODE"))
                    {
                        // Convert.ToBoolean reads "true" or "false" ignoring case; any other text
                        // sends control to the catch, which turns admin mode off.
                        try { _admin = Convert.ToBoolean(value); }
                        catch { _admin = false; }
                    }
                }
            }
        }

        [DataMember()]
        public string ConnectionString
        {
            get
            {
                // Every key written here is one ParseString recognises, so the result can be fed
                // back through the setter.
                string tempconnectionstring = "SERVER=" + _endpoint.Server + ";PORT=" + _endpoint.Port.ToString() + ";";
                // The backslash is written even when the domain is empty: user "bob" gives
                // "USER=\bob", which parses back as an empty domain and user "bob".
                tempconnectionstring += "USER=" + _domain + "\\" + _username + ";PROTOCOL=" + _endpoint.EndpointType.ToString() + ";";
                // With integrated security on, the password and certificate keys are left out of
                // the string.
                if (_endpoint.IntegratedAuthentication)
                {
                    tempconnectionstring += "INTEGRATED SECURITY=true;";
                }
                else
                {
                    tempconnectionstring += "PASSWORD=" + _password + ";";
                    tempconnectionstring += "CERTIFICATE=" + _endpoint.CertificateFileName + ";";
                    tempconnectionstring += "CERTIFICATEPASSWORD=" + _endpoint.CertificatePassword + ";";
                    tempconnectionstring += "CERTIFICATEDNS=" + _endpoint.CertificateDNS + ";";
                }
                // ADMIN takes the place of CUBE, so a string rebuilt with admin on loses the cube
                // name when it is parsed again.
                if (_admin) { tempconnectionstring += "ADMIN=true;"; }
                else { tempconnectionstring += "CUBE=" + _cube + ";"; }
                // The timeout is the last entry and has no trailing semicolon.
                tempconnectionstring += "TIMEOUT=" + _timeout.ToString();
                return tempconnectionstring;
            }
            set
            {
                _connectionstring = value;
                // A new ServiceEndPoint replaces the old one, so server, port and certificate
                // values from a previous string do not carry over, and a reference taken earlier
                // from EndPoint no longer belongs to this object.
                _endpoint = new ServiceEndPoint();
                _domain = string.Empty;
                _cube = string.Empty;
                _admin = false;
                _timeout = 300;
                _password = string.Empty;
                ParseString(_connectionstring);
            }
        }

        [DataMember()]
        public ServiceEndPoint EndPoint
        {
            // Returns the live object, so changes made through it appear in the next
            // ConnectionString read.
            get { return _endpoint; }
            set { _endpoint = value; }
        }

        [DataMember()]
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        [DataMember()]
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        /// <summary>
        /// Joins domain and user as "CORP\bob", or returns the bare user name when the domain is
        /// empty; it has no setter and is not a DataMember.
        /// </summary>
        public string DomainUser
        {
            get
            {
                if (_domain != string.Empty)
                {
                    return _domain + "\\" + _username;
                }
                else
                {
                    return _username;
                }
            }
        }

        [DataMember()]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        [DataMember()]
        public string Cube
        {
            get { return _cube; }
            set { _cube = value; }
        }

        [DataMember()]
        public bool Admin
        {
            get { return _admin; }
            set { _admin = value; }
        }

        [DataMember()]
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
    }
}
