/*
 * Picks and opens the firewall implementation that fits the running Windows generation, and
 * reports failure through a boolean instead of an exception. A generation value of 7 or more
 * selects VistaFirewall, Win_XP selects XPFirewall, and any other generation yields no firewall.
 * OpenFirewallFailedException carries the FW_ERROR_CODE raised while opening. The factory methods
 * catch just that exception type, so any other exception passes through to the caller.
 */
using System;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.General.Management.Security
{
    internal class OpenFirewallFailedException : Exception
    {
        internal FW_ERROR_CODE ErrorCode { get; private set; }
        internal OpenFirewallFailedException(FW_ERROR_CODE Errno)
        {
            ErrorCode = Errno;
        }
    }
    public static class SecFactory
    {
        /// <summary>
        /// Returns false with Firewall null in two cases: the generation has no matching
        /// implementation, or opening fails with OpenFirewallFailedException, which is traced
        /// together with its error code.
        /// </summary>
        public static bool OpenFirewall(out IWindowsFirewall Firewall)
        {
            var winOS = new SystemInfo.WindowsOS();
            Firewall = null;
            try
            {
                if ((ushort)winOS.Generation >= 7)
                {
                    Firewall = new VistaFirewall();
                }
                else if (winOS.Generation == SystemInfo.WindowsOS.WindowsGeneration.Win_XP)
                {
                    Firewall = new XPFirewall();
                }
            }
            catch (OpenFirewallFailedException ex)
            {
                SyvotoTrace.Tracer.TraceCritical("SecFactory::OpenFirewall  OpenFirewallFailedException  {0}",ex.ToString());
                if (Firewall != null) Firewall.Dispose();
                Firewall = null;
                System.Diagnostics.Trace.TraceError("SecFactory failed to open the Windows Firewall - error code : {0}", ex.ErrorCode);
            }
            return (Firewall != null);
        }
        /// <summary>
        /// Uses the same generation test as OpenFirewall but only names the class that would be
        /// used, without opening anything.
        /// </summary>
        public static string GetFirewallType()
        {
            var result = string.Empty;
            var info = new SystemInfo.WindowsOS();
            if ((ushort)info.Generation >= 7)
            {
                result = typeof(VistaFirewall).Name;
            }
            else if (info.Generation == SystemInfo.WindowsOS.WindowsGeneration.Win_XP)
            {
                result = typeof(XPFirewall).Name;
            }
            else
            {
                result = @"This version of Microsoft Windows does not contain a Firewall";
            }
            return result;
        }
        /// <summary>
        /// Hands back the concrete VistaFirewall type for callers that need members beyond
        /// IWindowsFirewall. On earlier generations it returns false without trying to open
        /// anything.
        /// </summary>
        public static bool GetVistaSpecificProperties(out VistaFirewall VistaProperties)
        {
            var winOS = new SystemInfo.WindowsOS();
            VistaProperties = null;

            if ((ushort)winOS.Generation >= 7)
            {
                try
                {
                    VistaProperties = new VistaFirewall();
                }
                catch (OpenFirewallFailedException ex)
                {
                    if (VistaProperties != null) ((IDisposable)VistaProperties).Dispose();
                    VistaProperties = null;
                    System.Diagnostics.Trace.TraceError("SecFactory failed to open the Windows Firewall - error code : {0}", ex.ErrorCode);
                }
            }
            return (VistaProperties != null);
        }
        /// <summary>
        /// Builds a new policy for all profiles with the Allow package rule on each call.
        /// </summary>
        public static IVistaRulePolicy CreateDefaultPolicy()
        {
            return new VistaRulePolicy(FirewallProfile.All, PackageRule.Allow, true);
        }
    }
}
