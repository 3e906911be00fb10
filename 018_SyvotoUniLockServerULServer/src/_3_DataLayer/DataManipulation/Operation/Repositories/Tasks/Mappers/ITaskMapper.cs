using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers
{
    /// <summary>
    /// Mapping between the entity and domain objects that TaskMapper carries out.
    /// </summary>
    internal interface ITaskMapper
    {
        DomTask MapToDomainObject(efTasks entityObject);
        void MapToEntityObject(DomTask domainObject, efTasks entityObject);
    }
}
