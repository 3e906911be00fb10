/*
 * Checks how the web server's page handler answers an anonymous client under a policy where every
 * user must log in. The main page returns an HTML shell that points to the login handler, and a
 * login without credentials returns a Digest challenge with a nonce.
 */
using System;
using System.Text;
using Syvoto.SharedLibrary.Web;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;
using Xunit;

namespace UniLock.Tests.WebServerPages
{
    public class PageRequestHandlerTests
    {
        /// <summary>
        /// No user validators are passed, and nonces live for one hour; enough for requests that
        /// carry no credentials.
        /// </summary>
        private static PageRequestHandler HandlerWhereAllMustLogIn()
        {
            return new PageRequestHandler
            {
                AuthorizationManager = new ULAuthorizationManager(new Uri("http://localhost/"), WebServerPolicy.AllUserMustBeAuthorized, null, null),
                NonceHandler = new NonceHandler(TimeSpan.FromHours(1))
            };
        }

        [Fact]
        public void PageRequestedWithoutLoginIsAnsweredWithTheLoginShell()
        {
            // No credentials are sent, so the reply is the login shell instead of the main page.
            IWebServerReply reply = HandlerWhereAllMustLogIn().MainPage();

            Assert.StartsWith("text/html", reply.ContentType);
            string html = Encoding.UTF8.GetString(reply.Content);
            Assert.Contains("id=\"RedirectToLoginPage\"", html);
            Assert.Contains("/Pages/LoginHandler", html);
        }

        [Fact]
        public void LoginWithoutCredentialsIsAnsweredWithADigestChallenge()
        {
            // IsType both checks the result type and casts it, so the challenge's fields can be
            // read.
            var challenge = Assert.IsType<UnauthorizedRequestResult>(HandlerWhereAllMustLogIn().SessionLogin());

            Assert.Equal(401, challenge.StatusID);
            Assert.Equal("Digest", challenge.wwwAuthenticate);
            Assert.Equal("UniLock Webserver", challenge.realm);
            // A nonce is required for a Digest challenge; only its presence is checked, not its
            // value.
            Assert.False(string.IsNullOrEmpty(challenge.nonce));
        }
    }
}
