/*
 * Self-hosts the Web API on OWIN with basic authentication and asks GET api/v1/setup/person for
 * the persons. The person accessor is the real one, resolved through Unity. Below it, the data
 * utility and the general object manipulator run over one faked object store that holds a single
 * person. The test checks the status, the total count header and that the person's GUID and name
 * appear in the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Web.Http;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Hosting;
using Owin;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using UniLock.Tests.Commands;
using UniLock.Tests.ServerPoller;
using Unity;
using Unity.WebApi;
using Xunit;

namespace UniLock.Tests.WebApi
{
    /// <summary>
    /// GET api/v1/setup/person lists the persons: the person accessor takes them from the
    /// Web API's data utility, which asks the general object manipulator as the server's data
    /// service does; only the UniLock object store under it answers from memory here.
    /// </summary>
    public class PersonRouteTests
    {
        [Fact]
        public void PersonsRouteListsThePersons()
        {
            // The OID is the person base OID plus one, so the object lies in the person range.
            var persons = new[] { new ObjectIdentifiers { Guid = Guid.NewGuid(), Oid = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1, Name = "Hansen, Jens" } };
            // Both handlers fill the first argument, an out parameter, for the requested type.
            // Persons get one entry and a count of 1; any other type gets null and 0.
            var store = Fake.Create<IULObjectManipulatorServer>(new Dictionary<string, Func<object[], object>>
            {
                ["GetObjectIdentifiers"] = args => { args[0] = (UniLockObjectType)args[1] == UniLockObjectType.Person ? persons : null; return UniLockDBResult.OK; },
                ["GetObjectCount"] = args => { args[0] = (UniLockObjectType)args[1] == UniLockObjectType.Person ? persons.Length : 0; return UniLockDBResult.OK; },
            });
            // The same fake store sits under the manipulator and the utility, so the listing and
            // the count agree.
            var utility = new DataAccessUtilityClass(new GeneralObjectManipulator(NullProxy<IDomObjectManipulator>.Create(), store), store, null, null);
            var container = new UnityContainer();
            // Manipulator and mapper are null proxies, so the listing must come only from the
            // store path.
            container.RegisterInstance<IDataController<PersonDto>>(new PersonDataAccessor(NullProxy<IPersonManipulator>.Create(), NullProxy<IPersonDtoMapper>.Create(), store, utility, null));

            // Port 0 gives a free port, which is released before WebApp.Start binds it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = $"http://localhost:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            using (WebApp.Start(url, app =>
            {
                // A user store and a user manager are created per OWIN context, and the basic
                // authentication middleware signs the request in with them before Web API runs.
                app.CreatePerOwinContext<WebAPIUserStore>((options, context) => new WebAPIUserStore(new WebApiOperators(), null));
                app.CreatePerOwinContext<WebAPIUserManager>(WebAPIUserManager.Create);
                app.Use<BasicAuthenticationMiddleware>();
                var configuration = new HttpConfiguration { DependencyResolver = new UnityDependencyResolver(container) };
                // Attribute routes make the controller's route attributes answer
                // api/v1/setup/person.
                configuration.MapHttpAttributeRoutes();
                app.UseWebApi(configuration);
            }))
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(HttpMethod.Get, url + "api/v1/setup/person");
                // The header carries base64 of user:password as basic authentication requires.
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:secret")));
                HttpResponseMessage response = client.SendAsync(request).Result;

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // The header must say 1, matching the fake's count for persons.
                Assert.Equal("1", response.Headers.GetValues(WebAPIControllerBase<PersonDto>.TotalCountHeader).Single());
                string body = response.Content.ReadAsStringAsync().Result;
                Assert.Contains(persons[0].Guid.ToString(), body);
                Assert.Contains("Hansen, Jens", body);
            }
        }
    }
}
