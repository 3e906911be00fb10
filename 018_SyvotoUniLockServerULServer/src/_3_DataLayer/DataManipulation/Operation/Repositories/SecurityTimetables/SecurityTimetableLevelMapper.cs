using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    /// <summary>
    /// Maps one daily schedule entry, meaning a weekday and a time of day with the security level
    /// that starts then.
    /// </summary>
    internal class SecurityTimetableLevelMapper : ISecurityTimetableLevelMapper
    {
        public SecurityTimetableLevel MapToDomainObject(efSecurityTimetableLevels entityObject)
        {
            if (entityObject == null)
                return null;

            var domainObject = new SecurityTimetableLevel()
            {
                SecurityTimetableOid = entityObject.SecurityTimetable_OID,
                SecurityLevel = (Common.Types.DataContracts.Enums.SecurityLevelType)(entityObject.Level ?? 65),
                Day = (Common.Types.DataContracts.Enums.CalendarPeriodType)entityObject.Day,
                Time = GetNormalizedTime(entityObject.Time)
            };
            return domainObject;
        }

        public efSecurityTimetableLevels MapToEntityObject(SecurityTimetableLevel domainObject)
        {
            if (domainObject == null)
                return null;

            var entityObject = new efSecurityTimetableLevels
            {
                SecurityTimetable_OID = domainObject.SecurityTimetableOid,
                Day = (int)domainObject.Day,
                Time = GetNormalizedTime(domainObject.Time),
                Level = (int)domainObject.SecurityLevel
            };

            return entityObject;
        }

        // Date is set to a static date that does not change. This is because this data model should
        // Only contain the valid time, since this is used by a schedule list and not a absolute value
        private DateTime GetNormalizedTime(DateTime dateTime)
        => new DateTime(2050, 1, 1, dateTime.Hour, dateTime.Minute, dateTime.Second);
    }
}
