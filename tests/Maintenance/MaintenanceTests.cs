using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TableExceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using UniLock.Tests.LogsFields;
using Xunit;
using static Syvoto.UniLock.Common.Types.DbTypes.DatabaseOperation;

namespace UniLock.Tests.Maintenance
{
    public class MaintenanceTests
    {
        /// <summary>
        /// A backup whose setup cannot be loaded reports its failure to the task owner instead of
        /// never completing.
        /// </summary>
        [Fact]
        public void ABackupWhoseSetupFailsToLoadCompletesAsFailed()
        {
            var manipulator = InterfaceFake<IBackupManipulator>.Create((name, args) =>
            {
                if (name == "LoadSetup") throw new InvalidOperationException("no database");
                return null;
            });
            var handler = new DatabaseBackupHandler(manipulator, @"C:\Backup", BackupSource.Manual, false);
            AsyncTaskStatus? status = null;
            IAsyncTaskData data = null;
            handler.Completed += (s, n, r, m, e) => { status = s; data = r; };

            handler.Start();

            Assert.Equal(AsyncTaskStatus.Failed, status);
            Assert.Equal(Result.FailedBackup, Assert.IsType<BackupResult>(data).Result);
        }

        /// <summary>
        /// Normalizing a timetable's exceptions cuts a shared period to the end of next year only in
        /// the result; the shared period itself keeps its end.
        /// </summary>
        [Fact]
        public void NormalizingLeavesTheSharedPeriodUnchanged()
        {
            var shared = new dbSharedExceptionPeriod(4);
            shared.ExceptionContainer.Add(new dbException(new DateTime(2026, 7, 1), new DateTime(2030, 1, 1)));
            var exception = new TimetableException { Active = true, Priority = 1, PeriodOid = 7 };
            var calendars = InterfaceFake<ISpecialDayCalendarManipulator>.Create((n, a) => null);
            var calculator = new ExceptionsCalculator(new List<TimetableException> { exception },
                new Dictionary<long, dbSharedExceptionPeriod> { { 7, shared } }, null, calendars, 1);

            var periods = calculator.GetNormalizedPeriods(10, new DateTime(2026, 6, 1)).ToList();

            Assert.Equal(new DateTime(2027, 12, 31), Assert.Single(periods).PeriodEnd.Date);
            Assert.Equal(new DateTime(2030, 1, 1), shared.ExceptionContainer.Elements.Single().PeriodEnd);
        }

        /// <summary>
        /// A yearly locked 29 February that has passed moves to 28 February of a non-leap start year.
        /// </summary>
        [Fact]
        public void APastYearlyLeapDayMovesIntoANonLeapYear()
        {
            var days = new[]
            {
                new SpecialDayCalendarPeriod { PeriodBegin = new DateTime(2024, 2, 29), PeriodEnd = new DateTime(2024, 3, 1), PeriodType = CalendarPeriodType.SpecialDayA, LockedType = CalendarPeriodLockedType.LOCKED_YEARLY },
            };

            var exceptions = SpecialDaysToExceptions.ToExceptions(new DateTime(2026, 1, 1), days);

            Assert.Equal(new DateTime(2026, 2, 28), Assert.Single(exceptions).PeriodBegin);
        }

        /// <summary>
        /// The index reorganisation is next due on the coming Sunday at 02:00, not on the next day.
        /// </summary>
        [Fact]
        public void IndexMaintenanceIsNextDueOnSunday()
        {
            DomGeneralElement saved = null;
            var elements = InterfaceFake<IGeneralElementManipulator>.Create((name, args) =>
            {
                if (name == "Save") saved = (DomGeneralElement)args[0];
                return null;
            });
            var indexes = InterfaceFake<IDatabaseIndexMaintenance>.Create((n, a) => null);

            new DatabaseIndexMaintenanceCommand(indexes, elements).Execute();

            Assert.NotNull(saved);
            Assert.Equal(DayOfWeek.Sunday, saved.DateTimeValue.DayOfWeek);
            Assert.Equal(new TimeSpan(2, 0, 0), saved.DateTimeValue.TimeOfDay);
            Assert.InRange((saved.DateTimeValue.Date - DateTime.Today).Days, 1, 7);
        }
    }
}
