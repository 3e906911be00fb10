/*
 * Runs the NetInstallUI window in its own message loop and returns true once it closes; the
 * arguments are only counted for the trace.
 */
using System.Windows.Forms;
using UniLock.Deps;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Exceptions;

namespace UniLockAdmin.AdminTasks
{
    public class UACDependencyInstaller : IAdminTask
    {
        #region IAdminTask Members

        public bool DoTask(params object[] taskArguments)
        {
            SyvotoTrace.Tracer.TraceInformation("UACDependencyInstaller::DoTask  TaskArguments.Length={0}", taskArguments.Length);
            bool result = false;
            try
            {
                // Blocks until the window closes; only an internet connection error is caught and
                // turned into false, while any other exception reaches the caller.
                Application.Run(new NetInstallUI());
                result = true;
            }
            catch (UTInternetConnectionException ex)
            {
                SyvotoTrace.Tracer.TraceError("UACDependencyInstaller::DoTask  UTInternetConnectionException  {0}", ex.ToString());
            }

            SyvotoTrace.Tracer.TraceInformation("UACDependencyInstaller::DoTask  Result={0}", result);
            return result;
        }

        #endregion
    }
}
