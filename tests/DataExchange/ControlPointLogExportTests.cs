/*
 * Feeds one control-point log straight into a task generator and counts the tasks it passes on. A
 * door-unlocked log goes to TaskGenerator and a star input to
 * TaskGeneratorTransactionRegistration. Each generator runs in demo mode with a Subscriber that
 * drops nulls.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class ControlPointLogExportTests
    {
        private class Subscriber : ITaskSubscriber
        {
            public long SetupOid => 0;
            public List<IExportTask> Tasks { get; } = new List<IExportTask>();
            public void OnNewTasks(IEnumerable<IExportTask> exportTasks) => Tasks.AddRange(exportTasks.Where(t => t != null));
        }

        /// <summary>
        /// A door log reaches the channels' task generator (Web service, Swan) as a control-point log task, and a
        /// star input reaches the transaction-registration generator.
        /// </summary>
        [Theory]
        [InlineData(PollingLogNumber.DoorUnlockedKey, false)]
        [InlineData(PollingLogNumber.StarInput, true)]
        public void AControlPointLogBecomesAnExportTask(PollingLogNumber logNumber, bool transactionRegistration)
        {
            var subscriber = new Subscriber();
            // The cast on the second branch gives the conditional a common type, since the two
            // generator classes differ.
            ITaskGenerator generator = transactionRegistration
                ? new TaskGeneratorTransactionRegistration(MasterDataFieldNumber.Navn1)
                : (ITaskGenerator)new TaskGenerator(Fake.Create<IPollerFactory>(null));
            generator.DemoMode = true;
            generator.TaskSubscriber = subscriber;

            // Both theory cases send the same log fields, control point 7, its name and star 12;
            // they differ only in log number.
            generator.OnActivityLogAdded(new dbLogEntry(logNumber) { ControlPointOid = 7, ControlPointName = "Hoveddør", StarNumber = 12 });

            Assert.Single(subscriber.Tasks);
        }
    }
}
