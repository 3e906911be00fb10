using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that DatabaseMaintenanceMapper carries out.
    /// </summary>
    public interface IDatabaseMaintenanceMapper
    {
        DatabaseMaintenanceScriptInfo MapToDomainObject(efDatabaseMaintenance entityObject);
        efDatabaseMaintenance MapToEntityObject(DatabaseMaintenanceScriptInfo domainObject);
    }
}
