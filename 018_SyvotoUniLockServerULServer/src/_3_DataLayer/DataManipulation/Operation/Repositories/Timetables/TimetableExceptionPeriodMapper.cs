/*
 * Converts exception period rows to dbException objects and back. A row is tied to its exception
 * through OwnerPriority, which maps to ExceptionPriority, and TimetableMapper groups periods into
 * exceptions by that value.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    internal class TimetableExceptionPeriodMapper : ITimetableExceptionPeriodMapper
    {
        public dbException MapToDomainObject(efTimetableExceptionPeriods entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // Missing begin or end times become DateTime.MinValue and a missing name becomes an
            // empty string. Priority is cast from the stored int to uint.
            return new dbException
            {
                OwnerOid = entityObject.Timetable_OID,
                OwnerPriority = entityObject.ExceptionPriority,
                Priority = (uint) entityObject.Priority,
                PeriodBegin = entityObject.BeginTime ?? System.DateTime.MinValue,
                PeriodEnd = entityObject.EndTime ?? System.DateTime.MinValue,
                PeriodName = entityObject.Name ?? string.Empty
            };
        }

        public efTimetableExceptionPeriods MapToEntityObject(dbException domainObject)
        {
            if (domainObject == null)
            {
                return null;
            }

            // An empty period name is stored as null, and both times pass through GetValidValueDb
            // before they are saved.
            return new efTimetableExceptionPeriods()
            {
                Timetable_OID = domainObject.OwnerOid,
                ExceptionPriority = domainObject.OwnerPriority,
                Priority = (int) domainObject.Priority,
                BeginTime = domainObject.PeriodBegin.GetValidValueDb(),
                EndTime = domainObject.PeriodEnd.GetValidValueDb(),
                Name = string.IsNullOrEmpty(domainObject.PeriodName) ? null : domainObject.PeriodName
            };
        }
    }
}
