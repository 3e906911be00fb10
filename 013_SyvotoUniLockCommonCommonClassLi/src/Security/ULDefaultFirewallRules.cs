/*
 * Builds UniLock-named firewall rule objects (port rules and application rules for the RTSP player
 * executable) and asks a Windows firewall handle whether they are enabled. The constructor opens
 * that handle through SecFactory, and Initialized reports whether one was obtained. The instance
 * checks use the handle, while the static builders do not need it. Every rule name comes from one
 * pattern: a label, a detail and the upper-cased transport. Dispose releases the handle once.
 */
using System;
using Syvoto.General.Management.Security;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.Security
{
    /// <summary>
    /// Helper class for UniLock and windows firewall
    /// </summary>
    public class ULDefaultFirewallRules : IDisposable
    {
        #region Static Members

        /// <summary>
        /// Filled as label, detail, transport; for example GetDefaultName("Webserver", 8080) yields
        /// "UniLock Webserver (8080/TCP)".
        /// </summary>
        private const string UNILOCK_RULE_NAMING = "UniLock {0} ({1}/{2})";

        private const string APP_RULE = "APP";
        private const string POLLER_SERVICE_RULE = "PollerService";
        private const string WEBSERVER_RULE = "Webserver";
        private const string RTSP_PLAYER_RULE = "RtspPlayer";
        private const string RTSP_PLAYER_EXE = @"{0}\syvoto.videosurveillance.rtspplayer.player.host.exe";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ULDefaultFirewallRules()
        {
            // Initialized only tests whether this out value is non-null, and the instance checks
            // call m_Firewall directly, so they rely on it being set.
            SecFactory.OpenFirewall(out m_Firewall);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Repeated Dispose calls do nothing, and the handle is disposed only when one was
            // obtained.
            if(!m_Disposed)
            {
                if (Initialized)
                {
                    m_Firewall.Dispose();
                }

                m_Disposed = true;
            }
        }

        #endregion

        #region Definitions

        public bool Initialized { get { return m_Firewall != null; } }

        public bool AreDefaultsOpen
        {
            get
            {
                // Non-short-circuiting & queries all three rules even after one is found closed;
                // the port rule is the TCP one for ULServiceType.WS.
                return (IsRuleOpen(GetDefaultPortRule(ULServiceType.WS, IPTransport.TCP))) &
                       (IsRuleOpen(DefaultAppRule_RtspPlayer_Tcp)) &
                       (IsRuleOpen(DefaultAppRule_RtspPlayer_Udp));
            }
        }

        /// <summary>
        /// Check if a single firewall rule is configured or not
        /// </summary>
        /// <param name="FirewallRule">The Rule to check</param>
        /// <returns>True if the rule is enabled, False otherwise</returns>
        public bool IsRuleOpen(IFirewallRule FirewallRule)
        {
            RuleConfiguration conf;

            // The call's return value is ignored; only the configuration written to conf decides
            // the answer.
            m_Firewall.IsRuleEnabled(FirewallRule, out conf);

            // Any configuration other than Enabled gives false.
            return conf == RuleConfiguration.Enabled;
        }

        public static string GetDefaultName(string RuleName, string RuleInfo, IPTransport Transport = IPTransport.TCP)
        {
            return string.Format(UNILOCK_RULE_NAMING, RuleName, RuleInfo, Transport.ToString().ToUpper());
        }

        public static string GetDefaultName(ULServiceType PortType, IPTransport Transport = IPTransport.TCP)
        {
            // The enum's numeric value is the name detail, so every service-type rule carries the
            // PollerService label whatever its type.
            return GetDefaultName(POLLER_SERVICE_RULE, ((int)PortType).ToString(), Transport);
        }

        public static string GetDefaultName(string ruleNamePrefix, int PortNo, IPTransport Transport = IPTransport.TCP)
        {
            return GetDefaultName(ruleNamePrefix, PortNo.ToString(), Transport);
        }

        public static FirewallPortRule GetDefaultPortRule(ULServiceType PortType, IPTransport transport = IPTransport.TCP)
        {
            // Each call builds a fresh rule with a new default policy; nothing is cached.
            return new FirewallPortRule(SecFactory.CreateDefaultPolicy(), GetDefaultName(PortType, transport), (int)PortType, transport);
        }

        public static FirewallPortRule GetDefaultPortRule(string ruleNamePrefix, int portNo, IPTransport transport = IPTransport.TCP)
        {
            return new FirewallPortRule(SecFactory.CreateDefaultPolicy(), GetDefaultName(ruleNamePrefix, portNo, transport), portNo, transport);
        }

        public static FirewallApplicationRule DefaultAppRule_RtspPlayer_Tcp
        {
            // The path is the shared program folder joined to the fixed executable name; the UDP
            // variant differs only in transport and name.
            get { return new FirewallApplicationRule(SecFactory.CreateDefaultPolicy(), GetDefaultName(RTSP_PLAYER_RULE, APP_RULE, IPTransport.TCP), string.Format(RTSP_PLAYER_EXE, UnilockFolders.GetFolder(FolderType.ProgramSharedFolder)), IPTransport.TCP); }
        }

        public static FirewallApplicationRule DefaultAppRule_RtspPlayer_Udp
        {
            get { return new FirewallApplicationRule(SecFactory.CreateDefaultPolicy(), GetDefaultName(RTSP_PLAYER_RULE, APP_RULE, IPTransport.UDP), string.Format(RTSP_PLAYER_EXE, UnilockFolders.GetFolder(FolderType.ProgramSharedFolder)), IPTransport.UDP); }
        }

        public bool IsPortOpen(string ruleNamePrefix, int portNo)
        {
            // Only the TCP rule is checked.
            return IsRuleOpen(GetDefaultPortRule(ruleNamePrefix, portNo, IPTransport.TCP));
        }
        #endregion

        #region Fields
        /// <summary>
        /// Null when opening the firewall gave no handle.
        /// </summary>
        IWindowsFirewall m_Firewall;
        bool m_Disposed;
        #endregion
    }
}
