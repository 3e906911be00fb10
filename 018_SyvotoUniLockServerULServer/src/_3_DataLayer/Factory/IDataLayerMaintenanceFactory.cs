/*
 * Supplies maintenance-side tools: a schema manipulator from the common library and a raw data
 * repository.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory
{
  public interface IDataLayerMaintenanceFactory
  {
    ISchemaManipulator GetSchemaManipulator();
    IRawDataRepository GetRawDataManipulator();
  }
}
