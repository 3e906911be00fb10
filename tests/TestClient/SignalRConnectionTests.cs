using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using WebAPITestClient.DataProviders;
using WebAPITestClient.Models;
using Xunit;

namespace UniLock.Tests.TestClient
{
    /// <summary>The test client's hub connection, against a server that answers its connect with 429 Too Many Requests.</summary>
    public class SignalRConnectionTests
    {
        [Fact]
        public void AConnectRefusedWith429AndNoRetryAfterWaitsInsteadOfFailing()
        {
            // The client is a WPF exe whose windows Mono can't load; in a domain of its own it stays out of
            // the scans of loaded assemblies that the Web API and hub tests' servers make.
            AppDomain domain = AppDomain.CreateDomain("WebAPITestClient", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var client = (Client)domain.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName);

                // Without a Retry-After the client waits its default five minutes before it returns.
                Assert.Equal("waiting", client.ConnectToAServerAnswering429());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void TheCredentialsGoInTheAuthorizationHeaderAndNotInTheUrl()
        {
            AppDomain domain = AppDomain.CreateDomain("WebAPITestClient", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var client = (Client)domain.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName);
                client.ConnectToAServerAnswering429();

                Assert.DoesNotContain("Authorization", client.RequestQuery);
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("operator:secret")), client.RequestAuthorization);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>Runs in the client's domain; the client's types appear in no field or signature here.</summary>
        public class Client : MarshalByRefObject
        {
            public string RequestQuery { get; private set; }
            public string RequestAuthorization { get; private set; }

            public string ConnectToAServerAnswering429()
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                string address = "http://localhost:" + port + "/";

                using (var server = new HttpListener())
                {
                    server.Prefixes.Add(address);
                    server.Start();
                    var refused = Task.Run(() =>
                    {
                        HttpListenerContext context = server.GetContext();
                        RequestQuery = context.Request.Url.Query;
                        RequestAuthorization = context.Request.Headers["Authorization"];
                        context.Response.StatusCode = 429;
                        context.Response.Close();
                    });

                    Type type = typeof(ISignalRConnection).Assembly.GetType("WebAPITestClient.DataProviders.SignalRConnection");
                    var connection = (ISignalRConnection)Activator.CreateInstance(type, true);
                    // No reconnect from the Closed event the failed start raises; only the one Connect is watched.
                    connection.AutoReconnect = false;
                    Task connect = connection.Connect(address, "OperationHub", new Credentials { Username = "operator", Password = "secret" });

                    if (!refused.Wait(10000))
                    {
                        return "no connect reached the server";
                    }
                    if (!connect.Wait(3000))
                    {
                        return "waiting";
                    }
                    return "returned";
                }
            }
        }
    }
}
