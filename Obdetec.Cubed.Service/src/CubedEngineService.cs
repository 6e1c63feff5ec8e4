using System;
using System.ServiceModel;
using System.Threading;
using System.Security.Principal;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Engine.XMLA;
using Obdetec.Cubed.Engine;
using Obdetec.Cubed.Structures;
using System.Data;
using System.Text;
using System.IO;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Utilities.Logging;
using Obdetec.Cubed.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace Obdetec.Cubed.Service
{
    /// <summary>
    /// Implements the contract for the communication between the service and the client.
    /// </summary>
	[ServiceBehavior(InstanceContextMode=InstanceContextMode.Single)]
    public class CubedEngineService : ICubedEngineService
    {
        #region Private Methods

        /// <summary>
        /// Performs user authentication for the current request.
        /// </summary>
        private void Authenticate()
        {
            try
            {
                LoggingManager logger = new LoggingManager(SettingsManager.Settings);

                //Get the details of the Windows user.
                User user = new User();
                IIdentity windowsidentity = Thread.CurrentPrincipal.Identity;

                if (windowsidentity != null && windowsidentity.IsAuthenticated && windowsidentity.Name != string.Empty)
                {
                    //Sort out the domain issues. We only want the username from the domain, if it is the domain.
                    if (windowsidentity.Name.Contains(@"\"))
                    {
                        user.Domain = windowsidentity.Name.Split('\\')[0];
                        user.UserName = windowsidentity.Name.Split('\\')[1];
                    }
                    else
                    {
                        user.Domain = Environment.MachineName;
                        user.UserName = windowsidentity.Name;
                    }

                    logger.Write("Login Record", @"The user: " + user.Domain + @"\" + user.UserName + @" logged in.", LoggingTypes.Event);
                    user.FullName = user.UserName;
                }
                else
                {
                    // No current user is kept from an earlier caller: the next read falls back to
                    // the user the server runs as.
                    user = null;
                }

                //And set this user object as the current user.
                UserManager.CurrentUser = user;
            }
            catch
            {
            }
        }

        #endregion

        #region Security

        /// <summary>
        /// Gets the user authenticated to the service request.
        /// </summary>
        public User AuthenticatedUser()
        {
            Authenticate();

            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            try
            {
                //Then supply the user object back.
                return UserManager.CurrentUser;
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return null;
            }
        }

        /// <summary>
        /// Checks that the authenticated user, and the user identity supplied in the connection string, match.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <returns>The connection parameters, or null if access was refused.</returns>
        public ConnectionParameters CheckAuthenticatedUser(string connectionstring)
        {
            Authenticate();

            LoggingManager logger = new LoggingManager(SettingsManager.Settings);

            ConnectionParameters connectionparameters = new ConnectionParameters(connectionstring);

            //Check identity matches.
            if (connectionparameters.UserName.ToUpper().Equals(UserManager.CurrentUser.UserName.ToUpper())
                && connectionparameters.Domain.ToUpper().Equals(UserManager.CurrentUser.Domain.ToUpper()))
            {
                //Next, if the user wants to connect in admin mode, make sure their account is an administrator.
                if (connectionparameters.Admin)
                {
                    logger.Write("Administrator Access", @"The user: " + UserManager.CurrentUser.DomainUserName.ToUpper() + @" accessed the system as an administrator. Their connection string was: " + connectionstring, LoggingTypes.Event);

                    bool isrootuser = false;
                    foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                    {
                        if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                        {
                            isrootuser = true;
                        }
                    }

                    if (isrootuser)
                    {
                        return connectionparameters;
                    }
                    else
                    {
                        logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                        connectionparameters = null;
                        return connectionparameters;
                    }
                }

                return connectionparameters;
            }
            else
            {
                logger.Write("Security Access Violation", "User attempted to connect to Cubed as a different identity than that which was authenticated. User: " + UserManager.CurrentUser.DomainUserName + " was refused access, as they tried to connect as user: " + connectionparameters.Domain + @"\" + connectionparameters.UserName, LoggingTypes.MinorError);
                connectionparameters = null;
                return connectionparameters;
            }

        }

        #endregion

        #region XMLA Discovery

        /// <summary>
        /// Handles an incoming Analysis Services XMLA-Discover command, as defined by the .NET Framework.
        /// </summary>
        /// <param name="RequestType">The type of response required.</param>
        /// <param name="Restrictions">Any restrictions (ala WHERE clause) to apply to the command.</param>
        /// <param name="Properties">Property list for the command.</param>
        /// <returns>The data retrieved by the command in XML format.</returns>
        public string Discover(RequestTypes RequestType, RestrictionList Restrictions, PropertyList Properties)
        {

            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            try
            {
                string connectionstring = string.Empty;

                if (Properties.ConnectionString != null)
                {
                    connectionstring = Properties.ConnectionString;
                }

                if (CheckAuthenticatedUser(connectionstring) == null)
                {
                    return null;
                }

                string oldpath = Directory.GetCurrentDirectory();

                DataSet returndata = DiscoveryManager.Discover(RequestType, Restrictions, Properties, SettingsManager.Settings, UserManager.CurrentUser.DomainUserName, oldpath, new ConnectionParameters(connectionstring));

                StringBuilder strBck = new StringBuilder();
                StringWriter strWrt = new StringWriter(strBck);
                returndata.WriteXml(strWrt);
                strWrt.Close();

                return strBck.ToString();
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return null;
            }
        }

        /// <summary>
        /// Handles an incoming Analysis Services XMLA-Execute command, as defined by the .NET Framework.
        /// </summary>
        /// <param name="Command">The command text.</param>
        /// <param name="Properties">The properties for the command.</param>
        /// <returns>The resultant data, or error.</returns>
        public object Execute(Command Command, PropertyList Properties)
        {

            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            try
            {
                string connectionstring = string.Empty;

                if (Properties.ConnectionString != null)
                {
                    connectionstring = Properties.ConnectionString;
                }

                if (CheckAuthenticatedUser(connectionstring) == null)
                {
                    return null;
                }

                object returndata = ExecutionManager.Execute(Command, Properties, SettingsManager.Settings, UserManager.CurrentUser.DomainUserName, CubeManager.ReadCubes(), true);

                if (returndata is DataSet)
                {
                    StringBuilder strBck = new StringBuilder();
                    StringWriter strWrt = new StringWriter(strBck);
                    ((DataSet)returndata).WriteXml(strWrt);
                    strWrt.Close();

                    return strBck.ToString();
                }
                else if (returndata is MDDataSet)
                {
                    return XMLManager<MDDataSet>.SerialiseXML((MDDataSet)returndata);
                }
                // An update's count of the cells it wrote goes back as it is.
                return returndata;
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return null;
            }
        }

        /// <summary>
        /// Handles an incoming Analysis Services XMLA-Execute relational select command, as defined by the .NET Framework.
        /// </summary>
        /// <param name="Command">The command text.</param>
        /// <param name="Properties">The properties for the command.</param>
        /// <returns>The resultant data, or error.</returns>
        public object ExecuteRelational(Command Command, PropertyList Properties)
        {

            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            try
            {
                string connectionstring = string.Empty;

                if (Properties.ConnectionString != null)
                {
                    connectionstring = Properties.ConnectionString;
                }

                if (CheckAuthenticatedUser(connectionstring) == null)
                {
                    return null;
                }

                if (Command.Statement.ToUpper().Contains("INSERT") || Command.Statement.ToUpper().Contains("UPDATE") || Command.Statement.ToUpper().Contains("DELETE")) 
                {
                    return null;
                }

                object returndata = ExecutionManager.Execute(Command, Properties, SettingsManager.Settings, UserManager.CurrentUser.DomainUserName, CubeManager.ReadCubes(), false);

                if (returndata is DataSet)
                {
                    StringBuilder strBck = new StringBuilder();
                    StringWriter strWrt = new StringWriter(strBck);
                    ((DataSet)returndata).WriteXml(strWrt);
                    strWrt.Close();

                    return strBck.ToString();
                }
                else
                {
                    return XMLManager<MDDataSet>.SerialiseXML((MDDataSet)returndata);
                }
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return null;
            }
        }

        #endregion

        #region Matrices

        /// <summary>
        /// Gets a node of data that matches the incoming identifiers.
        /// </summary>
        /// <param name="cubeid">The cube that is being queried.</param>
        /// <param name="measure">The measure to query.</param>
        /// <param name="members">The members that describe the members that define the scope of the query (disregards dimension memberships that are otherwise not relevant to the query, as is the standard for cubes).</param>
        /// <returns>The node for the query.</returns>
        public Node GetNode(string connectionstring, Guid cubeid, Guid measure, List<Guid> members)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);

            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                return MatrixManager.GetNode(cubeid, measure, members);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a matrix that contains all measures.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <param name="cubeid">The identifier of the cube to query.</param>
        /// <param name="members">The members in question. This is used to determine the scope of the matrix.</param>
        /// <returns>A modified matrix of measures.</returns>
        public DataMatrix GetMeasureMatrix(string connectionstring, Guid cubeid, List<Guid> members)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);

            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                return MatrixManager.GetMeasureMatrix(cubeid, members);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a matrix that represents the given member, within the given scope. If passed a current member as the measure being queried, it will
        /// return a matrix that is scoped to that member. Otherwise, it will return a matrix that represents that member scoped to all dimensions other
        /// than that member's dimension.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <param name="cubeid">The identifier of the cube to query.</param>
        /// <param name="measure">The measure that should be returned in the matrix.</param>
        /// <param name="otherselectedmembers">The members to use to scope the matrix accordingly.</param>
        /// <returns>A modified matrix of measures.</returns>
        public DataMatrix GetMemberMatrix(string connectionstring, Guid cubeid, Guid measure, List<Guid> otherselectedmembers)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);

            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                return MatrixManager.GetMemberMatrix(cubeid, measure, otherselectedmembers);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }

        #endregion

        #region Reads

        /// <summary>
        /// Reads and returns a single cube from the server.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <param name="cubeid">The identifier to use in the read operation.</param>
        /// <returns>A cubed cube object.</returns>
        public Cube ReadCube(string connectionstring, Guid cubeid)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                Cube cube = CubeManager.ReadCube(cubeid);
                if (cube != null)
                {
                    if (cube.ID.Equals(cubeid))
                    {
                        if (isrootuser || cube.Roles.FirstOrDefault((testrole) => testrole.Members.Exists((testmember) => testmember.ToUpper() == UserManager.CurrentUser.DomainUserName.ToUpper())) != null)
                        {
                            return cube;
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }

        /// <summary>
        /// Reads and returns a complete list of all cubes used in the server.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <returns>A list of cube headers. May not be all information about a cube if it is defined on the other end as possibly being big.</returns>
        public List<Cube> ReadCubes(string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {

                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                List<Cube> cubes = CubeManager.ReadCubes();
                List<Cube> visiblecubes = new List<Cube>();

                foreach (Cube cube in cubes)
                {
                    if (!isrootuser)
                    {
                        if (cube.Roles.FirstOrDefault((testrole) => testrole.Members.Exists((testmember) => testmember.ToUpper() == UserManager.CurrentUser.DomainUserName.ToUpper())) == null)
                        {
                            continue;
                        }
                    }

                    visiblecubes.Add(cube);
                }

                return visiblecubes;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }

        /// <summary>
        /// Reads and returns a complete list of all cubes used in the server.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <returns>A list of cube headers. May not be all information about a cube if it is defined on the other end as possibly being big.</returns>
        public List<Cube> ReadCubeHeaders(string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                List<Cube> cubes = CubeManager.ReadCubeHeaders();
                List<Cube> visiblecubes = new List<Cube>();

                foreach (Cube cube in cubes)
                {
                    if (!isrootuser)
                    {
                        if (cube.Roles.FirstOrDefault((testrole) => testrole.Members.Exists((testmember) => testmember.ToUpper() == UserManager.CurrentUser.DomainUserName.ToUpper())) == null)
                        {
                            continue;
                        }
                    }

                    visiblecubes.Add(cube);
                }

                return visiblecubes;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }

        /// <summary>
        /// Reads the details of a cube that has BigCube = True.
        /// </summary>
        /// <param name="cubeid">The identifier of the cube to read.</param>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <returns>The cube, or null if it is not visible to the user.</returns>
        public Cube ReadCubeDetails(Guid cubeid, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                Cube cube = CubeManager.ReadCubeDetails(cubeid);
                if (cube != null)
                {
                    if (cube.ID.Equals(cubeid))
                    {
                        if (isrootuser || cube.Roles.FirstOrDefault((testrole) => testrole.Members.Exists((testmember) => testmember.ToUpper() == UserManager.CurrentUser.DomainUserName.ToUpper())) != null)
                        {
                            return cube;
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }

        /// <summary>
        /// Reads the details of a datasource based on that datasource's identifier.
        /// </summary>
        /// <param name="datasourceid">The identifier for the datasource to be read.</param>
        /// <returns>The datasource.</returns>
        public Datasource ReadDatasource(Guid datasourceid, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                Datasource datasource = CubeManager.ReadDatasource(datasourceid);
                if (datasource != null)
                {
                    if (datasource.ID.Equals(datasourceid))
                    {
                        return datasource;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }

        /// <summary>
        /// Reads the details of a measure based on that measure's identifier.
        /// </summary>
        /// <param name="measureid">The identifier for the measure to be read.</param>
        /// <returns>The measure.</returns>
        public Measure ReadMeasure(Guid measureid, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                Measure measure = CubeManager.ReadMeasure(measureid);
                if (measure.ID.Equals(measureid))
                {
                    return measure;
                }

                return null;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }

        /// <summary>
        /// Reads the details of a dimension based on that dimension's identifier.
        /// </summary>
        /// <param name="dimensionid">The identifier for the dimension to be read.</param>
        /// <returns>The dimension.</returns>
        public Dimension ReadDimension(Guid dimensionid, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                Dimension dimension = CubeManager.ReadDimension(dimensionid);
                if (dimension != null)
                {
                    if (dimension.ID.Equals(dimensionid))
                    {
                        return dimension;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }

        /// <summary>
        /// Reads the details of a dimension based on that dimension's identifier.
        /// </summary>
        /// <param name="dimensionid">The identifier for the dimension to be read.</param>
        /// <returns>The dimension.</returns>
        public Dimension ReadDimensionDetails(Guid dimensionid, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                Dimension dimension = CubeManager.ReadDimensionDetails(dimensionid);
                if (dimension.ID.Equals(dimensionid))
                {
                    return dimension;
                }

                return null;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return null;
            }
        }



        #endregion

        #region Writes

        /// <summary>
        /// Writes data to the given node of the given cube.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <param name="cube">The cube that is being written to.</param>
        /// <param name="node">The node holding the values to be written.</param>
        /// <returns>True if the write was successful.</returns>
        public bool SetNode(string connectionstring, Cube cube, Node node)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);

            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                // The roles are the stored cube's, not those the caller sends.
                if (!isrootuser && CubeManager.ReadCube(cube.ID).Roles.FirstOrDefault((testrole) => testrole.Members.Exists((testmember) => testmember.ToUpper() == UserManager.CurrentUser.DomainUserName.ToUpper())) == null)
                {
                    logger.Write("Failed Write Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to write to a cube without a role on it.", LoggingTypes.MinorError);
                    return false;
                }

                if (MatrixManager.SetNode(node, cube.ID) == string.Empty)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return false;
            }
        }

        #endregion

        #region Cube Interaction Methods

        /// <summary>
        /// Applies the given list of cubes to the object store.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <param name="cubes">The list of cube objects to save to the store</param>
        /// <returns>True if the operation succeeded.</returns>
        public bool PublishCubes(string connectionstring, List<Cube> cubes)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                return CubeManager.SaveCubes(cubes);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return false;
            }
        }

        /// <summary>
        /// Saves the given cube to the object store.
        /// </summary>
        /// <param name="cube">The cube to save.</param>
        /// <returns>The identifier of the saved cube, or an empty identifier if the operation failed.</returns>
        public Guid SaveCube(string connectionstring, Cube cube)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return new Guid();
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return new Guid();
                }
                else
                {
                    if (CubeManager.SaveCube(cube))
                    {
                        return cube.ID;
                    }
                    else
                    {
                        return new Guid();
                    }
                }
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return new Guid();
            }
        }

        /// <summary>
        /// Updates only the given cubes name and description.
        /// </summary>
        /// <param name="cube">The cube to save.</param>
        /// <returns>True if the operation succeeded.</returns>
        public bool SaveCubeDetails(Cube cube, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                return CubeManager.SaveCubeDetails(cube);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return false;
            }
        }

        /// <summary>
        /// Applies the given args to the object store.
        /// </summary>
        /// <param name="datasource">The datasource argument object.</param>
        /// <param name="cubeid">The identifier of the cube used to retrieve the datasource.</param>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <returns>True if the operation succeeded.</returns>
        public bool SaveDatasource(Datasource datasource, Guid cubeid, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                return CubeManager.SaveDatasource(datasource, cubeid);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return false;
            }
        }

        /// <summary>
        /// Applies the given measure to the object store.
        /// </summary>
        /// <param name="measure">The measure argument object.</param>
        /// <param name="cubeid">The identifier of the cube used to retrieve the measure.</param>
        /// <returns>True if the operation succeeded.</returns>
        public bool SaveMeasure(Measure measure, Guid cubeid, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                return CubeManager.SaveMeasure(measure, cubeid);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return false;
            }
        }

        /// <summary>
        /// Applies the given dimension to the object store.
        /// </summary>
        /// <param name="dimension">The dimension argument object.</param>
        /// <param name="cubeid">The identifier of the cube used to retrieve the dimension.</param>
        /// <returns>True if the operation succeeded.</returns>
        public bool SaveDimension(Dimension dimension, Guid cubeid, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                return CubeManager.SaveDimension(dimension, cubeid);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return false;
            }
        }

        /// <summary>
        /// Applies the given dimension to the object store. Only updates members that are already saved (so as to save user events).
        /// Misses the LinkedCube property.
        /// </summary>
        /// <param name="dimension">The dimension argument object.</param>
        /// <param name="cubeid">The identifier of the cube used to retrieve the dimension.</param>
        /// <returns>True if the operation succeeded.</returns>
        public bool SaveDimensionDetails(Dimension dimension, Guid cubeid, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                return CubeManager.SaveDimensionDetails(dimension, cubeid);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return false;
            }
        }

        /// <summary>
        /// Saves the given member to the object store.
        /// </summary>
        /// <param name="member">The member to save.</param>
        /// <returns>True if the operation succeeded.</returns>
        public bool SaveMember(Member member, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                return CubeManager.SaveMember(member);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return false;
            }
        }

        /// <summary>
        /// Removes the given cube from the object store.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <param name="cubeid">The identifier of the cube to be deleted.</param>
        /// <returns>True if the operation succeeded.</returns>
        public bool RemoveCube(string connectionstring, Guid cubeid)
        {
            LoggingManager logger = new LoggingManager();
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                logger = new LoggingManager(SettingsManager.Settings);

                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                Cube cube = CubeManager.ReadCube(cubeid);
                if (cube != null)
                {
                    return CubeManager.DeleteCube(cube);
                }

                return false;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return false;
            }
        }

        #endregion

        #region Security

        /// <summary>
        /// Adds the given username (in form Domain\Username) to the server's list of root users.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <param name="newusername">The user to add.</param>
        /// <returns>True if the operation completed.</returns>
        public bool AddRootUser(string connectionstring, string newusername)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                ServerSettings settings = SettingsManager.Settings;
                settings.RootUsers.Add(newusername);
                SettingsManager.Settings = settings;

                return true;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Write(ex, LoggingTypes.MinorError);
                }

                return false;
            }
        }

        /// <summary>
        /// Removes the given username (in form Domain\Username) from the server's list of root users.
        /// </summary>
        /// <param name="connectionstring">The connection string (containing authentication details).</param>
        /// <param name="username">The username to remove.</param>
        /// <returns>True if the operation completed.</returns>
        public bool RemoveRootUser(string connectionstring, string username)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                ServerSettings settings = SettingsManager.Settings;
                settings.RootUsers.Remove(username);
                SettingsManager.Settings = settings;

                return true;
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return false;
            }
        }

        #endregion

        #region Settings

        /// <summary>
        /// Reads the server's settings.
        /// </summary>
        /// <returns>A settings object.</returns>
        public ServerSettings ReadSettings(string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return null;
                }

                return SettingsManager.Settings;
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return null;
            }
        }

        /// <summary>
        /// Writes new settings to the server.
        /// </summary>
        /// <param name="newsettings">The settings to write.</param>
        /// <returns>True if the operation was successful.</returns>
        public bool WriteSettings(ServerSettings newsettings, string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return false;
                }

                SettingsManager.Settings = newsettings;
                return true;
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return false;
            }
        }

        #endregion

        #region Consolidation

        /// <summary>
        /// Cancels the current consolidation, when running.
        /// </summary>
        public void CancelConsolidation(string connectionstring)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return;
                }

                ConsolidationManager.CancelConsolidation();
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);
            }
        }

        /// <summary>
        /// Consolidates the single cube identified by the given cube identifier.
        /// </summary>
        /// <param name="cubeid">The identifier of the cube to consolidate.</param>
        /// <param name="pointconsolidation">Controls the aggregation level. True implies a point consolidation. False implies sum.</param>
        public void StartSingleConsolidation(string connectionstring, Guid cubeid, bool pointconsolidation)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return;
                }

                Cube cube = CubeManager.ReadCube(cubeid);

                if (cube != null)
                {
                    ConsolidationManager.StartConsolidation(cubeid, pointconsolidation);
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);
            }
        }

        /// <summary>
        /// Consolidates all cubes against all other cubes.
        /// </summary>
        /// <param name="pointconsolidation">Controls the aggregation level. True implies a point consolidation. False implies sum.</param>
        public void StartFullConsolidation(string connectionstring, bool pointconsolidation)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return;
            }

            try
            {
                bool isrootuser = false;
                foreach (string testrootuser in SettingsManager.Settings.RootUsers)
                {
                    if (testrootuser.ToUpper().Equals(UserManager.CurrentUser.DomainUserName.ToUpper()))
                    {
                        isrootuser = true;
                    }
                }

                if (!isrootuser)
                {
                    logger.Write("Failed Administrator Access Attempt Detected.", @"User: " + UserManager.CurrentUser.DomainUserName + @" attempted to access as an Administrator.", LoggingTypes.MinorError);
                    return;
                }

                ConsolidationManager.StartConsolidation(pointconsolidation);
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);
            }
        }

        /// <summary>
        /// Handles the OnConsolidationCompleted event, which is issued by the ConsolidationManager when a background consolidation requested through the StartConsolidation method completes.
        /// It is important to remember that this event does not occur if the call to StartConsolidation resulted in a synchronous result being issued.
        /// </summary>
        /// <param name="results">The results for the consolidation.</param>
        internal void ConsolidationManager_OnConsolidationCompleted(ConsolidationCompletedEventArgs results)
        {
            if (results.CubesProcessed)
            {
                Cube cube = CubeManager.ReadCube(results.Cube.ID);            //We have to reread the cube, as the notified cube cannot be written to (cannot write up the security hierarchy).

                cube.ConsolidatingUser = results.Cube.ConsolidatingUser;
                cube.LastConsolidation = DateTime.Now;
                cube.StartConsolidation = false;
                cube.ConsolidationInProgress = false;
                cube.ConsolidationNodesProcessed = 0;

                if (results.WasCancelled)
                {
                    cube.ConsolidationResult = "Cancelled";
                }
                else if (results.Exception == null)
                {
                    cube.ConsolidationResult = "Success";
                }
                else
                {
                    cube.ConsolidationResult = "Error: " + results.Exception;
                }

                try
                {
                    CubeManager.SaveCube(cube);

                    if (cube.NotificationUsers.Count > 0)
                    {
                        EmailManager.BroadcastEmail(cube.NotificationUsers, @"Consolidation of " + cube.Name, "The consolidation of this cube was completed at " + cube.LastConsolidation.ToString() + "." + Environment.NewLine + "The result was: " + Environment.NewLine + cube.ConsolidationResult + "." + Environment.NewLine + "The consolidation was run by: " + cube.ConsolidatingUser + ".", SettingsManager.Settings.SMTPServer, SettingsManager.Settings.SMTPPort, SettingsManager.Settings.SMTPAuthenticated, SettingsManager.Settings.SMTPSSL, SettingsManager.Settings.SMTPUser, SettingsManager.Settings.SMTPPassword);
                    }
                }
                catch (Exception ex)
                {
                    LoggingManager logger = new LoggingManager(SettingsManager.Settings);
                    logger.Write(ex, LoggingTypes.MajorError);
                }
            }
        }

        #endregion

        #region Version Information

        /// <summary>
        /// Gets the version of the server in question.
        /// </summary>
        /// <returns>A string represent the servers released version.</returns>
		public string Version()
		{
			return Information.Version;
		}

        /// <summary>
        /// Gets the true version of the server in question.
        /// </summary>
        /// <returns>A string representing the servers version.</returns>
        public string TrueVersion()
        {
            return Information.Version;
        }

        /// <summary>
        /// Gets the release name of the server in question.
        /// </summary>
        /// <returns>A string representing the server's release name.</returns>
        public string Release()
        {
            return Information.Release;
        }

        /// <summary>
        /// Gets the release header of the server in question.
        /// </summary>
        /// <returns>A string representing the server's release header.</returns>
        public string ReleaseHeader()
        {
            return Information.ReleaseHeader;
        }

        /// <summary>
        /// Gets the release details of the server in question.
        /// </summary>
        /// <returns>A string representing the server's release details.</returns>
        public string ReleaseDetails()
        {
            return Information.ReleaseDetails;
        }

        #endregion

        #region Desktop and Excel Addin

        /// <summary>
        /// Saves a search to the store.
        /// </summary>
        /// <param name="search">The search to save.</param>
        /// <returns>True if the operation worked.</returns>
        public bool SaveSearch(string connectionstring, DesktopSearch search)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                return DesktopManager.SaveSearch(search);
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return false;
            }
        }

        /// <summary>
        /// Saves a dashboard to the store.
        /// </summary>
        /// <param name="dashboard">The dashboard object to save.</param>
        /// <returns>True if the operation worked.</returns>
        public bool SaveDashboard(string connectionstring, DesktopDashboard dashboard)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                return DesktopManager.SaveDashboard(dashboard);
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return false;
            }
        }

        /// <summary>
        /// Matches keys containing the criteria supplied in the first argument.
        /// </summary>
        /// <param name="criteria">The criteria to search on.</param>
        /// <returns>A dictionary containing each match.</returns>
        public GenericKeyCollection<Guid, DesktopSearch> MatchSearches(string connectionstring, List<string> criteria)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                return DesktopManager.MatchSearches(criteria);
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return null;
            }
        }
        /// <summary>
        /// Reads a search from the store.
        /// </summary>
        /// <param name="searchid">The identifier of the search to retrieve from the store.</param>
        /// <returns>The search that has been retrieved.</returns>
        public DesktopSearch ReadSearch(string connectionstring, Guid searchid)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                return DesktopManager.ReadSearch(searchid);
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return null;
            }
        }

        /// <summary>
        /// Reads a dashboard from the store.
        /// </summary>
        /// <param name="username">The dashboard to retrieve, given a username (each user has on dashboard)</param>
        /// <returns>The dashboard that has been retrieved.</returns>
        public DesktopDashboard ReadUserDashboard(string connectionstring, string username)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                return DesktopManager.ReadDashboard(username);
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return null;
            }
        }

        /// <summary>
        /// Reads a dashboard from the store.
        /// </summary>
        /// <param name="dashboardid">The identifier of the dashboard to retrieve from the store.</param>
        /// <returns>The dashboard that has been retrieved.</returns>
        public DesktopDashboard ReadDashboard(string connectionstring, Guid dashboardid)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return null;
            }

            try
            {
                return DesktopManager.ReadDashboard(dashboardid);
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return null;
            }
        }


        /// <summary>
        /// Attempts to locate a search with the given search identifier and delete it from the store.
        /// </summary>
        /// <param name="searchid">The identifier of the search object to be removed.</param>
        /// <returns>True if the search was found and deleted.</returns>
        public bool DeleteSearch(string connectionstring, Guid searchid)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                return DesktopManager.DeleteSearch(searchid);
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return false;
            }
        }

        /// <summary>
        /// Attempts to locate a dashboard with the given dashboard identifier and delete it from the store.
        /// </summary>
        /// <param name="dashboardid">The identifier of the dashboard object to be removed.</param>
        /// <returns>True if the dashboard was found and deleted.</returns>
        public bool DeleteDashboard(string connectionstring, Guid dashboardid)
        {
            LoggingManager logger = new LoggingManager(SettingsManager.Settings);
            if (CheckAuthenticatedUser(connectionstring) == null)
            {
                return false;
            }

            try
            {
                return DesktopManager.DeleteDashboard(dashboardid);
            }
            catch (Exception ex)
            {
                logger.Write(ex, LoggingTypes.MinorError);

                return false;
            }
        }

        #endregion
    }
}
