/*
 * Supplies the database-side handlers of the business layer: data manipulation, maintenance and
 * operations. Each handler is built on first request with the business-layer factory and then
 * cached, so all callers share one instance. GetDataLayerFactory simply returns the data layer
 * factory that was injected.
 */
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseOperations;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
	public class DatabaseFactory : IDatabaseFactory
	{
		private readonly IBusinessLayerFactory m_BizLayerFactory;
		private readonly IDataLayerFactory m_DataLayerFactory;
		/// <summary>
		/// Must stay a single cached instance, because the business-layer factory subscribes to
		/// events on its DataExport and DataImport members only once.
		/// </summary>
		private IDataManipulationHandler m_DataManipulationFactory;
		private IDatabaseMaintenanceHandler m_DatabaseMaintenanceHandler;
		private IDatabaseOperationsHandler m_DatabaseOperationsHandler;

		public DatabaseFactory(IBusinessLayerFactory bizLayerFactory, IDataLayerFactory dataLayerFactory)
		{
			// Constructor injection
			m_BizLayerFactory = bizLayerFactory;
			m_DataLayerFactory = dataLayerFactory;
		}

		public IDataLayerFactory GetDataLayerFactory()
		{
			return m_DataLayerFactory;
		}

		
		public IDataManipulationHandler GetDataManipulationFactory()
		{
			// Handlers receive the business-layer factory, not the data layer one, and reach other
			// services through it.
			return m_DataManipulationFactory ?? (m_DataManipulationFactory = new DataManipulationHandler(m_BizLayerFactory));
		}

		public IDatabaseMaintenanceHandler GetDatabaseMaintenenceHandler()
		{
			return m_DatabaseMaintenanceHandler ?? (m_DatabaseMaintenanceHandler = new DatabaseMaintenanceHandler(m_BizLayerFactory));
		}

		public IDatabaseOperationsHandler GetDatabaseOperationsHandler()
		{
			return m_DatabaseOperationsHandler ?? (m_DatabaseOperationsHandler = new DatabaseOperationsHandler(m_BizLayerFactory));
		}
	}
}
