/*
 * Tests how operator saves of persons and operators become activity log entries. Save runs
 * SaveLogInternal on fakes whose activity log handler adds every entry to m_Added and can pass it
 * to a callback. The theory reads each entry back through the log formatter and the Web API
 * mapper. The delete test hands the entry to an export task generator and checks the task it
 * produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.LogsFields
{
    /// <summary>
    /// Operator saves of persons and operators, written as the manipulators write them and turned
    /// into an activity log entry by the server's OperatorActionManipulator.
    /// </summary>
    public class PersonSaveLogTests
    {
        /// <summary>
        /// Each ID is its type's base OID plus an offset, so the person and the operator get IDs
        /// from their own types' ranges.
        /// </summary>
        private static readonly long PersonOid = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 41;
        private static readonly long OperatorOid = UniLockOID.GetBaseOID(UniLockObjectType.Operator) + 3;

        /// <summary>
        /// xUnit creates a new instance for each test case, so this list starts empty every time
        /// and Assert.Single sees only the current save.
        /// </summary>
        private readonly List<dbLogEntry> m_Added = new List<dbLogEntry>();

        /// <summary>
        /// Collects the tasks the generator produces, dropping nulls so that the delete test can
        /// ask for exactly one.
        /// </summary>
        private class Subscriber : ITaskSubscriber
        {
            public long SetupOid { get; set; }
            public List<IExportTask> Tasks { get; } = new List<IExportTask>();
            public void OnNewTasks(IEnumerable<IExportTask> exportTasks) => Tasks.AddRange(exportTasks.Where(t => t != null));
        }

        // SaveLogInternal builds the entry and hands it to the activity log handler, whose LogAdded
        // the export's task generators listen to (BusinessLayerManager.cs:558).
        private void Save(dbOperatorAction action, LDBaseType original, LDBaseType updated, Action<dbLogEntry> logAdded = null)
        {
            // Only AddLog is answered. It records the entry, passes the same entry to the optional
            // callback, and returns OK.
            var handler = Fake.Create<IActivityLogHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["AddLog"] = a => { m_Added.Add((dbLogEntry)a[0]); logAdded?.Invoke((dbLogEntry)a[0]); return UniLockDBResult.OK; }
            });
            // GetActivityLogFactory returns a factory whose GetActivityLogHandler gives back the
            // handler above, so the save's entry ends up in m_Added.
            var bizFactory = Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetActivityLogFactory"] = a => Fake.Create<IActivityLogFactory>(new Dictionary<string, Func<object[], object>> { ["GetActivityLogHandler"] = b => handler })
            });
            // Original and updated objects are passed as given, and the session uses built-in
            // operator and group singletons.
            new OperatorActionManipulator(bizFactory).SaveLogInternal(action, original, updated,
                new dbSessionInfo(AreaMonitoringOperator.Instance, BuiltInOperatorGroup.Instance, "PC1"), true, true);
        }

        // PersonManipulator.cs:518 (new / existing person) and OperatorManipulator.cs:192/:367.
        [Theory]
        [InlineData(PollingLogNumber.OperatorOpretterPerson, "Person 'Anna'", WebAPILogType.Operator_ObjectCreated)]
        [InlineData(PollingLogNumber.OperatorModificereTabel, "Person 'Anna'", WebAPILogType.Operator_ObjectUpdated)]
        [InlineData(PollingLogNumber.Operator_AddedNew, "Operatør 'Bo'", WebAPILogType.Operator_ObjectCreated)]
        [InlineData(PollingLogNumber.Operator_Deleted, "Operatør 'Bo'", WebAPILogType.Operator_ObjectDeleted)]
        public void AnOperatorsSaveOfAPersonOrOperatorIsAnOperatorLogTheWebApiCanRead(PollingLogNumber written, string info, WebAPILogType webApiType)
        {
            // The expected info text chooses the object: texts starting with Person use the
            // person's ID and name, and all others use the operator's.
            bool isPerson = info.StartsWith("Person");
            Save(new dbOperatorAction(written, isPerson ? PersonOid : OperatorOid, isPerson ? "Anna" : "Bo", Guid.NewGuid()), null, null);

            // Each save must add exactly one entry.
            var log = Assert.Single(m_Added);
            Assert.Equal(LogType.Operator, LogEntryFormatter.LogTypeFromLog(log));
            // The formatter gives this text for a log type it does not support, so this checks
            // that the log number is known to it.
            Assert.NotEqual("Uunderstøttet logtype", LogEntryFormatter.LogTextFromLog(log));
            Assert.Equal(info, LogEntryFormatter.GetInfoFromLog(log));
            var dto = new LogDtoMapper(null).MapToDto(log, false);
            Assert.Equal(webApiType, dto.Type);
            Assert.Equal(WebAPILogCategory.Operator, dto.Category);
        }

        [Fact]
        public void APersonDeleteMakesAnExportDeleteTask()
        {
            // An XML export setup for UniLock objects on channel 1 is created through the setup
            // factory.
            var setup = (ExportDriverSetup)new ExportDriverSetupFactory().Create(
                ExchangeDriverSetupInfo.GetExport(ExportChannelType.UniLockObject, DataExchangeChannelNumber.Channel1, true, ExportOutputFormats.Xml));
            // The poller and integration factories are fakes with no answers, and the single
            // export setup is the only one in the list.
            var factory = new TaskGeneratorFactory(Fake.Create<IPollerFactory>(null), Fake.Create<IIntegrationFactory>(null), new List<ExportDriverSetup> { setup }, false, true);
            var subscriber = new Subscriber { SetupOid = setup.Info.Oid };
            // The subscriber is registered before the save so it receives the tasks made from the
            // log.
            factory.CreateExportTaskGenerator(subscriber);
            var person = new LDPerson { OID = PersonOid, Name = "Anna" };

            // The person delete (ULObjectManipulator.cs:577) logs the deleted person as the original object.
            Save(new dbOperatorAction(PollingLogNumber.DB_Delete, PersonOid, "Anna", Guid.NewGuid()), person, null,
                 log => factory.OnActivityLogAdded(new LDLogEntryId(null, log)));

            // Unwraps the single task and checks its type; a save that made no task, or several,
            // fails here.
            var task = Assert.IsType<ExportTaskPerson>(Assert.Single(subscriber.Tasks));
            // The delete log must produce a Delete task for the same person OID.
            Assert.Equal(ExportTaskModeEnum.Delete, task.Mode);
            Assert.Equal(PersonOid, task.OID);
        }
    }
}
