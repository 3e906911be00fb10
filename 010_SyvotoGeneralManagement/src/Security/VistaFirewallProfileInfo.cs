
/*
 * Holds whether one firewall profile is enabled; only this assembly sets it.
 */
namespace Syvoto.General.Management.Security
{
    public class VistaFirewallProfileInfo
    {
        public FirewallProfile Profile { get; internal set; }
        public bool IsEnabled { get; internal set; }
    }
}
