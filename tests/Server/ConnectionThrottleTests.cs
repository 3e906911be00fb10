/*
 * Hosts ConnectionThrottleModule alone in a self-hosted OWIN app and sends one request to it. The
 * test checks the 429 status, the Retry-After header and the body of the answer.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.Owin.Hosting;
using Owin;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware;
using Xunit;

namespace UniLock.Tests.Server
{
    public class ConnectionThrottleTests
    {
        [Fact]
        public void RequestOverTheLimitIsAnsweredTooManyRequestsThroughTheOwinHost()
        {
            // Binding to port 0 lets the OS pick a free port, which is then released for the OWIN
            // host to use.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // With 0 passed to the module, the single request is expected to be over the limit.
            using (WebApp.Start($"http://localhost:{port}", app => app.Use<ConnectionThrottleModule>(0)))
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(HttpMethod.Get, $"http://localhost:{port}/api/v1/setup/person");
                request.Headers.Add("Accept", "application/json");
                HttpResponseMessage response = client.SendAsync(request).Result;

                Assert.Equal(429, (int)response.StatusCode);
                // The header's values are joined, so exactly one value, 3600 seconds, passes.
                Assert.Equal("3600", string.Join(",", response.Headers.GetValues("Retry-After")));
                Assert.Contains("Contact UniLock", response.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
