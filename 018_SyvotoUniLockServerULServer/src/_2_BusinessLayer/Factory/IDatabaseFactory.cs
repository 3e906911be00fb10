/*
 * Groups the database-side services: the data-layer factory, data manipulation, maintenance, and
 * operations such as backup and person renaming.
 */
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseOperations;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public interface IDatabaseFactory
    {
        IDataLayerFactory GetDataLayerFactory();
        IDataManipulationHandler GetDataManipulationFactory();
        IDatabaseMaintenanceHandler GetDatabaseMaintenenceHandler();
        IDatabaseOperationsHandler GetDatabaseOperationsHandler();
    }
}
