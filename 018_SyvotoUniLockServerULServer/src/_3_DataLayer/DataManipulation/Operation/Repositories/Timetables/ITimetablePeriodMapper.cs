using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    /// <summary>
    /// Mapping between the entity and domain objects that TimetablePeriodMapper carries out.
    /// </summary>
    internal interface ITimetablePeriodMapper
    {
        TimetablePeriod MapToDomainObject(efTimetablePeriods entityObject);
        efTimetablePeriods MapToEntityObject(TimetablePeriod domainObject);
    }
}
