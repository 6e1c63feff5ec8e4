using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Structures;
using Xunit;

namespace Obdetec.Cubed.Engine.Tests
{
    [Collection("Engine")]
    public class ScratchCancel
    {
        static void Log(string s) { File.AppendAllText("/tmp/pgfunc/scratch.log", DateTime.Now.ToString("HH:mm:ss.fff") + " " + s + "\n"); }
        static string Show(Cube c) { return "last=" + c.LastConsolidation + " inprogress=" + c.ConsolidationInProgress + " result=" + c.ConsolidationResult; }

        [Fact]
        public void Scratch()
        {
            Assembly service = Assembly.LoadFrom("/tmp/pgfunc/bin/CubedService/debug/CubedService.exe");
            service.GetType("Obdetec.Cubed.Service.ServiceManager").GetProperty("HostedService", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Cube cube = EngineFixture.SalesCube("Cancel", EngineFixture.PostgreSQL);
            ConsolidationManager.OnConsolidationCompleted += delegate (ConsolidationCompletedEventArgs a) { Log("  event thread=" + Thread.CurrentThread.ManagedThreadId + " final=" + a.FinalCube + " cancelled=" + a.WasCancelled + " exc=" + (a.Exception == null ? "" : a.Exception.Message.Substring(0, Math.Min(300, a.Exception.Message.Length)))); };
            Log("before " + Show(cube));
            var r = EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(cube.ID, false));
            Log("full done exc=" + r.Exception + " cancelled=" + r.WasCancelled + " cached " + Show(CubeManager.ReadCube(cube.ID)));
            Thread.Sleep(2000);
            Log("stored " + Show(StorageManager.ReadCubeDetails(cube.ID)));
            foreach (int delay in new[] { 50, 100, 150, 200, 250, 270, 290 })
            {
                r = EngineFixture.Consolidate(() => { ConsolidationManager.StartConsolidation(cube.ID, false); Thread.Sleep(delay); ConsolidationManager.CancelConsolidation(); });
                Log("cancel " + delay + " exc=" + r.Exception + " cancelled=" + r.WasCancelled + " cached " + Show(CubeManager.ReadCube(cube.ID)));
                Thread.Sleep(delay % 20 == 0 ? 2000 : 0);
                using (var c = new Npgsql.NpgsqlConnection("Host=localhost;Database=cubed_engine;Username=cubed;Password=cubed")) { c.Open(); using (var cmd = new Npgsql.NpgsqlCommand("select count(*) from pg_stat_activity where state = 'idle in transaction' and datname='cubed_engine'", c)) Log("idle in tx: " + cmd.ExecuteScalar()); }
                Log("stored " + Show(StorageManager.ReadCubeDetails(cube.ID)));
                var started = DateTime.Now;
                r = EngineFixture.Consolidate(() => ConsolidationManager.StartConsolidation(cube.ID, false));
                Log("again exc=" + r.Exception + " took " + (DateTime.Now - started).TotalMilliseconds);
            }
        }
    }
}
