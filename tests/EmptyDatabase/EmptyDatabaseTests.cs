/*
 * Runs the server's EmptyDatabase over fakes and checks its side effects. There must be exactly
 * one log entry with the emptying text, an operator group with the Admin group name, and an Admin
 * operator that is a member of it. The default objects may be saved only when asked for. A single
 * server function answers every faked interface: it dispatches on the member name, writes
 * out-arguments into the argument array and records what is saved. The static Unity container is
 * swapped while EmptyDatabase runs and restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.LogsFields;
using Unity;
using Xunit;

namespace UniLock.Tests.EmptyDatabase
{
    public class EmptyDatabaseTests
    {
        /// <summary>
        /// The editor's "empty database" (CommandService.EmptyDatabase -> ULObjectManipulator.EmptyDatabase) logs
        /// DB_Empty through the server's OperatorActionManipulator and then makes the Admin operator with its group,
        /// and with default objects asked for the locality, calendar, exception period and environment setup too.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void EmptyingLogsAndMakesTheAdminOperator(bool createDefaultObjects)
        {
            var logs = new List<dbLogEntry>();
            var saved = new List<object>();
            // Declared before the dispatcher so its closure sees them; both are assigned before
            // any call reaches it.
            object handling = null;
            IBusinessLayerFactory biz = null;
            // Property getters arrive under their get_ names; any member not listed returns null.
            Func<string, object[], object> server = (name, a) =>
            {
                switch (name)
                {
                    case "GetDataManipulationFactory": return handling;
                    case "get_OperatorActionInternal": return new OperatorActionManipulator(biz);
                    case "AddLog": logs.Add((dbLogEntry)a[0]); return UniLockDBResult.OK;
                    case "Save":
                        // The operator group's save writes OID 4001 into the first argument. The
                        // Admin operator's membership must then carry that value.
                        if (a[1] is DomOperatorGroup)
                            a[0] = 4001L;
                        // Records the first argument that is neither null nor a long, skipping the
                        // OID slot. For a group save with arguments (4001L, group), that is the
                        // group.
                        saved.Add(a.First(o => o != null && !(o is long)));
                        return UniLockDBResult.OK;
                    default: return null;
                }
            };
            // The internal handler interface is found by its full name in the server assembly, and
            // the generic fake is built for it at runtime.
            var internalHandler = typeof(ULObjectManipulator).Assembly.GetType("Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.IDataManipulationHandlerInternal");
            handling = typeof(InterfaceFake<>).MakeGenericType(internalHandler).GetMethod("Create").Invoke(null, new object[] { server });
            biz = InterfaceFake<IBusinessLayerFactory>.Create(server);
            var objects = new ULObjectManipulator(biz, InterfaceFake<IPersonGroupMembershipManipulator>.Create(server),
                InterfaceFake<IOperatorManipulator>.Create(server), InterfaceFake<IOperatorGroupManipulator>.Create(server),
                new Lazy<ITimetableManipulator>(() => null), new Lazy<ISecurityLevelTimetableManipulator>(() => null), new Lazy<ISpecialDayCalendarManipulator>(() => null), null);
            // The progress message handler comes from the server's container.
            var field = typeof(UnityConfiguration).GetField("m_ContainerInstance", BindingFlags.NonPublic | BindingFlags.Static);
            // Kept so the finally block can put the original container back.
            var before = field.GetValue(null);
            var container = new UnityContainer();
            container.RegisterInstance(InterfaceFake<IServerToClientMessageHandler>.Create(server));
            field.SetValue(null, container);
            try
            {
                Assert.True(objects.EmptyDatabase(new dbSessionInfo(new DomOperator { ObjectName = "Bo" }, new DomOperatorGroup()), createDefaultObjects).IsOk);
            }
            finally
            {
                field.SetValue(null, before);
            }

            Assert.Equal("Database tømt af operatør", LogEntryFormatter.LogTextFromLog(Assert.Single(logs)));
            Assert.Equal(UnilockResources.UniLockOperatorGroupName_Admin, saved.OfType<DomOperatorGroup>().Single().ObjectName);
            var admin = saved.OfType<DomOperator>().Single();
            Assert.Equal(("Admin", 4001L), (admin.LoginName, admin.Memberships.Single()));
            var defaults = new[] { typeof(Gateway), typeof(SpecialDayCalendar), typeof(dbSharedExceptionPeriod), typeof(dbIndstillingsOmgivelse) };
            // Where keeps the order of saving, so with default objects they must be saved in
            // exactly this order; without them none may be saved.
            Assert.Equal(createDefaultObjects ? defaults : new Type[0], saved.Select(o => o.GetType()).Where(defaults.Contains));
        }
    }
}
