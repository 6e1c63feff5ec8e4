/*
 * Keeps a client-side cache of cubes for an administrative session over a CubedConnection and
 * forwards the other requests to that connection, most of them with its connection string. Full
 * cubes sit in _cubes and are read from the server one at a time on first request. _cubeheaders is
 * a second collection, loaded in one call the first time CubeHeaders is read while the connection
 * is open, and used to check that an identifier exists before a cube is fetched. SetCube and
 * RemoveCube keep both collections in step, and SaveCube and SaveCubes write back only cubes
 * already held in _cubes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Obdetec.Cubed.Structures;


namespace Obdetec.Cubed.Connect
{
    public class CubedAdministration
    {
        private CubedConnection _connection;
        /// <summary>
        /// Holds fully read cubes keyed by ID; it starts empty and fills through GetCube,
        /// GetRefreshedCube and SetCube.
        /// </summary>
        private GenericKeyCollection<Guid, Cube> _cubes;
        private ServerSettings _settings;
        /// <summary>
        /// Stays null until CubeHeaders is read on an open connection; RemoveCube tests for null so
        /// that it does not trigger that load.
        /// </summary>
        private GenericKeyCollection<Guid, Cube> _cubeheaders;

        public CubedAdministration(CubedConnection connection)
        {
            _connection = connection;
            // Settings are read from the server once, here; the Settings setter changes only this
            // local copy, and SaveSettings writes whatever object it is given, not necessarily
            // this one.
            _settings = _connection.ReadSettings(connection.ConnectionString);
            _cubes = new GenericKeyCollection<Guid,Cube>();
        }

        public ServerSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
            }
        }

        /// <summary>
        /// Returns the cached cube when present; otherwise the identifier must appear in
        /// CubeHeaders before the cube is read and cached. On a closed connection CubeHeaders is
        /// empty, so an uncached identifier throws there.
        /// </summary>
        public Cube GetCube(Guid cubeid)
        {
            if (this._cubes.Contains(cubeid))
            {
                return this._cubes[cubeid];
            }
            else
            {
                if (!this.CubeHeaders.Contains(cubeid))
                {
                    throw new CubeConnectionException("No cube exists with the specified identifier. ", null, string.Empty);
                }
                else
                {
                    this._cubes.Add(this._connection.ReadCube(this._connection.ConnectionString, cubeid));
                    return this._cubes[cubeid];
                }
            }
        }

        public Cube GetRefreshedCube(Guid cubeid)
        {
            if (this._cubes.Contains(cubeid))
            {
                // Dropping the cached copy first means the read below happens even when the cube
                // was cached, so the caller gets the server's current state.
                this._cubes.Remove(cubeid);
            }
            if (!this.CubeHeaders.Contains(cubeid))
            {
                throw new CubeConnectionException("No cube exists with the specified identifier. ", null, string.Empty);
            }
            else
            {
                this._cubes.Add(this._connection.ReadCube(this._connection.ConnectionString, cubeid));
                return this._cubes[cubeid];
            }
        }

        public void SetCube(Cube cube)
        {
            if (this._cubes.Contains(cube.ID))
            {
                this._cubes.Remove(cube.ID);
            }
            // Reading CubeHeaders here loads the headers if needed; on a closed connection it
            // returns a throwaway empty collection, so this removal then changes nothing.
            if (this.CubeHeaders.Contains(cube.ID))
            {
                this.CubeHeaders.Remove(cube.ID);
            }
            this._cubes.Add(cube);
            // This add is guarded separately because _cubeheaders can still be null when the
            // connection is closed.
            if (this._cubeheaders != null)
                this._cubeheaders.Add(cube);
        }

        public GenericKeyCollection<Guid,Cube> CubeHeaders
        {
            get
            {
                // Only an open connection uses or fills the cache; a closed one gets a new empty
                // collection on each read, which is neither stored nor shared.
                if (_connection.State == ConnectionState.Open)
                {
                    if (this._cubeheaders == null)
                    {
                        this._cubeheaders = new GenericKeyCollection<Guid,Cube>();
                        List<Cube> cubes = this._connection.ReadCubeHeaders(this._connection.ConnectionString);
                        // A null list from the server leaves an empty header cache that is kept,
                        // so it is not reloaded on later reads.
                        if (cubes != null)
                        {
                            foreach (Cube cube in cubes)
                            {
                                this._cubeheaders.Add(cube);
                            }
                        }
                    }
                    return this._cubeheaders;
                }
                else
                {
                    return new GenericKeyCollection<Guid,Cube>();
                }
            }
        }

        public Node GetNode(Guid cubeid, Guid measure, List<Guid> members)
        {
            return this._connection.GetNode(this._connection.ConnectionString, cubeid, measure, members);
        }

        public DataMatrix GetMeasureMatrix(Guid cubeid, List<Guid> members)
        {
            return this._connection.GetMeasureMatrix(this._connection.ConnectionString, cubeid, members);
        }

        public DataMatrix GetMemberMatrix(Guid cubeid, Guid measure, List<Guid> otherselectedmembers)
        {
            return this._connection.GetMemberMatrix(this._connection.ConnectionString, cubeid, measure, otherselectedmembers);
        }

        public bool SetNode(Cube cube, Node node)
        {
            return this._connection.SetNode(this._connection.ConnectionString, cube, node);
        }

        public bool SaveSettings(ServerSettings settings)
        {
            return this._connection.WriteSettings(settings, this._connection.ConnectionString);
        }

        /// <summary>
        /// Only cubes already in _cubes can be saved; an ID that was never fetched or set returns
        /// false without contacting the server.
        /// </summary>
        public bool SaveCube(Guid cubeid)
        {
            if (this._cubes.Contains(cubeid))
            {
                this._connection.SaveCube(this._connection.ConnectionString, this._cubes[cubeid]);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool SaveCubes()
        {
            bool success = true;
            // Every cached cube is attempted even after one fails; the result is false if any
            // SaveCube call returned false.
            foreach (Cube cube in this._cubes)
            {
                if (!this.SaveCube(cube.ID))
                    success = false;
            }

            return success;
        }

        public bool RemoveCube(Cube cube)
        {
            if (this._cubes.Contains(cube.ID))
            {
                this._cubes.Remove(cube.ID);
            }
            // Both caches are cleared before the server call, so the local entries are gone even
            // if the server reports false.
            if (this._cubeheaders != null && this._cubeheaders.Contains(cube.ID))
            {
                this._cubeheaders.Remove(cube.ID);
            }
            return this._connection.RemoveCube(this._connection.ConnectionString, cube.ID);
        }

        public bool RemoveCube(Guid cubeid)
        {
            if (this._cubes.Contains(cubeid))
            {
                this._cubes.Remove(cubeid);
            }
            if (this._cubeheaders != null && this._cubeheaders.Contains(cubeid))
            {
                this._cubeheaders.Remove(cubeid);
            }

            return this._connection.RemoveCube(this._connection.ConnectionString, cubeid);
        }

        public void Consolidate()
        {
            this._connection.StartFullConsolidation(this._connection.ConnectionString, false);
        }

        public void Consolidate(Cube cube, bool pointconsolidation)
        {
            this._connection.StartSingleConsolidation(this._connection.ConnectionString, cube.ID, pointconsolidation);
        }

        public void Consolidate(Guid cubeid, bool pointconsolidation)
        {
            this._connection.StartSingleConsolidation(this._connection.ConnectionString, cubeid, pointconsolidation);
        }

        public void CancelConsolidation()
        {
            this._connection.CancelConsolidation(this._connection.ConnectionString);
        }

        public DesktopDashboard ReadDashboard(Guid dashboardid)
        {
            return this._connection.ReadDashboard(this._connection.ConnectionString, dashboardid);
        }

        public bool DeleteSearch(Guid searchid)
        {
            return this._connection.DeleteSearch(this._connection.ConnectionString, searchid);
        }

        public bool DeleteDashboard(Guid dashboardid)
        {
            return this._connection.DeleteDashboard(this._connection.ConnectionString, dashboardid);
        }

        public bool AddRootUser(string newrootuser)
        {
            return this._connection.AddRootUser(this._connection.ConnectionString, newrootuser);
        }

        public bool RemoveRootUser(string rootuser)
        {
            return this._connection.RemoveRootUser(this._connection.ConnectionString, rootuser);
        }

        /// <summary>
        /// These version and release queries go to the connection without a connection string.
        /// </summary>
        public string Version()
        {
            return _connection.Version();
        }

        public string TrueVersion()
        {
            return _connection.TrueVersion();
        }

        public string Release()
        {
            return _connection.Release();
        }

        public string ReleaseHeader()
        {
            return _connection.ReleaseHeader();
        }

        public string ReleaseDetails()
        {
            return _connection.ReleaseDetails();

        }
    }
}
