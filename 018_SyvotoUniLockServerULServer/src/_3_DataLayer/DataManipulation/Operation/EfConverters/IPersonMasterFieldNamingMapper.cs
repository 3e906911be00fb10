using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that PersonMasterFieldNamingMapper carries out.
    /// </summary>
    internal interface IPersonMasterFieldNamingMapper
    {
        DomPersonMasterFieldNaming MapToDomainObject(efPersonMasterFieldNaming entityObject);
        void MapToEntityObject(DomPersonMasterFieldNaming domainObject, efPersonMasterFieldNaming entityObject);
    }
}
