using System;
using System.IO;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.Security
{
    /// <summary>
    /// Opens a network folder with the poller user account of a program function.
    /// </summary>
    public static class ULNetworkShareAccessor
    {
        /// <summary>
        /// The accessor while the folder can be reached under the account, or null when there is
        /// no account, the logon fails or the folder cannot be reached. The caller disposes it.
        /// </summary>
        public static NetworkShareAccessor Access(string folderPath, PollerUserAccount account)
        {
            if (account == null || string.IsNullOrEmpty(account.Username) || string.IsNullOrEmpty(folderPath))
            {
                return null;
            }

            NetworkShareAccessor accessor = null;
            try
            {
                accessor = NetworkShareAccessor.Access(account.DomainNameAlwaysValid, account.Username, account.Password);
                if (Directory.Exists(folderPath))
                {
                    return accessor;
                }

                SyvotoTrace.Tracer.TraceWarning("ULNetworkShareAccessor::Access  folder not reachable  '{0}'  account '{1}'", folderPath, account.Username);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ULNetworkShareAccessor::Access  '{0}'  account '{1}'  Exception  {2}", folderPath, account.Username, ex.ToString());
            }

            accessor?.Dispose();
            return null;
        }
    }
}
