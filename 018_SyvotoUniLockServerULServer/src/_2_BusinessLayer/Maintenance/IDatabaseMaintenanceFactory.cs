/*
 * Factory contract that returns the DatabaseMaintenance object for a given DatabaseType.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    // ReSharper disable once InconsistentNaming
    internal interface IDatabaseMaintenanceFactory
    {
        DatabaseMaintenance Get(DatabaseType databaseType);
    }
}
