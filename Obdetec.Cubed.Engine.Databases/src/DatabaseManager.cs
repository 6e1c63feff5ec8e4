/*
 * Builds a connector for one database from the add-in registry, chosen by the requested
 * connector's ID, then initialises it and its configuration with the requested settings and
 * version. An unknown ID raises DatabaseManagerException, whose details text names the ID and
 * version and is reported as its StackTrace.
 */
using System;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Engine.Databases
{
    public class DatabaseManagerException : Exception
    {
        private string message;
        private string stacktrace;
        private Exception innerexception;

        public DatabaseManagerException(string ErrorMessage, System.Exception OriginalException, string Details)
            : base(ErrorMessage, OriginalException)
        {
            innerexception = OriginalException;
            message = ErrorMessage;
            stacktrace = Details;
        }

        public override string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Returns the details text passed to the constructor, when there is one, rather than the
        /// real call stack.
        /// </summary>
        public override string StackTrace
        {
            get
            {
                return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
            }
        }

        /// <summary>
        /// Hides rather than overrides the base property, so only callers holding the
        /// DatabaseManagerException type see this one. When no original exception was given, it
        /// returns a new empty Exception instead of null.
        /// </summary>
        public new System.Exception InnerException
        {
            get
            {
                return innerexception ?? new Exception();
            }
        }
    }


    public class DatabaseManager
    {
        private CubedDatabaseConnectorDescription provider;

        #region Constructors and Destructors

        public DatabaseManager(DatabaseConnector connector)
        {
            if (AddInManager.Connectors.Contains(connector.ConnectorID))
            {
                // Each manager gets a connector of its own, sharing the add-in's configuration
                // control: cubes consolidate on threads of their own, and on the one shared
                // connector they would use each other's database settings.
                CubedDatabaseConnectorDescription shared = AddInManager.Connectors[connector.ConnectorID];
                provider = new CubedDatabaseConnectorDescription();
                provider.ConfigurationInstance = shared.ConfigurationInstance;
                // Activator.CreateInstance needs a public parameterless constructor on the
                // connector's runtime type, or it throws.
                provider.ConnectorInstance = (CubedDatabaseConnector)Activator.CreateInstance(shared.ConnectorInstance.GetType());
            }
             else
            {
                // Passing null as the original exception makes InnerException return an empty
                // Exception.
                throw new DatabaseManagerException("Requested database provider does not exist in the Add Ins collection", null,
                    "Requested Provider ID: " + connector.ConnectorID + "; Version: " + connector.ConnectorVersion.ToString());
            }
            // Reached only after a matching connector was found, because the else branch throws.
            provider.ConnectorInstance.InitialiseProperties(connector.ConnectorConfiguration, connector.ConnectorVersion);
            provider.ConfigurationInstance.InitialiseProperties(connector.ConnectorConfiguration, connector.ConnectorVersion);
        }

        #endregion

        #region Properties

       public CubedDatabaseConnectorDescription Provider
        {
            get
            {
                return provider;
            }
        }

        #endregion
    }
}
