/*
 * Builds the data layer's factories lazily from an admin service factory. The first getter call
 * creates the single database connection provider, and the maintenance and operation factories are
 * each created once around that same provider, so every object they produce shares one connection
 * source.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory
{
    public class DataLayerFactory : IDataLayerFactory
    {
        private readonly IAdminServiceFactory m_AdminServiceFactory;
        private IDatabaseConnectionProvider m_DatabaseConnectionProvider;
        private IDataLayerMaintenanceFactory m_MaintenanceFactory;
        private IDataLayerOperationFactory m_OperationFactory;

        public DataLayerFactory(IAdminServiceFactory adminServiceFactory)
        {
            m_AdminServiceFactory = adminServiceFactory;
        }

        public IDatabaseConnectionProvider GetDatabaseConncetionProvider()
        {
            // The provider is created on first request and then cached. The other two getters call
            // this method, so they never get a provider of their own.
            return m_DatabaseConnectionProvider ?? (m_DatabaseConnectionProvider = new DatabaseConnectionProvider(m_AdminServiceFactory));
        }

        public IDataLayerMaintenanceFactory GetMaintenanceFactory()
        {
            return m_MaintenanceFactory ?? (m_MaintenanceFactory = new DataLayerMaintenanceFactory(GetDatabaseConncetionProvider()));
        }

        public IDataLayerOperationFactory GetOperationFactory()
        {
            return m_OperationFactory ?? (m_OperationFactory = new DataLayerOperationFactory(GetDatabaseConncetionProvider()));
        }
    }
}
