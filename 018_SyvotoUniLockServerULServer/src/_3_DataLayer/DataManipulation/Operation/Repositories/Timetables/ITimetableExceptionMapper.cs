using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    /// <summary>
    /// Mapping between the entity and domain objects that TimetableExceptionMapper carries out.
    /// </summary>
    internal interface ITimetableExceptionMapper
    {
        TimetableException MapToDomainObject(efTimetableExceptions entityObject);
        efTimetableExceptions MapToEntityObject(TimetableException domainObject);
    }
}
