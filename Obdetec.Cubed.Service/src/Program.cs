/*
 * Runs the program as a Windows service, or, depending on its command-line arguments, prints
 * usage, installs or uninstalls the service, or hosts it interactively in a console. Arguments are
 * handled one by one, in the order given. A settings path argument only takes effect for the
 * arguments after it, so it must come before /console to change the endpoints that are read. Help,
 * install, uninstall and console all set a flag that stops the normal service run afterwards. In
 * console mode, a one-minute timer asks ServiceManager to check for automatic cube consolidations
 * until Escape is pressed.
 */
using System;
using System.Configuration.Install;
using System.Collections.Generic;
using System.ServiceProcess;
using System.IO;
using System.Timers;
using System.Reflection;

namespace Obdetec.Cubed.Service
{
    static class Program
    {
        #region Main

        /// <summary>
        /// Created on the first successful console start and kept for the life of the process;
        /// every tick triggers a consolidation check.
        /// </summary>
        private static Timer ConsolidationScheduler;
       
        /// <summary>
        /// Main entry point
        /// </summary>
        static void Main(string[] args)
        {
            // With no arguments the program goes straight to running as a service, in the else
            // branch below.
            if (args.Length > 0)
            {
                // Set by any argument that does its own work, so that the service is not also run;
                // a settings location argument alone leaves it false.
                bool runAs = false;
                foreach (string argument in args)
                {
                    // Matching uses substrings, so any argument containing "help" anywhere lands
                    // here before any other test.
                    if (argument.Contains("help"))
                    {
                        Console.WriteLine("Fabrikam Labs' Cubed Service - Console Mode Help");
                        Console.WriteLine("This application can be installed / uninstalled / run in console mode by doing the following:");
                        Console.WriteLine("/install=CubedService,\"Cubed Service\"");
                        Console.WriteLine(">> This will install the service with the name \"CubedService\" and the display (visible) property of");
                        Console.WriteLine("\"Cubed Service\".");
                        Console.WriteLine("/uninstall=CubedService,\"Cubed Service\"");
                        Console.WriteLine(">> This will uninstall an existing service with the name and display description given");
                        Console.WriteLine("/console");
                        Console.WriteLine(">> This will run the application in console mode");
                        Console.WriteLine("/help");
                        Console.WriteLine(">> This will show the help commands (this output)");

                        runAs = true;
                    }
                    else if (argument.Contains("settingslocation"))
                    {
                        // Only an argument with exactly one '=' is used; the quotes are stripped
                        // and the path is applied only if the file exists, otherwise the default
                        // settings location stays.
                        if (argument.Split('=').Length == 2)
                        {
                            string settingsLocation = argument.Split('=')[1].Replace("\"", "");

                            // check for the existance of the settings
                            if (File.Exists(settingsLocation))
                            {
                                // set the settings location
                                Obdetec.Cubed.Engine.Persistence.SettingsManager.SettingsLocation = settingsLocation;
                            }
                        }
                    }
                    else if (argument.Contains("/install"))
                    {
                        // The transacted installer rolls back its child installers if the install
                        // fails part way.
                        TransactedInstaller trans = new TransactedInstaller();
                        ProjectInstaller install = new ProjectInstaller();

                        // The value is split on commas: the first item is the service name and the
                        // last is the display name. For example, /install=CubedService,"Cubed
                        // Service" gives the name CubedService and the display name Cubed Service.
                        // With a single item, that item is used for both.
                        if (argument.Split('=').Length == 2)
                        {
                            string[] names = argument.Split('=')[1].Replace("\"", "").Split(',');
                            string serviceName = names[0];
                            ((System.ServiceProcess.ServiceInstaller)install.Installers[1]).ServiceName = serviceName;
                            ((System.ServiceProcess.ServiceInstaller)install.Installers[1]).DisplayName = names[names.Length - 1];
                        }

                        trans.Installers.Add(install);

                        // The /assemblypath entry points the installer at this executable, so the
                        // registered service runs this same program.
                        string arguments = string.Format("/assemblypath={0}",
                            Assembly.GetExecutingAssembly().Location);
                        String[] cmdline = { arguments };
                        System.Configuration.Install.InstallContext ctx = new System.Configuration.Install.InstallContext("", cmdline);

                        trans.Context = ctx;
                        // A new empty Hashtable serves as the saved state that the install steps
                        // fill in.
                        trans.Install(new System.Collections.Hashtable());

                        runAs = true;
                    }
                    else if (argument.Contains("/uninstall"))
                    {
                        TransactedInstaller trans = new TransactedInstaller();
                        ProjectInstaller install = new ProjectInstaller();

                        // Parsed the same way as /install, so the name given must match the one
                        // the service was installed with.
                        if (argument.Split('=').Length == 2)
                        {
                            string[] names = argument.Split('=')[1].Replace("\"", "").Split(',');
                            string serviceName = names[0];
                            ((System.ServiceProcess.ServiceInstaller)install.Installers[1]).ServiceName = serviceName;
                            ((System.ServiceProcess.ServiceInstaller)install.Installers[1]).DisplayName = names[names.Length - 1];
                        }

                        trans.Installers.Add(install);
                        string arguments = string.Format("/assemblypath={0}",
                            Assembly.GetExecutingAssembly().Location);
                        String[] cmdline = { arguments };
                        System.Configuration.Install.InstallContext ctx = new System.Configuration.Install.InstallContext("", cmdline);

                        trans.Context = ctx;
                        trans.Uninstall(null);

                        runAs = true;
                    }
                    else if (argument.Contains("/console"))
                    {
                        Console.WriteLine("Cubed Service starting in console mode...");
                        Console.WriteLine("------------------------------------------------------------------------");
                        Console.WriteLine("The service is being provided on the following ports:");

                        // The addresses printed use the machine name, while ServiceManager builds
                        // its base addresses from each endpoint's configured server.
                        foreach (Structures.ServiceEndPoint endpoint in Engine.Persistence.SettingsManager.Settings.EndPoints)
                        {
                            switch (endpoint.EndpointType)
                            {
                                case Structures.ServiceEndPointType.NetTcp:
                                    Console.WriteLine("Net.Tcp @ net.tcp://" + System.Environment.MachineName + ":" + endpoint.Port.ToString() + "/CubedEngineService");
                                    break;
                                case Structures.ServiceEndPointType.Soap:
                                    Console.WriteLine("SOAP @ http://" + System.Environment.MachineName + ":" + endpoint.Port.ToString() + "/CubedEngineService");
                                    break;
                            }
                        }

                        if (Engine.Persistence.SettingsManager.Settings.ExposeMetaData)
                        {
                            Console.WriteLine("Metadata is exposed via all available end points at /MetadataService");
                        }

                        // Set before starting, so the process never falls through to
                        // ServiceBase.Run, even when startup reports errors.
                        runAs = true;

                        List<string> errorList = Obdetec.Cubed.Service.ServiceManager.StartService();

                        // When startup fails the errors are listed and no consolidation timer is
                        // started, but the program still waits for Escape.
                        if (errorList.Count > 0)
                        {
                            Console.WriteLine("------------------------------------------------------------------------");
                            Console.WriteLine("Some errors occured while trying to start the service. They were: ");
                            foreach (string errorMessage in errorList)
                            {
                                Console.WriteLine(errorMessage);
                            }

                            Console.WriteLine("Press the ESCAPE key to exit.");

                        }
                        else
                        {
                            Console.WriteLine("------------------------------------------------------------------------");
                            Console.WriteLine("The service is now operational. To close the service, press the ESCAPE key.");

                            // start automatic consolidation scheduler
                            if (ConsolidationScheduler == null)
                            {
                                // The interval is 60000 ms, so a check runs once a minute. The
                                // null test keeps a second start from adding a second Elapsed
                                // handler.
                                ConsolidationScheduler = new Timer();
                                ConsolidationScheduler.Interval = 60000;
                                ConsolidationScheduler.Enabled = true;
                                ConsolidationScheduler.Elapsed += new ElapsedEventHandler(ConsolidationScheduler_Elapsed);
                            }
                            ConsolidationScheduler.Start();

                        }

                        ConsoleKey key = ConsoleKey.A;

                        // ReadKey blocks until a key is pressed; any key other than Escape just
                        // loops again.
                        while (key != ConsoleKey.Escape)
                        {
                            key = Console.ReadKey().Key;
                        }

                        // stop the service
                        Obdetec.Cubed.Service.ServiceManager.StopService();
                    }
                }

                // Reached only when none of help, install, uninstall or console matched, for
                // example when settingslocation was the only argument.
                if (!runAs)
                {
                    ServiceBase[] services = { new CubedService() };
                    ServiceBase.Run(services);
                }
            }
            else
            {
                ServiceBase[] services = { new CubedService() };
                ServiceBase.Run(services);
            }

        }

        /// <summary>
        /// The timer raises this on a thread-pool thread; the check itself then starts its own
        /// thread, so a tick returns at once.
        /// </summary>
        private static void ConsolidationScheduler_Elapsed(object sender, ElapsedEventArgs e)
        {
            ServiceManager.CheckAutomaticConsolidations();
        }

        #endregion
    }

}
