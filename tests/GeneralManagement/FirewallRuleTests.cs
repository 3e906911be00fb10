/*
 * Checks when firewall rules report themselves valid. A policy must be present, a port rule's port
 * may not exceed 65535, and an application rule needs a non-empty path.
 */
using Syvoto.General.Management.Security;
using Xunit;

namespace UniLock.Tests.GeneralManagement
{
    public class FirewallRuleTests
    {
        [Fact]
        public void RuleIsValidOnlyWithPolicyNameAndPortInRange()
        {
            var policy = SecFactory.CreateDefaultPolicy();

            Assert.True(new FirewallPortRule(policy, "Webserver", 65535, IPTransport.TCP).IsValid);
            // 65535 is the last valid port, and one more fails.
            Assert.False(new FirewallPortRule(policy, "Webserver", 65536, IPTransport.TCP).IsValid);
            Assert.False(new FirewallPortRule(null, "Webserver", 80, IPTransport.TCP).IsValid);
            Assert.True(new FirewallApplicationRule(policy, "Player", @"C:\Player.exe", IPTransport.UDP).IsValid);
            Assert.False(new FirewallApplicationRule(policy, "Player", string.Empty, 80).IsValid);
        }
    }
}
