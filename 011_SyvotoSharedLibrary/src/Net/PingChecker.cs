using System.Net.NetworkInformation;

namespace Syvoto.SharedLibrary.Net
{
    /// <summary>
    /// Tells whether a computer answers a ping (e.g. the host of a UNC path before the share is read).
    /// </summary>
    public static class PingChecker
    {
        private const int TimeoutMilliseconds = 1000;

        /// <summary>
        /// The name may be given as a UNC host (\\server); the leading slashes are dropped. An unknown name or any
        /// ping failure counts as not available.
        /// </summary>
        public static bool IsAvaileable(string computerName)
        {
            var hostName = computerName?.TrimStart('\\', '/');
            if (string.IsNullOrEmpty(hostName))
                return false;

            try
            {
                using (var ping = new System.Net.NetworkInformation.Ping())
                {
                    return ping.Send(hostName, TimeoutMilliseconds).Status == IPStatus.Success;
                }
            }
            catch (PingException)
            {
                return false;
            }
        }
    }
}
