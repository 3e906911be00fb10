/*
 * Pins the TCP addresses that ULServiceHostUri.Private builds for a server name: for srv01, every
 * endpoint shares the net.tcp scheme, port 8734 and the services path. The five endpoints differ
 * only in their last segment: command, data, ping, events and admin.
 */
using Syvoto.UniLock.Common.Types.CommFoundation;
using Xunit;

namespace UniLock.Tests.Common
{
    public class ServiceEndpointTests
    {
        [Fact]
        public void ClientChannelsGoToTheServersTcpEndpoints()
        {
            // The addresses the client's service handlers open their channels on.
            Assert.Equal("net.tcp://srv01:8734/services/command", ULServiceHostUri.Private.GetCommandEndpoint("srv01"));
            Assert.Equal("net.tcp://srv01:8734/services/data", ULServiceHostUri.Private.GetDataEndpoint("srv01"));
            Assert.Equal("net.tcp://srv01:8734/services/ping", ULServiceHostUri.Private.GetPingEndpoint("srv01"));
            Assert.Equal("net.tcp://srv01:8734/services/events", ULServiceHostUri.Private.GetEventEndpoint("srv01"));
            Assert.Equal("net.tcp://srv01:8734/services/admin", ULServiceHostUri.Private.GetAdminEndpoint("srv01"));
        }
    }
}
