/*
 * Builds the timed-task handler and its engines. GetTimedTaskHandler creates one TimedTaskHandler
 * on first use and returns it afterwards. The handler reaches CreateTimedTaskEngine back through
 * the business layer factory and the internal interface. Each new engine is filled with a fixed
 * set of default commands, some taking dependencies resolved from the Unity container. The
 * firmware commands have their SoftwareUpdate event wired to the poller engine before they are
 * added.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Unity;
using Syvoto.UniLock.Common.Interfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
	public class TimedTaskFactory : ITimedTaskFactoryInternal
	{
		#region Fields

		/// <summary>
		/// Handed to the handler and to several commands; also the route to the poller engine.
		/// </summary>
		private readonly IBusinessLayerFactory m_BusinessLayerFactory;

		/// <summary>
		/// Null until the first GetTimedTaskHandler call.
		/// </summary>
		private ITimedTaskHandler m_TimedTaskHandler;

		#endregion

		#region Constructors

		public TimedTaskFactory( IBusinessLayerFactory businessLayerFactory )
		{
			m_BusinessLayerFactory = businessLayerFactory;
		}

		#endregion

		#region Public methods

		public ITimedTaskHandler GetTimedTaskHandler()
		{
			// Creates the handler on the first call and returns that same instance on later calls.
			return m_TimedTaskHandler ?? ( m_TimedTaskHandler = new TimedTaskHandler( m_BusinessLayerFactory ) );
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Explicit implementation, reachable only through ITimedTaskFactoryInternal; each call
		/// returns a new engine with the default tasks, not yet started.
		/// </summary>
		ITimedTaskEngine ITimedTaskFactoryInternal.CreateTimedTaskEngine()
		{
			ITimedTaskEngine timedTaskEngine = new TimedTaskEngine();
			CreateDefaultTimedTasks( timedTaskEngine );
			return timedTaskEngine;
		}

		/// <summary>
		/// Add results are ignored; a command whose token is already registered is logged and
		/// dropped by the engine.
		/// </summary>
		private void CreateDefaultTimedTasks( ITimedTaskEngine timedTaskEngine ) 
		{
			//backup
			timedTaskEngine.Add( new BackupCommand( m_BusinessLayerFactory ) );

			//cleanup
			timedTaskEngine.Add( new CleanupLogCommand( m_BusinessLayerFactory ) );

			//firmware
			timedTaskEngine.Add( GetUpdateFirmwareCV72V2() );
			// Both firmware commands are wired to the same poller engine method.
			timedTaskEngine.Add( GetUpdateFirmwareCV17() );

			//license
			timedTaskEngine.Add( new CheckLicenseCommand() );

			//area
			IAreaMonitoringLogic areaMonitoring = UnityConfiguration.Container.Resolve<IAreaMonitoringLogic>();
			// Both area commands share the single IAreaMonitoringLogic instance resolved above.
			timedTaskEngine.Add( new AreaCheckExpiredRelationsCommand( areaMonitoring ) );
			timedTaskEngine.Add( new AreaSaveStateCommand( areaMonitoring ) );

			//database
			IDatabaseIndexMaintenance databaseIndexMaintenance = UnityConfiguration.Container.Resolve<IDatabaseIndexMaintenance>();
			// Takes the index maintenance service and the general element manipulator, both
			// resolved from the container.
			timedTaskEngine.Add( new DatabaseIndexMaintenanceCommand( databaseIndexMaintenance, UnityConfiguration.Container.Resolve<IGeneralElementManipulator>() ) );

			//Web API - CheckCertificate
			timedTaskEngine.Add(new WebAPICheckCertificateCommand(UnityConfiguration.Container.Resolve<IIntegrationFactory>().GetWebApi(), UnityConfiguration.Container.Resolve<Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory.IActivityLogPCFactory>() ));

			//Web API - Check license
			timedTaskEngine.Add(new WebAPICheckLicenseCommand(UnityConfiguration.Container.Resolve<IIntegrationFactory>().GetWebApi(), UnityConfiguration.Container.Resolve<IWebApiConfigurationManipulatorInternal>()));
		}

		private UpdateCV72v2Command GetUpdateFirmwareCV72V2()
		{
			UpdateCV72v2Command updateFirmware = new UpdateCV72v2Command( m_BusinessLayerFactory );
			// The poller engine is fetched once here, and the subscription is bound to that
			// instance.
			updateFirmware.SoftwareUpdate += m_BusinessLayerFactory.GetPollerFactory().GetPollerEngine().SetNewFirmwareData;
			return updateFirmware;
		}

        private UpdateCV17Command GetUpdateFirmwareCV17()
        {
            UpdateCV17Command updateFirmware = new UpdateCV17Command(m_BusinessLayerFactory);
            // Same wiring as the CV72 v2 command, to the same poller engine method.
            updateFirmware.SoftwareUpdate += m_BusinessLayerFactory.GetPollerFactory().GetPollerEngine().SetNewFirmwareData;
            return updateFirmware;
        }

        #endregion
    }
}
