using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that SecurityV2Mapper carries out.
    /// </summary>
    public interface ISecurityV2Mapper
    {
        DomainSecurityV2 MapToDomainObject(efSecurity_V2 entityObject);
        efSecurity_V2 MapToEntityObject(DomainSecurityV2 domainObject);
    }
}
