/*
 * Starts or stops the poller service through UACServiceAdmin, retrying until it reports success.
 */
using System;
using System.Threading;

using Syvoto.SharedLibrary.Tracing;

namespace UniLockAdmin.AdminTasks
{
    public class UACPollerManagement : IAdminTask
    {
        public bool DoTask(params object[] taskArguments)
        {
            SyvotoTrace.Tracer.TraceInformation("UACPollerManagement::DoTask  TaskArguments.Length={0}", taskArguments.Length);

            // Parsed only to check the argument; the original string is passed on to
            // UACServiceAdmin, and a bad value throws FormatException before any attempt is made.
            bool startService = bool.Parse((string)taskArguments[0]);
            bool result = false;
            // The post-decrement loop runs up to twelve times and stops at the first success.
            short tryCount = 11;

            do
            {
                try
                {
                    // The logged attempt number runs from 0 up to 11.
                    SyvotoTrace.Tracer.TraceInformation("UACPollerManagement::DoTask  Running ServiceStateChange {0} times", 11 - tryCount);
                    var serviceAdmin = new UACServiceAdmin();
                    result = serviceAdmin.DoTask("PollerService", taskArguments[0]);
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("UACPollerManagement::DoTask  Exception  {0}", ex.ToString());
                    // Only an exception leads to this wait. A false result retries at once, though
                    // each UACServiceAdmin call may itself wait up to ten seconds for the service
                    // state.
                    Thread.Sleep(Consts.SERVICESTATE_WAITSTATE_DEFAULT);
                }

            } while (!result && tryCount-- > 0);

            SyvotoTrace.Tracer.TraceInformation("UACPollerManagement::DoTask  Result={0}", result);

            return result;
        }
    }
}
