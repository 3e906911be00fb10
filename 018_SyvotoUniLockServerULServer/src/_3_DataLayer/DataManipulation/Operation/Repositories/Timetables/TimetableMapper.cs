/*
 * Builds a complete Timetable from an efTimetables row, using three child mappers for its periods,
 * exceptions and exception periods. The reverse direction writes only the timetable's own columns,
 * and child collections are not written here. MapToEntityObject also changes the domain object it
 * is given: it stamps the Created and Updated times and may copy the entity's OID back into it.
 */
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    internal class TimetableMapper : ITimetableMapper
    {
        private readonly ITimetablePeriodMapper m_PeriodMapper;
        private readonly ITimetableExceptionMapper m_ExceptionMapper;
        private readonly ITimetableExceptionPeriodMapper m_ExceptionPeriodMapper;

        public TimetableMapper()
        {
            m_PeriodMapper = new TimetablePeriodMapper();
            m_ExceptionMapper = new TimetableExceptionMapper();
            m_ExceptionPeriodMapper = new TimetableExceptionPeriodMapper();
        }

        public Timetable MapToDomainObject(efTimetables entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // Nullable columns get defaults on the way in: empty strings, false, a calendar OID of
            // 0 and MinValueDB for the timestamps.
            var domainObject = new Timetable
            {
                OID = entityObject.OID,
                Guid = entityObject.Guid,
                ObjectName = entityObject.Name ?? string.Empty,
                Note = entityObject.Note ?? string.Empty,
                UseSpecialDayCalendar = entityObject.UseSpecialDayCalendar ?? false,
                SpecialDayCalendarOid = entityObject.SpecialDayCalendar_OID ?? 0,
                CreatedTime = entityObject.Created ?? DatetimeExtensions.MinValueDB,
                UpdatedTime = entityObject.Updated ?? DatetimeExtensions.MinValueDB
            };

            //Timetable Periods
            if (entityObject.TimetablePeriods.Any())
            {
                // Periods that map to null are skipped. The surrounding Any() call needs
                // TimetablePeriods to be non-null, because Enumerable.Any throws on a null source.
                foreach (var period in entityObject.TimetablePeriods)
                {
                    var domainPeriod = m_PeriodMapper.MapToDomainObject(period);
                    if (domainPeriod != null)
                    {
                        domainObject.TimePeriods.Add(domainPeriod);
                    }
                }
            }

            //Timetable Exceptions
            if (entityObject.TimetableExceptions.Any())
            {
                foreach (var entityException in entityObject.TimetableExceptions)
                {
                    var domainException = m_ExceptionMapper.MapToDomainObject(entityException);
                    if (domainException != null)
                    {
                        //Get Exception Periods for the relevant exception
                        var periodPriority = domainException.Priority;
                        // Exception periods are matched to their exception by priority alone, and
                        // the whole period collection is scanned again for every exception. For
                        // example, an exception with priority 3 collects every row whose
                        // ExceptionPriority is 3, so two exceptions that share a priority would
                        // both receive the same periods.
                        foreach (var entityPeriod in entityObject.TimetableExceptionPeriods.Where(p => p.ExceptionPriority == periodPriority))
                        {
                            var domainPeriod = m_ExceptionPeriodMapper.MapToDomainObject(entityPeriod);
                            if (domainPeriod != null)
                            {
                                domainException.ExceptionContainer.Add(domainPeriod);
                            }
                        }
                        // An exception is added even when no periods match its priority, and then
                        // it has an empty container.
                        domainObject.TimetableExceptions.Add(domainException);
                    }
                }
            }

            return domainObject;
        }

        public void MapToEntityObject(Timetable domainObject, efTimetables entityObject)
        {
            if (entityObject == null || domainObject == null)
            {
                return;
            }

            //History
            if (!(domainObject.CreatedTime > DatetimeExtensions.MinValueDB) || domainObject.OID == 0)
            {
                // A record counts as new when its CreatedTime is not after MinValueDB or its OID
                // is 0. It then gets the current time as Created and an Updated reset to
                // MinValueDB, and both values are written back into the domain object as well.
                entityObject.Created = domainObject.CreatedTime = System.DateTime.Now;
                entityObject.Updated = domainObject.UpdatedTime = DatetimeExtensions.MinValueDB;
            }
            else
            {
                // For an existing record, the creation time is kept and only Updated is set to the
                // current time, both on the entity and on the domain object.
                entityObject.Created = domainObject.CreatedTime.GetValidValueDb();
                entityObject.Updated = domainObject.UpdatedTime = System.DateTime.Now;
            }

            if (domainObject.OID != 0)
            {
                entityObject.OID = domainObject.OID;
            }
            else
            {
                // With a domain OID of 0, the domain object takes on whatever OID the entity
                // already holds.
                domainObject.OID = entityObject.OID;
            }

            entityObject.Guid = domainObject.Guid;
            entityObject.Name = string.IsNullOrEmpty(domainObject.ObjectName) ? null : domainObject.ObjectName;
            entityObject.Note = string.IsNullOrEmpty(domainObject.Note) ? null : domainObject.Note;

            // A calendar OID of 0 forces UseSpecialDayCalendar to false and clears the link, even
            // if the domain flag is true.
            if (domainObject.SpecialDayCalendarOid != 0)
            {
                entityObject.UseSpecialDayCalendar = domainObject.UseSpecialDayCalendar;
                entityObject.SpecialDayCalendar_OID = domainObject.SpecialDayCalendarOid;
            }
            else
            {
                entityObject.UseSpecialDayCalendar = false;
                entityObject.SpecialDayCalendar_OID = null;
            }
        }
    }
}
