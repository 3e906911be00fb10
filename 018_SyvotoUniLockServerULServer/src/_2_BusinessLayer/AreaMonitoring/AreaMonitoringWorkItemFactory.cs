/*
 * Builds the work items that the area-monitoring model runs, each an IWorkItem holding one
 * requested change or load step. The six services given to the constructor are shared by every
 * item this factory makes. Each item that needs a ModelChangeHelper gets a new one built from the
 * message handler and the expiration time calculator. The PC activity log is fetched from the
 * activity log factory at the moment an item is made. Log entries are routed through
 * LogAreaActions so armed-DAS entries get their own processor, and deletions are routed by the
 * type UniLockOID.GetTypeFromOID returns for the OID.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring
{
	public class AreaMonitoringWorkItemFactory : IAreaMonitoringWorkItemFactory
	{
		private readonly IActivityLogFactory m_ActivityLogFactory;
		/// <summary>
		/// Only the load-model, load-state and save-state methods read Value. The manipulator is
		/// therefore created on the first of those calls, and the same instance is handed to every
		/// later item.
		/// </summary>
		private readonly Lazy<IAreaManipulator> m_AreaManipulator;
		private readonly IAreaExpirationTimeCalculator m_AreaExpirationTimeCalculator;
		private readonly IDatabaseFactory m_DatabaseFactory;
		private readonly IPollerFactory m_PollerFactory;
		private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;

		/// <summary>
		/// Every argument is required, and a null one throws ArgumentNullException naming it, so
		/// the factory methods below use their services without checks.
		/// </summary>
		public AreaMonitoringWorkItemFactory(IServerToClientMessageHandler serverToClientMessageHandler, IDatabaseFactory databaseFactory, IPollerFactory pollerFactory, IActivityLogFactory activityLogFactory, Lazy<IAreaManipulator> areaManipulator, IAreaExpirationTimeCalculator areaExpirationTimeCalculator)
		{
			m_ServerToClientMessageHandler = serverToClientMessageHandler ?? throw new ArgumentNullException(nameof(serverToClientMessageHandler));
			m_DatabaseFactory = databaseFactory ?? throw new ArgumentNullException(nameof(databaseFactory));
			m_PollerFactory = pollerFactory ?? throw new ArgumentNullException(nameof(pollerFactory));
			m_ActivityLogFactory = activityLogFactory ?? throw new ArgumentNullException(nameof(activityLogFactory));
			m_AreaManipulator = areaManipulator ?? throw new ArgumentNullException(nameof(areaManipulator));
			m_AreaExpirationTimeCalculator = areaExpirationTimeCalculator ?? throw new ArgumentNullException(nameof(areaExpirationTimeCalculator));
		}

		/// <summary>
		/// The area update gets the expiration time calculator as well as the message handler; the
		/// person update in the next method gets only the handler.
		/// </summary>
		public IWorkItem GetUpdateAreaWorkItem(dbArea area, List<dbAreaBoundary> areaBoundaries)
		{
			return new UpdateAreaWorkItem(area, areaBoundaries, m_ServerToClientMessageHandler, m_AreaExpirationTimeCalculator);
		}

		public IWorkItem GetUpdatePersonWorkItem(dbPerson person)
		{
			return new UpdatePersonWorkItem(person, m_ServerToClientMessageHandler);
		}

		/// <summary>
		/// Precondition: logEntry is not null and its LogNumber is a key of
		/// LogAreaActions.LogActionList. A number missing from the table makes the indexer throw
		/// KeyNotFoundException instead of returning a processor.
		/// </summary>
		public IWorkItem GetLogEntryProcessor(dbLogEntry logEntry)
		{
			// Example: DASArmedAtControlPointID3 maps to DASArmed and takes this branch, while
			// BtAccessGranted maps to InReader and falls to the general processor, as does every
			// other action type. Both branches pass the same arguments.
			if (LogAreaActions.LogActionList[logEntry.LogNumber] == LogAreaActions.ActionType.DASArmed)
			{
				return new ProcessDASArmedLogEntryWorkItem(logEntry, new ModelChangeHelper(m_ServerToClientMessageHandler, m_AreaExpirationTimeCalculator), m_PollerFactory, m_ActivityLogFactory.GetActivityLogFactoryHandler().PCLog);
			}
			else
			{
				return new ProcessLogEntryWorkItem(logEntry, new ModelChangeHelper(m_ServerToClientMessageHandler, m_AreaExpirationTimeCalculator), m_PollerFactory, m_ActivityLogFactory.GetActivityLogFactoryHandler().PCLog);
			}
		}

		/// <summary>
		/// Returns null for any object type other than the four handled below, so a caller has to
		/// check the result before running it.
		/// </summary>
		public IWorkItem GetObjectDeleteWorkItem(long oid)
		{
			switch (UniLockOID.GetTypeFromOID(oid))
			{
				case UniLockObjectType.Area:
					return new DeleteAreaWorkItem(oid, m_ServerToClientMessageHandler);
				case UniLockObjectType.Person:
					return new DeletePersonWorkItem(oid, m_ServerToClientMessageHandler);
				// Control point and DAS group deletions get only the OID, while area and person
				// deletions also get the message handler.
				case UniLockObjectType.PollerControlPoint:
					return new DeleteControlPointWorkItem(oid);
				case UniLockObjectType.PollerDASGroup:
					return new DeleteDASGroupWorkItem(oid);
				default:
					return null;
			}
		}

		public IWorkItem GetUpdateControlPointAlarmSetupWorkItem(dbAlarmSetup alarmSetup)
		{
			return new UpdateControlPointAlarmSetupWorkItem { AlarmSetup = alarmSetup };
		}

		/// <summary>
		/// Unlike the control point variant, the DAS group item is given its OID separately from
		/// the alarm setup.
		/// </summary>
		public IWorkItem GetUpdateDasGroupAlarmSetupWorkItem(long oid, dbAlarmSetup alarmSetup)
		{
			return new UpdateDASGroupAlarmSetupWorkItem { OID = oid, AlarmSetup = alarmSetup };
		}

		public IWorkItem GetLoadModelWorkItem()
		{
			return new LoadModelWorkItem(m_DatabaseFactory, m_AreaManipulator.Value);
		}

		public IWorkItem GetLoadMonitoringStateWorkItem()
		{
			return new LoadMonitoringStateWorkItem(m_AreaManipulator.Value);
		}

		public IWorkItem GetLoadAndProcessLogDatabaseWorkItem()
		{
			// Gets the database and poller factories and a new helper, but no activity log, unlike
			// the log-entry processors.
			return new LoadAndProcessLogDatabaseWorkItem(m_DatabaseFactory, m_PollerFactory, new ModelChangeHelper(m_ServerToClientMessageHandler, m_AreaExpirationTimeCalculator));
		}

		/// <summary>
		/// The person OIDs, the area OIDs to add to and remove from, and the session info are set
		/// as given, with no null or empty check here.
		/// </summary>
		public IWorkItem GetMovePeopleWorkItem(List<long> personList, List<long> addToAreaList, List<long> removeFromAreaList, dbSessionInfo sessionInfo)
		{
			return new MovePeopleWorkItem(m_PollerFactory, new ModelChangeHelper(m_ServerToClientMessageHandler, m_AreaExpirationTimeCalculator), m_ActivityLogFactory.GetActivityLogFactoryHandler().PCLog)
			{
				AddToAreaList = addToAreaList,
				RemoveFromAreaList = removeFromAreaList,
				PersonOIDList = personList,
				SessionInfo = sessionInfo
			};
		}

		public IWorkItem GetEmptyAreaWorkItem(List<long> areasToEmpty, dbSessionInfo sessionInfo)
		{
			return new EmptyAreasWorkItem(m_PollerFactory, new ModelChangeHelper(m_ServerToClientMessageHandler, m_AreaExpirationTimeCalculator), m_ActivityLogFactory.GetActivityLogFactoryHandler().PCLog)
			{
				AreasToEmpty = areasToEmpty,
				SessionInfo = sessionInfo
			};
		}

		public IWorkItem GetCheckExpiredAreaRelationsWorkItem()
		{
			return new CheckExpiredAreaRelationsWorkItem(m_PollerFactory, m_ActivityLogFactory.GetActivityLogFactoryHandler().PCLog, new ModelChangeHelper(m_ServerToClientMessageHandler, m_AreaExpirationTimeCalculator));
		}

		public IWorkItem GetTimetableRelatedChangeWorkItem()
		{
			return new TimetableRelatedChangeWorkItem(new ModelChangeHelper(m_ServerToClientMessageHandler, m_AreaExpirationTimeCalculator));
		}

		public IWorkItem GetHandelLicenseUpdateWorkItem()
		{
			return new HandelLicenseUpdateWorkItem(new ModelChangeHelper(m_ServerToClientMessageHandler, m_AreaExpirationTimeCalculator));
		}

		/// <summary>
		/// forceStateSave is passed through unchanged and is false when the caller omits it.
		/// </summary>
		public IWorkItem GetSaveMonitoringStateWorkItem(bool forceStateSave = false)
		{
			return new SaveMonitoringStateWorkItem(m_AreaManipulator.Value, forceStateSave);
		}

		/// <summary>
		/// Carries no services or data; the item only sets ModelContainer.ModelLoadComplete when
		/// processed.
		/// </summary>
		public IWorkItem GetModelLoadCompleteWorkItem()
		{
			return new ModelLoadCompleteWorkItem();
		}
    }
}
