using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that PersonSearchNameSetupMapper carries out.
    /// </summary>
    internal interface IPersonSearchNameSetupMapper
    {
        DomPersonMasterFieldSetup MapToDomainObject(efPersonSearchNameSetup entityObject);
        void MapToEntityObject(DomPersonMasterFieldSetup domainObject, efPersonSearchNameSetup entityObject);
    }
}
