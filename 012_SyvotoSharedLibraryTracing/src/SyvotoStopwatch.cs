/*
 * Provides one shared stopwatch whose Start, Stop, Reset and elapsed-read calls each write an
 * Information event to SyvotoTrace.Tracer, or to the console when that trace call throws.
 */
using System;
using System.Diagnostics;

namespace Syvoto.SharedLibrary.Tracing
{
    /// <summary>
    /// Process-wide stopwatch that also logs each Start, Stop, Reset and elapsed read through
    /// SyvotoTrace.
    /// </summary>
    public sealed class SyvotoStopwatch : Stopwatch
    {
        /// <summary>
        /// The holder class carries the shared instance; its explicit static constructor is kept so
        /// the type is not marked beforefieldinit.
        /// </summary>
        private sealed class SyvotoStopwatchSingleton
        {
            static SyvotoStopwatchSingleton()
            {
            }// Empty to suppress !beforefieldinit

            internal static SyvotoStopwatch Singleton;
        }

        private static void New()
        {
            lock (m_LockObject)
            {
                SyvotoStopwatchSingleton.Singleton = new SyvotoStopwatch();
            }
        }

        /// <summary>
        /// Creates the instance through New on the first read and returns the stored one on later
        /// reads.
        /// </summary>
        public static SyvotoStopwatch Instance
        {
            get
            {
                if (SyvotoStopwatchSingleton.Singleton == null)
                {
                    New();
                }

                return SyvotoStopwatchSingleton.Singleton;
            }
        }

        /// <summary>
        /// These methods hide the non-virtual Stopwatch methods rather than override them, so calls
        /// made through a Stopwatch-typed reference run the base behavior and log nothing.
        /// </summary>
        public void Start(string label = "")
        {
            base.Start();

            LogAction("SyvotoStopWatch::Start  '{0}'", label);
        }

        public void Stop(string label = "")
        {
            base.Stop();

            LogAction("SyvotoStopWatch::Stop  '{0}'", label);
        }

        public void Reset(string label = "")
        {
            base.Reset();

            LogAction("SyvotoStopWatch::Reset  '{0}'", label);
        }

        public TimeSpan ElapsedLog(string label = "")
        {
            // Elapsed is read once so the logged value and the returned value are the same
            // TimeSpan.
            TimeSpan elapsed = Elapsed;

            LogAction("SyvotoStopWatch::Elapsed  {0}  '{1}'", ( elapsed.ToString()), label);

            return elapsed;
        }

        /// <summary>
        /// Before SyvotoTrace is initialized, Tracer hands out a console dummy rather than null. If
        /// the trace call still throws, the same format and arguments go to Console.WriteLine
        /// instead.
        /// </summary>
        private void LogAction(string message, params object[] args)
        {
            try
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Information, 0, message, args);
            }
            catch
            {
                Console.WriteLine(message, args);
            }
        }

        /// <summary>
        /// Guards creation of the shared instance in New.
        /// </summary>
        private static object m_LockObject = new object();
    }
}
