/*
 * Makes sure helper Windows services are running, using WMI calls. Each public method tries to
 * start a fixed service, waits for it to reach Running only when a start was issued, and then
 * reports whether it is Running at that moment. StartService deals with installation, the current
 * state and a Disabled start mode before starting. WaitOnServiceState and VerifyServiceState poll
 * the current state, and every failure is traced and turned into false rather than thrown.
 */
using System;
using System.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32.WMI;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin
{
    public class WindowsServiceHandler: IWindowsServiceHandler
    {
        /// <summary>
        /// Starts msdtc with a wait of up to 10 seconds; the result comes from a fresh state check,
        /// so a service that was already running yields true even though no start was issued.
        /// </summary>
        public bool StartAdditionalServices()
        {
            string serviceName = "msdtc";

            try
            {
                if (this.StartService(serviceName))
                {
                    this.WaitOnServiceState(serviceName, WMIService.ServiceState.Running, 10);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::StartAdditionalServices  Exception  {0}", new object[] { ex.ToString() });
            }

            return this.VerifyServiceState(serviceName, WMIService.ServiceState.Running);
        }

        /// <summary>
        /// Same sequence for sqlBrowser, allowing up to 40 seconds to reach Running.
        /// </summary>
        public bool StartSQLBrowserService()
        {
            string serviceName = "sqlBrowser";
            
            try
            {
                if (this.StartService(serviceName))
                {
                    this.WaitOnServiceState(serviceName, WMIService.ServiceState.Running, 40);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::StartSQLBrowserService  Exception  {0}", new object[] { ex.ToString() });
            }

            return this.VerifyServiceState(serviceName, WMIService.ServiceState.Running);
        }

        /// <summary>
        /// True only when this call issued a start that WMI reported as Success. A service that is
        /// not installed, already Running or StartPending returns false, so the caller skips
        /// waiting; for StartPending the final check may still find it not yet Running.
        /// </summary>
        private bool StartService(string serviceName)
        {
            bool result = false;
            WMIService.ReturnValue returnValue = WMIService.ReturnValue.ReturnValueUnknown;

            try
            {
                if (!WMIService.IsServiceInstalled(serviceName))
                {
                    SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Error, 4, "AdminService::StartService  Service={0}  WMIService.IsServiceInstalled={1}", new object[] { serviceName, returnValue.ToString() });
                }
                else
                {
                    WMIService.ServiceState state = WMIService.GetServiceState(serviceName);
                    if (state != WMIService.ServiceState.Running && state != WMIService.ServiceState.StartPending)
                    {
                        WMIService.StartMode startMode = WMIService.GetServiceStartMode(serviceName);
                        SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Information, 4, "AdminService::StartService  Service={0}  WMIService.GetServiceStartMode={1}", new object[] { serviceName, startMode.ToString() });
                        // A Disabled service cannot be started, so it is switched to Manual first;
                        // a failed change is only traced and the start is attempted anyway.
                        if (startMode == WMIService.StartMode.Disabled)
                        {
                            returnValue = WMIService.ChangeStartMode(serviceName, WMIService.StartMode.Manual);
                            SyvotoTrace.Tracer.TraceEvent(returnValue == WMIService.ReturnValue.Success ? System.Diagnostics.TraceEventType.Information : System.Diagnostics.TraceEventType.Error, 4, "AdminService::StartService  Service={0}  WMIService.ChangeStartMode={1}", new object[] { serviceName, returnValue.ToString() });
                        }

                        returnValue = WMIService.InterrogateService(serviceName);

                        returnValue = WMIService.StartService(serviceName);
                        SyvotoTrace.Tracer.TraceEvent(returnValue == WMIService.ReturnValue.Success ? System.Diagnostics.TraceEventType.Information : System.Diagnostics.TraceEventType.Error, 4, "AdminService::StartService  Service={0}  WMIService.StartService={1}", new object[] { serviceName, returnValue.ToString() });
                        if (returnValue == WMIService.ReturnValue.Success)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::StartService  Exception  {0} - Service={1}  returnValue={2}", new object[] { ex.ToString(), serviceName, returnValue.ToString() });
            }

            return result;
        }

        /// <summary>
        /// Checks the state repeatedly until it matches or maxWaitSeconds has elapsed; the do-while
        /// checks at least once. Running out of time is silent, so callers must check the state
        /// themselves, as both public methods do.
        /// </summary>
        private void WaitOnServiceState(string serviceName, WMIService.ServiceState state, int maxWaitSeconds)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();

            try
            {
                do
                {
                    if (this.VerifyServiceState(serviceName, state)) { break; }

                } while (stopWatch.Elapsed.TotalSeconds < maxWaitSeconds);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AdminServices::WaitOnServiceStarted  Exception  {0}", new object[] { ex.ToString() });
            }
        }

        /// <summary>
        /// Any WMI error counts as not being in the requested state.
        /// </summary>
        private bool VerifyServiceState(string serviceName, WMIService.ServiceState state)
        {
            try
            {
                return (WMIService.GetServiceState(serviceName) == state);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AdminServices::VerifyServiceState  Exception  {0}", new object[] { ex.ToString() });
            }

            return false;
        }
    }
}
