using System;

namespace Syvoto.General.Management.Security
{
    /// <summary>
    /// Result of a firewall operation.
    /// </summary>
    public enum FW_ERROR_CODE
    {
        FW_NOERROR = 0,
        SUCCESS = FW_NOERROR,
        FW_ERR_INITIALIZED,
        FW_ERR_CREATE_SETTING_MANAGER,
        FW_ERR_LOCAL_POLICY,
        FW_ERR_PROFILE,
        FW_ERR_INVALID_ARG,
        FW_ERR_AUTH_APPLICATIONS,
        FW_ERR_APPLICATION_ITEM,
        FW_ERR_CREATE_APP_INSTANCE,
        FW_ERR_ADD_TO_COLLECTION,
        FW_ERR_REMOVE_FROM_COLLECTION,
        FW_ERR_GLOBAL_OPEN_PORTS,
        FW_ERR_CREATE_PORT_INSTANCE,
        FW_ERR_SAME_PORT_EXIST,
        FW_ERR_UNKNOWN
    }

    /// <summary>
    /// Transport a rule opens.
    /// </summary>
    public enum IPTransport
    {
        Tcp,
        Udp,
        Any,
        TCP = Tcp,
        UDP = Udp
    }

    /// <summary>
    /// State of a rule in the firewall compared with its wanted policy.
    /// </summary>
    public enum RuleConfiguration
    {
        NotFound,
        Exists,
        PolicyNotValidated,
        NoRule = NotFound,
        Enabled = Exists,
        NotPersisted = PolicyNotValidated
    }

    /// <summary>
    /// Firewall profile a rule applies to.
    /// </summary>
    public enum FirewallProfile
    {
        NotInitialized,
        Domain,
        Private,
        Public,
        All,
        ConnectionNotConfigured
    }

    /// <summary>
    /// Whether a rule lets the traffic through or blocks it.
    /// </summary>
    public enum PackageRule
    {
        Allow,
        Block
    }

    /// <summary>
    /// Profiles, action and state a rule is wanted with.
    /// </summary>
    public interface IVistaRulePolicy
    {
        FirewallProfile Profile { get; set; }
        bool Enabled { get; set; }
        PackageRule PackageRule { get; set; }
    }

    /// <summary>
    /// A port or application rule.
    /// </summary>
    public interface IFirewallRule
    {
        IVistaRulePolicy Policy { get; set; }
        string Name { get; }
        string Description { get; }
        bool IsValid { get; }
    }

    /// <summary>
    /// The Windows firewall of the running system.
    /// </summary>
    public interface IWindowsFirewall : IDisposable
    {
        FW_ERROR_CODE IsRuleEnabled(IFirewallRule FirewallRule, out RuleConfiguration Configuration);
        FW_ERROR_CODE AddRule(IFirewallRule FirewallRule);
        FW_ERROR_CODE RemoveRule(IFirewallRule FirewallRule);
        FW_ERROR_CODE PersistRule(IFirewallRule FirewallRule);
        FW_ERROR_CODE PersistRuleToDefaultPolicy(IFirewallRule FirewallRule);
    }

    /// <summary>
    /// Well-known accounts SID.GetSID can give.
    /// </summary>
    public enum SID_Numbers
    {
        None,
        All,
        CurrentlyLoggedIn
    }
}
