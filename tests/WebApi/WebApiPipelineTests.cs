/*
 * Tests the Web API request pipeline end to end over HTTP with Basic credentials. StartServer
 * hosts OWIN on a free loopback port and wires the user store, user manager, authentication
 * middleware, global filters and attribute routes. Unity resolves the operator-group data
 * controller, which returns one fixed group. The returned ServerClient shuts the host down when it
 * is disposed. One test expects the group list for correct credentials; the other expects a 401
 * with a Basic challenge for a wrong password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Controllers;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using Microsoft.Owin.Hosting;
using Owin;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Filters;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Unity;
using Unity.WebApi;
using Xunit;

namespace UniLock.Tests.WebApi
{
    /// <summary>
    /// The Web API's own pieces on the OWIN host over HttpListener, as the server's start-up joins
    /// them: the per-request operator store and user manager, basic authentication, the global
    /// filters and the attribute routes. The data layer under the controller is the only thing
    /// replaced (no database here).
    /// </summary>
    public class WebApiPipelineTests
    {
        /// <summary>
        /// A fresh Guid per test run; the body check below finds this exact value to show the data
        /// came from OperatorGroups.
        /// </summary>
        private static readonly Guid GroupGuid = Guid.NewGuid();

        [Fact]
        public void AdministratorSignedInWithBasicAuthGetsTheOperatorGroups()
        {
            using (var client = StartServer(out string url))
            {
                HttpResponseMessage response = client.SendAsync(Get(url, "admin:secret")).Result;

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // The header carries the totalRecordCount that OperatorGroups.GetAll reports, here
                // 1.
                Assert.Equal("1", response.Headers.GetValues(WebAPIControllerBase<OperatorGroupDto>.TotalCountHeader).Single());
                string body = response.Content.ReadAsStringAsync().Result;
                Assert.Contains("Administrators", body);
                Assert.Contains(GroupGuid.ToString(), body);
            }
        }

        /// <summary>
        /// "admin:wrong" names the right user with a password that does not match the stored one.
        /// </summary>
        [Fact]
        public void WrongPasswordIsRefusedWithABasicChallenge()
        {
            using (var client = StartServer(out string url))
            {
                HttpResponseMessage response = client.SendAsync(Get(url, "admin:wrong")).Result;

                Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
                // Scheme is checked with StartsWith, so a challenge that adds parameters such as a
                // realm still passes.
                Assert.StartsWith("Basic", response.Headers.WwwAuthenticate.Single().Scheme);
            }
        }

        private static HttpRequestMessage Get(string url, string credentials)
        {
            // Addresses the operator-group route that MapHttpAttributeRoutes adds in StartServer.
            var request = new HttpRequestMessage(HttpMethod.Get, url + "api/v1/setup/operatorgroup");
            // Credentials are "user:password" encoded as UTF-8 and then Base64, for example
            // "admin:secret".
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)));
            // Asks for JSON so the body can be searched for the group's name and Guid as text.
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            return request;
        }

        private static ServerClient StartServer(out string url)
        {
            // Port 0 makes the OS choose a free port; the listener is stopped so that WebApp.Start
            // can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = $"http://localhost:{port}/";

            var container = new UnityContainer();
            // The only registration: the controller's data layer, resolved through
            // UnityDependencyResolver below.
            container.RegisterInstance<IDataController<OperatorGroupDto>>(new OperatorGroups());
            IDisposable server = WebApp.Start(url, app =>
            {
                // WebApiOperators without extra rights: the admin group has only the WebAPI and
                // Person rights.
                app.CreatePerOwinContext<WebAPIUserStore>((options, context) => new WebAPIUserStore(new WebApiOperators(), null));
                app.CreatePerOwinContext<WebAPIUserManager>(WebAPIUserManager.Create);
                // OWIN runs middleware in registration order, so the store and manager registered
                // above exist per request before authentication runs.
                app.Use<BasicAuthenticationMiddleware>();

                var configuration = new HttpConfiguration { DependencyResolver = new UnityDependencyResolver(container) };
                // The global AuthorizeAttribute refuses any action whose request was not
                // authenticated.
                configuration.Filters.Add(new AuthorizeAttribute());
                configuration.Filters.Add(new ExceptionFilter());
                configuration.Filters.Add(new ValidateModelFilter());
                // Attribute routes bring in the controllers' own routes, such as
                // api/v1/setup/operatorgroup.
                configuration.MapHttpAttributeRoutes();
                app.UseWebApi(configuration);
            });
            // The host is owned by the client from here on.
            return new ServerClient(server);
        }

        /// <summary>
        /// An HttpClient that also owns the OWIN host, so one using block ends both.
        /// </summary>
        private class ServerClient : HttpClient
        {
            private readonly IDisposable m_Server;

            public ServerClient(IDisposable server)
            {
                m_Server = server;
            }

            /// <summary>
            /// Runs for Dispose() too, since HttpClient's Dispose calls Dispose(true). The client
            /// is shut down before the host.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                m_Server.Dispose();
            }
        }

        /// <summary>The data layer under the controller: one operator group.</summary>
        private class OperatorGroups : IDataController<OperatorGroupDto>
        {
            /// <summary>
            /// The as cast gives null when the request principal's identity is not a
            /// WebAPIIdentity.
            /// </summary>
            public WebAPIIdentity Client => ActionContext.RequestContext.Principal.Identity as WebAPIIdentity;
            public IOwinRequest OwinRequest => ActionContext.Request.GetOwinContext().Request;
            public HttpActionContext ActionContext { get; set; }
            public IULObjectManipulator UlManipulator { get; set; }
            /// <summary>
            /// Defaults to OperatorGroup, the object type this data controller serves.
            /// </summary>
            public WebAPIUniLockObjectType WebAPIType { get; set; } = WebAPIUniLockObjectType.OperatorGroup;
            public IDataAccessUtilityClass Utility { get; set; }

            /// <summary>
            /// Ignores the query and the cancellation token and always returns the same single
            /// group, counted as 1 record with full objects.
            /// </summary>
            public IDataAccessorResult GetAll(IEnumerable<KeyValuePair<string, string>> query, out int totalRecordCount, out bool fullObjects, CancellationToken cancellationToken = default(CancellationToken))
            {
                totalRecordCount = 1;
                fullObjects = true;
                var result = new DataAccessorResult();
                result.RootDtos.Add(new OperatorGroupDto { Guid = GroupGuid, Name = "Administrators" });
                return result;
            }

            /// <summary>
            /// The tests only list groups; any other operation fails loudly.
            /// </summary>
            public IDataAccessorResult Create(OperatorGroupDto resourceDto, out Guid id) => throw new NotSupportedException();
            public IDataAccessorResult Delete(Guid id) => throw new NotSupportedException();
            public IDataAccessorResult GetById(Guid id) => throw new NotSupportedException();
            public IDataAccessorResult Update(OperatorGroupDto resourceDto, Guid id) => throw new NotSupportedException();
        }
    }
}
