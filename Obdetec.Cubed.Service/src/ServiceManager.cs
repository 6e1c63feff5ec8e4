/*
 * Hosts one shared CubedEngineService instance in a WCF ServiceHost on the net.tcp and SOAP
 * endpoints read from the settings, and runs the periodic automatic cube consolidation check.
 * StartService builds the base addresses, bindings, an optional metadata endpoint and serializer
 * limits, initialises storage and opens the host. Failures are collected into a list of messages
 * instead of being thrown. StopService closes the host that StartService opened.
 * AutomaticConsolidations reads the cube headers and starts a consolidation for each cube that is
 * due, on a thread of its own.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Engine;
using System.Collections.Generic;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.Utilities.Logging;
using Obdetec.Cubed.AddIns;
using System.Collections.ObjectModel;
using System.Threading;

namespace Obdetec.Cubed.Service
{
    /// <summary>
    /// Service manager class that stores the ICubedEngineService instance and handles the spooling, destroying
    /// of the service and its network channels
    /// </summary>
    public static class ServiceManager
    {

        #region Static association

        // service 
        private static CubedEngineService _hostedservice;
        /// <summary>
        /// Created on first access and then reused, so every endpoint and the consolidation event
        /// share this single instance.
        /// </summary>
        internal static CubedEngineService HostedService
        {
            get
            {
                if (_hostedservice == null)
                {
                    _hostedservice = new CubedEngineService();
                    // Subscribed once for the hosted instance, so every consolidation (requested or scheduled) is recorded on its cube.
                    ConsolidationManager.OnConsolidationCompleted += _hostedservice.ConsolidationManager_OnConsolidationCompleted;
                }

                return _hostedservice;
            }
            // A value set here is returned unchanged, without the event subscription that the
            // getter adds when it creates the instance.
            set
            {
                _hostedservice = value;
            }
        }

        #endregion

        #region Instance association

        /// <summary>
        /// Stays null until StartService runs, which StopService checks before closing.
        /// </summary>
        private static ServiceHost host; 

        #endregion

        #region Instance operations (start, stop, pause)

        /// <summary>
        /// Starts the engine service
        /// </summary>
        internal static List<string> StartService()
        {
            // get the settings to initialise the database engine
            AddInManager.AddInsDirectory = SettingsManager.Settings.AddInsDirectory;

            // Returned to the caller; an empty list means the host opened without a reported
            // error.
            List<string> errorList = new List<string>();

            // create a list of base addresses to pass to the service host
            List<Uri> BaseAddresses = new List<Uri>();

            foreach (Structures.ServiceEndPoint endpoint in SettingsManager.Settings.EndPoints)
            {
                switch (endpoint.EndpointType)
                {
                    case ServiceEndPointType.NetTcp:
                        BaseAddresses.Add(new Uri("net.tcp://" + endpoint.Server + ":" + endpoint.Port.ToString() + "/"));
                        break;
                    case ServiceEndPointType.Soap:
                        BaseAddresses.Add(new Uri("http://" + endpoint.Server + ":" + endpoint.Port.ToString() + "/"));
                        break;
                }
            }

            // instantiate the service host
            host = new ServiceHost(HostedService, BaseAddresses.ToArray());


            // initialise the service endpoints
            foreach (ServiceEndPoint endpoint in SettingsManager.Settings.EndPoints)
            {
                // A second pass over the same endpoints adds a service endpoint with a matching
                // binding for each, which resolves against the base address of its scheme.
                switch (endpoint.EndpointType)
                {
                    case ServiceEndPointType.NetTcp:

                        // create binding for net.tcp
                        System.ServiceModel.NetTcpBinding tcpBinding = new System.ServiceModel.NetTcpBinding();

                        // set binding parameters
                        tcpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        // Message size, reader depth and string length are raised to
                        // Int32.MaxValue. TimeSpan(0, 60, 0) is 0 hours, 60 minutes and 0 seconds,
                        // so every timeout is one hour.
                        tcpBinding.ReaderQuotas.MaxDepth = Int32.MaxValue;
                        tcpBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                        tcpBinding.ReceiveTimeout = new TimeSpan(0, 60, 0);
                        tcpBinding.SendTimeout = new TimeSpan(0, 60, 0);
                        tcpBinding.CloseTimeout = new TimeSpan(0, 60, 0);
                        
                        // Without integrated authentication, clients send a user name and the
                        // messages are secured with a certificate loaded from file. The
                        // certificate is set on the shared host credentials, so with several such
                        // endpoints the one handled last is used.
                        if (!endpoint.IntegratedAuthentication)
                        {
                            tcpBinding.Security.Mode = SecurityMode.Message;
                            tcpBinding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;

                            // set the service's own client certificate
                            host.Credentials.ServiceCertificate.Certificate = new X509Certificate2(endpoint.CertificateFileName, endpoint.CertificatePassword);
                        }

                        host.AddServiceEndpoint(typeof(Engine.ICubedEngineService), tcpBinding, "/CubedEngineService");

                        break;
                    case ServiceEndPointType.Soap:

                        // create binding for soap
                        System.ServiceModel.BasicHttpBinding httpBinding = new System.ServiceModel.BasicHttpBinding();

                        // set binding parameters
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.ReaderQuotas.MaxDepth = Int32.MaxValue;
                        httpBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 60, 0);
                        httpBinding.SendTimeout = new TimeSpan(0, 60, 0);
                        httpBinding.CloseTimeout = new TimeSpan(0, 60, 0);

                        if (!endpoint.IntegratedAuthentication)
                        {
                            httpBinding.Security.Mode = BasicHttpSecurityMode.Message;
                            httpBinding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

                            // set the service's own client certificate
                            host.Credentials.ServiceCertificate.Certificate = new X509Certificate2(endpoint.CertificateFileName, endpoint.CertificatePassword);
                        }

                        host.AddServiceEndpoint(typeof(Engine.ICubedEngineService), httpBinding, "/CubedEngineService");

                        break;
                }
            }

            // publish mex endpoint if allowed
            if (SettingsManager.Settings.ExposeMetaData)
            {

                // Metadata goes over HTTP when any http base address exists, otherwise over
                // net.tcp; HTTP GET is switched on only in the HTTP case.
                bool httpBaseAddress = BaseAddresses.Exists(a => a.Scheme == Uri.UriSchemeHttp);
                ServiceMetadataBehavior metadataBehaviour = host.Description.Behaviors.Find<ServiceMetadataBehavior>();
                if (metadataBehaviour == null)
                {
                    metadataBehaviour = new ServiceMetadataBehavior();
                    metadataBehaviour.HttpGetEnabled = httpBaseAddress;
                    host.Description.Behaviors.Add(metadataBehaviour);

                }

                // The metadata endpoint is added after the engine endpoints, so it never takes the
                // first position in the endpoint list.
                host.AddServiceEndpoint(typeof(IMetadataExchange), httpBaseAddress ? MetadataExchangeBindings.CreateMexHttpBinding() : MetadataExchangeBindings.CreateMexTcpBinding(), "/MetadataService");

            }

            try
            {
                // set default unlimited serializer value for all operations on the contract
                foreach (OperationDescription operationDescription in host.Description.Endpoints[0].Contract.Operations)
                {
                    // Walks the operations of the first endpoint's contract, which is the engine
                    // contract whenever at least one endpoint was configured. Any operation that
                    // lacks a serializer behaviour is given one, so that the object graph limit
                    // can be raised on it.
                    DataContractSerializerOperationBehavior dataContractBehaviour = operationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehaviour == null)
                        operationDescription.Behaviors.Add(dataContractBehaviour = new DataContractSerializerOperationBehavior(operationDescription));
                    dataContractBehaviour.MaxItemsInObjectGraph = Int32.MaxValue;
                }

                // initialise the storage manager before the first request can arrive
                try
                {
                    // A storage failure is caught here and recorded, and host.Open still runs
                    // after it. Initialising storage before Open means no request arrives before
                    // storage is ready.
                    StorageManager.Initialise();
                }
                catch (Exception ex)
                {
                    errorList.Add("An error occurred when trying to initialise the storage manager. The error was: " + ex.ToString());
                }

                // start hosting
                host.Open();

            }
            catch (AddressAccessDeniedException ex)
            {
                // Raised when the account running the service may not listen on the HTTP address
                // because that URL is not reserved for it.
                errorList.Add("An error occurred while trying to start the service. The error was caused by the fact that the HTTP namespace is reserved. Please see http://msdn2.microsoft.com/en-us/library/ms733768.aspx for more details.");
                errorList.Add(ex.Message);
            }
            catch (Exception ex)
            {
                errorList.Add("An unknown error occurred when trying to start the service. The error was: " + ex.ToString());
            }

            return errorList;
        }

        /// <summary>
        /// Stops the engine service
        /// </summary>
        internal static void StopService()
        {
            // Only a host that is opened or opening is closed; in any other state, or before any
            // start, nothing happens.
            if (host != null && (host.State == CommunicationState.Opened || host.State == CommunicationState.Opening))
            {
                host.Close();
            }
        }

        #endregion

        #region Timer-Activated Services

        /// <summary>
        /// Checks all current cubes for the need to perform automatic cube consolidation
        /// </summary>
        public static void CheckAutomaticConsolidations()
        {
            // Each call starts a new thread, so the timer thread returns at once and one slow scan
            // does not delay the next tick.
            Thread t = new Thread(new ThreadStart(AutomaticConsolidations));
            t.Start();
        }

        public static void AutomaticConsolidations()
        {
            // this runs on a thread of its own: an exception is logged rather than ending the server
            try
            {
            // spool through all the cubes
            Collection<Cube> cubes = StorageManager.ReadCubeHeadersFromDatabase();
            foreach (Cube cube in cubes)
            {
                // check for consolidation
                if (cube.ConsolidationInterval > 0)
                {
                    // A cube is due once its last consolidation plus its interval in minutes is
                    // before the local time now, and no consolidation is running. For example, a
                    // last consolidation at 10:00 with an interval of 30 becomes due after 10:30.
                    // An interval of zero or less turns automatic consolidation off for that cube.
                    if (cube.LastConsolidation.AddMinutes(cube.ConsolidationInterval) < DateTime.Now
                        && !cube.ConsolidationInProgress)
                    {
                        // consolidation required - start consolidation
                        ConsolidationManager.StartConsolidation(cube.ID, cube.PointConsolidation);
                    }
                }

            }
            }
            catch (Exception ex)
            {
                // Failures are logged as minor errors with the current settings, and the next
                // timer tick tries again.
                new LoggingManager(SettingsManager.Settings).Write(ex, LoggingTypes.MinorError);
            }
        }

        #endregion
    }
}
