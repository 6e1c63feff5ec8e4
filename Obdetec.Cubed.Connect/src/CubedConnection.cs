/*
 * Implements the IDbConnection contract over a remote cube engine service reached through WCF.
 * Open sends the connection string to the server for authentication. It then either enters an
 * administration mode or picks a cube by case-insensitive name from the server's cube list, and
 * ChangeDatabase repeats that lookup for another cube. Every server operation below builds a new
 * channel in OpenClient, makes one call and closes that channel; each OpenClient also re-parses
 * the stored connection string into the shared connection details and timeout. The current
 * transaction is shared with SetNode, which records a node's prior value for it, and Close and
 * ChangeDatabase commit it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.Connect
{
    /// <summary>
    /// State moves between Closed and Open only through Open, ChangeDatabase and Close. None of the
    /// server read and write wrappers checks State, so they can be called whether the connection is
    /// open or closed.
    /// </summary>
    public class CubedConnection : IDbConnection
    {

        /// <summary>
        /// Cube picked by Open or ChangeDatabase; null after Close, and set to null by an
        /// administrative Open.
        /// </summary>
        private Cube _cube;
        /// <summary>
        /// Created only by an administrative Open and cleared by Close, unless a caller sets it
        /// through the Administration property.
        /// </summary>
        private CubedAdministration _administration;
        /// <summary>
        /// Channel to the engine service, replaced by each OpenClient call and closed by
        /// CloseClient after a single service call.
        /// </summary>
        private CubedClient _clientconnection;
        /// <summary>
        /// Parsed from the stored connection string by every OpenClient call, and replaced by the
        /// server's answer from CheckAuthenticatedUser during Open and ChangeDatabase; the most
        /// recent of these writes is what other members see.
        /// </summary>
        private ConnectionParameters _connectiondetails;
        /// <summary>
        /// Current transaction. A non-null one whose _active flag is false counts as finished, so
        /// BeginTransaction may replace it.
        /// </summary>
        private CubedTransaction _transaction;
        /// <summary>
        /// Start of the idle window; CheckTimeout compares it with the clock and moves it forward
        /// when the check passes.
        /// </summary>
        private DateTime _connectionlastactivity;

        private string _connectionstring;
        /// <summary>
        /// Idle limit in seconds: 300 from the constructors, replaced by a parsed or server value
        /// on Open, ChangeDatabase and OpenClient, and 0 after Close, which turns the idle check
        /// off.
        /// </summary>
        private int _connectiontimeout;
        /// <summary>
        /// Name of the matched cube as the server spells it, not as the caller typed it; null until
        /// the first successful match or Close.
        /// </summary>
        private string _database;
        private ConnectionState _state;

        #region Constructors

        /// <summary>
        /// Starts closed with an empty connection string and a 300 second idle limit; Open reads
        /// whatever string has been set through ConnectionString by then.
        /// </summary>
        public CubedConnection()
        {
            this._cube = null;
            this._administration = null;
            this._clientconnection = null;
            this._connectiondetails = null;
            this._transaction = null;
            this._connectionstring = String.Empty;
            this._state = ConnectionState.Closed;
            this._connectiontimeout = 300;
            this._connectionlastactivity = DateTime.Now;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor but keeps the given string; the server is
        /// not contacted until Open.
        /// </summary>
        public CubedConnection(string connectionstring)
        {
            this._cube = null;
            this._administration = null;
            this._clientconnection = null;
            this._connectiondetails = null;
            this._transaction = null;
            this._connectionstring = connectionstring;
            this._state = ConnectionState.Closed;
            this._connectiontimeout = 300;
            this._connectionlastactivity = DateTime.Now;
        }


        #endregion

        #region Internal Methods and Properties

        /// <summary>
        /// Publicly settable, so a caller can replace the cube without going through
        /// ChangeDatabase; Database keeps its old name in that case because the setter does not
        /// touch it.
        /// </summary>
        public Cube Cube
        {
            get
            {
                return this._cube;
            }
            set
            {
                this._cube = value;
            }
        }

        /// <summary>
        /// Holds the CubedAdministration created by an administrative Open, or whatever a caller
        /// assigns here.
        /// </summary>
        public CubedAdministration Administration
        {
            get
            {
                return this._administration;
            }
            set
            {
                this._administration = value;
            }
        }

        /// <summary>
        /// Internal so other classes in the assembly can read the user and cube settings; because
        /// every server call re-parses the connection string into this field, its value after any
        /// call reflects the stored string.
        /// </summary>
        internal ConnectionParameters ConnectionDetails
        {
            get
            {
                return this._connectiondetails;
            }
            set
            {
                this._connectiondetails = value;
            }
        }


        /// <summary>
        /// Internal method to check if the connection has timedout.
		/// Throw a new CubeConnectionException if it has.
		/// If it hasn't reset the _connectionlastactivity to now.
        /// </summary>
        internal void CheckTimeout()
        {
            // A limit of zero or less skips the expiry test entirely, as happens after Close sets
            // the limit to 0.
            if (this._connectiontimeout > 0)
            {
                // The connection counts as elapsed when now minus the limit is later than the last
                // activity. With a 300 second limit and last activity 360 seconds ago, now minus
                // 300 seconds lies 60 seconds after that activity, so the exception is thrown.
                if (DateTime.Now.AddSeconds(this._connectiontimeout * -1) > this._connectionlastactivity)
                {
                    throw new CubeConnectionException("The connection has elapsed. Please re-connect to the server.", null, String.Empty);                    
                }
            }
            // Reached only when the check passes, so each passing call slides the idle window
            // forward. Only BeginTransaction and ChangeDatabase call this method, so the server
            // read and write wrappers neither renew nor expire the window.
            this._connectionlastactivity = DateTime.Now;
        }
	    #endregion

        #region Public Members

        /// <summary>
        /// The setter does not reopen anything, but the next server call uses the new string at
        /// once, because OpenClient and several wrappers read this field directly.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return _connectionstring;
            }
            set
            {
                _connectionstring = value;
            }
        }

        /// <summary>
        /// Read-only to callers; Open, ChangeDatabase, OpenClient and Close set the underlying
        /// field.
        /// </summary>
        public int ConnectionTimeout
        {
            get { return _connectiontimeout; }
        }

        /// <summary>
        /// Null before the first successful cube match, empty after Close or an administrative
        /// Open, otherwise the server's spelling of the cube name.
        /// </summary>
        public string Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Reports only the local flag; no server call is made to confirm the connection.
        /// </summary>
        public ConnectionState State
        {
            get { return _state; }
        }

        /// <summary>
        /// The idle check runs first, so an elapsed connection throws before any transaction is
        /// created; the requested isolation level is only stored on the new transaction.
        /// </summary>
        public IDbTransaction BeginTransaction(IsolationLevel isolation)
        {
            CheckTimeout();
            // Only one transaction may be open at a time. It ends with its own Commit, or with
            // ChangeDatabase or Close, both of which commit it.
            if (_transaction == null || !_transaction._active)
            {
                _transaction = new CubedTransaction(this);
                _transaction.IsolationLevel = isolation;
                return _transaction;
            }
            else
            {
                throw new CubeConnectionException(
                    "There is already an open transaction. Another cannot be opened until this is rolled back or committed.", null, String.Empty);
            }
        }

        /// <summary>
        /// Same rules as the overload above, with ReadCommitted stored as the isolation level.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            CheckTimeout();
            if (_transaction == null || !_transaction._active)
            {
                _transaction = new CubedTransaction(this);
                _transaction.IsolationLevel = IsolationLevel.ReadCommitted;
                return _transaction;
            }
            else
            {
                throw new CubeConnectionException(
                    "There is already an open transaction. Another cannot be opened until this is rolled back or committed.", null, String.Empty);
            }
        }

        /// <summary>
        /// Switching cubes commits any open transaction and closes the connection before the cube
        /// is looked up again; the connection is open again once the cube is found.
        /// </summary>
        public void ChangeDatabase(string cube)
        {
            // Runs under the old limit; on a closed connection the limit is 0, so the check passes
            // and only renews the activity time.
            CheckTimeout();
            if (_transaction != null && _transaction._active)
            {
                // The open transaction is committed before closing, so its work is kept when the
                // cube changes.
                _transaction.Commit();
                _transaction = null;
            }
            if (_state == ConnectionState.Open)
            {
                // Close also clears _cube, so the loop below starts with no cube and only a name
                // match sets one.
                this.Close();
            }
            // The new cube name is written into the current details before they are sent to the
            // server, which answers with fresh details.
            this._connectiondetails.Cube = cube;
            // The argument is read before CheckAuthenticatedUser runs OpenClient, so the
            // ConnectionString sent is taken from the details that hold the new cube name, not
            // from a fresh parse.
            this._connectiondetails = CheckAuthenticatedUser(this._connectiondetails.ConnectionString);
            if (this._connectiondetails == null)
            {
                throw new CubeConnectionException("A connection to the server could not be established.", null, String.Empty);
            }
            // As above, the string comes from the server-returned details before ReadCubes runs
            // OpenClient and replaces those details with a parse of the stored connection string.
            List<Cube> cubes = ReadCubes(this._connectiondetails.ConnectionString);
            foreach (Cube cubeloop in cubes)
            {
                // Names compare case-insensitively and the loop does not stop at a match, so if
                // several cubes match, the last one in the list wins. A request for sales matches
                // a server cube named Sales and sets Database to Sales.
                if (cubeloop.Name.ToUpper().Equals(cube.ToUpper()))
                {
                    this._database = cubeloop.Name;
                    this._cube = cubeloop;
                }
            }
            if (!(this._cube == null))
            {
                this._state = ConnectionState.Open;
                // By now ReadCubes has run OpenClient, so _connectiondetails holds the details
                // parsed from the stored connection string, and the idle limit comes from that
                // parse.
                this._connectiontimeout = this._connectiondetails.Timeout;
                return;
            }
            // Reached only when no name matched; _state was not set to Open, so it stays Closed.
            throw new CubeConnectionException("The specified Cube could not be found on the server.", null, String.Empty);
        }

        /// <summary>
        /// Commits rather than rolls back an active transaction, then clears the cube,
        /// administration object, database name and channel reference. The channel reference is
        /// dropped without calling Close on it, and the connection string and details are kept so
        /// Open can be called again.
        /// </summary>
        public void Close()
        {
            if (_transaction != null && _transaction._active)
            {
                _transaction.Commit();
                _transaction = null;
            }
            this._state = ConnectionState.Closed;
            this._database = string.Empty;
            this._administration = null;
            this._clientconnection = null;
            this._cube = null;
            // A zero limit turns CheckTimeout off until Open or ChangeDatabase sets a new one.
            this._connectiontimeout = 0;
        }

        /// <summary>
        /// The command starts with empty text and is tied to this connection.
        /// </summary>
        public IDbCommand CreateCommand()
        {
            return new CubedCommand(string.Empty, this);
        }

        public void Open()
        {
            try
            {
                // CheckAuthenticatedUser opens and closes its own channel built from the same
                // string; the server's answer decides which path below is taken.
                this._connectiondetails = CheckAuthenticatedUser(this._connectionstring);
                if (!(this._connectiondetails == null))
                {
                    // To go on, the server must return details, those details must grant
                    // administrator rights or name a cube, and the user name must not be empty;
                    // failing any of these falls through to the generic failure below.
                    if ((this._connectiondetails.Admin == true) | (!(this._connectiondetails.Cube == String.Empty)))
                    {
                        if (!(this._connectiondetails.UserName == String.Empty))
                        {
                            // An administrator connects to the server as a whole: no cube is
                            // selected, and CubedAdministration is given this connection.
                            if (this._connectiondetails.Admin == true)
                            {
                                this._cube = null;
                                this._database = String.Empty;
                                this._administration = new CubedAdministration(this);
                                this._transaction = null;
                                this._state = ConnectionState.Open;
                                this._connectiontimeout = this._connectiondetails.Timeout;
                                this._connectionlastactivity = DateTime.Now;
                                return;
                            }
                            this._administration = null;
                            this._transaction = null;
                            // ReadCubes runs OpenClient, which replaces the server-returned
                            // details with a fresh parse of the stored connection string, so the
                            // cube name compared below and the idle limit set after the loop come
                            // from that parse.
                            List<Cube> cubes = ReadCubes(this._connectionstring);
                            foreach (Cube cubeloop in cubes)
                            {
                                // Same matching rule as in ChangeDatabase: case-insensitive, with
                                // the last matching cube winning.
                                if (cubeloop.Name.ToUpper().Equals(this._connectiondetails.Cube.ToUpper()))
                                {
                                    this._database = cubeloop.Name;
                                    this._cube = cubeloop;
                                }
                            }
                            // State is set to Open and the idle window restarts before the cube
                            // check, so when no cube matched, State still reports Open when the
                            // exception below is thrown.
                            this._state = ConnectionState.Open;
                            this._connectiontimeout = this._connectiondetails.Timeout;
                            this._connectionlastactivity = DateTime.Now;
                            if (!(this._cube == null))
                            {
                                return;
                            }
                            throw new CubeConnectionException("The specified Cube could not be found on the server.", null, String.Empty);
                        }
                    }
                }
                throw new CubeConnectionException("The connection could not be established", null, String.Empty);
            }
            catch (Exception ex)
            {
                // Every exception raised inside the try, including the CubeConnectionException
                // instances thrown above, reaches the caller wrapped once more, with this fixed
                // text and the inner message as its message and the inner exception's full text as
                // the last argument.
                throw new CubeConnectionException("The connection could not be established due to an underlying protocol problem. Error: " + ex.Message, ex, ex.ToString());
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposing only calls Close, so an active transaction is committed, not rolled back.
        /// </summary>
        public void Dispose()
        {
            this.Close();            
        }

        #endregion

        #region Standard Method Calls

        /// <summary>
        /// Builds a new WCF client for one server call. It re-parses the stored connection string
        /// into _connectiondetails, resets _connectiontimeout from it, picks a TCP or HTTP binding
        /// from the endpoint type and opens the channel; each caller closes it with CloseClient
        /// after its call.
        /// </summary>
        private void OpenClient()
        {
            this._connectiondetails = new ConnectionParameters(this._connectionstring);
            this._connectiontimeout = this._connectiondetails.Timeout;
            string connectionstring = string.Empty;

            // Only the NetTcp and Soap endpoint types have a branch here.
            switch (this._connectiondetails.EndPoint.EndpointType)
            {
                case ServiceEndPointType.NetTcp:
                    // The address is the net.tcp scheme, then the server, a colon, the port and
                    // the fixed CubedEngineService path.
                    connectionstring = "net.tcp://" 
                                    + this._connectiondetails.EndPoint.Server
                                    + ":"
                                    + this._connectiondetails.EndPoint.Port.ToString()
                                    + "/CubedEngineService";
                    NetTcpBinding clientnetbinding = new NetTcpBinding();
                    // Message size and reader quotas are raised to int.MaxValue, and send, receive
                    // and close timeouts set to 60 minutes, so large cube graphs and long calls
                    // are not cut off by the binding defaults.
                    clientnetbinding.MaxReceivedMessageSize=int.MaxValue;
                    clientnetbinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                    clientnetbinding.ReaderQuotas.MaxDepth = int.MaxValue;
                    clientnetbinding.ReceiveTimeout = new TimeSpan(0,60,0);
                    clientnetbinding.SendTimeout = new TimeSpan(0,60,0);
                    clientnetbinding.CloseTimeout = new TimeSpan(0,60,0);

                    // With integrated authentication the binding keeps its default security and no
                    // credentials are set below.
                    if (this._connectiondetails.EndPoint.IntegratedAuthentication)
                    {
                        this._clientconnection = new CubedClient(clientnetbinding, new System.ServiceModel.EndpointAddress(connectionstring));
                    }
                    else
                    {
                        // A non-empty CertificateDNS gives the address a DNS identity that the
                        // server's certificate is checked against; an empty one yields a plain
                        // address.
                        if (!(this._connectiondetails.EndPoint.CertificateDNS == string.Empty)) 
                        {
                            this._clientconnection = new CubedClient(clientnetbinding, new System.ServiceModel.EndpointAddress(new Uri(connectionstring),
                            new System.ServiceModel.DnsEndpointIdentity(this._connectiondetails.EndPoint.CertificateDNS), new System.ServiceModel.Channels.AddressHeader[]{ }));
                        }
                        else
                        {
                            this._clientconnection = new CubedClient(clientnetbinding, new System.ServiceModel.EndpointAddress(connectionstring));
                        }
                    }
                    if (!(this._connectiondetails.EndPoint.IntegratedAuthentication))
                    {
                        // Without integrated authentication the binding switches to message
                        // security with user name credentials. The same user name and password go
                        // on both the channel factory and the client credentials, the client
                        // certificate is loaded from the given file and password, and the server
                        // certificate is validated by peer or chain trust.
                        clientnetbinding.Security.Mode =  SecurityMode.Message;
                        clientnetbinding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
                        this._clientconnection.ChannelFactory.Credentials.UserName.UserName = this._connectiondetails.DomainUser;
                        this._clientconnection.ChannelFactory.Credentials.UserName.Password = this._connectiondetails.Password;
                        this._clientconnection.ClientCredentials.UserName.UserName = this._connectiondetails.DomainUser;
                        this._clientconnection.ClientCredentials.UserName.Password = this._connectiondetails.Password;
                        this._clientconnection.ClientCredentials.ClientCertificate.Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(
                                                          this._connectiondetails.EndPoint.CertificateFileName, this._connectiondetails.EndPoint.CertificatePassword);
                        this._clientconnection.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = 
                                                                                            System.ServiceModel.Security.X509CertificateValidationMode.PeerOrChainTrust;
                    }
                    break;

                case ServiceEndPointType.Soap:

                    // The HTTP branch mirrors the TCP one, with an http address of the same shape
                    // and a BasicHttpBinding with the same limits and timeouts.
                    connectionstring = "http://" 
                                    + this._connectiondetails.EndPoint.Server
                                    + ":"
                                    + this._connectiondetails.EndPoint.Port.ToString()
                                    + "/CubedEngineService";

                    BasicHttpBinding clienthttpbinding = new BasicHttpBinding();
                    clienthttpbinding.MaxReceivedMessageSize = int.MaxValue;
                    clienthttpbinding.ReaderQuotas.MaxDepth =  int.MaxValue;
                    clienthttpbinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                    clienthttpbinding.ReceiveTimeout = new TimeSpan(0, 60, 0);
                    clienthttpbinding.SendTimeout = new TimeSpan(0, 60, 0);
                    clienthttpbinding.CloseTimeout = new TimeSpan(0, 60, 0);

                    if (this._connectiondetails.EndPoint.IntegratedAuthentication)
                    {
                        this._clientconnection = new CubedClient(clienthttpbinding, new System.ServiceModel.EndpointAddress(connectionstring));
                    }
                    else
                    {
                        if (!(this._connectiondetails.EndPoint.CertificateDNS == string.Empty))
                        {
                            this._clientconnection = new CubedClient(clienthttpbinding, new System.ServiceModel.EndpointAddress(new Uri(connectionstring),
                            new System.ServiceModel.DnsEndpointIdentity(this._connectiondetails.EndPoint.CertificateDNS), new System.ServiceModel.Channels.AddressHeader[] { }));
                        }
                        else
                        {
                            this._clientconnection = new CubedClient(clienthttpbinding, new System.ServiceModel.EndpointAddress(connectionstring));
                        }
                    }
                    if (!(this._connectiondetails.EndPoint.IntegratedAuthentication))
                    {
                        // Same credential setup as the TCP branch, using the BasicHttp forms of
                        // message security and the user name credential type.
                        clienthttpbinding.Security.Mode = BasicHttpSecurityMode.Message;
                        clienthttpbinding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
                        this._clientconnection.ChannelFactory.Credentials.UserName.UserName = this._connectiondetails.DomainUser;
                        this._clientconnection.ChannelFactory.Credentials.UserName.Password = this._connectiondetails.Password;
                        this._clientconnection.ClientCredentials.UserName.UserName = this._connectiondetails.DomainUser;
                        this._clientconnection.ClientCredentials.UserName.Password = this._connectiondetails.Password;
                        this._clientconnection.ClientCredentials.ClientCertificate.Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(
                                         this._connectiondetails.EndPoint.CertificateFileName, this._connectiondetails.EndPoint.CertificatePassword);
                        this._clientconnection.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode =
                                                                                            System.ServiceModel.Security.X509CertificateValidationMode.PeerOrChainTrust;
                        }
                    break;
            }
            // Each contract operation's serializer behaviour, added where missing, gets
            // MaxItemsInObjectGraph set to int.MaxValue so large object graphs can be
            // deserialized. This runs before Open, which builds the channel from this contract
            // description.
            foreach (System.ServiceModel.Description.OperationDescription op in this._clientconnection.Endpoint.Contract.Operations)
            {
                System.ServiceModel.Description.DataContractSerializerOperationBehavior behaviour = op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behaviour == null)
                    op.Behaviors.Add(behaviour = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(op));
                behaviour.MaxItemsInObjectGraph = int.MaxValue;
            }
            this._clientconnection.Open();
 
        }

        /// <summary>
        /// Closes the channel made by the latest OpenClient; the reference stays in
        /// _clientconnection until the next OpenClient or Close replaces it.
        /// </summary>
        private void CloseClient()
        {
            this._clientconnection.Close();
        }
              
        /// <summary>
        /// This and every method below follow one pattern: a fresh channel, a single service call,
        /// then CloseClient. There is no try block, so an exception from the service call reaches
        /// the caller unchanged.
        /// </summary>
        public Obdetec.Cubed.Structures.User AuthenticatedUser()
        {
            OpenClient();
            Obdetec.Cubed.Structures.User theuser = this._clientconnection.AuthenticatedUser();
            CloseClient();
            return theuser;
        }

        /// <summary>
        /// Used by Open and ChangeDatabase. The string given here is what the server authenticates,
        /// while the channel itself is built from the stored connection string.
        /// </summary>
        public ConnectionParameters CheckAuthenticatedUser(string connectionstring)
        {
            OpenClient();
            ConnectionParameters theconnection = this._clientconnection.CheckAuthenticatedUser(connectionstring);
            CloseClient();
            return theconnection;
        }

        /// <summary>
        /// The stored connection string overwrites whatever ConnectionString the caller put in
        /// properties, so properties must not be null, and a caller cannot direct a discover
        /// request elsewhere through it.
        /// </summary>
        public string Discover(RequestTypes requesttype, RestrictionList restrictions, PropertyList properties)
        {
            properties.ConnectionString = this._connectionstring;
            OpenClient();
            string thexml = this._clientconnection.Discover(requesttype, restrictions, properties);
            CloseClient();
            return thexml;
            
        }

        /// <summary>
        /// Same overwrite of properties.ConnectionString as Discover; the result is passed back as
        /// the object the service returns.
        /// </summary>
        public object Execute(Command command, PropertyList properties)
        {
            properties.ConnectionString = this._connectionstring;
            OpenClient();
            object thedocument = this._clientconnection.Execute(command, properties);
            CloseClient();            
            return thedocument;
        }

        /// <summary>
        /// Same as Execute but through the service's relational operation.
        /// </summary>
        public object ExecuteRelational(Command command, PropertyList properties)
        {
            properties.ConnectionString = this._connectionstring;
            OpenClient();
            object thedocument = this._clientconnection.ExecuteRelational(command, properties);
            CloseClient();
            return thedocument;
        }

        public Cube ReadCube(string connectionstring, System.Guid cubeid)
        {
            OpenClient();
            Cube thecube = this._clientconnection.ReadCube(connectionstring, cubeid);
            CloseClient();
            return thecube;
        }

        /// <summary>
        /// Open and ChangeDatabase call this to fetch every cube and then search the list by name.
        /// </summary>
        public List<Cube> ReadCubes(string connectionstring)
        {
            OpenClient();
            List<Cube> thecubes = this._clientconnection.ReadCubes(connectionstring);
            CloseClient();
            return thecubes;
        }

        public List<Cube> ReadCubeHeaders(string connectionstring)
        {
            OpenClient();
            List<Cube> thecubes = this._clientconnection.ReadCubeHeaders(connectionstring);
            CloseClient();
            return thecubes;
        }

        public Cube ReadCubeDetails(System.Guid cubeid, string connectionstring)
        {
            OpenClient();
            Cube thecube = this._clientconnection.ReadCubeDetails(cubeid, connectionstring);
            CloseClient();
            return thecube;
        }

        public Datasource ReadDatasource(System.Guid datasourceid, string connectionstring)
        {
            OpenClient();
            Datasource thedatasource = this._clientconnection.ReadDatasource(datasourceid, connectionstring);
            CloseClient();
            return thedatasource;
        }

        public Measure ReadMeasure(System.Guid measureid, string connectionstring)
        {
            OpenClient();
            Measure themeasure = this._clientconnection.ReadMeasure(measureid, connectionstring);
            CloseClient();
            return themeasure;
        }

        public Dimension ReadDimension(System.Guid dimensionid, string connectionstring)
        {
            OpenClient();
            Dimension thedimension = this._clientconnection.ReadDimension(dimensionid, connectionstring);
            CloseClient();
            return thedimension;
        }

        public Dimension ReadDimensionDetails(System.Guid dimensionid, string connectionstring)
        {
            OpenClient();
            Dimension thedimension = this._clientconnection.ReadDimensionDetails(dimensionid, connectionstring);
            CloseClient();
            return thedimension;
        }

        /// <summary>
        /// Writes like this one take an explicit connection string that is sent to the service,
        /// while the channel is still built from the stored connection string.
        /// </summary>
        public bool PublishCubes(string connectionstring, List<Cube> cubes)
        {
            OpenClient();
            bool theresult = this._clientconnection.PublishCubes(connectionstring, cubes);
            CloseClient();
            return theresult;
        }

        /// <summary>
        /// Returns the identifier the service assigns to the saved cube.
        /// </summary>
        public Guid SaveCube(string connectionstring, Cube cube)
        {
            OpenClient();
            Guid thecubeid = this._clientconnection.SaveCube(connectionstring, cube);
            CloseClient();
            return thecubeid;
        }

        public bool SaveCubeDetails(Cube cube, string connectionstring) 
        {
            OpenClient();
            bool theresult = this._clientconnection.SaveCubeDetails(cube, connectionstring);
            CloseClient();
            return theresult;
        }

        public bool SaveDatasource(Datasource datasource, Guid cubeid, string connectionstring)
        {
            OpenClient();
            bool theresult = this._clientconnection.SaveDatasource(datasource, cubeid, connectionstring); ;
            CloseClient();
            return theresult;
        }

        public bool SaveMeasure(Measure measure, Guid cubeid, string connectionstring)
        {
            OpenClient();
            bool theresult = this._clientconnection.SaveMeasure(measure, cubeid, connectionstring);
            CloseClient();
            return theresult;
        }

        public bool SaveDimension(Dimension dimension, Guid cubeid, string connectionstring)
        {
            OpenClient();
            bool theresult = this._clientconnection.SaveDimension(dimension, cubeid, connectionstring);
            CloseClient();
            return theresult;
        }

        public bool SaveDimensionDetails(Dimension dimension, Guid cubeid, string connectionstring)
        {
            OpenClient();
            bool theresult = this._clientconnection.SaveDimensionDetails(dimension, cubeid, connectionstring);
            CloseClient();
            return theresult;
        }

        public bool SaveMember(Member member, string connectionstring)
        {
            OpenClient();
            bool theresult = this._clientconnection.SaveMember(member, connectionstring);
            CloseClient();
            return theresult;
        }

        public bool RemoveCube(string connectionstring, Guid cubeid)
        {
            OpenClient();
            bool theresult = this._clientconnection.RemoveCube(connectionstring, cubeid);
            CloseClient();
            return theresult;
        }

        /// <summary>
        /// Like the other administrative calls here, the result is whatever flag the service
        /// returns; nothing local changes.
        /// </summary>
        public bool AddRootUser(string connectionstring, string newusername)
        {
            OpenClient();
            bool theresult = this._clientconnection.AddRootUser(connectionstring, newusername);
            CloseClient();
            return theresult;
        }

        public bool RemoveRootUser(string connectionstring, string username)
        {
            OpenClient();
            bool theresult = this._clientconnection.RemoveRootUser(connectionstring, username); ;
            CloseClient();
            return theresult;
        }

        public ServerSettings ReadSettings(string connectionstring)
        {
            OpenClient();
            ServerSettings thesettings = this._clientconnection.ReadSettings(connectionstring);
            CloseClient();
            return thesettings;
        }

        public bool WriteSettings(ServerSettings newsettings, string connectionstring)
        {
            OpenClient();
            bool theresult = this._clientconnection.WriteSettings(newsettings, connectionstring); ;
            CloseClient();
            return theresult;
        }

        /// <summary>
        /// The consolidation calls return nothing, so a caller learns of failure only through an
        /// exception from the service call.
        /// </summary>
        public void CancelConsolidation(string connectionstring)
        {
            OpenClient();
            this._clientconnection.CancelConsolidation(connectionstring);
            CloseClient();
        }

        public void StartSingleConsolidation(string connectionstring, Guid cubeid, bool pointconsolidation)
        {
            OpenClient();
            this._clientconnection.StartSingleConsolidation(connectionstring, cubeid, pointconsolidation);
            CloseClient();
        }

        public void StartFullConsolidation(string connectionstring, bool pointconsolidation)
        {
            OpenClient();
            this._clientconnection.StartFullConsolidation(connectionstring, pointconsolidation);
            CloseClient();
        }

        /// <summary>
        /// The version and release calls take no connection string; each one still needs its own
        /// channel and round trip.
        /// </summary>
        public string Version()
        {
            OpenClient();
            string theresult = this._clientconnection.Version();
            CloseClient();
            return theresult;
        }

        public string TrueVersion()
        {
            OpenClient();
            string theresult = this._clientconnection.TrueVersion();
            CloseClient();
            return theresult;
        }

        public string Release()
        {
            OpenClient();
            string theresult = this._clientconnection.Release();
            CloseClient();
            return theresult;
        }

        public string ReleaseHeader()
        {
            OpenClient();
            string theresult = this._clientconnection.ReleaseHeader();
            CloseClient();
            return theresult;
        }

        public string ReleaseDetails()
        {
            OpenClient();
            string theresult = this._clientconnection.ReleaseDetails();
            CloseClient();
            return theresult;
        }

        /// <summary>
        /// The node is identified by the cube, the measure and the list of member identifiers.
        /// </summary>
        public Node GetNode(string connectionstring, Guid cubeid, Guid measure, List<Guid> members)
        {
            OpenClient();
            Node thenode = this._clientconnection.GetNode(connectionstring, cubeid, measure, members);
            CloseClient();
            return thenode;
        }

        public Structures.DataMatrix GetMeasureMatrix(string connectionstring, Guid cubeid, List<Guid> members)
        {
            OpenClient();
            Obdetec.Cubed.Structures.DataMatrix thematrix = this._clientconnection.GetMeasureMatrix(connectionstring, cubeid, members);
            CloseClient();
            return thematrix;
        }

        public Structures.DataMatrix GetMemberMatrix(string connectionstring, Guid cubeid, Guid measure, List<Guid> otherselectedmembers)
        {
            OpenClient();
            Structures.DataMatrix thematrix = this._clientconnection.GetMemberMatrix(connectionstring, cubeid, measure, otherselectedmembers);
            CloseClient();
            return thematrix;
        }

        public bool SetNode(string connectionstring, Cube cube, Node node)
        {
            // Inside a transaction the node's value before the write is kept for Rollback.
            if (_transaction != null && _transaction._active)
            {
                List<Guid> members = new List<Guid>();
                foreach (Member member in node.Members)
                    members.Add(member.ID);
                // The shadow read is a separate round trip through GetNode, made before the write
                // opens its own channel, so a transactional write opens two channels. The member
                // list is built from the node's members, and node.Measure and node.Members must be
                // non-null for it.
                _transaction.Shadow(GetNode(connectionstring, cube.ID, node.Measure.ID, members));
            }
            OpenClient();
            bool theresult = this._clientconnection.SetNode(connectionstring, cube, node);
            CloseClient();
            return theresult;
        }

        /// <summary>
        /// These desktop search and dashboard calls send the stored connection string instead of
        /// taking one from the caller.
        /// </summary>
        public bool SaveSearch(DesktopSearch search)
        {
            OpenClient();
            bool theresult = this._clientconnection.SaveSearch(this._connectionstring, search);
            CloseClient();
            return theresult;        
        }

        public bool SaveDashboard(DesktopDashboard dashboard)
        {
            OpenClient();
            bool theresult = this._clientconnection.SaveDashboard(this._connectionstring, dashboard);
            CloseClient();
            return theresult;
        }

        public Structures.GenericKeyCollection<Guid, DesktopSearch> MatchSearches(List<string> criterion)
        {
            OpenClient();
            Structures.GenericKeyCollection<Guid, DesktopSearch> thesearches = this._clientconnection.MatchSearches(this._connectionstring, criterion);
            CloseClient();
            return thesearches;
        }

        public DesktopSearch ReadSearch(Guid searchid)
        {
            OpenClient();
            DesktopSearch thesearch = this._clientconnection.ReadSearch(this._connectionstring, searchid);
            CloseClient();
            return thesearch;
        }

        public DesktopDashboard ReadDashboard()
        {
            OpenClient();
            // The user name is read after OpenClient has re-parsed the connection string, so it is
            // the user named in the stored string.
            DesktopDashboard thedashboard = this._clientconnection.ReadUserDashboard(this._connectionstring, this._connectiondetails.UserName);
            CloseClient();
            return thedashboard;
        }

        /// <summary>
        /// Unlike the parameterless overload, this one takes both the connection string and the
        /// dashboard identifier from the caller.
        /// </summary>
        public DesktopDashboard ReadDashboard(string connectionstring, Guid dashboardid)
        {
            OpenClient();
            DesktopDashboard thedashboard = this._clientconnection.ReadDashboard(connectionstring, dashboardid);
            CloseClient(); 
            return thedashboard;
        }

        public DesktopDashboard ReadUserDashboard(string connectionstring, string username)
        {
            OpenClient();
            DesktopDashboard thedashboard = this._clientconnection.ReadUserDashboard(connectionstring, username);
            CloseClient();
            return thedashboard;
        }

        /// <summary>
        /// The delete calls take an explicit connection string and return the service's flag.
        /// </summary>
        public bool DeleteSearch(string connectionstring, Guid searchid)
        {
            OpenClient();
            bool theresult = this._clientconnection.DeleteSearch(connectionstring, searchid);
            CloseClient();
            return theresult;
        }

        public bool DeleteDashboard(string connectionstring, Guid dashboardid)
        {
            OpenClient();
            bool theresult = this._clientconnection.DeleteDashboard(connectionstring, dashboardid);
            CloseClient();
            return theresult;
        }
        #endregion

    }
	
}
