/*
 * Gives a CubedConnection undo support by keeping, in a DataMatrix built from the connection's
 * cube, a copy of each node before the transaction changes it. The constructor requires an open,
 * non-administrative connection with a cube set. Rollback writes every shadowed node back through
 * SetNode, while Commit leaves the written values in place and discards the shadow. Dispose clears
 * the connection, shadow and active flag, and the constructor and Commit call it on every failure
 * before throwing.
 */
using System.Data;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Connect
{
    public class CubedTransaction:IDbTransaction
    {
        private CubedConnection _connection;
        private DataMatrix _shadow; 
        /// <summary>
        /// Internal, so other code in this assembly can read or change it; it is true only between
        /// successful construction and Dispose.
        /// </summary>
        internal bool _active;
        private IsolationLevel _isolationlevel;

        public CubedTransaction(CubedConnection connection)
        {
            _connection = connection;
            // The conditions are tested in this order; the final branch is reached by an open,
            // non-admin connection whose Cube is null.
            if (_connection != null && _connection.State == ConnectionState.Open && _connection.ConnectionDetails.Admin == false && _connection.Cube != null)
            {
                _active = true;
                _shadow = new DataMatrix(_connection.Cube);
            }
            else if (_connection == null || _connection.State != ConnectionState.Open)
            {
                // Dispose clears the fields before the exception so the failed object holds no
                // connection.
                Dispose();
                throw new CubeConnectionException("The connection has not been opened.", null, string.Empty);
            }
            else if(_connection.ConnectionDetails.Admin == true)
            {
                Dispose();
                throw new CubeConnectionException("This connection is open in administrative mode. It does not support transactions.", null, string.Empty);
            }
            else
            {
                Dispose();
                throw new CubeConnectionException("An unknown error has occured.", null, string.Empty);
            }
        }

        public void Commit()
        {
            _connection.CheckTimeout();
            if (_connection != null && this.Connection.State == ConnectionState.Open && _shadow != null && _active == true)
            {
                // Commit keeps the writes already made and only drops the shadow; afterwards the
                // transaction is inactive and holds no connection.
                this.Dispose();
            }
            else if (_connection.State != ConnectionState.Open || _connection == null)
            {
                Dispose();
                throw new CubeConnectionException("The underlying connection has not been opened.", null, string.Empty);
            }
            else
            {
                Dispose();
                throw new CubeConnectionException("An unknown error has occured.", null, string.Empty);
            }
        }

        public IDbConnection Connection
        {
            get
            {
                return _connection;
            }
            set
            {
                // Any IDbConnection other than a CubedConnection throws InvalidCastException here.
                _connection = (CubedConnection)value;
            }
        }

        public IsolationLevel IsolationLevel
        {
            get
            {
                return _isolationlevel;
            }
            // Stored and returned only; no other member here reads it.
            set
            {
                _isolationlevel = value;
            }
        }

        public void Rollback()
        {
            _connection.CheckTimeout();
            if (_connection != null && this.Connection.State == ConnectionState.Open && _shadow != null && _active == true)
            {
                bool success = true;
                // Every node is written back even after a failure, so as many as possible are
                // restored before the error is raised.
                foreach (Node n in _shadow.Nodes)
                {
                    if (!_connection.SetNode(_connection.ConnectionString, _connection.Cube, n))
                        success = false;
                }
                // A successful rollback does not call Dispose, so the shadow and active flag
                // remain in place.
                if (!success)
                {
                    throw new CubeConnectionException("The transaction could not be rolled back.", null, string.Empty);
                }
            }
            else if (_connection.State != ConnectionState.Open || _connection == null)
            {
                Dispose();
                throw new CubeConnectionException("The underlying connection has not been opened.", null, string.Empty);
            }
            else
            {
                Dispose();
                throw new CubeConnectionException("An unknown error has occured.", null, string.Empty);
            }
        }

        /// <summary>
        /// Called by the connection before each write; only the first value of a node is kept.
        /// </summary>
        internal void Shadow(Node node)
        {
            // Keying on node ID means Rollback restores each node to its value before the
            // transaction first touched it.
            if (!_shadow.Nodes.Contains(node.ID))
                _shadow.Nodes.Add(node);
        }

        public void Dispose()
        {
            _connection = null;
            _shadow = null;
            _active = false;
        }
    }
}
