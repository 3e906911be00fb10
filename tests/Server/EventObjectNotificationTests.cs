/*
 * Checks that a polling event reaches the client's callback channel after the client calls
 * SetEventObjectNotification for a control point and the event about that object is queued on the
 * client's session. The test builds the server's view of a call: a RealProxy stands in for the
 * client's duplex channel. An OperationContext over that channel carries a hand-written SOAP
 * message whose header holds the session Guid, and the ClientSessions singleton is replaced
 * through reflection. The session is registered, the notification is set, a polling event is
 * queued, and the test waits for the channel proxy to record it. The finally block clears the
 * context, the session and the singleton so later tests start without them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;
using Syvoto.SharedLibrary.ServiceModel;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Data;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Server
{
    public class EventObjectNotificationTests
    {
        /// <summary>
        /// The client's duplex channel as the server sees it: open, and recording the polling events called back on it.
        /// </summary>
        private class ClientChannel : RealProxy, IRemotingTypeInfo
        {
            /// <summary>
            /// Filled by the delivering code and read by the test, so additions are made under a
            /// lock on the list.
            /// </summary>
            public readonly List<PollingEvent> Received = new List<PollingEvent>();

            public ClientChannel() : base(typeof(IContextChannel)) { }

            public string TypeName { get; set; }

            /// <summary>
            /// Lets the transparent proxy be cast to any interface the server asks for, with every
            /// call ending in Invoke.
            /// </summary>
            public bool CanCastTo(Type fromType, object o) => true;

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName == "OnPolling")
                    lock (Received) Received.Add((PollingEvent)((ULPollerServerEventArgs)call.Args[0]).PollerData);
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // CommunicationState answers Opened so state checks see a live channel; other
                // value types get their default, and void or reference returns get null.
                object value = type == typeof(CommunicationState) ? CommunicationState.Opened : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                // Returns the call's own arguments unchanged, so out parameters stay as the caller
                // passed them.
                return new ReturnMessage(value, call.Args, call.ArgCount, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// The server's session registry with its log handler, set as the instance the service reaches.
        /// </summary>
        private class Sessions : ClientSessions
        {
            public Sessions() : base(SyvotoTrace.Tracer, Fake.Create<IActivityLogHandler>(null)) { }
        }

        [Fact]
        public void AClientsObjectNotificationLetsThePollingEventsOfItsObjectThrough()
        {
            // ClientSessions.Instance is reached through this static field, so setting it makes
            // the service and the test share one registry.
            var singleton = typeof(ClientSessions.ClientSessionsSingleton).GetField("Singleton", BindingFlags.Static | BindingFlags.NonPublic);
            singleton.SetValue(null, new Sessions());
            const long cpOid = 4711;
            string guid = Guid.NewGuid().ToString();
            var client = new ClientChannel();
            // A call from the client: its session Guid travels as the UniLockClient reference parameter.
            var context = new OperationContext((IContextChannel)client.GetTransparentProxy());
            // SOAP 1.2 with WS-Addressing 1.0 namespaces, matching the MessageVersion given to
            // CreateMessage; the Guid sits in a header marked as a reference parameter.
            string envelope = "<s:Envelope xmlns:s='http://www.w3.org/2003/05/soap-envelope' xmlns:a='http://www.w3.org/2005/08/addressing'><s:Header>"
                + $"<{WcfUtils.AddressHeader_UniLockClient} xmlns='{WcfUtils.NameSpace_SessionGuid}' a:IsReferenceParameter='true'>{guid}</{WcfUtils.AddressHeader_UniLockClient}></s:Header><s:Body/></s:Envelope>";
            // IncomingMessage is assigned through reflection; 65536 is the largest header size the
            // message will buffer.
            typeof(OperationContext).GetProperty("IncomingMessage", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .SetValue(context, Message.CreateMessage(XmlReader.Create(new StringReader(envelope)), 65536, MessageVersion.Soap12WSAddressing10));
            OperationContext.Current = context;
            // Created with the same Guid as the header, so the server can match the incoming call
            // to this session.
            var session = new ClientSession("s1", new ClientIdentity(SoftwareNumber.AdgangsEditor, "PC1", "anna", "10.0.0.5", false), guid);
            try
            {
                ClientSessions.Instance.AddSession(session);
                // The editor's poller overview opens a control point.
                ((IDataService)new DataService()).SetEventObjectNotification(UniLockObjectType.KPunkt, cpOid);

                // As ServerToClientMessageHandler.SendPollingEvent builds it.
                session.AddMessage(new ULEventQueueItem(ULNotificationType.PollingEvent, new ULPollerServerEventArgs(new PollingEvent { ObjectOID = cpOid, EventID = 3 })));
                // Waits up to about two seconds (200 × 10 ms) and stops as soon as one event has
                // arrived.
                for (int i = 0; i < 200 && client.Received.Count == 0; i++)
                    Thread.Sleep(10);

                // Assert.Single also fails if the event was delivered more than once.
                Assert.Equal(cpOid, Assert.Single(client.Received).ObjectOID);
            }
            finally
            {
                OperationContext.Current = null;
                ClientSessions.Instance.RemoveSession(session);
                singleton.SetValue(null, null);
            }
        }
    }
}
