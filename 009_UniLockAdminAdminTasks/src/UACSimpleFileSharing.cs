/*
 * Writes 0 to the ForceGuest value under the LSA key of HKEY_LOCAL_MACHINE, so network logons are
 * no longer forced onto the guest account. Any arguments are ignored, and a failed registry write
 * returns false.
 */
using System;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Configuration;

using Microsoft.Win32;

namespace UniLockAdmin.AdminTasks
{
    public class UACSimpleFileSharing : IAdminTask
    {
        public bool DoTask(params object[] taskArguments)
        {
            SyvotoTrace.Tracer.TraceInformation("UACSimpleFileSharing::DoTask  TaskArguments.Length={0}", taskArguments.Length);

            bool result = true;

            try
            {
                RegistrySettings.Update(Registry.LocalMachine, "SYSTEM\\CurrentControlSet\\Control\\Lsa", "ForceGuest", 0);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACSimpleFileSharing::DoTask  Exception  {0}", ex.ToString());
                result = false;
            }

            SyvotoTrace.Tracer.TraceInformation("UACSimpleFileSharing::DoTask  Result={0}", result);

            return result;
        }
    }
}
