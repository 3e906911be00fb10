/*
 * Converts timetable exception records between the EF entity and the TimetableException domain
 * object in both directions. Nulls read from the entity become defaults, and empty values become
 * null again on the way out. In each direction the scalar fields are copied first, and then the
 * partly built object goes to the function mapper created in the constructor.
 */
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    internal class SecurityTimetableExceptionMapper : ISecurityTimetableExceptionMapper
    {
        private readonly ISecurityTimetableExceptionFunctionMapper m_FunctionMapper;

        public SecurityTimetableExceptionMapper()
        { m_FunctionMapper = new SecurityTimetableExceptionFunctionMapper(); }

        public TimetableException MapToDomainObject(efSecurityTimetableExceptions entityObject)
        {
            if (entityObject == null)
                return null;

            // A null Name becomes an empty string and a missing SharedException_OID becomes
            // PeriodOid 0, so the domain object carries no nulls for these fields.
            var domainObject = new TimetableException
            {
                TimeTableOid = entityObject.SecurityTimetable_OID,
                Priority = entityObject.Priority,
                Active = entityObject.Active,
                Name = entityObject.Name ?? string.Empty,
                PeriodOid = entityObject.SharedException_OID ?? 0
            };

            // Runs only after the scalar fields are set, so the function mapper receives a domain
            // object that is already filled in.
            m_FunctionMapper.MapToDomainObject(domainObject, entityObject);
            return domainObject;
        }

        public efSecurityTimetableExceptions MapToEntityObject(TimetableException domainObject)
        {
            if (domainObject == null)
                return null;

            // Reverses the read defaults: an empty name is stored as null, and any PeriodOid of 0
            // or below is stored as null. For example, 0 becomes null and 7 stays 7.
            var entityObject = new efSecurityTimetableExceptions
            {
                SecurityTimetable_OID = domainObject.TimeTableOid,
                Priority = domainObject.Priority,
                Active = domainObject.Active,
                Name = string.IsNullOrEmpty(domainObject.Name) ? null : domainObject.Name,
                SharedException_OID = domainObject.PeriodOid > 0 ? (int?)domainObject.PeriodOid : null
            };

            // Receives the filled entity as well as the domain object it came from.
            m_FunctionMapper.MapToEntityObject(domainObject, entityObject);
            return entityObject;
        }
    }
}
