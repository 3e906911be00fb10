/*
 * Checks that the last cleanup saved by the timed log-DB cleanup command is what the cleanup
 * manipulator loads back, using one in-memory fake. A single delegate answers every faked call by
 * member name: it returns the internal handler, stores saved general elements by element type, and
 * fills Load's out slot from that store. The command type and the handler interface are looked up
 * by name through reflection. The handler fake must exist before the command runs, because the
 * delegate reads the captured variable when it is called.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Maintenance
{
    public class LogDbCleanupTests
    {
        /// <summary>
        /// The time and deleted-log count the timed log-DB cleanup (CleanupLogCommand) stores are what the log-DB
        /// cleanup setup (LogDBCleanupManipulator, the editor's cleanup page) loads as the last cleanup.
        /// </summary>
        [Fact]
        public void TheLastLogDbCleanupIsShownOnTheCleanupPage()
        {
            // Keyed by element type, so a second save of the same type replaces the first and Load
            // sees only the latest.
            var stored = new Dictionary<GeneralElementType, DomGeneralElement>();
            object handling = null;
            // Any other call gets null, and so does a Load for a type that was never saved,
            // instead of OK.
            Func<string, object[], object> elements = (name, a) =>
            {
                if (name == "GetDataManipulationFactory")
                    return handling;
                if (name == "Save" && a[0] is DomGeneralElement element)
                {
                    stored[element.ElementType] = element;
                    return UniLockDBResult.OK;
                }
                if (name == "Load" && a.Length == 2 && a[1] is GeneralElementType type && stored.TryGetValue(type, out var found))
                {
                    // a[0] stands for Load's out argument, so the stored element is written into
                    // it.
                    a[0] = found;
                    return UniLockDBResult.OK;
                }
                return null;
            };
            // The server's manipulators read the general elements through its internal data manipulation handler.
            var internalHandler = typeof(LogDBCleanupManipulator).Assembly.GetType("Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.IDataManipulationHandlerInternal");
            // Assigned after the delegate is built; the delegate reads the captured variable at
            // call time, so GetDataManipulationFactory returns this fake.
            handling = typeof(InterfaceFake<>).MakeGenericType(internalHandler).GetMethod("Create").Invoke(null, new object[] { elements });
            var biz = InterfaceFake<IBusinessLayerFactory>.Create(elements);
            var cleanup = typeof(LogDBCleanupManipulator).Assembly.GetType("Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands.CleanupLogCommand");

            // Runs only the command's non-public save step, with 42 deleted logs, on a command
            // built around the business-layer fake.
            cleanup.GetMethod("SaveLastLogDbCleanupTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Activator.CreateInstance(cleanup, biz), new object[] { 42 });

            Assert.True(new LogDBCleanupManipulator(biz).Load(out _, out DomGeneralElement executed).IsOk);
            Assert.Equal(42, executed.NumberValue);
            // The stored time is not compared exactly; the test only requires that a time was set.
            Assert.NotEqual(default(DateTime), executed.DateTimeValue);
        }
    }
}
