/*
 * Declares the contract for pushing poller and server state out to clients. IClientCommunication
 * has one object-change send and IStatusSender has ten live-data and polling-status sends.
 * IServerToClientMessageHandler combines both and adds the remaining message kinds plus a
 * SendingMessage event. A dependency typed as one of the narrow interfaces sees only its members,
 * while an implementation of the full handler must provide all of them.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.Enums.ExportDriverTestResult;

namespace Syvoto.UniLock.Common.PollerCommunication.ClientMessaging
{
	public interface IClientCommunication
	{
		void SendObjectChangedMessage(long oid, ObjectChangedEvent eventType);
	}

	public interface IStatusSender
	{
		void SendCallStatus(ILiveData liveData);
		/// <summary>
		/// The default of 0 for grandParentOID is taken from this declaration whenever the call
		/// goes through IStatusSender. A different default on the implementing method applies only
		/// to calls made through the class type.
		/// </summary>
		void SendPollingEvent(PollerEventNumber pollerEventNumber, long controlUnitOID, bool isOffline, long parentOID, long grandParentOID = 0);
		void SendLocalityIPInfo(ILocalityLiveData liveData);
		void SendLocalityConnectionIPInfo(ILocalityConnectionLiveData liveData);
		void SendConnectionAndOnlineStatus(ILocalityLiveData locality, ILocalityConnectionLiveData connection);
		void SendLocalityCallAndOnlineStatus(ILocalityLiveData locality);
		void SendLiveDataOnlineStatus(ILiveData liveData);
		void SendControlUnitOnlineStatus(LDControlPoint kPunkt);
		/// <summary>
		/// grandParentOID follows the same rule: an omitted value becomes 0 at the call site.
		/// </summary>
		void SendLogEventString(long objectOID, string eventString, long parentOID, long grandParentOID = 0);
		void SendLocalityNotPolled(ILocalityCommunicationHandler comHandler);
	}

	public interface IServerToClientMessageHandler : IClientCommunication, IStatusSender
	{
		/// <summary>
		/// Subscribers receive an IPollerEventDataContainer; nothing in the interface ties raising
		/// the event to a particular Send method.
		/// </summary>
		event Action<IPollerEventDataContainer> SendingMessage;
		void SendAreaViewChangedMessage(LDAreaSummary areaOverview, ObjectChangedEvent changeType);
		void SendPersonInAreaChangedMessage(LDAreaMonitoringPerson person, ObjectChangedEvent changeType);
		void SendLocalityConnectionStatus(long oid, bool pollingActive);
		void SendPollingOnlineStatus(long oid, IObjectOnlineStatus newOnlineStatus, bool isPolled);
		void SendPollingLocalStatus(ILocalityLiveData liveData);
		void SendPollingState(PollingStateEnum state);
		void SendAllObjectsChangedMessage(UniLockObjectType objectType, ObjectChangedEvent eventType);
		/// <summary>
		/// ExportDriverTestResult resolves to the DataContracts.Enums type through the using alias,
		/// which takes precedence over same-named types in imported namespaces.
		/// </summary>
		void SendExportDriverTestResult(ExportDriverTestResult testResult, string destination);
		void SendTaskProgressChanged(IAsyncTaskProgress progress);
		void SendTaskCompleted(IAsyncTaskCompleted completed);
		void SendActivityLog(LogEventActivity activityActivityLogEvent);
		void SendAlarmLog(LogEventAlarm alarmLog);
		void SendResetAlarmLog(LogEventAlarmReset logEventAlarmReset);
		void SendPollAndCheckTime(ILocalityLiveData locality);
		void SendPollingResult(IPollerEventDataContainer result);
		void SendIOEvent(ResultDataIOEvent ioEvent);
		void SendResultDataToClients(ResultDataControlpoint resultData);
		void SendSoftwareUpdateState(FirmwareUpdateState firmwareUpdate);
		void SendServerStarted();
		void SendServerStopped(ClientNotification clientNotification);
		void SendSystemInfoUpdated(SystemStatusInfo systemStatus);
		void SendDatabaseMiaintenanceProgress(DatabaseMaintenanceProgress maintenanceProgress);
		void SendSqlServerObsolete(string versionName);
		void SendDatabaseMaintenanceFailed();
		void SendLocalityConnectionNotPolled(ILocalityConnectionLiveData connectionLiveData);
		/// <summary>
		/// Takes the same connection live data as SendLocalityConnectionNotPolled, plus the OID of
		/// a locality.
		/// </summary>
		void SendLocalityConnectionNotPolledToLocality(ILocalityConnectionLiveData connectionLiveData, long localityOID);
		void SendAvailableLogFilesMessage(LogFileSetupBase setup);
		/// <summary>
		/// One call carries a single LogFileItem, identified by the setup, the token and a long
		/// index.
		/// </summary>
		void SendLogFileWriteMessage(LogFileSetupBase setup, LogFileToken token, long index, LogFileItem item);
	}
}
