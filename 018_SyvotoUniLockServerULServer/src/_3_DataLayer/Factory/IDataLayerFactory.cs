/*
 * Top-level data layer factory that hands out the database connection provider and the separate
 * maintenance and operation factories.
 */
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory
{
  public interface IDataLayerFactory
  {
    IDatabaseConnectionProvider GetDatabaseConncetionProvider();
    IDataLayerMaintenanceFactory GetMaintenanceFactory();
    IDataLayerOperationFactory GetOperationFactory();
  }
}
