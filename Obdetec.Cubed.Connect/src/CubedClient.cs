/*
 * Acts as a typed WCF client for the cube engine service: each method passes its arguments through
 * the Channel property inherited from ClientBase to the matching service operation and hands back
 * whatever the service returns. It does no validation, caching, retrying or conversion of its own.
 * Apart from the channel, it holds no state. The binding and endpoint given at construction set
 * the transport and address for every call. Most operations take a connection string on each call
 * instead of storing one, so callers must pass it every time. All calls share one channel, so a
 * communication failure on any call affects every later call on the same instance.
 */
namespace Obdetec.Cubed.Connect
{
    using Obdetec.Cubed;
    using Obdetec.Cubed.Structures.XMLA;
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// Implements the engine's service contract itself, so code written against that interface can
    /// take this proxy or any other implementation. Adding an operation to the contract needs a
    /// matching relay here, or the class no longer compiles. Disposing a ClientBase closes the
    /// channel, and that close can throw when the channel is faulted.
    /// </summary>
    public class CubedClient : ClientBase<Obdetec.Cubed.Engine.ICubedEngineService>, Obdetec.Cubed.Engine.ICubedEngineService
    {
        /// <summary>
        /// No connection is made here. WCF builds and opens the channel from the binding and
        /// endpoint when Channel is first used, so problems reaching the endpoint show up at the
        /// first call, not at construction.
        /// </summary>
        public CubedClient(Binding binding, EndpointAddress endpoint) : base(binding, endpoint)
        {
        }

        /// <summary>
        /// Takes no connection string, unlike the data operations, so the user returned comes from
        /// the service side of the channel and not from an argument.
        /// </summary>
        public Obdetec.Cubed.Structures.User AuthenticatedUser()
        {
            return this.Channel.AuthenticatedUser();
        }

        public Obdetec.Cubed.Structures.ConnectionParameters CheckAuthenticatedUser(string connectionstring)
        {
            return this.Channel.CheckAuthenticatedUser(connectionstring);
        }

        /// <summary>
        /// The discovery result comes back as a plain string, not a typed structure, so any parsing
        /// is left to the caller.
        /// </summary>
        public string Discover(Obdetec.Cubed.Structures.XMLA.RequestTypes requesttype, Obdetec.Cubed.Structures.XMLA.RestrictionList restrictions, Obdetec.Cubed.Structures.XMLA.PropertyList properties)
        {
            return this.Channel.Discover(requesttype, restrictions, properties);
        }

        /// <summary>
        /// Returns object, so the caller must know which concrete type the service sends back for a
        /// given command and cast it. Nothing here checks that type. ExecuteRelational below
        /// follows the same rule.
        /// </summary>
        public object Execute(Obdetec.Cubed.Structures.XMLA.Command command, Obdetec.Cubed.Structures.XMLA.PropertyList properties)
        {
            return this.Channel.Execute(command, properties);
        }

        public object ExecuteRelational(Obdetec.Cubed.Structures.XMLA.Command command, Obdetec.Cubed.Structures.XMLA.PropertyList properties)
        {
            return this.Channel.ExecuteRelational(command, properties);
        }

        /// <summary>
        /// Parameter order varies across this class: ReadCube takes the connection string first,
        /// while ReadCubeDetails and the other single-item reads take the id first. A swap between
        /// a Guid and a string fails to compile, so this matters mainly when editing the interface.
        /// </summary>
        public Obdetec.Cubed.Structures.Cube ReadCube(string connectionstring, Guid cubeid)
        {
            return this.Channel.ReadCube(connectionstring, cubeid);
        }

        public List<Obdetec.Cubed.Structures.Cube> ReadCubes(string connectionstring)
        {
            return this.Channel.ReadCubes(connectionstring);
        }

        public List<Obdetec.Cubed.Structures.Cube> ReadCubeHeaders(string connectionstring)
        {
            return this.Channel.ReadCubeHeaders(connectionstring);
        }

        public Obdetec.Cubed.Structures.Cube ReadCubeDetails(Guid cubeid, string connectionstring)
        {
            return this.Channel.ReadCubeDetails(cubeid, connectionstring);
        }

        public Obdetec.Cubed.Structures.Datasource ReadDatasource(Guid datasourceid, string connectionstring)
        {
            return this.Channel.ReadDatasource(datasourceid, connectionstring);
        }

        public Obdetec.Cubed.Structures.Measure ReadMeasure(Guid measureid, string connectionstring)
        {
            return this.Channel.ReadMeasure(measureid, connectionstring);
        }

        public Obdetec.Cubed.Structures.Dimension ReadDimension(Guid dimensionid, string connectionstring)
        {
            return this.Channel.ReadDimension(dimensionid, connectionstring);
        }

        public Obdetec.Cubed.Structures.Dimension ReadDimensionDetails(Guid dimensionid, string connectionstring)
        {
            return this.Channel.ReadDimensionDetails(dimensionid, connectionstring);
        }

        /// <summary>
        /// The bool from the service is returned unchanged. A false result and a thrown
        /// communication exception are separate failure paths, and callers must handle both.
        /// </summary>
        public bool PublishCubes(string connectionstring, List<Obdetec.Cubed.Structures.Cube> cubes)
        {
            return this.Channel.PublishCubes(connectionstring, cubes);
        }

        /// <summary>
        /// Returns the Guid the service sends back, which is the only value the caller gets from
        /// this save.
        /// </summary>
        public Guid SaveCube(string connectionstring, Obdetec.Cubed.Structures.Cube cube)
        {
            return this.Channel.SaveCube(connectionstring, cube);
        }

        public bool SaveCubeDetails(Obdetec.Cubed.Structures.Cube cube, string connectionstring)
        {
            return this.Channel.SaveCubeDetails(cube, connectionstring);
        }

        public bool SaveDatasource(Obdetec.Cubed.Structures.Datasource datasource, Guid cubeid, string connectionstring)
        {
            return this.Channel.SaveDatasource(datasource, cubeid, connectionstring);
        }

        public bool SaveMeasure(Obdetec.Cubed.Structures.Measure measure, Guid cubeid, string connectionstring)
        {
            return this.Channel.SaveMeasure(measure, cubeid, connectionstring);
        }

        public bool SaveDimension(Obdetec.Cubed.Structures.Dimension dimension, Guid cubeid, string connectionstring)
        {
            return this.Channel.SaveDimension(dimension, cubeid, connectionstring);
        }

        public bool SaveDimensionDetails(Obdetec.Cubed.Structures.Dimension dimension, Guid cubeid, string connectionstring)
        {
            return this.Channel.SaveDimensionDetails(dimension, cubeid, connectionstring);
        }

        public bool SaveMember(Obdetec.Cubed.Structures.Member member, string connectionstring)
        {
            return this.Channel.SaveMember(member, connectionstring);
        }

        public bool RemoveCube(string connectionstring, Guid cubeid)
        {
            return this.Channel.RemoveCube(connectionstring, cubeid);
        }

        /// <summary>
        /// Both parameters are strings, so a call with the connection string and user name swapped
        /// still compiles and is sent as given. RemoveRootUser and ReadUserDashboard have the same
        /// risk.
        /// </summary>
        public bool AddRootUser(string connectionstring, string newusername)
        {
            return this.Channel.AddRootUser(connectionstring, newusername);
        }

        public bool RemoveRootUser(string connectionstring, string username)
        {
            return this.Channel.RemoveRootUser(connectionstring, username);
        }

        public Obdetec.Cubed.Structures.ServerSettings ReadSettings(string connectionstring)
        {
            return this.Channel.ReadSettings(connectionstring);
        }

        public bool WriteSettings(Obdetec.Cubed.Structures.ServerSettings newsettings, string connectionstring)
        {
            return this.Channel.WriteSettings(newsettings, connectionstring);
        }

        /// <summary>
        /// Returns nothing, so the caller gets no status from the call itself. The two Start
        /// methods below behave the same way.
        /// </summary>
        public void CancelConsolidation(string connectionstring)
        {
            this.Channel.CancelConsolidation(connectionstring);
        }

        public void StartSingleConsolidation(string connectionstring, Guid cubeid, bool pointconsolidation)
        {
            this.Channel.StartSingleConsolidation(connectionstring, cubeid, pointconsolidation);
        }

        public void StartFullConsolidation(string connectionstring, bool pointconsolidation)
        {
            this.Channel.StartFullConsolidation(connectionstring, pointconsolidation);
        }

        /// <summary>
        /// Version, TrueVersion and the three release methods take no arguments and relay the
        /// service's strings as they are.
        /// </summary>
        public string Version()
        {
            return this.Channel.Version();
        }

        public string TrueVersion()
        {
            return this.Channel.TrueVersion();
        }

        public string Release()
        {
            return this.Channel.Release();
        }

        public string ReleaseHeader()
        {
            return this.Channel.ReleaseHeader();
        }

        public string ReleaseDetails()
        {
            return this.Channel.ReleaseDetails();
        }

        /// <summary>
        /// The members list is sent as it stands, including null or empty. Any meaning in its order
        /// or contents is decided by the service, as in the two matrix reads below.
        /// </summary>
        public Obdetec.Cubed.Structures.Node GetNode(string connectionstring, Guid cubeid, Guid measure, List<Guid> members)
        {
            return this.Channel.GetNode(connectionstring, cubeid, measure, members);
        }

        public Obdetec.Cubed.Structures.DataMatrix GetMeasureMatrix(string connectionstring, Guid cubeid, List<Guid> members)
        {
            return this.Channel.GetMeasureMatrix(connectionstring, cubeid, members);
        }

        public Obdetec.Cubed.Structures.DataMatrix GetMemberMatrix(string connectionstring, Guid cubeid, Guid measure, List<Guid> otherselectedmembers)
        {
            return this.Channel.GetMemberMatrix(connectionstring, cubeid, measure, otherselectedmembers);
        }

        /// <summary>
        /// Sends the whole cube along with the node. The proxy does not check that the node belongs
        /// to that cube.
        /// </summary>
        public bool SetNode(string connectionstring, Obdetec.Cubed.Structures.Cube cube, Obdetec.Cubed.Structures.Node node)
        {
            return this.Channel.SetNode(connectionstring, cube, node);
        }

        public bool SaveSearch(string connectionstring, Obdetec.Cubed.Structures.DesktopSearch search)
        {
            return this.Channel.SaveSearch(connectionstring, search);
        }

        public bool SaveDashboard(string connectionstring, Obdetec.Cubed.Structures.DesktopDashboard dashboard)
        {
            return this.Channel.SaveDashboard(connectionstring, dashboard);
        }

        /// <summary>
        /// The criteria list is forwarded unchanged. Results come back keyed by Guid in the
        /// engine's own collection type.
        /// </summary>
        public Obdetec.Cubed.Structures.GenericKeyCollection<Guid, Obdetec.Cubed.Structures.DesktopSearch> MatchSearches(string connectionstring, List<string> criteria)
        {
            return this.Channel.MatchSearches(connectionstring, criteria);
        }

        public Obdetec.Cubed.Structures.DesktopSearch ReadSearch(string connectionstring, Guid searchid)
        {
            return this.Channel.ReadSearch(connectionstring, searchid);
        }

        public Obdetec.Cubed.Structures.DesktopDashboard ReadUserDashboard(string connectionstring, string username)
        {
            return this.Channel.ReadUserDashboard(connectionstring, username);
        }

        public Obdetec.Cubed.Structures.DesktopDashboard ReadDashboard(string connectionstring, Guid dashboardid)
        {
            return this.Channel.ReadDashboard(connectionstring, dashboardid);
        }

        public bool DeleteSearch(string connectionstring, Guid searchid)
        {
            return this.Channel.DeleteSearch(connectionstring, searchid);
        }

        /// <summary>
        /// Like every member here, this throws if the channel has faulted. After a fault, WCF
        /// requires the instance to be aborted and replaced, not reused.
        /// </summary>
        public bool DeleteDashboard(string connectionstring, Guid dashboardid)
        {
            return this.Channel.DeleteDashboard(connectionstring, dashboardid);
        }
    }
}
