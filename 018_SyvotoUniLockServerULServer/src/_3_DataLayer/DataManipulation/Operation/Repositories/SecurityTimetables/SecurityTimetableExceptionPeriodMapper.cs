/*
 * Converts timetable exception period rows between efSecurityTimetableExceptionPeriods and
 * dbException. OwnerOid ties a period to its timetable, and OwnerPriority ties it to the exception
 * priority; SecurityTimetableMapper groups periods by that priority. Missing values become
 * defaults on read, and empty ones become null on write.
 */
using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    internal class SecurityTimetableExceptionPeriodMapper : ISecurityTimetableExceptionPeriodMapper
    {
        public dbException MapToDomainObject(efSecurityTimetableExceptionPeriods entityObject)
        {
            if (entityObject == null)
                return null;

            // Missing begin or end times become DateTime.MinValue and a null name becomes an empty
            // string. Priority is cast from int to uint.
            var domainObject = new dbException
            {
                OwnerOid = entityObject.SecurityTimetable_OID,
                OwnerPriority = entityObject.ExceptionPriority,
                Priority = (uint) entityObject.Priority,
                PeriodBegin = entityObject.BeginTime ?? DateTime.MinValue,
                PeriodEnd = entityObject.EndTime ?? DateTime.MinValue,
                PeriodName = entityObject.Name ?? string.Empty,
            };
            return domainObject;
        }

        public efSecurityTimetableExceptionPeriods MapToEntityObject(dbException domainObject)
        {
            if (domainObject == null)
                return null;

            // An empty PeriodName is stored as null. Both times pass through GetValidValueDb
            // before storing, and Priority is cast back to int.
            var entityObject = new efSecurityTimetableExceptionPeriods
            {
                SecurityTimetable_OID = domainObject.OwnerOid,
                ExceptionPriority = domainObject.OwnerPriority,
                Priority = (int) domainObject.Priority,
                BeginTime = domainObject.PeriodBegin.GetValidValueDb(),
                EndTime = domainObject.PeriodEnd.GetValidValueDb(),
                Name = string.IsNullOrEmpty(domainObject.PeriodName) ? null : domainObject.PeriodName
            };
            return entityObject;
        }
    }
}
