/*
 * Maps the named period types of a special day calendar between the EF row and the domain object;
 * SpecialDayCalendarMapper uses the read direction to fill a calendar's PeriodTypes list.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars
{
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

    internal class SpecialDayCalendarPeriodTypeMapper : ISpecialDayCalendarPeriodTypeMapper
    {
        public SpecialDayCalendarPeriodType MapToDomainObject(efSpecialDayCalendarPeriodTypes entityObject)
        {

            if (entityObject == null) return null;

            return new SpecialDayCalendarPeriodType
            {
                SpecialDayCalendarOid = entityObject.SpecialDayCalendar_OID
                ,
                ObjectName = entityObject.Name
                ,
                PeriodType = (CalendarPeriodType)entityObject.PeriodType
            };
        }

        public efSpecialDayCalendarPeriodTypes MapToEntityObject(SpecialDayCalendarPeriodType domainObject)
        {
            if (domainObject == null) return null;

            return new efSpecialDayCalendarPeriodTypes
            {
                SpecialDayCalendar_OID = domainObject.SpecialDayCalendarOid
                ,
                Name = domainObject.ObjectName
                ,
                PeriodType = (byte)domainObject.PeriodType
            };
        }
    }
}
