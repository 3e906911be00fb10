/*
 * Checks that Authenticate form-encodes the login and password, so a password containing &, = and
 * + arrives as typed. An HttpListener on a free local port reads one request body on a background
 * task and answers with an auth cookie. The test splits the body on & and =, then URL-decodes each
 * value. An unencoded & or = would split the password into extra pairs.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    /// <summary>The login to a room booking server, with a password that holds characters a form body gives a meaning.</summary>
    public class PronestorLoginTests
    {
        [Fact]
        public void APasswordWithAmpersandEqualsAndPlusReachesTheServerAsTyped()
        {
            // Port 0 makes the system pick a free port, which is stopped again so HttpListener can
            // bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string address = "http://localhost:" + port + "/";

            using (var server = new HttpListener())
            {
                server.Prefixes.Add(address);
                server.Start();
                var login = Task.Run(() =>
                {
                    // GetContext blocks until one request arrives, hence Task.Run, leaving the
                    // test thread free to call Authenticate.
                    HttpListenerContext context = server.GetContext();
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        body = reader.ReadToEnd();
                    }
                    context.Response.AppendHeader("Set-Cookie", ".ASPXAUTH=1; path=/");
                    context.Response.Close();
                    return body;
                });

                var connection = new WebServiceConnectionPronestor(address, "reception", "a&b=c+d", null, null, null, null);
                connection.Authenticate();

                // Fails after ten seconds instead of hanging when no request arrives.
                Assert.True(login.Wait(10000));
                // UrlDecode turns %2B back into +; a raw + would decode to a space.
                var form = login.Result.Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => WebUtility.UrlDecode(p[1]));
                Assert.Equal("reception", form["login"]);
                Assert.Equal("a&b=c+d", form["password"]);
            }
        }
    }
}
