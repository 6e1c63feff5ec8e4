/*
 * Runs cube consolidation (member generation, then data processing) on a background worker and
 * reports every outcome through the static OnConsolidationCompleted event. StartConsolidation
 * reads a cube, skips it if its stored in-progress flag is set, and otherwise marks and saves it
 * before starting the worker, so the caller returns before any work is done. The worker calls the
 * single-cube DoConsolidation, which turns any failure into a ConsolidationManagerException
 * carried in the completion args rather than thrown. CancelConsolidation aborts the latest worker,
 * or resets stored cube headers when no run is known, using the static thread, cube and mode
 * fields that the start and run methods share.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Obdetec.Cubed;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Engine.Persistence;

namespace Obdetec.Cubed.Engine
{
    /// <summary>
    /// Progress args whose count is written onto the cube itself, so the count stays readable
    /// through the cube after the args are gone.
    /// </summary>
    public class ConsolidationProgressEventArgs : EventArgs
    {
        private Cube _cube;
        public ConsolidationProgressEventArgs(Cube cube, int nodesprocessed)
        {
            _cube = cube;
            // A null cube throws here, before the args are built.
            _cube.ConsolidationNodesProcessed = nodesprocessed;
        }
        public Cube Cube
        {
            get { return _cube; }
            set { _cube = value; }
        }
    }
    /// <summary>
    /// Wraps a consolidation failure with its own message and an optional replacement stack trace
    /// text.
    /// </summary>
    public class ConsolidationManagerException : System.Exception
    {
        string message;
        string stacktrace;
        Exception innerexception;
        public ConsolidationManagerException(string ErrorMessage, Exception OriginalException, string Details)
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

        public override string StackTrace
        {
            get
            {

                // With Details passed as string.Empty, as every call in this class does, the
                // runtime trace of this exception is returned instead.
                return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
            }
        }

        /// <summary>
        /// Exception.InnerException is not virtual, so this hides it rather than overriding it;
        /// both return the same OriginalException given to the constructor.
        /// </summary>
        public Exception InnerException
        {
            get
            {
                return innerexception;
            }
        }

    }

    public static class ConsolidationManager
    {
        /// <summary>
        /// Holds only the most recently started worker; each start overwrites it, so
        /// CancelConsolidation can reach only the latest run.
        /// </summary>
        private static System.Threading.Thread ConsolidationThread;
        /// <summary>
        /// Set by StartConsolidation and advanced cube by cube in the all-cubes loop; it is never
        /// cleared, so it keeps the last cube after a run ends.
        /// </summary>
        private static Cube _threadedcube;
        private static bool _pointconsolidation;
        // Starts with an empty handler, so a run that ends with no handler attached raises it safely.
        public static event ConsolidationCompleted OnConsolidationCompleted = delegate { };
        public static void StartConsolidation(Guid cube, bool pointconsolidation)
        {
            try
            {
                Cube c = CubeManager.ReadCube(cube);
                // A cube whose saved flag is still set is skipped with no event, even if no worker
                // is running for it.
                if (c.ConsolidationInProgress)
                {
                    return;
                }
                else
                {
                    c.ConsolidationStarted = DateTime.Now;
                    c.ConsolidationInProgress = true;
                    c.ConsolidationNodesProcessed = 0;
                    c.StartConsolidation = false;
                    // Saving before the thread starts means a second call for the same cube reads
                    // the flag as set and returns.
                    CubeManager.SaveCubeDetails(c);//save the details

                    // These static fields record the latest cube for CancelConsolidation; the
                    // worker receives its own cube and mode, so a later call does not change
                    // which cube it processes.
                    _threadedcube = c;
                    _pointconsolidation = pointconsolidation;
                    ConsolidationThread = new System.Threading.Thread(() => DoConsolidation(c, pointconsolidation));
                    // A background thread does not keep the process alive, so process exit ends a
                    // run mid-way without a completion event.
                    ConsolidationThread.IsBackground = true;
                    ConsolidationThread.Start();
                }
            }
            catch (Exception ex)
            {
                // Failures reading or saving the cube, or starting the thread, surface here;
                // errors from the work itself go to the event instead.
                throw new ConsolidationManagerException("Error Starting Consolidation", ex, string.Empty);
            }
        }
        public static void StartConsolidation(bool pointconsolidation)
        {
            try
            {
                foreach (Cube c in CubeManager.ReadCubeHeaders())
                {
                    // The first failing cube stops the loop: later cubes are not started, while
                    // workers already started keep running.
                    StartConsolidation(c.ID, pointconsolidation);
                }
            }
            catch (Exception ex)
            {
                throw new ConsolidationManagerException("Error Starting Consolidation", ex, string.Empty);
            }
        }
        public static void CancelConsolidation()
        {
            // A worker already asked to abort is not aborted again; a second cancel falls to the
            // else branch and reports the cube again.
            if (ConsolidationThread != null && ConsolidationThread.IsAlive && ConsolidationThread.ThreadState != System.Threading.ThreadState.AbortRequested)
            {
                ConsolidationThread.Abort();
                // The run has ended before it is reported, so the storage work it left open is
                // released (by the connector's next Open) before anything saves the cube.
                ConsolidationThread.Join();
                ConsolidationThread = null;
                if (_threadedcube == null)
                {
                    // Null cube with cancelled set and CubesProcessed false.
                    ConsolidationCompletedEventArgs args = new ConsolidationCompletedEventArgs(null, true, null, true, false);
                    OnConsolidationCompleted(args);
                }
                else
                {
                    ConsolidationCompletedEventArgs args = new ConsolidationCompletedEventArgs(_threadedcube, true, null, true, true);
                    OnConsolidationCompleted(args);
                }
            }
            else
            {
                // No live worker: a known cube is reported as cancelled; with no cube ever
                // started, every stored header is marked as failed and no event is raised.
                if (_threadedcube != null)
                {
                    ConsolidationCompletedEventArgs args = new ConsolidationCompletedEventArgs(_threadedcube, true, null, true, true);
                    OnConsolidationCompleted(args);
                }
                else
                {
                    System.Collections.ObjectModel.Collection<Cube> cubes = StorageManager.ReadCubeHeadersFromDatabase();
                    foreach (Cube c in cubes)
                    {
                        c.ConsolidationInProgress = false;
                        c.ConsolidationResult = "Consolidation failed: unknown reason. Aborted by cancel consolidation method.";
                        c.LastConsolidation = DateTime.Now;
                        StorageManager.SaveCubeDetails(c);
                    }
                }
            }
        }
        /// <summary>
        /// Runs on the caller's thread; without a prior StartConsolidation the cube field is null
        /// and all cubes are processed.
        /// </summary>
        public static void DoThreadedConsolidation()
        {
            if (_threadedcube == null)
            {
                DoConsolidation(_pointconsolidation);
            }
            else
            {
                DoConsolidation(_threadedcube, _pointconsolidation);
            }
        }
        /// <summary>
        /// Processes every cube in turn; each cube is reported only when the next one begins, with
        /// FinalCube false, and the last after the loop with FinalCube true. For cubes A and B from
        /// a null start: A raises nothing, B raises A, the loop end raises B.
        /// </summary>
        public static void DoConsolidation(bool pointconsolidation)
        {
            List<Cube> cubes = CubeManager.ReadCubes();
            if (cubes.Count < 1)
            {
                // An empty cube list gives one final event with no cube and CubesProcessed false.
                ConsolidationCompletedEventArgs args1 = new ConsolidationCompletedEventArgs(null, true, null, false, false);
                OnConsolidationCompleted(args1);
            }
            else
            {
                ConsolidationManagerException consolidationerror = null;
                foreach (Cube c in cubes)
                {
                    if (_threadedcube != null)
                    {
                        // consolidationerror still holds the previous cube's error here, because
                        // the reset comes after this report; if the cube field was set before the
                        // loop began, that cube is reported first.
                        ConsolidationCompletedEventArgs args2 = new ConsolidationCompletedEventArgs(_threadedcube, false, consolidationerror, false, true);
                        OnConsolidationCompleted(args2);
                    }
                    _threadedcube = c;
                    // The error is reset per cube so one cube's failure is not reported against
                    // the next; any exception is reported as that cube's error, so none leaves
                    // the worker thread.
                    consolidationerror = null;
                    try
                    {
                        MemberGenerator.Generate(c);
                        DataGenerator dg = new DataGenerator(c);
                        dg.Process(pointconsolidation);
                    }
                    catch (Exception ex)
                    {
                        consolidationerror = ex as ConsolidationManagerException ?? new ConsolidationManagerException("Error consolidating cube " + c.Name + ": " + ex.Message, ex, string.Empty);
                    }
                }

                // The list was non-empty, so this holds the last cube processed.
                if (_threadedcube != null)
                {
                    ConsolidationCompletedEventArgs args2 = new ConsolidationCompletedEventArgs(_threadedcube, true, consolidationerror, false, true);
                    OnConsolidationCompleted(args2);
                }
            }
        }
        /// <summary>
        /// Processes one cube and always raises exactly one final, not-cancelled event, carrying
        /// any failure in its Exception.
        /// </summary>
        public static void DoConsolidation(Cube cube, bool pointconsolidation)
        {
            ConsolidationManagerException consolidationerror = null;

            try
            {
                MemberGenerator.Generate(cube);
                DataGenerator dg = new DataGenerator(cube);
                dg.Process(pointconsolidation);
            }
            catch (Exception ex)
            {
                // A ConsolidationManagerException passes through unchanged; any other error is
                // wrapped with the cube's name prepended to its message.
                consolidationerror = ex as ConsolidationManagerException ?? new ConsolidationManagerException("Error consolidating cube " + cube.Name + ": " + ex.Message, ex, string.Empty);
            }
            if (cube != null)
            {
                ConsolidationCompletedEventArgs args2 = new ConsolidationCompletedEventArgs(cube, true, consolidationerror, false, true);
                OnConsolidationCompleted(args2);
            }
            else
            {
                ConsolidationCompletedEventArgs args2 = new ConsolidationCompletedEventArgs(cube, true, consolidationerror, false, false);
                OnConsolidationCompleted(args2);
            }

        }
    }

    /// <summary>
    /// CubesProcessed is true exactly when Cube is non-null in every event this file raises;
    /// WasCancelled is set only by CancelConsolidation, and FinalCube is false only for
    /// intermediate cubes in the all-cubes loop.
    /// </summary>
    public class ConsolidationCompletedEventArgs : EventArgs
    {
        private Cube _cube;
        private bool _finalcube;
        private ConsolidationManagerException _exception;
        private bool _wascancelled;
        private bool _cubesprocessed;
        public ConsolidationCompletedEventArgs(Cube cube, bool finalcube, ConsolidationManagerException exception, bool wascancelled, bool cubesprocessed)
        {
            _cube = cube;
            _finalcube = finalcube;
            _exception = exception;
            _wascancelled = wascancelled;
            _cubesprocessed = cubesprocessed;
        }
        public Cube Cube
        {
            get { return _cube; }
            set { _cube = value; }
        }
        public bool FinalCube
        {
            get { return _finalcube; }
            set { _finalcube = value; }
        }
        public ConsolidationManagerException Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }
        public bool WasCancelled
        {
            get { return _wascancelled; }
            set { _wascancelled = value; }
        }
        public bool CubesProcessed
        {
            get { return _cubesprocessed; }
            set { _cubesprocessed = value; }
        }
    }
}
