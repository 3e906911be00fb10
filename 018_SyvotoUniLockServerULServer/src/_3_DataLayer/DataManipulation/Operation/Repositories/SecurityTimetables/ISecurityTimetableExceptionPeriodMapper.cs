using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    /// <summary>
    /// Mapping between the entity and domain objects that SecurityTimetableExceptionPeriodMapper carries out.
    /// </summary>
    internal interface ISecurityTimetableExceptionPeriodMapper
    {
        dbException MapToDomainObject(efSecurityTimetableExceptionPeriods entityObject);
        efSecurityTimetableExceptionPeriods MapToEntityObject(dbException domainObject);
    }
}
