using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    /// <summary>
    /// Mapping between the entity and domain objects that SecurityTimetableLevelMapper carries out.
    /// </summary>
    internal interface ISecurityTimetableLevelMapper
    {
        SecurityTimetableLevel MapToDomainObject(efSecurityTimetableLevels entityObject);
        efSecurityTimetableLevels MapToEntityObject(SecurityTimetableLevel domainObject);
    }
}
