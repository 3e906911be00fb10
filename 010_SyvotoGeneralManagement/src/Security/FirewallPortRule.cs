
/*
 * Describes a firewall rule for a local port and IP transport under a policy, with no program
 * attached, and checks its values through IsValid.
 */
namespace Syvoto.General.Management.Security
{
    public class FirewallPortRule : IFirewallRule
    {
        /// <summary>
        /// Chains to the full constructor with an empty description.
        /// </summary>
        public FirewallPortRule(IVistaRulePolicy Policy, string Name, int LocalPort, IPTransport Transport)
            : this(Policy, Name, LocalPort, Transport, string.Empty)
        {
        }
        // Constructor
        public FirewallPortRule(IVistaRulePolicy Policy, string Name, int LocalPort, IPTransport Transport, string Description)
        {
            this.Policy = Policy;
            this.Name = Name;
            this.LocalPort = LocalPort;
            this.Transport = Transport;
            this.Description = Description;
        }
        public IVistaRulePolicy Policy { get; set; }
        public string Name { get; private set; }
        public int LocalPort { get; private set; }
        public IPTransport Transport { get; private set; }
        public string Description { get; private set; }
        /// <summary>
        /// Requires a non-empty Name, a non-null Policy and a port in 0 to 65535 inclusive. So 0 is
        /// accepted, while -1 or 65536 are not.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Check all parameters
                return ((!string.IsNullOrEmpty(Name)) &&
                            (Policy != null) &&
                            ((0 <= LocalPort) && (LocalPort <= 65535)));
            }
        }
    }
}
