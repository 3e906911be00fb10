/*
 * Starts or stops a Windows service found by name. It first waits out pending transitions, sends
 * the command, and then waits up to ten seconds for the target state. DoTask checks and parses the
 * two arguments and looks the service up, and ChangeServiceState reports whether the final status
 * matches the request. Lookup and state-change failures give false instead of throwing; only bad
 * arguments throw.
 */
using System;
using System.Linq;
using System.Threading;
using System.ServiceProcess;

using Syvoto.SharedLibrary.Tracing;

namespace UniLockAdmin.AdminTasks
{
    public class UACServiceAdmin : IAdminTask
    {
        public bool DoTask(params object[] taskArguments)
        {
            SyvotoTrace.Tracer.TraceInformation("UACServiceAdmin::DoTask  TaskArguments.Length={0}", taskArguments.Length);

            if (taskArguments.Length != 2)
            {
                SyvotoTrace.Tracer.TraceCritical("UACServiceAdmin::DoTask  Missing vital arguments");
                throw new ArgumentException("The Task is missing vital arguments!");
            }

            string serviceName = (string)taskArguments[0];
            bool startService = bool.Parse((string)taskArguments[1]);
            bool result = false;

            try
            {
                // Names are matched without regard to case. SingleOrDefault throws if more than
                // one service matches, which the catch turns into false, and no match also leaves
                // result false.
                ServiceController service = ServiceController.GetServices().SingleOrDefault(n => n.ServiceName.ToLower() == serviceName.ToLower());
                if (service != null)
                {
                    result = ChangeServiceState(ref service, startService);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceCritical("UACServiceAdmin::DoTask  Exception  {0}", ex.ToString());
            }

            SyvotoTrace.Tracer.TraceInformation("UACServiceAdmin::DoTask  Result={0}", result);

            return result;
        }

        /// <summary>
        /// Returns true only when the final status is Running for a start request or Stopped for a
        /// stop request.
        /// </summary>
        private bool ChangeServiceState(ref ServiceController Service, bool Start)
        {
            bool retval = false;
            const byte MAX = 3;
            byte cnt = 0;

            if (Start)
            {
                // cnt++ < MAX allows at most three sleeps while a stop or pause is still pending,
                // so Continue or Start below sees a settled state. If the service is still pending
                // after that, neither command is sent and the wait below may time out.
                while ((Service.Status == ServiceControllerStatus.StopPending || Service.Status == ServiceControllerStatus.PausePending) && (cnt++ < MAX))
                {
                    Thread.Sleep(Consts.SERVICESTATE_WAITSTATE_CHANGE);
                    Service.Refresh();
                }
                if (Service.Status == ServiceControllerStatus.Paused)
                {
                    Service.Continue();
                }
                else if (Service.Status == ServiceControllerStatus.Stopped)
                {
                    Service.Start();
                }
                try
                {
                    // WaitForStatus refreshes Status and throws on timeout; the exception is
                    // traced, so retval still reads the last status.
                    Service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceCritical("UACServiceAdmin::ChangeServiceState  Exception  {0}  Start", ex.ToString());
                }
                retval = (Service.Status == ServiceControllerStatus.Running);
            }
            else
            {
                // Same bounded wait, this time for a start still in progress, before deciding
                // whether Stop is needed.
                while ((Service.Status == ServiceControllerStatus.StartPending) && (cnt++ < MAX))
                {
                    Thread.Sleep(Consts.SERVICESTATE_WAITSTATE_CHANGE);
                    Service.Refresh();
                }
                // Stop is skipped when the service is already stopped or stopping, so a repeated
                // stop request only waits.
                if ((Service.Status != ServiceControllerStatus.Stopped) && (Service.Status != ServiceControllerStatus.StopPending))
                {
                    Service.Stop();
                }
                try
                {
                    Service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceCritical("UACServiceAdmin::ChangeServiceState  Exception  {0}  Stop", ex.ToString());
                }
                retval = (Service.Status == ServiceControllerStatus.Stopped);
            }
            return retval;
        }
    }
}
