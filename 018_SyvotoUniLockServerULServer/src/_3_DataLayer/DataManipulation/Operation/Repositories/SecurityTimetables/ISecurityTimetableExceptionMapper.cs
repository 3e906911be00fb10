using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    /// <summary>
    /// Mapping between the entity and domain objects that SecurityTimetableExceptionMapper carries out.
    /// </summary>
    internal interface ISecurityTimetableExceptionMapper
    {
        TimetableException MapToDomainObject(efSecurityTimetableExceptions entityObject);
        efSecurityTimetableExceptions MapToEntityObject(TimetableException domainObject);
    }
}
