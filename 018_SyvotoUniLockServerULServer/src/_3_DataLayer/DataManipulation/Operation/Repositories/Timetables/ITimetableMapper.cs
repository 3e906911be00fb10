using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    /// <summary>
    /// Mapping between the entity and domain objects that TimetableMapper carries out.
    /// </summary>
    internal interface ITimetableMapper
    {
        Timetable MapToDomainObject(efTimetables entityObject);
        void MapToEntityObject(Timetable domainObject, efTimetables entityObject);
    }
}
