using System;
using System.Management;
using System.Security.Principal;
using System.Text;

namespace Syvoto.SharedLibrary.Win32.WMI
{
    public static class WMIScopeBuilder
    {
        public const string ROOT_CIMV2 = "root\\cimv2";
        /// <summary>
        /// Create a scope to a remote machine's WMI Root CIMV2
        /// </summary>
        /// <param name="MachineName">Must not be NULL or Empty!</param>
        /// <returns>
        /// A string represeting the path to the 
        /// specific machine WMI path.
        /// 
        /// Example
        /// 
        /// CreateRootPathForMachine("HostComputer1")
        /// 
        /// will return
        /// 
        /// "\\HostComputer1\root\cimv2"
        /// 
        /// </returns>
        public static string CreateRootPathForMachine(string MachineName)
        {
            // Only null and empty are rejected. Whitespace or any other text is used as given.
            if(string.IsNullOrEmpty(MachineName))
            {
                throw new ArgumentException("The argument is NULL or Empty!","MachineName");
            }

            StringBuilder scope = new StringBuilder();
            // Backslashes are literal in these verbatim strings; e.g. "." gives \\.\root\cimv2,
            // which WMI reads as the local machine.
            scope.AppendFormat(@"\\{0}\",MachineName);
            scope.AppendFormat(@"{0}", ROOT_CIMV2);

            return scope.ToString();
        }
    }
}
