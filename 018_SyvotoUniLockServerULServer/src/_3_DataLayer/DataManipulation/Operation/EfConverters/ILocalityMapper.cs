using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that LocalityMapper carries out.
    /// </summary>
    public interface ILocalityMapper
    {
        Gateway MapToDomainObject(efGateways entityObject);
        void MapToEntityObject(efGateways entityObject, Gateway domainObject);
    }
}
