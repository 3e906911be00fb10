/*
 * Hosts a one-operation service on a local port with WebServer and checks that its HTML reply
 * comes back as sent, with an HTML content type. TestWebServer overrides OnInstanceOpened to set
 * the service instance's greeting, so "set up" in the reply shows that the hook ran for the
 * instance serving the request. The server is stopped in finally even when the request fails.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Syvoto.SharedLibrary.Web;
using Xunit;

namespace UniLock.Tests.SharedLibrary
{
    [ServiceContract]
    public interface ITestPages
    {
        // Without a WebGet (System.ServiceModel.Web is not referenced here) it is a POST to /Page.
        [OperationContract]
        IWebServerReply Page();
    }

    public class TestPages : ITestPages
    {
        public string Greeting { get; set; } = "not set up";

        public IWebServerReply Page()
        {
            return new HtmlReply("<p>" + Greeting + "</p>");
        }
    }

    public class WebServerTests
    {
        private class TestWebServer : WebServer
        {
            protected override void OnInstanceOpened(object sender, EventArgs e)
            {
                // Only a TestPages instance is changed, and other service types are left as they
                // are.
                if (OperationContext.Current.InstanceContext.GetServiceInstance() is TestPages pages)
                {
                    pages.Greeting = "set up";
                }
            }
        }

        [Fact]
        public void PagesAreServedAsTheyAreWithTheirContentType()
        {
            // Port 0 lets the system pick a free port, and the listener is stopped at once so the
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var server = new TestWebServer { Port = port };
            // The operation is then reached at BaseAddress + "Pages/Page".
            server.AddHost<ITestPages, TestPages>("Pages/");
            server.Start();
            try
            {
                using (var client = new WebClient())
                {
                    // UploadString sends a POST with an empty text body, matching the operation
                    // without WebGet.
                    client.Headers[HttpRequestHeader.ContentType] = "text/plain";
                    Assert.Equal("<p>set up</p>", client.UploadString(server.BaseAddress + "Pages/Page", string.Empty));
                    Assert.StartsWith("text/html", client.ResponseHeaders[HttpResponseHeader.ContentType]);
                }
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
