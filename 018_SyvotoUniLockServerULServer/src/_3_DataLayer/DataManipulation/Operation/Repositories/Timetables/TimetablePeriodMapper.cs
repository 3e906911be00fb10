/*
 * Converts weekly timetable period rows to domain objects and back. Day values are cast between
 * int and CalendarPeriodType without a range check. Times are moved onto one fixed date in both
 * directions, so only the time of day is stored or compared.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    internal class TimetablePeriodMapper : ITimetablePeriodMapper
    {
        public TimetablePeriod MapToDomainObject(efTimetablePeriods entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // Times are normalized on reading as well as on writing, so a period loaded and then
            // saved again compares equal to the stored row.
            return new TimetablePeriod
            {
                TimetableOid = entityObject.Timetable_OID,
                BeginDay = (Common.Types.DataContracts.Enums.CalendarPeriodType) entityObject.BeginDay,
                BeginTime = GetNormalizedTime(entityObject.BeginTime),
                EndDay = (Common.Types.DataContracts.Enums.CalendarPeriodType) entityObject.EndDay,
                EndTime = GetNormalizedTime(entityObject.EndTime)
            };
        }

        public efTimetablePeriods MapToEntityObject(TimetablePeriod domainObject)
        {
            if (domainObject == null)
            {
                return null;
            }

            return new efTimetablePeriods()
            {
                Timetable_OID = domainObject.TimetableOid,
                BeginDay = (int) domainObject.BeginDay,
                BeginTime = GetNormalizedTime(domainObject.BeginTime),
                EndDay = (int) domainObject.EndDay,
                EndTime = GetNormalizedTime(domainObject.EndTime)
            };
        }

        /// <summary>
        /// Keeps only hours, minutes and seconds. For example, 08:30:15.750 on any date becomes
        /// 08:30:15 on the fixed date, and the milliseconds are dropped.
        /// </summary>
        private System.DateTime GetNormalizedTime(System.DateTime dateTime)
        {
            //20500101 - this is done because comparing two DateTime objects to mysql that only include time but not date leads to errors when comparing
            return new System.DateTime(2050, 1, 1, dateTime.Hour, dateTime.Minute, dateTime.Second);
        }
    }
}
