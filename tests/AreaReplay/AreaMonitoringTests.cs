/*
 * Tests area monitoring against fakes made by InterfaceFake, whose delegate gets each called
 * member's name and arguments and returns that call's result. One test hands a timetable to the
 * calendar through a fake Load and checks when a period under a running exception ends. The other
 * two empty an area in a small model holding one person and check that the replay mark
 * LastProcessedLogId does not move.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogEntryFactory;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.AreaReplay
{
    /// <summary>
    /// Area monitoring: how long a person's stay in an area lasts under a running timetable
    /// exception, and which logs the replay after a restart still applies after an operator
    /// empties an area.
    /// </summary>
    public class AreaMonitoringTests
    {
        /// <summary>
        /// Only passed to CalculatePeriodEndTime; the fake Load returns the same timetable whatever
        /// id it is asked for.
        /// </summary>
        private const long TimetableOid = 7001;
        /// <summary>
        /// An area id: the Area type's base OID plus one.
        /// </summary>
        private static readonly long Area = UniLockOID.GetBaseOID(UniLockObjectType.Area) + 1;

        [Fact]
        public void ARunningSpecialDayExceptionEndsWithItsSpecialDayPeriod()
        {
            // The timetable's special day A runs 06:00-18:00; an exception from 08:00 to 20:00 on
            // Monday 4 March 2024 uses special day A.
            var timetable = new Timetable { OID = TimetableOid };
            // The year-2000 date only carries the time of day: special day A runs from 06:00 to
            // 18:00.
            timetable.TimePeriods.Add(new TimetablePeriod
            {
                BeginDay = CalendarPeriodType.SpecialDayA, BeginTime = new DateTime(2000, 1, 1, 6, 0, 0),
                EndDay = CalendarPeriodType.SpecialDayA, EndTime = new DateTime(2000, 1, 1, 18, 0, 0)
            });
            var exception = new TimetableException { Active = true, Function = ExceptionFunctionTimetable.UseSpecialDayCalendar(CalendarPeriodType.SpecialDayA) };
            exception.ExceptionContainer.Elements = new List<dbException> { new dbException(new DateTime(2024, 3, 4, 8, 0, 0), new DateTime(2024, 3, 4, 20, 0, 0)) };
            timetable.TimetableExceptions.Add(exception);
            var calendar = new CalendarCalculator(
                InterfaceFake<ITimetableManipulator>.Create((name, args) =>
                {
                    // Load hands its timetable back through its first argument, so the fake writes
                    // args[0] and reports OK; every other call gets null.
                    if (name != "Load") return null;
                    args[0] = timetable;
                    return UniLockDBResult.OK;
                }),
                InterfaceFake<ISharedExceptionPeriodManipulator>.Create((n, a) => null),
                InterfaceFake<ISpecialDayCalendarManipulator>.Create((n, a) => null));

            // At 10:00 the exception (08:00 to 20:00) is running and switches the day to special
            // day A, so the stay ends with that period at 18:00, not at the exception's 20:00.
            var end = calendar.CalculatePeriodEndTime(new DateTime(2024, 3, 4, 10, 0, 0), TimetableOid);

            Assert.Equal(new DateTime(2024, 3, 4, 18, 0, 0), end);
        }

        [Fact]
        public void EmptyingAnAreaLeavesEarlierUnprocessedLogsToTheReplay()
        {
            // The last processed log is 100; other logs (101-110) were written since, and the
            // operator's leave log gets id 111. The replay after a restart loads from the mark + 1.
            var model = Model(100);
            // The fake log handler gives the operator's leave log id 111 by setting Oid on the
            // entry passed to AddLog.
            var logCreator = new ActivityLogPCFactory(null, InterfaceFake<IActivityLogHandler>.Create((name, args) =>
            {
                if (name == "AddLog") ((dbLogEntry)args[0]).Oid = 111;
                return null;
            }));

            // Empties the area in the name of the session's operator.
            new EmptyAreasWorkItem(InterfaceFake<IPollerFactory>.Create((n, a) => null), Helper(), logCreator) { SessionInfo = Session(), AreasToEmpty = { Area } }.ProcessModelChange(model);

            // The person's relation to the area is gone.
            Assert.False(model.PersonDictionary[5002].AreaRelations.ContainsKey(Area));
            // The mark stays at 100 instead of moving to the leave log's 111, so a replay still
            // loads logs 101 to 110.
            Assert.Equal(100, model.LastProcessedLogId);
        }

        [Fact]
        public void EmptyingAnAreaWithoutALogCreatorKeepsTheReplayMark()
        {
            var model = Model(100);

            // With no log creator no leave log is written, and the work item must still leave the
            // mark alone.
            new EmptyAreasWorkItem(InterfaceFake<IPollerFactory>.Create((n, a) => null), Helper(), null) { SessionInfo = Session(), AreasToEmpty = { Area } }.ProcessModelChange(model);

            Assert.Equal(100, model.LastProcessedLogId);
        }

        private static dbSessionInfo Session()
        {
            // An operator session on the main unit; the work item reads it from SessionInfo.
            return new dbSessionInfo(new DomOperator { OID = 3001, ObjectName = "Anna" }, new DomOperatorGroup(), null, SoftwareNumber.MainUnit);
        }

        /// <summary>The area with Eva in it.</summary>
        private static ModelContainer Model(long lastProcessedLogId)
        {
            // One area of the NoIn_Out type with no boundaries, and one person whose Enter
            // relation puts them inside it.
            var model = new ModelContainer { LastProcessedLogId = lastProcessedLogId };
            model.AreaConfigurations.Add(Area, new AreaConfigurationModel { LdAreaTypeEnum = LDAreaTypeEnum.NoIn_Out_Area, AreaConfiguration = new dbArea { OID = Area, ObjectName = "Lager" }, AreaBoundaries = new Dictionary<long, dbAreaBoundary>() });
            model.PersonDictionary.Add(5002, new LDAreaMonitoringPerson { OID = 5002, Name = "Eva" });
            model.PersonDictionary[5002].AreaRelations[Area] = new LDAreaRelationEvent { PersonOID = 5002, AreaOID = Area, EventType = LDAreaRelationEventTypeEnum.Enter };
            return model;
        }

        private static ModelChangeHelper Helper()
        {
            // Every calendar fake returns null, so this calculator has no timetable data; the
            // empty tests only need the helper to exist.
            var calendar = new CalendarCalculator(InterfaceFake<ITimetableManipulator>.Create((n, a) => null),
                InterfaceFake<ISharedExceptionPeriodManipulator>.Create((n, a) => null), InterfaceFake<ISpecialDayCalendarManipulator>.Create((n, a) => null));
            return new ModelChangeHelper(InterfaceFake<IServerToClientMessageHandler>.Create((n, a) => null), new AreaExpirationTimeCalculator(calendar));
        }
    }
}
