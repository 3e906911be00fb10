/*
 * Converts between a timetable exception row and a domain TimetableException. It copies the plain
 * fields itself and leaves the function columns to TimetableExceptionFunctionMapper. A null input
 * gives a null output in both directions.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    internal class TimetableExceptionMapper : ITimetableExceptionMapper
    {
        private readonly ITimetableExceptionFunctionMapper m_FunctionMapper;

        public TimetableExceptionMapper()
        {
            m_FunctionMapper = new TimetableExceptionFunctionMapper();
        }

        public TimetableException MapToDomainObject(efTimetableExceptions entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // A missing shared exception becomes PeriodOid 0 and a missing name becomes an empty
            // string, so callers never see null in either field.
            var domainObject = new TimetableException
            {
                TimeTableOid = entityObject.Timetable_OID,
                Priority = entityObject.Priority,
                Active = entityObject.Active,
                Name = entityObject.Name ?? string.Empty,
                PeriodOid = entityObject.SharedException_OID ?? 0
            };
            m_FunctionMapper.MapToDomainObject(domainObject, entityObject);
            return domainObject;
        }

        public efTimetableExceptions MapToEntityObject(TimetableException domainObject)
        {
            if (domainObject == null)
            {
                return null;
            }

            // This reverses the defaults used on the read side: an empty name is stored as null,
            // and a PeriodOid of 0 is stored as a null SharedException_OID, so a round trip keeps
            // both values unchanged.
            var entityObject = new efTimetableExceptions()
            {
                Timetable_OID = domainObject.TimeTableOid,
                Priority = domainObject.Priority,
                Active = domainObject.Active,
                Name = string.IsNullOrEmpty(domainObject.Name) ? null : domainObject.Name,
                SharedException_OID = domainObject.PeriodOid > 0 ? (int) domainObject.PeriodOid : null
            };
            // The function columns are written only when the domain function is an
            // ExceptionFunctionTimetable. Otherwise they keep the defaults of a new entity.
            m_FunctionMapper.MapToEntityObject(domainObject, entityObject);
            return entityObject;
        }
    }
}
