/*
 * Holds designer window state: the list of connected servers and whether the window is maximised.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obdetec.Cubed.Utilities;

namespace Obdetec.Cubed.Structures
{
    [Serializable, DataContract()]
    public class DesignerSettings
    {
        private List<ConnectedServer> _connectedservers;
        private bool _windowmaximised;

        /// <summary>
        /// Defaults to an empty server list and a maximised window.
        /// </summary>
        public DesignerSettings()
        {
            _connectedservers = new List<ConnectedServer>();
            _windowmaximised = true;
        }
        public List<ConnectedServer> ConnectedServers
        {
            get { return _connectedservers; }
            set { _connectedservers = value; }
        }
        public bool WindowMaximised
        {
            get { return _windowmaximised; }
            set { _windowmaximised = value; }
        }
    }
}
