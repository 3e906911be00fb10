/*
 * Builds log entries the way the server's writers do and checks how their readers take them. Write
 * picks a writer by a name string and returns the entry it made, either directly or from a fake
 * activity log handler that collects AddLog calls. The theory compares the formatter's text, info,
 * where and log type, and the Web API type, for each case. Two further facts check that the
 * back-online number clears the offline alarm and that the anti-passback search includes the area
 * monitoring number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogEntryFactory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Xunit;

namespace UniLock.Tests.LogsFields
{
    public class WrittenLogReadTests
    {
        // Entries as their writers build them are read by the log viewer (LogEntryFormatter) and the
        // Web API's GET /logs (LogDtoMapper, which throws on log type Unknown).
        [Theory]
        [InlineData("area save", "Objekt ændret", "'Lobby'", "", LogType.OperatorLog, WebAPILogType.Operator_ObjectUpdated)]
        [InlineData("timetable send", "Sender til k-punkt", "Alle tidstabeller", "Hoveddør", LogType.SystemLog, WebAPILogType.System_Sending_AllTimeTables)]
        [InlineData("locality offline", "Lokalitet gået off-line", "", "Hovedkontor", LogType.SystemLog, WebAPILogType.System_GatewayOffline)]
        [InlineData("locality back online", "Lokalitet gået on-line", "", "Hovedkontor", LogType.SystemLog, WebAPILogType.System_GatewayOnline)]
        [InlineData("import failure", "Import fejlede", "", "", LogType.SystemLog, WebAPILogType.System_ImportFailed_DataExchangeImportError)]
        [InlineData("export write failure", "Eksport fejlede", "persons.csv", "Løn", LogType.SystemLog, WebAPILogType.System_ExportError_DataExchange)]
        public void WrittenEntryGetsItsTextTypeAndWebApiType(string writer, string text, string info, string where, LogType type, WebAPILogType webApiType)
        {
            dbLogEntry log = Write(writer);

            Assert.Equal(text, LogEntryFormatter.LogTextFromLog(log));
            // Contains is used for info and where because those texts may hold more than the
            // checked part; an empty expected string passes for any text.
            Assert.Contains(info, LogEntryFormatter.GetInfoFromLog(log));
            Assert.Contains(where, LogEntryFormatter.GetWhereFromLog(log));
            Assert.Equal(type, LogEntryFormatter.LogTypeFromLog(log));
            Assert.Equal(webApiType, new LogDtoMapper(null).MapToDto(log, false).Type);
        }

        // The offline entry FailedConnectionHandler writes is an alarm that the poller's back-online log
        // (PollerThreadBase: PolledOnlineLocality) clears.
        [Fact]
        public void LocalityBackOnlineClearsItsOfflineAlarm()
        {
            var offline = Write("locality offline");

            // The default clearable-alarm table is asked which log numbers the back-online number
            // clears.
            var cleared = new ActivityLogChecker(ClearableAlarmLogs.GetDefault()).GetClearableAlarmLogNumbers(PollingLogNumber.PolledOnlineLocality);

            Assert.Contains(offline.LogNumber, cleared);
        }

        // The editor's "anti-passback violated" search asks for the number the area monitoring
        // writes (AreaEventWorkItemBase: AreaMonitoringPersonPassbackEvent).
        [Fact]
        public void AntiPassbackSearchFindsTheAreaMonitoringLog()
        {
            // The search name maps to a list of log numbers held as ushort, hence the cast in the
            // assertion.
            var numbers = LogUtils.GetLogNrListForPollerSearch(LogUtils.PollerLogTypeSearchNames.AreaAntiPassbackViolation);

            Assert.Contains((ushort)PollingLogNumber.AreaMonitoringPersonPassbackEvent, numbers);
        }

        /// <summary>
        /// Each case builds its entry through the writer's own code. Cases that log through the
        /// handler return what it collected, and the others return the entry they created.
        /// </summary>
        private static dbLogEntry Write(string writer)
        {
            var logs = new List<dbLogEntry>();
            // Returning null leaves AddLog's result to the fake's defaults; only the collected
            // entries matter.
            var logHandler = InterfaceFake<IActivityLogHandler>.Create((name, args) =>
            {
                if (name == "AddLog") logs.Add((dbLogEntry)args[0]);
                return null;
            });
            switch (writer)
            {
                case "area save":
                    // AreaManipulator.Save -> OperatorActionManipulator.CreateLogEntry
                    var session = new dbSessionInfo(new DomOperator { ObjectName = "Anna" }, new DomOperatorGroup(), null, SoftwareNumber.MainUnit);
                    // The entry is built straight from the operator action, the session and the
                    // area name, without any handler.
                    return new dbLogEntry(new dbOperatorAction(PollingLogNumber.AreaSaved, UniLockObjectType.Area, "Lobby"), session, "Lobby");
                // The control point passed to CreatePollerLog carries the name the where text is
                // expected to contain.
                case "timetable send":
                    // PollerThreadBase.SendAllTimetables
                    return new ActivityLogPCFactory(null, logHandler).CreatePollerLog(PollingLogNumber.AllTimeTablesTransmissionStarted,
                        new LDControlPoint { OID = 3, Name = "Hoveddør" }, null, false, true);
                case "locality offline":
                    // The locality fake answers the polling-active flag, the name and the OID. The
                    // OID is boxed as a long because the returned value must unbox to the
                    // property's type.
                    var locality = new LDLocalityContinuous(InterfaceFake<ILocality>.Create((name, args) =>
                        name == "get_PollingAktiv" ? true : name == "get_Name" ? "Hovedkontor" : name == "get_OID" ? (object)5L : null));
                    // The locality is set online first, so the interruption is a change away from
                    // online.
                    locality.OnlineStatus.OnlineStatus = ULNodeStatus.Online;
                    // The thread state reports running, and the other collaborators answer
                    // nothing.
                    new FailedConnectionHandler(new ActivityLogPCFactory(null, logHandler), InterfaceFake<IServerToClientMessageHandler>.Create((n, a) => null),
                            InterfaceFake<ITimeController>.Create((n, a) => null), InterfaceFake<IComHandlerFinder>.Create((n, a) => null),
                            InterfaceFake<IThreadState>.Create((n, a) => n == "get_Running" ? (object)true : null))
                        .HandleConnectionInterupted(locality);
                    // Last is used rather than Single, so any earlier entries the handler adds are
                    // ignored.
                    return logs.Last();
                case "locality back online":
                    // PollerThreadBase.LogLocalityOnline
                    var online = new ActivityLogPCFactory(null, logHandler).CreatePollerLog(PollingLogNumber.PolledOnlineLocality, null, null, true, false);
                    // The gateway is added after the entry is created, which gives it the locality
                    // name read as its where text.
                    online.AddGateway(InterfaceFake<ILocality>.Create((name, args) => name == "get_Name" ? "Hovedkontor" : name == "get_OID" ? (object)5L : null));
                    return online;
                case "import failure":
                    // ImportPronestor.Execute fails (no web service connection) -> PronestorImportCommand's Error handler; the AD
                    // import's (PolJobActiveDirectoryImportError, the same number) can't run under Mono (no ActiveDirectory types)
                    var biz = InterfaceFake<IBusinessLayerFactory>.Create((n, a) => n == "GetIntegrationFactory" ? throw new InvalidOperationException("no connection") : (object)null);
                    var import = new ImportPronestor(biz, new ImportDriverSetupPronestor(), null, false, false);
                    PollingLogNumber? failed = null;
                    import.Error += (ex, logNumber) => failed = logNumber;
                    import.Execute();
                    // Only the reported number is used to build the entry, and Value throws if
                    // Error never fired.
                    return new dbLogEntry(failed.Value);
                default:
                    // A write the export's receiver refuses (ExportResultLogger.OnActionPerformed)
                    new ExportResultLogger(logHandler).OnActionPerformed("file", "persons.csv", WriteReturnCodesEnum.No, 1, 7, "Løn");
                    // Single requires the logger to have added exactly one entry for the refused
                    // write.
                    return logs.Single();
            }
        }
    }
}
