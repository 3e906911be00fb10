/*
 * Builds a SecurityTimetable from its EF entity, including its levels, its exceptions and each
 * exception's periods, using three child mappers created in the constructor. The entity keeps
 * periods in a flat list, so they are attached to an exception by matching ExceptionPriority
 * against the exception's Priority. Writing back updates an existing entity in place with scalar
 * fields only, and it also stamps the created time, updated time and OID onto the domain object;
 * levels and exceptions are not written here.
 */
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    internal class SecurityTimetableMapper : ISecurityTimetableMapper
    {
        private readonly ISecurityTimetableLevelMapper m_LevelMapper;
        private readonly ISecurityTimetableExceptionMapper m_ExceptionMapper;
        private readonly ISecurityTimetableExceptionPeriodMapper m_ExceptionPeriodMapper;

        public SecurityTimetableMapper()
        {
            m_LevelMapper = new SecurityTimetableLevelMapper();
            m_ExceptionMapper = new SecurityTimetableExceptionMapper();
            m_ExceptionPeriodMapper = new SecurityTimetableExceptionPeriodMapper();
        }

        public SecurityTimetable MapToDomainObject(efSecurityTimetables entityObject)
        {
            if (entityObject == null)
                return null;

            // Nulls become defaults: an empty Name and Note, UseSpecialDayCalendar false, calendar
            // OID 0, and MinValueDB for missing timestamps.
            var domainObject = new SecurityTimetable
            {
                OID = entityObject.OID,
                Guid = entityObject.Guid,
                ObjectName = entityObject.Name ?? string.Empty,
                Note = entityObject.Note ?? string.Empty,
                UseSpecialDayCalendar = entityObject.UseSpecialDayCalendar ?? false,
                SpecialDayCalendarOid = entityObject.SpecialDayCalendar_OID ?? 0,
                CreatedTime = entityObject.Created ?? Syvoto.SharedLibrary.TypeExtensions.DatetimeExtensions.MinValueDB,
                UpdatedTime = entityObject.Updated ?? Syvoto.SharedLibrary.TypeExtensions.DatetimeExtensions.MinValueDB
            };

            // Levels the child mapper returns as null are skipped rather than added.
            if (entityObject.SecurityTimetableLevels.Any())
            {
                foreach (var level in entityObject.SecurityTimetableLevels)
                {
                    var domainLevel = m_LevelMapper.MapToDomainObject(level);
                    if (domainLevel != null)
                        domainObject.SecurityLevels.Add(domainLevel);
                }
            }

            if (entityObject.SecurityTimetableExceptions.Any())
            {
                foreach (var exception in entityObject.SecurityTimetableExceptions)
                {
                    var domainLevel = m_ExceptionMapper.MapToDomainObject(exception);
                    if (domainLevel != null)
                    {
                        // Here domainLevel holds a mapped exception. It receives every period
                        // whose ExceptionPriority equals its Priority, e.g. an exception with
                        // Priority 2 gets all periods with ExceptionPriority 2. Two exceptions
                        // sharing a priority would both receive the same periods.
                        foreach (var period in entityObject.SecurityTimetableExceptionPeriods.Where(p => p.ExceptionPriority == domainLevel.Priority))
                        {
                            var domainPeriod = m_ExceptionPeriodMapper.MapToDomainObject(period);
                            if (domainPeriod != null)
                                domainLevel.ExceptionContainer.Add(domainPeriod);
                        }
                        domainObject.SecurityTimetableExceptions.Add(domainLevel);
                    }
                }
            }

            return domainObject;
        }

        /// <summary>
        /// Fills a caller-supplied entity and also writes timestamps and the OID back into
        /// domainObject. It does nothing if either argument is null.
        /// </summary>
        public void MapToEntityObject(SecurityTimetable domainObject, efSecurityTimetables entityObject)
        {
            if (entityObject == null || domainObject == null)
                return;

            // A creation time at or before MinValueDB, or OID 0, marks the record as new: Created
            // becomes now and Updated is reset to MinValueDB. Otherwise Created is kept and
            // Updated becomes now. Both sides receive the stamps.
            if (domainObject.CreatedTime <= Syvoto.SharedLibrary.TypeExtensions.DatetimeExtensions.MinValueDB || domainObject.OID == 0)
            {
                entityObject.Created = domainObject.CreatedTime = System.DateTime.Now;
                entityObject.Updated = domainObject.UpdatedTime = Syvoto.SharedLibrary.TypeExtensions.DatetimeExtensions.MinValueDB;
            }
            else
            {
                entityObject.Created = domainObject.CreatedTime.GetValidValueDb();
                entityObject.Updated = domainObject.UpdatedTime = System.DateTime.Now;
            }

            // A nonzero domain OID overwrites the entity's OID; otherwise the domain object takes
            // the entity's OID.
            if (domainObject.OID != 0)
                entityObject.OID = domainObject.OID;
            else
                domainObject.OID = entityObject.OID;

            entityObject.Guid = domainObject.Guid;
            entityObject.Name =  string.IsNullOrEmpty(domainObject.ObjectName) ? null : domainObject.ObjectName;
            entityObject.Note =  string.IsNullOrEmpty(domainObject.Note) ? null : domainObject.Note;

            // SpecialDayCalendarOid 0 means no calendar, so the flag is forced to false and the
            // calendar OID stored as null, whatever UseSpecialDayCalendar says.
            if (domainObject.SpecialDayCalendarOid != 0)
            {
                entityObject.UseSpecialDayCalendar = domainObject.UseSpecialDayCalendar;
                entityObject.SpecialDayCalendar_OID = domainObject.SpecialDayCalendarOid;
            }
            else
            {
                entityObject.UseSpecialDayCalendar = false; // Saving null is not preferred. Will throw errors and be confusing
                entityObject.SpecialDayCalendar_OID = null;
            }
        }
    }
}
