/*
 * Follows one log line from the server's message handler to a client's callback.
 * SendLogEventString fires a notification through the event service that a fake service-layer
 * factory hands out, and the test captures the notification type and the event args it receives.
 * ClientMessageDispatcher's private GetDelegateForContract then chooses the callback on a fake
 * client contract for that type, and the captured args are passed to it. The text has to arrive
 * unchanged as the EventString of the LogEventString.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ClientMessaging;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Server
{
    public class PollerNotificationTests
    {
        [Fact]
        public void ALocalityNotPolledLineReachesTheEditorsPollerEventStrings()
        {
            ULNotificationType fired = default(ULNotificationType);
            ULPollerServerEventArgs args = null;
            // The fakes key their handlers by member name. Fire keeps its first two arguments
            // instead of sending anything, and returning null ends the call.
            var serviceLayer = Fake.Create<IServiceLayerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientServiceEvents"] = a => Fake.Create<IEventService>(new Dictionary<string, Func<object[], object>>
                {
                    ["Fire"] = b => { fired = (ULNotificationType)b[0]; args = (ULPollerServerEventArgs)b[1]; return null; }
                })
            });
            // 4711 and the two zeros are passed as they stand; only the text is checked at the
            // end.
            new ServerToClientMessageHandler(serviceLayer).SendLogEventString(4711, "'Kælder' polles ikke", 0, 0);

            ULPollerServerEventArgs received = null;
            IULEventCallbackContract client = Fake.Create<IULEventCallbackContract>(new Dictionary<string, Func<object[], object>>
            {
                ["OnPollingEventString"] = a => { received = (ULPollerServerEventArgs)a[0]; return null; }
            });
            // The session's dispatcher picks the client's callback for the notification it sends.
            var call = (Action<ULPollerServerEventArgs>)typeof(ClientMessageDispatcher)
                .GetMethod("GetDelegateForContract", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { fired, client });
            // If the dispatcher chose any callback other than OnPollingEventString, received stays
            // null and the final assert throws.
            call(args);

            Assert.Equal("'Kælder' polles ikke", ((LogEventString)received.PollerData).EventString);
        }
    }
}
