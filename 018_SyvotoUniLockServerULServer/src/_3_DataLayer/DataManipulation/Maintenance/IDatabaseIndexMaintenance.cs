/*
 * Single maintenance call over database indexes; a call without an argument uses
 * IndexMaintenanceType.Reorganize, the default declared on the parameter.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance
{
    public interface  IDatabaseIndexMaintenance
    {
        /// <summary>
        /// Maintains indexes in specified database
        /// </summary>
        /// <param name="maintenanceType"></param>
        void MaintainDatabaseIndexes(DatabaseIndexMaintenance.IndexMaintenanceType maintenanceType = DatabaseIndexMaintenance.IndexMaintenanceType.Reorganize);
    }
}
