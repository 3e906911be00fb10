
/*
 * Describes a firewall rule tied to one program image path, optionally narrowed to a local port
 * and an IP transport, and reports whether its values are usable. Every public constructor
 * forwards to one private setter and fills any left-out argument with a default: no port (null),
 * IPTransport.Any and an empty description. After construction only Policy can change, because it
 * has a public setter. IsValid therefore reads the current state each time instead of caching a
 * result.
 */
namespace Syvoto.General.Management.Security
{
    public class FirewallApplicationRule : IFirewallRule
    {
        // Application without a port
        public FirewallApplicationRule(IVistaRulePolicy Policy, string Name, string ProcessImageFileName)
        {
            SetFirewallApplicationRule(Policy, Name, ProcessImageFileName, null, IPTransport.Any, string.Empty);
        }
        // Application without a port
        public FirewallApplicationRule(IVistaRulePolicy Policy, string Name, string ProcessImageFileName, string Description)
        {
            SetFirewallApplicationRule(Policy, Name, ProcessImageFileName, null, IPTransport.Any, Description);
        }
        // Application with custom port
        public FirewallApplicationRule(IVistaRulePolicy Policy, string Name, string ProcessImageFileName, int LocalPort)
        {
            SetFirewallApplicationRule(Policy, Name, ProcessImageFileName, LocalPort, IPTransport.Any, string.Empty);
        }
        // Application with custom port
        public FirewallApplicationRule(IVistaRulePolicy Policy, string Name, string ProcessImageFileName, int LocalPort, string Description)
        {
            SetFirewallApplicationRule(Policy, Name, ProcessImageFileName, LocalPort, IPTransport.Any, Description);
        }
        // Application without a port and with transport type
        public FirewallApplicationRule(IVistaRulePolicy Policy, string Name, string ProcessImageFileName, IPTransport Transport)
        {
            SetFirewallApplicationRule(Policy, Name, ProcessImageFileName, null, Transport, string.Empty);
        }
        // Application without a port and with transport type
        public FirewallApplicationRule(IVistaRulePolicy Policy, string Name, string ProcessImageFileName, IPTransport Transport, string Description)
        {
            SetFirewallApplicationRule(Policy, Name, ProcessImageFileName, null, Transport, Description);
        }
        // Application with custom port and transport type
        public FirewallApplicationRule(IVistaRulePolicy Policy, string Name, string ProcessImageFileName, int LocalPort, IPTransport Transport)
        {
            SetFirewallApplicationRule(Policy, Name, ProcessImageFileName, LocalPort, Transport, string.Empty);
        }
        // Application with custom port and transport type
        public FirewallApplicationRule(IVistaRulePolicy Policy, string Name, string ProcessImageFileName, int LocalPort, IPTransport Transport, string Description)
        {
            SetFirewallApplicationRule(Policy, Name, ProcessImageFileName, LocalPort, Transport, Description);
        }
        /// <summary>
        /// All eight constructors share this setter so the defaults are chosen in one place. A null
        /// LocalPort means the rule is not bound to a port, while an int constructor argument
        /// always arrives here as a value.
        /// </summary>
        private void SetFirewallApplicationRule(IVistaRulePolicy Policy, string Name, string ProcessImageFileName, int? LocalPort, IPTransport Transport, string Description)
        {
            this.Policy = Policy;
            this.Name = Name;
            this.ProcessImageFileName = ProcessImageFileName;
            this.LocalPort = LocalPort;
            this.Transport = Transport;
            this.Description = Description;
        }
        /// <summary>
        /// Unlike the other properties this one is publicly settable, so a rule built with a null
        /// policy can be given one later and then pass IsValid.
        /// </summary>
        public IVistaRulePolicy Policy { get; set; }
        public string Name { get; private set; }
        public string ProcessImageFileName { get; private set; }
        /// <summary>
        /// Null marks a rule for the whole application with no port restriction.
        /// </summary>
        public int? LocalPort { get; private set; }
        public IPTransport Transport { get; private set; }
        public string Description { get; private set; }
        /// <summary>
        /// True only when Name and ProcessImageFileName are non-empty, Policy is set and any port
        /// lies in 0 to 65535. For example, LocalPort 70000 fails, LocalPort null skips the range
        /// check, and port 0 passes.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // check all parameters
                return ((!string.IsNullOrEmpty(Name)) &&
                            (!string.IsNullOrEmpty(ProcessImageFileName)) &&
                            (Policy != null) &&
                            ((LocalPort.HasValue) ? ((0 <= LocalPort.Value) && (LocalPort.Value <= 65535)) : true));
            }
        }
    }
}
