/*
 * Ties the shared database update factory to the Data database, passing DataDbUpdate as the update
 * type and forwarding the business layer factory unchanged.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class DataDbUpdateFactory : DatabaseUpdateFactory
    {
        public DataDbUpdateFactory(IBusinessLayerFactory bizLayerFactory) : base(DatabaseType.Data, typeof(DataDbUpdate), bizLayerFactory)
        {
        }
    }
}
