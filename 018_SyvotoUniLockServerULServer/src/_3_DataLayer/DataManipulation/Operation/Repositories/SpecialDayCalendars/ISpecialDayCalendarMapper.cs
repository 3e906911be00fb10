using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars
{
    /// <summary>
    /// Mapping between the entity and domain objects that SpecialDayCalendarMapper carries out.
    /// </summary>
    internal interface ISpecialDayCalendarMapper
    {
        SpecialDayCalendar MapToDomainObject(efSpecialDayCalendars entityObject);
        void MapToEntityObject(SpecialDayCalendar domainObject, efSpecialDayCalendars entityObject);
    }
}
