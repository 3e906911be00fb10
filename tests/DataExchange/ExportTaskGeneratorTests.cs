/*
 * Checks that a person export setup of channel type UniLockObject, as built by the setup factory,
 * produces a person export task when the task generator factory is asked for a timed sync. A faked
 * poller factory supplies one person, and a small subscriber collects whatever tasks the generator
 * emits. The test registers the subscriber through CreateExportTaskGenerator, calls Sync with the
 * setup's own Oid and channel type, and expects exactly one ExportTaskPerson carrying that
 * person's OID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class ExportTaskGeneratorTests
    {
        /// <summary>
        /// Collects every task handed to OnNewTasks so the test can count what the generator
        /// emitted; SetupOid ties it to the setup under test.
        /// </summary>
        private class Subscriber : ITaskSubscriber
        {
            public long SetupOid { get; set; }
            public List<IExportTask> Tasks { get; } = new List<IExportTask>();
            /// <summary>
            /// Null entries are dropped, so Assert.Single later counts only real tasks.
            /// </summary>
            public void OnNewTasks(IEnumerable<IExportTask> exportTasks) => Tasks.AddRange(exportTasks.Where(t => t != null));
        }

        [Fact]
        public void TheTimedSyncOfAUniLockObjectsExportSavedByTheEditorSendsItsPersons()
        {
            // The setup as the editor stores it: channel type UniLockObject, built by the setup factory.
            var setup = (ExportDriverSetup)new ExportDriverSetupFactory().Create(
                ExchangeDriverSetupInfo.GetExport(ExportChannelType.UniLockObject, DataExchangeChannelNumber.Channel1, true, ExportOutputFormats.Xml));
            var persons = new Dictionary<long, LDPerson> { [41] = new LDPerson { OID = 41, Name = "Anna" } };
            // The fake answers by member name: GetPollerObjects returns a poller object whose
            // PersonList getter (get_PersonList) yields the one-person dictionary.
            var pollerFactory = Fake.Create<IPollerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerObjects"] = a => Fake.Create<IPollerObjects>(new Dictionary<string, Func<object[], object>> { ["get_PersonList"] = b => persons })
            });
            var factory = new TaskGeneratorFactory(pollerFactory, Fake.Create<IIntegrationFactory>(null), new List<ExportDriverSetup> { setup }, false, true);
            var subscriber = new Subscriber { SetupOid = setup.Info.Oid };
            // The generator is created for the subscriber before Sync is called, so the subscriber
            // is in place when tasks are produced.
            factory.CreateExportTaskGenerator(subscriber);

            // ExportCommandUniLockObjects syncs with the setup's own Oid and channel type.
            Assert.True(factory.Sync(setup.Info.Oid, setup.ChannelType));
            // Fails on zero or several tasks, and IsType requires exactly ExportTaskPerson, not a
            // subtype.
            var task = Assert.IsType<ExportTaskPerson>(Assert.Single(subscriber.Tasks));
            Assert.Equal(41, task.OID);
        }
    }
}
