/*
 * Runs an end-to-end check that a change to a shared exception period, raised through
 * SubscriptionEngine.SetupUpdated, arrives as an ObjectUpdated message at a SignalR client that
 * subscribed to shared exceptions. A self-hosted OWIN server on a free loopback port joins basic
 * authentication over WebApiOperators with SignalR. A hub activator makes every hub a SetupHub
 * over one shared SetupHubInstance. The client must be connected and subscribed before the change
 * is raised. The test then waits up to 20 seconds for the message and checks its Id and
 * ObjectType.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json.Linq;
using Owin;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;
using UniLock.Tests.ServerPoller;
using Xunit;
using HubConnection = Microsoft.AspNet.SignalR.Client.HubConnection;

namespace UniLock.Tests.WebApi
{
    /// <summary>
    /// A changed shared exception period reaches the SetupHub client that subscribed to shared
    /// exceptions: SetupEventDto takes the type from the period's OID (UndtagelsesPeriode) and the
    /// hub instance sends it to the subscribers of that type.
    /// </summary>
    public class SharedExceptionHubTests
    {
        [Fact]
        public void SubscribedClientReceivesTheChangedSharedExceptionPeriod()
        {
            // The engine's three dependencies are proxies from NullProxy.Create, so nothing
            // outside this process is reached.
            var engine = new SubscriptionEngine(NullProxy<IServerToClientMessageHandler>.Create(), NullProxy<IActivityLogHandler>.Create(), NullProxy<ISelfHostingServer>.Create());
            // One SetupHubInstance holds the subscriptions for the whole test; the activator below
            // hands it to every hub object SignalR creates.
            var setupHub = new SetupHubInstance(new EventChannel(engine), null, new ClientManager(new SubscriptionCalculator()));
            // GlobalHost is process-wide, so this registration also applies to any other SignalR
            // host started later in the same test run.
            GlobalHost.DependencyResolver.Register(typeof(IHubActivator), () => new SetupHubActivator(setupHub));
            // The editor stores the shared-exception right as (Application, SecConditionStepsExceptions) ("Delte undtagelsesperioder").
            var sharedExceptions = new DomOperatorRight { RightObjectType = UniLockObjectType.Application, SubRightObjectType = UniLockObjectType.SecConditionStepsExceptions, AccessRight = AccessRight.All };

            // Port 0 lets the OS pick a free port. The listener is stopped again at once so that
            // WebApp.Start can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = $"http://localhost:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            using (WebApp.Start(url, app =>
            {
                // Each OWIN request gets its own store over WebApiOperators, with the
                // shared-exception right added to the admin group.
                app.CreatePerOwinContext<WebAPIUserStore>((options, context) => new WebAPIUserStore(new WebApiOperators(sharedExceptions), null));
                app.CreatePerOwinContext<WebAPIUserManager>(WebAPIUserManager.Create);
                // The middleware is registered after the per-context store and manager so that
                // both already exist when it authenticates a request.
                app.Use<BasicAuthenticationMiddleware>();
                app.MapSignalR(new HubConfiguration());
            }))
            using (var connection = new HubConnection(url))
            {
                // These credentials match the single operator in WebApiOperators ("admin" with
                // password "secret"), Base64-encoded as "user:password".
                connection.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:secret")));
                IHubProxy proxy = connection.CreateHubProxy(SetupHub.SetupHubName);
                var received = new TaskCompletionSource<JObject>();
                // TrySetResult keeps only the first message; a second ObjectUpdated would
                // otherwise throw because the task is already completed.
                proxy.On<JObject>("ObjectUpdated", change => received.TrySetResult(change));
                // Waiting here makes sure the connection is up before the hub method is invoked.
                connection.Start(new LongPollingTransport()).Wait();
                // Waiting for the subscription to complete before raising the change matters: a
                // change sent earlier would find no subscriber, and the test would time out.
                proxy.Invoke("SubscribeChangesSharedExceptionPeriods").Wait();

                Guid period = Guid.NewGuid();
                // The static SetupUpdated is called, not a member of engine. The OID is the base
                // OID of the shared-period object type plus 1, so it carries that type.
                SubscriptionEngine.SetupUpdated(period, UniLockOID.GetBaseOID(new dbSharedExceptionPeriod(1).ObjectType) + 1, ObjectChangedEvent.Change);

                // Wait returns false after 20 seconds, so a message that never arrives fails the
                // assertion instead of hanging the test.
                Assert.True(received.Task.Wait(TimeSpan.FromSeconds(20)));
                // The message is a JObject; its "Id" token is cast back to a Guid to compare with
                // the period sent.
                Assert.Equal(period, (Guid)received.Task.Result["Id"]);
                Assert.Equal("SharedException", (string)received.Task.Result["ObjectType"]);
            }
        }

        /// <summary>
        /// Builds SetupHub objects around one fixed instance, so subscriptions survive when SignalR
        /// creates a new hub object for each call.
        /// </summary>
        private class SetupHubActivator : IHubActivator
        {
            private readonly ISetupHubInstance m_Instance;

            public SetupHubActivator(ISetupHubInstance instance)
            {
                m_Instance = instance;
            }

            /// <summary>
            /// The descriptor is ignored, so every hub that SignalR asks for becomes a SetupHub.
            /// </summary>
            public IHub Create(HubDescriptor descriptor) => new SetupHub(m_Instance);
        }
    }
}
