using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    /// <summary>
    /// Mapping between the entity and domain objects that TimetableExceptionPeriodMapper carries out.
    /// </summary>
    internal interface ITimetableExceptionPeriodMapper
    {
        dbException MapToDomainObject(efTimetableExceptionPeriods entityObject);
        efTimetableExceptionPeriods MapToEntityObject(dbException domainObject);
    }
}
