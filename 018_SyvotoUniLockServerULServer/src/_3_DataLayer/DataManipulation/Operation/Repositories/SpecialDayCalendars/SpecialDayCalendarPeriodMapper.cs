/*
 * Maps one special day calendar period at a time between the EF row and the domain object,
 * covering the calendar OID, the begin and end times, the period type and the lock type;
 * SpecialDayCalendarMapper uses the read direction to fill a calendar's period list.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars
{
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

    internal class SpecialDayCalendarPeriodMapper : ISpecialDayCalendarPeriodMapper
    {
        public SpecialDayCalendarPeriod MapToDomainObject(efSpecialDayCalendarPeriods entityObject)
        {
            if (entityObject == null) return null;

            return new SpecialDayCalendarPeriod
            {
                SpecialDayCalendarOid = entityObject.SpecialDayCalendar_OID,
                PeriodBegin = entityObject.PeriodBegin,
                PeriodEnd = entityObject.PeriodEnd,
                PeriodType = entityObject.PeriodType == null ? CalendarPeriodType.Monday : (CalendarPeriodType)entityObject.PeriodType,
                LockedType = entityObject.LockedType == null ? CalendarPeriodLockedType.NotLocked : (CalendarPeriodLockedType)entityObject.LockedType
            };
        }

        public efSpecialDayCalendarPeriods MapToEntityObject(SpecialDayCalendarPeriod domainObject)
        {
            if (domainObject == null) return null;

            return new efSpecialDayCalendarPeriods
            {
                SpecialDayCalendar_OID = domainObject.SpecialDayCalendarOid
                ,
                PeriodBegin = domainObject.PeriodBegin.GetValidValueDb()
                ,
                PeriodEnd = domainObject.PeriodEnd.GetValidValueDb()
                ,
                PeriodType = (byte)domainObject.PeriodType
                ,
                LockedType = (byte)domainObject.LockedType
            };
        }
    }
}
