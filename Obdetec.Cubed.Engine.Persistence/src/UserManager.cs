/*
 * Holds the persistence-side entry points for cube metadata: a lazily resolved current user, four
 * exception types that carry their own message and optional details text, and a static CubeManager
 * that keeps a cube cache and forwards reads and writes to StorageManager. The structure-saving
 * methods and the filtered reads compare UserManager.CurrentUser.DomainUserName with
 * SettingsManager.Settings.RootUsers. Root users get everything. Other users only get cubes or
 * dimensions that have a role listing them. ReadCubes fills the cube cache and records which user
 * it was built for. SaveCube and SaveCubeNow load that cache on first use, and both DeleteCube
 * overloads prune it together with the header cache.
 */
using System;
using System.Collections.Generic;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.Utilities.Logging;
namespace Obdetec.Cubed.Engine.Persistence
{
    /// <summary>
    /// Supplies the identity that every CubeManager access check reads through DomainUserName.
    /// </summary>
    public static class UserManager
    {
        /// <summary>
        /// Null until first read or until the setter assigns a user; the getter fills it from the
        /// process environment.
        /// </summary>
        private static User _currentuser;
        public static User CurrentUser
        {
            get
            {
                // Resolved once and then reused, so later changes to the environment user are not
                // picked up unless the setter is called.
                if (_currentuser == null)
                {
                    // A null or empty Environment.UserName throws PersistenceSecurityException
                    // instead of caching a blank user. Otherwise the domain, the user name (three
                    // times) and "name@domain" are passed to User, with an empty last argument.
                    if (System.Environment.UserName != null && System.Environment.UserName.Length > 0)
                        _currentuser = new User(System.Environment.UserDomainName, System.Environment.UserName, System.Environment.UserName, System.Environment.UserName + "@" + System.Environment.UserDomainName, string.Empty);
                    else
                        throw new PersistenceSecurityException("Security Violation: No current user details could be obtained. An integrated connection needs to be established before accessing Cubed.", null, string.Empty);
                }
                return _currentuser;
            }
            // Assigning a different user also changes what ReadCubes treats as a cache hit,
            // because its cache is keyed on DomainUserName.
            set { _currentuser = value; }
        }
    }
    /// <summary>
    /// Exception that keeps the caller's message and an optional details string. The details string
    /// replaces the runtime stack trace when it is non-empty.
    /// </summary>
    public class MatrixManagerException : System.Exception
    {
        string message;
        string stacktrace;
        Exception innerexception;
        public MatrixManagerException(string ErrorMessage, Exception OriginalException, string Details)
            : base(ErrorMessage, OriginalException)
        {
            this.innerexception = OriginalException;
            this.message = ErrorMessage;
            this.stacktrace = Details;
        }
        public override string Message
        {
            get
            {
                // Returns the constructor's ErrorMessage unchanged, not the base message
                // formatting.
                return message;
            }
        }
        public override string StackTrace
        {
            get
            {
                // Details of null or "" fall back to the real stack trace. Any other text, for
                // example "row 12 failed", is reported as the stack trace instead.
                return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
            }
        }
        public Exception InnerException
        {
            get
            {
                return new Exception();
            }
        }
    }
    /// <summary>
    /// Same message and stack-trace behaviour as MatrixManagerException, used for settings access
    /// failures.
    /// </summary>
    public class SettingsAccessException : System.Exception
    {
        string message;
        string stacktrace;
        Exception innerexception;
        public SettingsAccessException(string ErrorMessage, Exception OriginalException, string Details)
            : base(ErrorMessage, OriginalException)
        {
            this.innerexception = OriginalException;
            this.message = ErrorMessage;
            this.stacktrace = Details;
        }
        public override string Message
        {
            get
            {
                return message;
            }
        }
        public override string StackTrace
        {
            get
            {
                return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
            }
        }
        public Exception InnerException
        {
            get
            {
                return new Exception();
            }
        }
    }
    /// <summary>
    /// Same message and stack-trace behaviour as MatrixManagerException, used for desktop manager
    /// failures.
    /// </summary>
    public class DesktopManagerException : System.Exception
    {
        string message;
        string stacktrace;
        Exception innerexception;
        public DesktopManagerException(string ErrorMessage, Exception OriginalException, string Details)
            : base(ErrorMessage, OriginalException)
        {
            this.innerexception = OriginalException;
            this.message = ErrorMessage;
            this.stacktrace = Details;
        }
        public override string Message
        {
            get
            {
                return message;
            }
        }
        public override string StackTrace
        {
            get
            {
                return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
            }
        }
        public Exception InnerException
        {
            get
            {
                return new Exception();
            }
        }
    }
    /// <summary>
    /// Same behaviour as MatrixManagerException, plus shorter constructors. CubeManager throws it
    /// for access denials, missing cubes and failed storage calls.
    /// </summary>
    public class CubeManagerException : System.Exception
    {
        string message;
        string stacktrace;
        Exception innerexception;
        /// <summary>
        /// Chains to the full constructor with a null inner exception and empty details, so
        /// StackTrace falls back to the runtime trace.
        /// </summary>
        public CubeManagerException(string ErrorMessage) : this(ErrorMessage, null, string.Empty) { }

        public CubeManagerException(string ErrorMessage, Exception OriginalException) : this(ErrorMessage, OriginalException, string.Empty) { }

        public CubeManagerException(string ErrorMessage, Exception OriginalException, string Details)
            : base(ErrorMessage, OriginalException)
        {
            this.innerexception = OriginalException;
            this.message = ErrorMessage;
            this.stacktrace = Details;
        }
        public override string Message
        {
            get
            {
                return message;
            }
        }
        public override string StackTrace
        {
            get
            {
                return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
            }
        }
        public Exception InnerException
        {
            get
            {
                return new Exception();
            }
        }
    }
    /// <summary>
    /// Class to manage the CRUD for the cubes. 
    /// </summary>
    public static class CubeManager
    {
        /// <summary>
        /// Filled only by ReadCubeHeaders, rebuilt on each call; the DeleteCube overloads remove
        /// deleted IDs from it.
        /// </summary>
        private static GenericKeyCollection<Guid, Cube> _cubeheaders;
        /// <summary>
        /// Cube cache visible to the current user, built by ReadCubes and updated in place by
        /// SaveCube, SaveCubeNow and DeleteCube.
        /// </summary>
        private static GenericKeyCollection<Guid, Cube> _cubes;
        /// <summary>
        /// DomainUserName the _cubes cache was built for; ReadCubes rebuilds when it differs from
        /// the current user.
        /// </summary>
        private static string _cubesuser;
        /// <summary>
        /// Saves each cube in list order through SaveCube. If one reports failure, it stops there
        /// and throws, and earlier cubes stay saved.
        /// </summary>
        public static bool SaveCubes(List<Cube> cubes)
        {
            foreach (Cube cb in cubes)
            {
                if (!SaveCube(cb))
                {
                    throw new CubeManagerException("Error saving cube " + cb.Name + ".", null, string.Empty);
                }
            }
            return true;
        }
        /// <summary>
        /// Same cache update as SaveCube, but it finishes with StorageManager.SaveCubeToDatabaseNow
        /// instead of SaveCubeToDatabase.
        /// </summary>
        public static bool SaveCubeNow(Cube cube)
        {
            if (_cubes == null)
            {
                ReadCubes();
            }
            bool replaced = false;
            // Scans from the end and replaces only the last entry with a matching ID. If nothing
            // matches, the cube is appended, so the cache reflects the save before storage is
            // called.
            for (int i = _cubes.Count - 1; i > -1; i--)
            {
                if (_cubes[i].ID == cube.ID)
                {
                    _cubes[i] = cube;
                    replaced = true;
                    break;
                }
            }
            if (!replaced)
            {
                _cubes.Add(cube);
            }
            // The return value of the storage call is not checked, so this method returns true
            // whenever no exception escapes.
            StorageManager.SaveCubeToDatabaseNow(cube);
            return true;
        }
        /// <summary>
        /// Replaces the cube with the same ID in the cache or appends it, then calls
        /// StorageManager.SaveCubeToDatabase and returns true.
        /// </summary>
        public static bool SaveCube(Cube cube)
        {
            if (_cubes == null)
            {
                ReadCubes();
            }
            bool replaced = false;
            for (int i = _cubes.Count - 1; i > -1; i--)
            {
                if (_cubes[i].ID == cube.ID)
                {
                    _cubes[i] = cube;
                    replaced = true;
                    break;
                }
            }
            if (!replaced)
            {
                _cubes.Add(cube);
            }
            StorageManager.SaveCubeToDatabase(cube);
            return true;
        }
        /// <summary>
        /// Saves the cube details only. Does not save the dimensions, measures or datasources as there are dedicated functions to do this.
        /// </summary>
        /// <param name="cube">The cube to save.</param>
        /// <returns>True if successful.</returns>
        public static bool SaveCubeDetails(Cube cube)
        {
            // Only root users may save; anyone else gets a CubeManagerException naming their
            // DomainUserName.
            if (SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName))
            {
                return StorageManager.SaveCubeDetails(cube);
            }
            else throw new CubeManagerException("Only administrators can save cube structures. The given user: " + UserManager.CurrentUser.DomainUserName + " is not an administrator.", null, string.Empty);
        }
        /// <summary>
        /// Root users only. Returns StorageManager.SaveDatasource's result for the given cube ID.
        /// </summary>
        public static bool SaveDatasource(Datasource datasource, Guid cubeid)
        {
            if (SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName))
            {
                return StorageManager.SaveDatasource(datasource, cubeid);
            }
            else throw new CubeManagerException("Only administrators can save cube structures. The given user: " + UserManager.CurrentUser.DomainUserName + " is not an administrator.", null, string.Empty);
        }
        /// <summary>
        /// Root users only. Returns StorageManager.SaveMeasure's result for the given cube ID.
        /// </summary>
        public static bool SaveMeasure(Measure measure, Guid cubeid)
        {
            if (SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName))
            {
                return StorageManager.SaveMeasure(measure, cubeid);
            }
            else throw new CubeManagerException("Only administrators can save cube structures. The given user: " + UserManager.CurrentUser.DomainUserName + " is not an administrator.", null, string.Empty);
        }
        /// <summary>
        /// Root users only. Saves the dimension row first and then each of its members, throwing on
        /// any failure, so a return always means true.
        /// </summary>
        public static bool SaveDimension(Dimension dimension, Guid cubeid)
        {
            if (SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName))
            {
                bool success = true;
                success = StorageManager.SaveDimensionDetails(dimension, cubeid);
                // A failed details save throws before any member is written.
                if (!success)
                {
                    throw new CubeManagerException("The dimension details did not save successfully.", null, string.Empty);
                }
                // Every member is attempted even after one fails. One exception covers all
                // failures, and members that saved stay saved.
                foreach (Member member in dimension.Members)
                {
                    if (!StorageManager.SaveMember(member))
                        success = false;
                }
                if (!success)
                    throw new CubeManagerException("One or more members did not save successfully.", null, string.Empty);
                return success;
            }
            else throw new CubeManagerException("Only administrators can save cube structures. The given user: " + UserManager.CurrentUser.DomainUserName + " is not an administrator.", null, string.Empty);
        }
        /// <summary>
        /// Root users only. Writes the dimension row without touching its members.
        /// </summary>
        public static bool SaveDimensionDetails(Dimension dimension, Guid cubeid)
        {
            if (SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName))
            {
                return StorageManager.SaveDimensionDetails(dimension, cubeid);
            }
            else throw new CubeManagerException("Only administrators can save cube structures. The given user: " + UserManager.CurrentUser.DomainUserName + " is not an administrator.", null, string.Empty);
        }
        /// <summary>
        /// Root users only. Saves one member on its own.
        /// </summary>
        public static bool SaveMember(Member member)
        {
            if (SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName))
            {
                return StorageManager.SaveMember(member);
            }
            else throw new CubeManagerException("Only administrators can save cube structures. The given user: " + UserManager.CurrentUser.DomainUserName + " is not an administrator.", null, string.Empty);
        }
        /// <summary>
        /// Returns the cubes the current user may see, loading from storage unless the cache can be
        /// reused.
        /// </summary>
        public static List<Cube> ReadCubes()
        {
            // Reuse needs a non-null, non-empty cache built for the same DomainUserName. An empty
            // result is therefore fetched again on every call.
            if (_cubes != null && _cubes.Count > 0 && _cubesuser == UserManager.CurrentUser.DomainUserName)
            {
                return _cubes.List;
            }
            _cubesuser = UserManager.CurrentUser.DomainUserName;
            _cubes = StorageManager.ReadCubesFromDatabase();
            // Non-root users get the loaded list cut down to cubes whose roles include them.
            if (!SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName))
            {
                // Filter a copy: the storage manager's cache is shared by every user.
                _cubes = new GenericKeyCollection<Guid, Cube>() { List = _cubes.List };
                // Iterates backwards so RemoveAt does not shift entries not yet visited. With
                // three cubes where only cube 1 has a role listing the user, cube 2 is removed
                // first, then cube 0.
                for (int i = _cubes.Count - 1; i > -1; i--)
                {
                    bool access = false;
                    // Any one role that lists the user is enough; the loop does not stop at the
                    // first match.
                    foreach (Role rl in _cubes[i].Roles)
                    {
                        if (rl.Members.Contains(UserManager.CurrentUser.DomainUserName))
                        {
                            access = true;
                        }
                    }
                    if (!access)
                    {
                        _cubes.RemoveAt(i);
                    }
                }
            }
            return _cubes.List;
        }
        /// <summary>
        /// Looks the ID up in the cache after the ReadCubes call. It throws the same exception
        /// whether the cube does not exist or was filtered out for this user.
        /// </summary>
        public static Cube ReadCube(Guid ID)
        {
            if (_cubes == null || _cubes.Count > 0)
            {
                ReadCubes();
            }
            if (_cubes.Contains(ID))
            {
                return _cubes[ID];
            }
            else throw new CubeManagerException("Cube " + ID + " Not Found or the user has not got rights to access it.", null, string.Empty);
        }
        /// <summary>
        /// Always re-reads headers from storage, no caching, and applies the same role filter as
        /// ReadCubes for non-root users.
        /// </summary>
        public static List<Cube> ReadCubeHeaders()
        {
            _cubeheaders = StorageManager.ReadCubeHeadersFromDatabase();
            if (!SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName))
            {
                _cubeheaders = new GenericKeyCollection<Guid, Cube>() { List = _cubeheaders.List };
                for (int i = _cubeheaders.Count - 1; i > -1; i--)
                {
                    bool access = false;
                    foreach (Role rl in _cubeheaders[i].Roles)
                    {
                        if (rl.Members.Contains(UserManager.CurrentUser.DomainUserName))
                        {
                            access = true;
                        }
                    }
                    if (!access)
                    {
                        _cubeheaders.RemoveAt(i);
                    }
                }
            }
            return _cubeheaders.List;
        }
        /// <summary>
        /// Obtains the equivelant cube without the datasources, measures or dimensions associated with it.
        /// </summary>
        /// <param name="cubeid">The ID of the cube</param>
        /// <returns>The cube details</returns>
        public static Cube ReadCubeDetails(Guid cubeid)
        {
            // Loaded before the access check, so the storage call runs even for users who are then
            // refused.
            Cube cube = StorageManager.ReadCubeDetails(cubeid);
            if (SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName)) return cube;
            // Non-root users pass if any role on the cube lists their DomainUserName; otherwise
            // the method throws.
            foreach (Role role in cube.Roles)
            {
                if (role.Members.Contains(UserManager.CurrentUser.DomainUserName))
                {
                    return cube;
                }
            }
            throw new CubeManagerException("The user does not have access to the specified cube.", null, string.Empty);
        }
        /// <summary>
        /// Passes straight to storage with no user or role check.
        /// </summary>
        public static Datasource ReadDatasource(Guid datasourceid)
        {
            return StorageManager.ReadDatasource(datasourceid);
        }
        /// <summary>
        /// Passes straight to storage with no user or role check.
        /// </summary>
        public static Measure ReadMeasure(Guid measureid)
        {
            return StorageManager.ReadMeasure(measureid);
        }
        public static Dimension ReadDimension(Guid dimensionid)
        {
            // The row is fetched and turned into a Dimension, and then its members are loaded
            // separately by the same ID.
            Dimension dim = StorageManager.ReadDimensionDetails(StorageManager.ReadDimensionRow(dimensionid));
            dim.Members = StorageManager.ReadDimensionMembersFromDatabase(dimensionid);
            // Stamps each member with the owning dimension's ID before the dimension is returned.
            foreach (Member member in dim.Members)
            {
                member.Dimension = dim.ID;
            }
            // Root users skip the role check; others need a role on the dimension that lists them,
            // or the call throws.
            if (SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName)) return dim;
            foreach (Role role in dim.Roles)
            {
                if (role.Members.Contains(UserManager.CurrentUser.DomainUserName))
                {
                    return dim;
                }
            }
            throw new CubeManagerException("The given user has no access to the given dimension. ID: " + dimensionid.ToString(), null, string.Empty);
        }
        /// <summary>
        /// Like ReadDimension but without loading members, with the same root or role rule.
        /// </summary>
        public static Dimension ReadDimensionDetails(Guid dimensionid)
        {
            Dimension dim = StorageManager.ReadDimensionDetails(StorageManager.ReadDimensionRow(dimensionid));
            if (SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName)) return dim;
            foreach (Role role in dim.Roles)
            {
                if (role.Members.Contains(UserManager.CurrentUser.DomainUserName))
                {
                    return dim;
                }
            }
            throw new CubeManagerException("The given user has no access to the given dimension. ID: " + dimensionid.ToString(), null, string.Empty);
        }
        /// <summary>
        /// Deletes by ID and name with the flag set to true, then prunes the caches. A false result
        /// from storage throws and leaves the caches untouched.
        /// </summary>
        public static bool DeleteCube(Cube cube)
        {
            bool success = StorageManager.DeleteCubeFromDatabase(cube.ID, cube.Name, true);
            if (success)
            {
                // A null cache gives a start index of -1, so the loop body never runs.
                for (int i = (_cubes == null ? 0 : _cubes.Count) - 1; i > -1; i--)
                {
                    if (_cubes[i].ID == cube.ID)
                    {
                        // The header entry is removed only here, when the cube is also found in
                        // _cubes.
                        if (_cubeheaders != null && _cubeheaders.Contains(_cubes[i].ID))
                        {
                            _cubeheaders.Remove(_cubes[i].ID);
                        }
                        _cubes.RemoveAt(i);
                        break;
                    }
                }
                return true;
            }
            else throw new CubeManagerException("Error removing cube.", null, string.Empty);
        }
        /// <summary>
        /// Deletes by ID with the flag set to true. On success it removes the ID from _cubes and
        /// _cubeheaders independently, skipping whichever cache is null.
        /// </summary>
        public static bool DeleteCube(Guid cubeid)
        {
            bool success = StorageManager.DeleteCubeFromDatabase(cubeid, true);
            if (success)
            {
                if (_cubes != null)
                    _cubes.Remove(cubeid);
                if (_cubeheaders != null && _cubeheaders.Contains(cubeid))
                {
                    _cubeheaders.Remove(cubeid);
                }
                return true;
            }
            else throw new CubeManagerException("Error removing cube, ID: " + cubeid.ToString(), null, string.Empty);
        }
    }
}
