/*
 * Shows the alarm-management window with a fake data service that records the arguments of its
 * SetEventObjectNotification call. That registration is fed into the server's ClientMessageFilter,
 * which is created by reflection. Two messages for control point 4711 go through the filter's
 * AddMessage: an IO event and a control-point result carrying a DAS status. Both must come out,
 * the second as a DASStatusCompactCheck.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class AlarmWindowEventFilterTests
    {
        /// <summary>
        /// The intrusion-alarm control window registers its event filter when shown (ObjectAlarmManagement.Shown ->
        /// SetEventObjectNotification); the session's ClientMessageFilter, set as the server sets it from that call, lets
        /// the IO events and DAS status of control points the client has no window for through to it.
        /// </summary>
        [Fact]
        public void TheAlarmWindowsFilterLetsTheServerPassItsDasUpdates()
        {
            var registered = new List<object[]>();
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["LoadForAlarmView_KPunkt"] = a => { a[0] = new List<ControlPointAndAlarmSetup>(); return UniLockDBResult.OK; },
                ["SetEventObjectNotification"] = a => { registered.Add(a); return null; }
            }));
            // The Shown handler is invoked directly instead of showing the window; exactly one
            // registration must be recorded.
            using (var window = new ObjectAlarmManagement())
                typeof(ObjectAlarmManagement).GetMethod("ObjectAlarmManagementShown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { window, EventArgs.Empty });
            var registration = Assert.Single(registered);

            var filterType = typeof(ULEventQueueItem).Assembly.GetType("Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging.ClientMessageFilter");
            // Passing true lets Activator use a non-public constructor; the recorded argument
            // array is passed unchanged as SetClientMessageFilter's parameters.
            object filter = Activator.CreateInstance(filterType, true);
            filterType.GetMethod("SetClientMessageFilter").Invoke(filter, registration);
            var passed = new List<ULEventQueueItem>();
            foreach (IPollerEventDataContainer data in new IPollerEventDataContainer[] { new ResultDataIOEvent(4711, 1, 0), new ResultDataControlpoint { OID = 4711, DASStatus = 1 } })
                filterType.GetMethod("AddMessage").Invoke(filter, new object[] { passed, new ULEventQueueItem(ULNotificationType.ResultData, new ULPollerServerEventArgs(data)) });

            // The expected types say that the IO event passes as it is, while the control-point
            // result reaches the client in the compact DAS status form.
            Assert.Equal(new[] { typeof(ResultDataIOEvent), typeof(DASStatusCompactCheck) }, passed.Select(m => m.Arguments.PollerData.GetType()));
        }
    }
}
