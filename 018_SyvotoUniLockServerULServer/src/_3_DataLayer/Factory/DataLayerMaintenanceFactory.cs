/*
 * Hands out the maintenance-side data objects, each created on first request and then reused: a
 * SQL Server schema manipulator and a raw data repository bound to the connection provider given
 * at construction.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory
{
    public class DataLayerMaintenanceFactory : IDataLayerMaintenanceFactory
    {
        private readonly IDatabaseConnectionProvider m_DatabaseConnectionProvider;

        private ISchemaManipulator m_SchemaManipulator;
        private IRawDataRepository m_RawDataRepository;

        public DataLayerMaintenanceFactory(IDatabaseConnectionProvider databaseConnectionProvider)
        {
            m_DatabaseConnectionProvider = databaseConnectionProvider;
        }

        public ISchemaManipulator GetSchemaManipulator()
        {
            // Unlike the raw data repository, this object is built without the connection
            // provider.
            return m_SchemaManipulator ?? (m_SchemaManipulator = new SchemaManipulatorMssql());
        }

        public IRawDataRepository GetRawDataManipulator()
        {
            return m_RawDataRepository ?? (m_RawDataRepository = new RawDataRepositoryMssql(m_DatabaseConnectionProvider));
        }
    }
}
