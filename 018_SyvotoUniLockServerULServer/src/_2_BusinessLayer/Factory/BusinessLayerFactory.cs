/*
 * Builds and caches the business-layer services of the server, and hands itself to most of them so
 * they can reach each other through one shared root. Every Get method except
 * GetServerToClientMessageHandler creates its object on the first call and returns that same
 * instance afterwards. As a result, all services share one poller factory, one database factory
 * and one data-layer factory. Some dependencies come from the Unity container instead of being
 * built here. Objects are created in the order the calls reach them: asking for the integration
 * factory first creates the poller and database factories it needs.
 */
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AsyncTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.FileHandling;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Triggers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Unity;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
	/// <summary>
	/// The Business Layer Factory
	/// </summary>
	public class BusinessLayerFactory : IBusinessLayerFactory
	{
		#region Factory Variabler
		/// <summary>
		/// Created in the constructor and passed to both the poller factory and the database
		/// factory, so both work against the same data layer.
		/// </summary>
		private readonly IDataLayerFactory m_DataLayerFactory;
		private readonly IServiceLayerFactory m_ServiceLayer;
		/// <summary>
		/// Each field below stays null until its Get method is first called.
		/// </summary>
		private IPollerFactory m_PollerFactory;
		private IDatabaseFactory m_DatabaseFactory;
		private IActivityLogFactory m_ActivityLogFactory;
		private IIntegrationFactory m_IntegrationFactory;
		private IBusinessLayerManager m_BizLayer;
		private IAdminServiceFactory m_AdminServiceFactory;
		private IClientCommunicationFactory m_ClientCommunicationFactory;
		private ITimedTaskFactory m_TimedTaskFactory;
		private IAsyncTaskHandler m_AsyncTaskHandler;
		private ILogFileWriteHandler m_LogFileWriteHandler;
		private IFileHandler m_FileHandler;
		private ITrigger m_Triggerhandler;
		#endregion

		#region Constructor

		/// <summary>
		/// The data-layer factory is built before the service layer is stored. It receives the
		/// admin service factory, which is therefore created and cached first;
		/// GetAdminServiceFactory later returns that same instance.
		/// </summary>
		public BusinessLayerFactory(IServiceLayerFactory serviceLayer)
		{
			m_DataLayerFactory = new DataLayerFactory(GetAdminServiceFactory());
			m_ServiceLayer = serviceLayer;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The flag is held by the poller factory, not here, so reading or writing it creates the
		/// poller factory if it does not yet exist.
		/// </summary>
		public bool DatabaseChanged
		{
			get
			{
				return GetPollerFactory().DatabaseChanged;
			}
			set
			{
				GetPollerFactory().DatabaseChanged = value;
			}
		}


		#endregion

		#region Methods

		/// <summary>
		/// Get the DataBase Factory
		/// </summary>
		public IDatabaseFactory GetDatabaseFactory()
		{
			// The null-coalescing assignment creates the factory once; every later call returns
			// the cached instance.
			return m_DatabaseFactory ?? (m_DatabaseFactory = new DatabaseFactory(this, m_DataLayerFactory));
		}

		/// <summary>
		/// Get the System Status 
		/// </summary>
		public ISystemStatus GetSystemStatus()
		{
			// The cached business-layer manager also serves as the system status, so both getters
			// return the same object.
			return GetBusinessLayerManager();
		}

		public IClientCommunicationFactory GetClientCommunicationFactory()
		{
			return m_ClientCommunicationFactory ?? (m_ClientCommunicationFactory = new ClientCommunicationFactory(GetPollerFactory(), GetDatabaseFactory(), GetIntegrationFactory()));
		}

		public IAdminServiceFactory GetAdminServiceFactory()
		{
			return m_AdminServiceFactory ?? (m_AdminServiceFactory = new AdminServiceFactory());
		}

		public IPollerFactory GetPollerFactory()
		{
			return m_PollerFactory ?? (m_PollerFactory = new PollerFactory(this, m_DataLayerFactory));
		}

		public IActivityLogFactory GetActivityLogFactory()
		{
			return m_ActivityLogFactory ?? (m_ActivityLogFactory = new ActivityLogFactory(this));
		}

		public IIntegrationFactory GetIntegrationFactory()
		{
			if (m_IntegrationFactory == null)
			{
				// The area monitoring logic is resolved from the Unity container, while the poller
				// and database factories come from this factory's caches.
				m_IntegrationFactory = new IntegrationFactory(GetPollerFactory(), GetDatabaseFactory(), this, m_ServiceLayer, GetServerToClientMessageHandler(),UnityConfiguration.Container.Resolve<IAreaMonitoringLogic>());
				// The handlers are attached only inside the null check, so each is subscribed
				// once. This relies on GetDataManipulationFactory returning the same cached
				// handler on every call, which DatabaseFactory does.
				GetDatabaseFactory().GetDataManipulationFactory().DataExport.Updated += m_IntegrationFactory.OnExportDriversUpdated;
				GetDatabaseFactory().GetDataManipulationFactory().DataImport.Updated += m_IntegrationFactory.OnImportDriversUpdated;
			}
			return m_IntegrationFactory;
		}

		public IBusinessLayerManager GetBusinessLayerManager()
		{
            return m_BizLayer ?? (m_BizLayer = new BusinessLayerManager(this, UnityConfiguration.Container.Resolve<IAreaMonitoringLogic>()));
		}

		public IServerToClientMessageHandler GetServerToClientMessageHandler()
		{
            // Not cached here: each call asks the Unity container, so which instance comes back
            // depends on the container registration.
            return UnityConfiguration.Container.Resolve<IServerToClientMessageHandler>();
        }

		public ITimedTaskFactory GetTimedTaskFactory()
		{
			return m_TimedTaskFactory ?? (m_TimedTaskFactory = new TimedTaskFactory(this));
		}

		public IAsyncTaskHandler GetAsyncTaskHandler()
		{
			return m_AsyncTaskHandler ?? (m_AsyncTaskHandler = new AsyncTaskHandler(this,1000));
		}

		public IFileHandler GetFileHandler()
		{
			return m_FileHandler ?? (m_FileHandler = new FileHandler(this));
		}

		public ITrigger GetTriggerHandler()
		{
			// Combines the cached poller and database factories with a task manipulator resolved
			// from the Unity container.
			return m_Triggerhandler ?? (m_Triggerhandler =
				       new TriggerHandler(GetPollerFactory(), UnityConfiguration.Container.Resolve<ITaskManipulator>(), GetDatabaseFactory()));
		}

		public ILogFileWriteHandler GetLogFileWriteHandler()
		{
			return m_LogFileWriteHandler ?? (m_LogFileWriteHandler = new LogFileWriteHandler(GetServerToClientMessageHandler()));
		}
		#endregion
	}
}
