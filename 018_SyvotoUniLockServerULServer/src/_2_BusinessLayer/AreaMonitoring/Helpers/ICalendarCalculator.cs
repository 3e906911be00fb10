/*
 * Computes a period end time from an event time and an optional timetable oid, which defaults to
 * null.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers
{
    public interface ICalendarCalculator
    {
        DateTime CalculatePeriodEndTime(DateTime eventTime, long? timeTableOid = null);
    }
}
