/*
 * Checks that the operator's manual area moves survive a restart. The test first swaps in a
 * licence with no rights and puts the old one back afterwards. It then runs the EmptyAreas and
 * MovePeople work items on a model, and a fake activity log handler captures every log entry they
 * write. Each entry is converted to the log database's row form, run through the person-status
 * loader's compiled filter in memory, converted back and fed to the replay work item's
 * ProcessLoadedLogEntry on a fresh model. The test then checks the rebuilt area membership and the
 * saved log texts and types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogEntryFactory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.AreaReplay
{
    /// <summary>
    /// The operator's area moves (the area monitoring's MovePeople and EmptyAreas work items) saved as log rows, and
    /// the model rebuilt after a restart from the state saved before them by the replay (the log loader's filter and
    /// LoadAndProcessLogDatabaseWorkItem); there is no SQL Server here, so the rows are filtered in memory.
    /// </summary>
    public class ManualAreaMoveReplayTests
    {
        /// <summary>
        /// Person OIDs that are used as PersonDictionary keys; Model() puts Eva in the area and
        /// leaves Ib in none.
        /// </summary>
        private const long Ib = 5001, Eva = 5002;
        /// <summary>
        /// The first OID above the Area base, so it is an object of the Area type.
        /// </summary>
        private static readonly long Area = UniLockOID.GetBaseOID(UniLockObjectType.Area) + 1;

        [Fact]
        public void OperatorsAreaMovesAreReplayedAfterARestart()
        {
            // The licence singleton lives in a non-public nested type, so its static "instance"
            // field is reached by reflection; its value is kept in before and restored in the
            // finally block so other tests see the same licence as before this one.
            var singleton = typeof(ULLicense).GetNestedType("ULLicenseSingleton", BindingFlags.NonPublic).GetField("instance");
            var before = singleton.GetValue(null);
            try
            {
                // The server's licence without rights (the area's stay time asks for it).
                ULLicensePoller.CreateClient(InterfaceFake<ILicenseManipulator>.Create((name, args) =>
                {
                    // The fake fills the by-ref arguments at indexes 0 and 2: a non-demo licence
                    // and an empty rights list.
                    args[0] = new dbLicense { IsDemo = false };
                    args[2] = new List<ProgramRight>();
                    return null;
                }));
                // Must run after CreateClient, because the rights are read through the poller
                // client that call just installed.
                ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.UniLockServer, 256);
                Replay();
            }
            finally
            {
                // Runs even when Replay throws, so a failed assert does not leave the rightless
                // licence in place.
                singleton.SetValue(null, before);
            }
        }

        private static void Replay()
        {
            // Receives every entry the work items log, in the order they were written; the fake
            // handler is its only writer.
            var saved = new List<dbLogEntry>();
            var logCreator = new ActivityLogPCFactory(null, InterfaceFake<IActivityLogHandler>.Create((name, args) =>
            {
                saved.Add((dbLogEntry)args[0]);
                // Gives each entry the OID equal to its position, counted from 1, so the first
                // entry gets 1 and the second gets 2.
                saved.Last().Oid = saved.Count;
                return null;
            }));
            var session = new dbSessionInfo(new DomOperator { OID = 3001, ObjectName = "Anna" }, new DomOperatorGroup(), null, SoftwareNumber.MainUnit);
            var poller = InterfaceFake<IPollerFactory>.Create((n, a) => null);
            var model = Model();
            new EmptyAreasWorkItem(poller, Helper(), logCreator) { SessionInfo = session, AreasToEmpty = { Area } }.ProcessModelChange(model);
            new MovePeopleWorkItem(poller, Helper(), logCreator) { SessionInfo = session, PersonOIDList = { Ib }, AddToAreaList = { Area } }.ProcessModelChange(model);

            var rebuilt = Model();
            // The replay work item is not public, so it is looked up by name in the namespace of
            // EmptyAreasWorkItem and built with Activator.
            var replay = typeof(EmptyAreasWorkItem).Assembly.GetType(typeof(EmptyAreasWorkItem).Namespace + ".LoadAndProcessLogDatabaseWorkItem");
            var replayItem = Activator.CreateInstance(replay, InterfaceFake<IDatabaseFactory>.Create((n, a) => null), poller, Helper());
            // CreateFilter is the non-public method that gives the loader's SQL filter as an
            // expression, called here with the argument 1; compiling it lets the same predicate
            // run over in-memory rows.
            var filter = ((Expression<Func<LogEntries, bool>>)typeof(LogEntryLoaderAreaViewPersonStatus).GetMethod("CreateFilter", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new LogEntryLoaderAreaViewPersonStatus(InterfaceFake<IDatabaseFactory>.Create((n, a) => null)), new object[] { 1L })).Compile();
            // Each saved entry makes the round trip Row, then the filter, then
            // EfLogToDbLog.ConvertLog back to an entry, just as a reload from the database would;
            // entries the filter rejects are never replayed.
            foreach (var row in saved.Select(Row).Where(filter))
                replay.GetMethod("ProcessLoadedLogEntry", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(replayItem, new object[] { rebuilt, EfLogToDbLog.ConvertLog(row) });

            // The rebuilt model started with Ib in no area, so this relation can only come from
            // the replayed move.
            Assert.True(rebuilt.PersonDictionary[Ib].AreaRelations.ContainsKey(Area));
            // Eva was in the area in the rebuilt model, so her absence shows the replayed emptying
            // was applied.
            Assert.False(rebuilt.PersonDictionary[Eva].AreaRelations.ContainsKey(Area));
            Assert.Equal(new[] { "Person flyttet ud af område", "Person flyttet ind i område" }, saved.Select(l => LogEntryFormatter.LogTextFromLog(l)));
            Assert.All(saved, l => Assert.Equal(LogType.OperatorLog, LogEntryFormatter.LogTypeFromLog(l)));
        }

        /// <summary>The area with Eva in it, as the state saved before the moves has it; Ib is in no area.</summary>
        private static ModelContainer Model()
        {
            // The model is built from scratch on each call, so the live model and the rebuilt
            // model start out equal and share no objects.
            var model = new ModelContainer();
            model.AreaConfigurations.Add(Area, new AreaConfigurationModel { LdAreaTypeEnum = LDAreaTypeEnum.NoIn_Out_Area, AreaConfiguration = new dbArea { OID = Area, ObjectName = "Lager" }, AreaBoundaries = new Dictionary<long, dbAreaBoundary>() });
            model.PersonDictionary.Add(Ib, new LDAreaMonitoringPerson { OID = Ib, Name = "Ib" });
            model.PersonDictionary.Add(Eva, new LDAreaMonitoringPerson { OID = Eva, Name = "Eva" });
            model.PersonDictionary[Eva].AreaRelations[Area] = new LDAreaRelationEvent { PersonOID = Eva, AreaOID = Area, EventType = LDAreaRelationEventTypeEnum.Enter };
            return model;
        }

        private static ModelChangeHelper Helper()
        {
            // The calendar sources are fakes that answer every call with null or a default value.
            var calendar = new CalendarCalculator(InterfaceFake<ITimetableManipulator>.Create((n, a) => null),
                InterfaceFake<ISharedExceptionPeriodManipulator>.Create((n, a) => null), InterfaceFake<ISpecialDayCalendarManipulator>.Create((n, a) => null));
            return new ModelChangeHelper(InterfaceFake<IServerToClientMessageHandler>.Create((n, a) => null), new AreaExpirationTimeCalculator(calendar));
        }

        /// <summary>The log row as the log database stores the entry (DbLogToEfLog with its unique strings).</summary>
        private static LogEntries Row(dbLogEntry log)
        {
            // Keyed by UniqueLogStringCache's key for each element's type and value, so
            // DbLogToEfLog.ConvertLog can find the text row for every string element of the entry.
            var strings = new Dictionary<string, efUniqueLogTextElements>();
            foreach (var s in log.Elements.Elements.OfType<LogEntryElementString>())
                strings[UniqueLogStringCache.BuildUniqueStringKey(s.ElementType.TypeValue, s.Value)] = new efUniqueLogTextElements { ItemType = s.ElementType.TypeValue, CIValue = s.Value, CSValue = s.Value };
            return DbLogToEfLog.ConvertLog(log, strings);
        }
    }
}
