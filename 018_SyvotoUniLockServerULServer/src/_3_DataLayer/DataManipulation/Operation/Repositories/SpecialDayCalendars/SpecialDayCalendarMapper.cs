/*
 * Converts special day calendars between the EF entity and the domain object in both directions.
 * Reading fills scalar fields and then the period-type and period lists through the two child
 * mappers. Writing copies only scalar fields onto an existing entity, stamps creation or update
 * times on both objects, and reconciles their OIDs.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars
{
    using System.Linq;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

    internal class SpecialDayCalendarMapper : ISpecialDayCalendarMapper
    {
        public SpecialDayCalendar MapToDomainObject(efSpecialDayCalendars entityObject)
        {
            // ak nam nieco prislo
            if (entityObject == null) return null;

            // A missing name or note reads as an empty string and a missing timestamp as
            // DatetimeExtensions.MinValueDB, so these domain fields never hold null.
            var specialDayCalendar = new SpecialDayCalendar
            {
                OID = entityObject.OID,
                ObjectName = entityObject.Name ?? string.Empty,
                Guid = entityObject.Guid,
                CreatedTime = entityObject.Created ?? DatetimeExtensions.MinValueDB,
                UpdatedTime = entityObject.Updated ?? DatetimeExtensions.MinValueDB,
                Note = entityObject.Note ?? string.Empty
            };

            if (entityObject.SpecialDayCalendarPeriodTypes.Any())
            {
                // A fresh child mapper is created on each call, and any entry it maps to null is
                // skipped rather than added.
                var periodTypeMapper = new SpecialDayCalendarPeriodTypeMapper();
                foreach (var periodType in entityObject.SpecialDayCalendarPeriodTypes)
                {
                    var czPeriodType = periodTypeMapper.MapToDomainObject(periodType);
                    if (czPeriodType != null) specialDayCalendar.PeriodTypes.Add(czPeriodType);
                }
            }

            if (entityObject.SpecialDayCalendarPeriods.Any())
            {
                var periodMapper = new SpecialDayCalendarPeriodMapper();
                foreach (var period in entityObject.SpecialDayCalendarPeriods)
                {
                    var czPeriod = periodMapper.MapToDomainObject(period);
                    if (czPeriod != null) specialDayCalendar.Periods.Add(czPeriod);
                }
            }

            return specialDayCalendar;
        }

        public void MapToEntityObject(SpecialDayCalendar domainObject, efSpecialDayCalendars entityObject)
        {
            // ak existuje objekt na ktoryj chceme aktualizovat hodnoty, tak si nastavime prislusny odkaz
            if (entityObject == null || domainObject == null) return;

            // A record counts as new when it has no real creation time or no OID; for example, OID
            // 0 with a CreatedTime already set still takes the add branch and gets a new
            // CreatedTime.
            if (domainObject.CreatedTime <= DatetimeExtensions.MinValueDB || domainObject.OID == 0)
            {//add
                // The chained assignment gives the entity and the caller's domain object the same
                // timestamp.
                entityObject.Created = domainObject.CreatedTime = System.DateTime.Now;
                entityObject.Updated = domainObject.UpdatedTime = DatetimeExtensions.MinValueDB;
            }
            else
            {//update
                entityObject.Created = domainObject.CreatedTime.GetValidValueDb();
                entityObject.Updated = domainObject.UpdatedTime = System.DateTime.Now;
            }

            // identifikacia
            if (domainObject.OID != 0)
            {
                entityObject.OID = domainObject.OID;
            }
            else
            {
                // With no OID on the domain side, the entity's current OID is copied back so both
                // sides match.
                domainObject.OID = entityObject.OID;
            }

            // zamerna redundancia
            entityObject.Guid = domainObject.Guid;

            // An empty name or note is stored as null, the reverse of the read side, which turns
            // null into empty.
            entityObject.Name = string.IsNullOrEmpty(domainObject.ObjectName) ? null : domainObject.ObjectName;
            entityObject.Note = string.IsNullOrEmpty(domainObject.Note) ? null : domainObject.Note;
        }
    }

}
