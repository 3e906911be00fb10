/*
 * Lets only one effective-rights calculation run at a time across the process, tracked by control
 * point OID under a single lock. A caller claims the slot with StartNew, which returns false while
 * another OID holds it. The caller releases the slot with HandlingDone, passing the same OID. When
 * logCalculationTime is true, each run is timed and recent durations feed a traced average.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public static class CalculateEffectiveRightsQueueHandler
    {
        private static bool logCalculationTime = false; // För felsökning, endast
        private static readonly object lockObject = new object();
        /// <summary>
        /// -1 means idle, so StartNew(-1) returns true yet leaves the handler idle.
        /// </summary>
        private static long _currentOidHandling = -1;
        private static readonly Stopwatch stopwatch = new Stopwatch();
        /// <summary>
        /// Sized for 100 durations in milliseconds; the average and count in the trace cover only
        /// what it holds.
        /// </summary>
        private static readonly ConcurrentCircularBuffer<long> allCalculations = new ConcurrentCircularBuffer<long>(100);
        
        public static bool IsBusy
        {
            get
            {
                lock (lockObject)
                {
                    return (_currentOidHandling != -1);
                }
            }
        }

        public static bool StartNew(long controlPointOid)
        {
            var started = true;
            lock (lockObject)
            {
                if (_currentOidHandling != -1)
                {
                    started = false;
                }
                else
                {
                    _currentOidHandling = controlPointOid;
                    if (logCalculationTime)
                    {
                        stopwatch.Restart();
                    }
                }
            }

            return started;
        }

        public static void HandlingDone(long controlPointOid)
        {
            lock (lockObject)
            {
                // A call with a different OID is ignored, so one caller cannot release another's
                // claim; IsBusy takes the same lock again, which C# allows on the owning thread.
                if (IsBusy && _currentOidHandling == controlPointOid)
                {
                    _currentOidHandling = -1;
                    if (logCalculationTime)
                    {
                        stopwatch.Stop();
                        allCalculations.Put(stopwatch.ElapsedMilliseconds);
                        SyvotoTrace.Tracer.TraceError($"Completed calculating effective rights for {controlPointOid} in {stopwatch.ElapsedMilliseconds} ms. Average {Math.Round(allCalculations.Average())} ms for the last {allCalculations.Count()} calculations.");
                    }
                }
            }
        }
    }
}
