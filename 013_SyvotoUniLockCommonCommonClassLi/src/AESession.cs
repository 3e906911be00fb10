using System;
using Microsoft.Win32;
using Syvoto.General.Management.WindowsSettings;
using Syvoto.UniLock.Common.CommonClassLib.Security;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// The session of the editor and the statistics client on this PC: which server host it uses,
    /// whether this PC is the one the server is installed on, and the state of the PC settings the
    /// editor checks at start (firewall, simple file sharing, UniLock user account).
    /// </summary>
    public sealed class AESession
    {
        /// <summary>
        /// The local Windows account the server channels may sign in with.
        /// </summary>
        public const string UNILOCK_USER_NAME = "UniLock";

        private AESession()
        {
        }

        /// <summary>
        /// The server host given to the editor on its command line.
        /// </summary>
        public static string SvcHost { get; set; }

        public static AESession CurrentSession { get; } = new AESession();

        public ULClientConfiguration ClientConfig { get; private set; }

        public string ClientHostname => Environment.MachineName;

        public string DomainName => Environment.UserDomainName;

        /// <summary>
        /// True when the server host is this PC; before a configuration is given the host from the
        /// command line is compared.
        /// </summary>
        public bool IsInstallPc
        {
            get
            {
                string host = ClientConfig?.ServiceHostAddress ?? SvcHost;
                return string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                       || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Windows' simple file sharing (ForceGuest = 1) makes network logons use the guest
        /// account; it must be off for the server's share.
        /// </summary>
        public bool SimpleFileShareShouldBeRemoved
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryKeys.SIMPLEFILESHARING_SUBKEY))
                {
                    object value = key?.GetValue(RegistryKeys.SIMPLEFILESHARING_KEYNAME);
                    return value is int forceGuest && forceGuest == 1;
                }
            }
        }

        public bool UnilockUserAdded => UserAcount.UserExist(UNILOCK_USER_NAME);

        /// <summary>
        /// True when the firewall rules UniLock needs on this PC are all enabled.
        /// </summary>
        public bool FirewallConfigured
        {
            get
            {
                using (var rules = new ULDefaultFirewallRules())
                {
                    return rules.Initialized && rules.AreDefaultsOpen;
                }
            }
        }

        public bool FirewallPortConfigured(string ruleNamePrefix, int portNo)
        {
            using (var rules = new ULDefaultFirewallRules())
            {
                return rules.Initialized && rules.IsRuleOpen(ULDefaultFirewallRules.GetDefaultPortRule(ruleNamePrefix, portNo));
            }
        }

        public void UpdateClientConfiguration(ULClientConfiguration clientConfig)
        {
            ClientConfig = clientConfig;
        }
    }
}
