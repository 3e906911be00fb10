/*
 * Serves SignalR over OWIN with basic authentication, with hubs built around one SetupHubInstance
 * whose subscription engine has quiet proxies for its other services. A long-polling client signs
 * in, subscribes to person changes on the setup hub, and a change reported through
 * SubscriptionEngine.SetupUpdated must reach it as an ObjectUpdated message carrying the person's
 * GUID and type.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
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
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;
using Xunit;
using HubConnection = Microsoft.AspNet.SignalR.Client.HubConnection;

namespace UniLock.Tests.WebApi
{
    /// <summary>
    /// A setup change reaches the SignalR client that subscribed to its object type: the served
    /// SignalR client signs in with basic authentication on the OWIN host, subscribes on the
    /// project's SetupHub, and gets what SetupHubInstance pushes when a manipulator reports the
    /// change through SubscriptionEngine.SetupUpdated.
    /// </summary>
    public class SetupHubTests
    {
        [Fact]
        public void SubscribedClientReceivesTheChangedPerson()
        {
            // Each service the engine gets is a silent proxy, so no other events or logging take
            // part.
            var engine = new SubscriptionEngine(Silent<IServerToClientMessageHandler>(), Silent<IActivityLogHandler>(), Silent<ISelfHostingServer>());
            var setupHub = new SetupHubInstance(new EventChannel(engine), null, new ClientManager(new SubscriptionCalculator()));
            // GlobalHost's resolver is process-wide and MapSignalR uses it by default, so every
            // SetupHub built here wraps the same setupHub. The registration stays in place after
            // the test ends.
            GlobalHost.DependencyResolver.Register(typeof(IHubActivator), () => new SetupHubActivator(setupHub));

            string url = FreeUrl();
            using (WebApp.Start(url, app =>
            {
                app.CreatePerOwinContext<WebAPIUserStore>((options, context) => new WebAPIUserStore(new WebApiOperators(), null));
                app.CreatePerOwinContext<WebAPIUserManager>(WebAPIUserManager.Create);
                app.Use<BasicAuthenticationMiddleware>();
                app.MapSignalR(new HubConfiguration());
            }))
            using (var connection = new HubConnection(url))
            {
                connection.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:secret")));
                // The proxy and its handler are set up before Start, because the client names its
                // hubs when it connects.
                IHubProxy proxy = connection.CreateHubProxy(SetupHub.SetupHubName);
                var received = new TaskCompletionSource<JObject>();
                // TrySetResult keeps the first message and ignores any later one without throwing.
                proxy.On<JObject>("ObjectUpdated", change => received.TrySetResult(change));
                // Long polling is forced as the transport.
                connection.Start(new LongPollingTransport()).Wait();
                // The subscription must be done before SetupUpdated is called, or the change has
                // no subscriber to go to.
                proxy.Invoke("SubscribeChangesPersons").Wait();

                Guid person = Guid.NewGuid();
                // The OID is the person base OID plus one, which is what should make the pushed
                // ObjectType "Person".
                SubscriptionEngine.SetupUpdated(person, UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1, ObjectChangedEvent.Change);

                Assert.True(received.Task.Wait(TimeSpan.FromSeconds(20)));
                // Id and ObjectType are read from the JSON the hub pushed.
                Assert.Equal(person, (Guid)received.Task.Result["Id"]);
                Assert.Equal("Person", (string)received.Task.Result["ObjectType"]);
            }
        }

        /// <summary>
        /// Binds port 0 to get a free local port, releases it, and returns the root URL on that
        /// port.
        /// </summary>
        private static string FreeUrl()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return $"http://localhost:{port}/";
        }

        /// <summary>The server's other event sources, which stay quiet here.</summary>
        private static T Silent<T>() => (T)new SilentProxy(typeof(T)).GetTransparentProxy();

        private class SilentProxy : RealProxy
        {
            public SilentProxy(Type type) : base(type) { }

            /// <summary>
            /// Answers every call with a null return value and no out arguments.
            /// </summary>
            public override IMessage Invoke(IMessage msg) => new ReturnMessage(null, null, 0, null, (IMethodCallMessage)msg);
        }

        private class SetupHubActivator : IHubActivator
        {
            private readonly ISetupHubInstance m_Instance;

            public SetupHubActivator(ISetupHubInstance instance)
            {
                m_Instance = instance;
            }

            /// <summary>
            /// Wraps the shared instance in a new SetupHub for each hub request.
            /// </summary>
            public IHub Create(HubDescriptor descriptor) => new SetupHub(m_Instance);
        }
    }
}
