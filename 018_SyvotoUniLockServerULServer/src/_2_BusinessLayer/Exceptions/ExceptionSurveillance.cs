/*
 * Runs as a timed task that reports when timetable exception periods have ended. Execute loads all
 * timetables, shared exception periods and security timetables in turn, and each load runs only if
 * the one before it succeeded or was empty. For every table it builds an ExceptionsCalculator from
 * the table's exceptions and special day calendar, then collects the owner OIDs of periods whose
 * end falls between the last check time and now. Each distinct OID raises ExceptionPeriodEnded
 * once. After that the last check time moves to now, ExceptionsChecked fires, and Finished reports
 * whether the run completed without an exception.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Exceptions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TableExceptions;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;
    using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.TimedTasks;
    using Syvoto.SharedLibrary.Time;

    public class ExceptionSurveillance : ITimedTask
    {
        public event Action<TimedTaskToken, bool> Finished;
        /// <summary>
        /// Carries the owner OID of an exception period whose end fell inside the window just
        /// checked.
        /// </summary>
        public event Action<long> ExceptionPeriodEnded;
        public event Action ExceptionsChecked;
        private readonly object m_LockObject = new object();
        private readonly ITimetableManipulator m_TimeTableManipulator;
        private readonly ISpecialDayCalendarManipulator m_SpecialDayCalendarManipulator;
        private readonly ISharedExceptionPeriodManipulator m_SharedExceptionPeriodManipulator;
        private readonly ISecurityLevelTimetableManipulator m_SecurityLevelTimetableManipulator;
        private readonly ITimeController m_TimeController;
        /// <summary>
        /// Lower bound of the check window. It starts at construction time, moves to the
        /// controller's time after each run and can be reset through SetLastCheck.
        /// </summary>
        private DateTime m_LastCheckDateTime;
        private const int InitialDelay = 10;
        private const int ExceptionSurveillanceInterval = 10;
        private readonly IIntervalKeeper m_Timing;

        public ExceptionSurveillance(ITimeController timeController, ITimetableManipulator timetableManipulator,
                                     ISecurityLevelTimetableManipulator securityLevelTimetableManipulator,
                                     ISpecialDayCalendarManipulator specialDayCalendarManipulator,
                                     ISharedExceptionPeriodManipulator sharedExceptionPeriodManipulator)
        {
            Token = TimedTaskToken.ExceptionSurveillance;
            // Both time spans are ExceptionSurveillanceInterval, i.e. 10 seconds.
            m_Timing = new IntervalKeeper(TimeSpan.FromSeconds(ExceptionSurveillanceInterval), TimeSpan.FromSeconds(ExceptionSurveillanceInterval));
            m_TimeController = timeController;
            m_SpecialDayCalendarManipulator = specialDayCalendarManipulator;
            m_TimeTableManipulator = timetableManipulator;
            m_SharedExceptionPeriodManipulator = sharedExceptionPeriodManipulator;
            m_SecurityLevelTimetableManipulator = securityLevelTimetableManipulator;
            // Because the window starts here, periods that ended before construction are never
            // reported unless SetLastCheck moves this value back.
            m_LastCheckDateTime = DateTime.Now;
        }

        public TimedTaskToken Token { get; private set; }

        public bool IsDueNow()
        {
            return m_Timing.IsDueNow();
        }

        public void Execute()
        {
            bool ok = false;
            try
            {
                // The next due time is set before any work, so a run that throws does not shorten
                // or skip the schedule.
                m_Timing.SetNextDueTime();

                // Upper bound of the window, taken from the time controller rather than the system
                // clock; it also becomes the next lower bound.
                DateTime nowDate = m_TimeController.GetCurrentTime();
                lock (m_LockObject) // Exclusive access during surveillance. In a real situation, this is mostly not required but form testing purpose it is needed.
                {
                    Dictionary<long, dbSharedExceptionPeriod> allSharedExceptionPeriods = new Dictionary<long, dbSharedExceptionPeriod>();
                    List<SecurityTimetable> allSecurityTimetables = new List<SecurityTimetable>();
                    // The result is reused down the chain. The first failing load stops the later
                    // loads, and the scan below is skipped.
                    UniLockDBResult result = m_TimeTableManipulator.LoadAll(out List<Timetable> timetables);

                    if (result.IsOkOrEmptyResult)
                    {
                        result = m_SharedExceptionPeriodManipulator.LoadAll(out allSharedExceptionPeriods);
                    }

                    if (result.IsOkOrEmptyResult)
                    {
                        result = m_SecurityLevelTimetableManipulator.LoadAll(out allSecurityTimetables);
                    }

                    if (result.IsOkOrEmptyResult)
                    {
                        // A set is used so that an OID reported by several exceptions or tables
                        // raises its event only once.
                        HashSet<long> expiredTimetables = new HashSet<long>();
                        foreach (Timetable timetable in timetables)
                        {
                            // Tables without a usable calendar get an empty one, so the
                            // calculation still runs.
                            SpecialDayCalendar specialDayCalendar = LoadSpecialDayCalendar(timetable);
                            List<long> newExpiredTimetables = CheckForExpiredPeriod(specialDayCalendar, timetable.TimetableExceptions, allSharedExceptionPeriods, nowDate, timetable.OID);
                            if (newExpiredTimetables.Count > 0)
                            {
                                foreach (long expiredTimetable in newExpiredTimetables)
                                {
                                    expiredTimetables.Add(expiredTimetable);
                                }
                            }
                        } // end for all timetables

                        foreach (SecurityTimetable securityTimetable in allSecurityTimetables)
                        {
                            SpecialDayCalendar specialDayCalendar = LoadSpecialDayCalendar(securityTimetable);
                            List<long> newExpiredTimetables = CheckForExpiredPeriod(specialDayCalendar, securityTimetable.SecurityTimetableExceptions, allSharedExceptionPeriods, nowDate, securityTimetable.OID);
                            if (newExpiredTimetables.Count > 0)
                            {
                                foreach (long expiredTimetable in newExpiredTimetables)
                                {
                                    expiredTimetables.Add(expiredTimetable);
                                }
                            }
                        } // end for all security timetables

                        // Now for all expired timetables raise the event
                        foreach (long oid in expiredTimetables)
                        {
                            // Handlers run while m_LockObject is held, so they must not call back
                            // into Execute on another thread and wait on it.
                            RaiseEventPeriodEnded(oid); // Outer event
                        }
                    }
                } // end lock

                // This also runs when a load failed and nothing was scanned, so periods ending in
                // the skipped window are not looked at again. Example: last check 10:00:00 and now
                // 10:00:10 report an end at 10:00:05; the next run starts its window at 10:00:10.
                m_LastCheckDateTime = nowDate;
                RaiseEventExceptionsChecked();
                ok = true;
            }
            finally
            {
                // Finished is always raised. ok stays false if anything above throws, and the
                // exception still propagates to the caller.
                NotifyFinished(Token, ok);
            }
        }

        /// <summary>
        /// Returns a new, empty calendar when the setup does not use a special day calendar or when
        /// loading it does not return OK or empty, so a load failure never stops the check.
        /// </summary>
        private SpecialDayCalendar LoadSpecialDayCalendar(ISpecialDayCalendarSetup setup)
        {
            if (!setup.UseSpecialDayCalendar || !m_SpecialDayCalendarManipulator.Load(out SpecialDayCalendar specialDayCalendar, setup.SpecialDayCalendarOid).IsOkOrEmptyResult)
            {
                specialDayCalendar = new SpecialDayCalendar(); // if ULTERA was unable to load the SpecialDayCalendar it makes no sense to throw an exception because we have enough other security features (UniLockServer will be started etc).
            }

            return specialDayCalendar;
        }

        /// <summary>
        /// Returns the owner OIDs of normalized periods that end inside [m_LastCheckDateTime, now].
        /// It can contain duplicates, which the caller removes.
        /// </summary>
        private List<long> CheckForExpiredPeriod(SpecialDayCalendar specialDayCalendar, List<TimetableException> exceptions, Dictionary<long, dbSharedExceptionPeriod> allSharedExceptionPeriods, DateTime now, long tableOid)
        {
            List<long> expiredOids = new List<long>();
            ExceptionsCalculator calculator = new ExceptionsCalculator(exceptions, allSharedExceptionPeriods, specialDayCalendar, m_SpecialDayCalendarManipulator, tableOid);

            // Range in this place is from the old time on the latest server time to the normalized periods.
            List<dbException> exceptionList = calculator.GetNormalizedPeriods(8, m_LastCheckDateTime).ToList();
            foreach (dbException exception in exceptionList)
            {
                // Both bounds are inclusive. With last check 10:00:00 and now 10:00:10, ends at
                // 10:00:00 and 10:00:10 both count.
                if (exception.PeriodEnd >= m_LastCheckDateTime && exception.PeriodEnd <= now)
                {
                    expiredOids.Add(exception.OwnerOid);
                }
            } // end for

            return expiredOids;
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// A null argument restarts the window at the current system time.
        /// </summary>
        public void SetLastCheck(DateTime? lastCheckTime)
        {
            m_LastCheckDateTime = lastCheckTime ?? DateTime.Now;
        }

        private void RaiseEventExceptionsChecked()
        {
            ExceptionsChecked?.Invoke();
        }

        private void RaiseEventPeriodEnded(long periodOid)
        {
            ExceptionPeriodEnded?.Invoke(periodOid);
        }

        private void NotifyFinished(TimedTaskToken token, bool result)
        {
            Finished?.Invoke(token, result);
        }
    }
}
