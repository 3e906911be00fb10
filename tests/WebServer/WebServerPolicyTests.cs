/*
 * Checks that ULAuthorizationManager applies the policy it is given to an anonymous request for
 * /Pages/Main. The two policies checked authorize such a request, one for POST and one for GET.
 */
using System;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Web;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;
using Xunit;

namespace UniLock.Tests.WebServerPages
{
    public class WebServerPolicyTests
    {
        /// <summary>
        /// A validator with no logged-in user that rejects every digest header.
        /// </summary>
        private class NoUserLoggedIn : IULUserValidator
        {
            public bool UserValidated => false;
            public WebServerPolicy Policy { get; set; }
            public UserInfo ActiveUserInfo => null;

            public bool CheckUser(ClientDigestHeader clientDigestHeader, out UserInfo activeUserInfo)
            {
                activeUserInfo = null;
                return false;
            }
        }

        private static AuthenticationResult AnonymousRequest(WebServerPolicy editorChoice, HttpRequestEnum method)
        {
            var validator = new NoUserLoggedIn();
            // The same object serves as both validators, so neither can vouch for a user.
            var manager = new ULAuthorizationManager(new Uri("http://localhost/"), editorChoice, validator, validator);
            // The digest header holds only the URL; the out value is discarded because only the
            // result is checked.
            return manager.CheckAuthorization(new ClientDigestHeader { DigestUrl = "/Pages/Main" }, method, out _);
        }

        [Fact]
        public void PolicyChosenInTheEditorIsTheOneTheWebServerApplies()
        {
            // Under AlwaysAccessIsAllowed, even a POST without a user is authorized.
            Assert.Equal(AuthenticationResult.Authorized, AnonymousRequest(WebServerPolicy.AlwaysAccessIsAllowed, HttpRequestEnum.POST));
            Assert.Equal(AuthenticationResult.Authorized, AnonymousRequest(WebServerPolicy.AllowAccessWithoutLoginWebViewer, HttpRequestEnum.GET));
        }
    }
}
