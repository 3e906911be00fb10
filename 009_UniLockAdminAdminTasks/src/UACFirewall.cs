/*
 * Passes the whole argument list to Firewall.OpenFirewallPorts and reports success
 * unconditionally; only an exception thrown by that call signals failure, and it is not caught
 * here.
 */
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Admin;

namespace UniLockAdmin.AdminTasks
{
    public class UACFirewall : IAdminTask
    {
        #region IAdminTask Members

        public bool DoTask(params object[] taskArguments)
        {
            SyvotoTrace.Tracer.TraceInformation("UACFirewall::DoTask  TaskArguments.Length={0}", taskArguments.Length);
            Firewall.OpenFirewallPorts(taskArguments);
            return true;
        }

        #endregion
    }
}
