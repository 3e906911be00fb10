/*
 * Installs and starts the poller service, or removes it, depending on a single "true"/"false"
 * argument. Starting is handed to UACPollerManagement, which retries the service start. Any
 * exception is traced and turned into a false result.
 */
using System;

using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.CommonClassLib.Deployment;

namespace UniLockAdmin.AdminTasks
{
    public class UACPollerInstall : IAdminTask
    {
        public bool DoTask(params object[] taskArguments)
        {
            SyvotoTrace.Tracer.TraceInformation("UACPollerInstall::DoTask  TaskArguments.Length={0}", taskArguments.Length);

            if (taskArguments.Length != 1)
            {
                SyvotoTrace.Tracer.TraceCritical("UACPollerInstall::DoTask  Missing vital arguments");
                throw new ArgumentException("The Task is missing vital arguments!");
            }

            // bool.Parse accepts only true or false, in any case, and runs outside the try, so a
            // bad value throws FormatException to the caller.
            bool startPoller = bool.Parse((string)taskArguments[0]);
            bool result = true;

            try
            {
                if (startPoller)
                {
                    // A failed default install returns false without trying to start the service.
                    if (PollerInstaller.InstallDefault())
                    {
                        var pollerManagement = new UACPollerManagement();
                        if (!pollerManagement.DoTask("true"))
                        {
                            SyvotoTrace.Tracer.TraceInformation("UACPollerInstall::DoTask  Returning error because PollerManager returned false for starting PollerService");
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    // Removal leaves result true; only an exception from RemoveService makes it
                    // false.
                    PollerInstaller.RemoveService();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACPollerInstall::DoTask  Exception  {0}", ex.ToString());
                result = false;
            }

            SyvotoTrace.Tracer.TraceInformation("UACPollerInstall::DoTask  Result={0}", result);

            return result;
        }
    }
}
