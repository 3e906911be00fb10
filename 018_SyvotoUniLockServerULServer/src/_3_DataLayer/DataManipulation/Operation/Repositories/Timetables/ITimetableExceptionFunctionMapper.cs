using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    /// <summary>
    /// Mapping between the entity and domain objects that TimetableExceptionFunctionMapper carries out.
    /// </summary>
    internal interface ITimetableExceptionFunctionMapper
    {
        void MapToDomainObject(TimetableException domainObject, efTimetableExceptions entityObject);
        void MapToEntityObject(TimetableException domainObject, efTimetableExceptions entityObject);
    }
}
