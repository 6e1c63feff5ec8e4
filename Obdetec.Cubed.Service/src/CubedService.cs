/*
 * Hosts the Cubed engine as a Windows service. OnStart starts the engine and, if errors come back,
 * logs them, shuts the engine down and stops the service. Otherwise the timer is started, and it
 * checks automatic consolidations every minute.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using Obdetec.Cubed.Engine;
using Obdetec.Cubed.Utilities.Logging;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Engine.Persistence;

namespace Obdetec.Cubed.Service
{
  public partial class CubedService : ServiceBase
  {
    public CubedService()
    {
      InitializeComponent();
    }

    protected override void OnStart(string[] args)
    {
      LoggingManager logger = new LoggingManager(SettingsManager.Settings);
      List<string> errors = ServiceManager.StartService();

      if (errors.Count > 0)
      {
        // Errors are joined one per line so a single log entry carries all of them.
        string err_list = string.Empty;
        foreach (string err in errors)
        { err_list += err + Environment.NewLine; }

        logger.Write("Error starting Cubed service", "Errors occurred while trying to start the service. The details were: " + err_list, LoggingTypes.MinorError);

        // The engine is stopped before the service so anything partly started is shut down.
        ServiceManager.StopService();
        this.Stop();
        return;
      }

      ConsolidationScheduler.Start();
    }

    protected override void OnStop()
    {
      // The timer is stopped first so no further consolidation checks are raised once the engine
      // begins stopping.
      ConsolidationScheduler.Stop();
      ServiceManager.StopService();
    }

    private void ConsolidationScheduler_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      ServiceManager.CheckAutomaticConsolidations();
    }
  }
}
