/*
 * Checks that the editor's connection-state handler subscribes to the event dispatcher's
 * ObjectChanged event once the event channel reports that it is connected. It builds an
 * EventServiceHandler without a constructor and holding a fresh dispatcher, and puts it into the
 * client singleton's handler map under ULServiceType.Event. It then calls OnNewConnectionState on
 * an Editor that was never constructed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.Common
{
    public class EventChannelReconnectTests
    {
        [Fact]
        public void TheEditorHooksItsObjectChangeEventsWhenTheEventChannelConnects()
        {
            // Gives the editor harness data with no answers, so every data call returns a default
            // value.
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>()));
            // The event channel's handler, with the dispatcher its channel delivers to (ServiceHandlerContainer
            // creates it as ULServiceType.Event and reports its connection under that type).
            var dispatcher = new ULClientEventDispatcher();
            var eventChannel = (EventServiceHandler)FormatterServices.GetUninitializedObject(typeof(EventServiceHandler));
            // Dispatcher is an auto-property, so its compiler backing field is set directly.
            typeof(EventServiceHandler).GetField("<Dispatcher>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(eventChannel, dispatcher);
            // The object was never constructed, so its finalizer is suppressed and will not run on
            // it.
            GC.SuppressFinalize(eventChannel);
            var container = typeof(ULServiceClient).GetField("m_ServiceHandlerContainer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ULServiceClient.UniqueInstance);
            var handlers = (Dictionary<ULServiceType, IServiceHandler>)typeof(ServiceHandlerContainerBase).GetField("m_ServiceHandlers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(container);
            // Replaces whatever handler the singleton container held for Event, so the editor
            // reaches this dispatcher.
            handlers[ULServiceType.Event] = eventChannel;

            // The editor's main form (its constructor builds the whole window); the handler reads no field of it.
            var editor = FormatterServices.GetUninitializedObject(typeof(Syvoto.UniLock.AdgangsEditor.Editor));
            GC.SuppressFinalize(editor);
            typeof(Syvoto.UniLock.AdgangsEditor.Editor).GetMethod("OnNewConnectionState", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { ULServiceType.Event, true });

            // A non-null ObjectChanged field shows that at least one handler subscribed to the
            // event.
            Assert.NotNull(typeof(ULClientEventDispatcher).GetField("ObjectChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dispatcher));
        }
    }
}
