/*
 * Receives the poller service's duplex callbacks through IULEventCallbackContract and turns each
 * one into a .NET event that client code can subscribe to. Each On... method forwards its argument
 * to the matching event, so subscribers are notified in the order the service makes its calls, and
 * they run inside the callback call itself. Two methods, for area views and persons in areas,
 * unwrap a typed payload from PollerData before raising a strongly typed event. The close request
 * raises an event without arguments.
 */
using System;
using System.ServiceModel;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// With UseSynchronizationContext set to false, WCF does not post callbacks to the
    /// synchronization context captured when the channel was opened. Every event below is therefore
    /// raised on a WCF worker thread, so handlers that touch UI objects must marshal to the UI
    /// thread themselves. Callbacks can still be processed while the UI thread is blocked on a
    /// service call.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class ULClientEventDispatcher : IULEventCallbackContract
    {
        /// <summary>
        /// Each event has one On... method below that raises it, and that method does nothing when
        /// the event has no subscribers. Most events pass the ULPollerServerEventArgs through
        /// unchanged, so subscribers read their data from it themselves.
        /// </summary>
        public event Action<ULPollerServerEventArgs> ObjectChanged;
        public event Action<ULPollerServerEventArgs> AllObjectsChanged;
        public event Action<ULPollerServerEventArgs> OnlineStateChanged;
        public event Action<ULPollerServerEventArgs> ActivityLog;
        public event Action<ULPollerServerEventArgs> AlarmLog;
        public event Action<ULPollerServerEventArgs> PollingEventString;
        public event Action<ULPollerServerEventArgs> ServerStopped;
        public event Action<ULPollerServerEventArgs> ServerStarted;
        public event Action<ULPollerServerEventArgs> Polling;
        public event Action<ULPollerServerEventArgs> PollingResult;
        public event Action<ULPollerServerEventArgs> PollingState;
        public event Action<ULPollerServerEventArgs> PollingTime;
        public event Action<ULPollerServerEventArgs> SystemInfoUpdatedEvent;
        public event Action<ULPollerServerEventArgs> ServiceCommand;
        public event Action<ULPollerServerEventArgs> DASStatusCheck;
        /// <summary>
        /// Internal, so only code in this assembly can subscribe; unlike most events here, its
        /// argument is PollerStateChangedEventArgs.
        /// </summary>
        internal event Action<PollerStateChangedEventArgs> PLStateThreadChanged;
        public event Action<ULPollerServerEventArgs> ResetAlarmLog;
        public event Action<ULPollerServerEventArgs> LicenseFileDownloadStarted;
        public event Action<ULPollerServerEventArgs> LicenseFileDownloadResult;
        public event Action<ULPollerServerEventArgs> LicenseFileUpdateResult;
        public event Action CloseRequestFromPollerService;
        public event Action<ULPollerServerEventArgs> ExportTestResult;
        public event Action<ULPollerServerEventArgs> ProgressEvent;
        public event Action<ULPollerServerEventArgs> CompletedEvent;
        public event Action<ULPollerServerEventArgs> FirmwareUpdateStatusEvent;
        public event Action<ULPollerServerEventArgs> SqlServerObsoleteEvent;
        public event Action<ULPollerServerEventArgs> DatabaseMaintenanceProgressEvent;
        public event Action<ULPollerServerEventArgs> DatabaseMaintenanceFailedEvent;
        public event Action<AreaViewChanged> AreaViewChanged;
        public event Action<AreaMonitoringPersonChanged> PersonInAreaChanged;
        public event Action<ULPollerServerEventArgs> AvailableLogFilesMessage;
        public event Action<ULPollerServerEventArgs> LogFileWriteMessage;
 
        /// <summary>
        /// The null-conditional Invoke reads the delegate once, so a handler removed on another
        /// thread between the check and the call cannot cause a NullReferenceException. An
        /// exception thrown by a handler propagates out of this callback method and stops the
        /// remaining handlers of the same event.
        /// </summary>
        public void OnObjectChanged(ULPollerServerEventArgs e)
        {
            this.ObjectChanged?.Invoke(e);
        }
        public void OnAllObjectsChanged(ULPollerServerEventArgs e)
        {
            this.AllObjectsChanged?.Invoke(e);
        }
        public void OnOnlineStateChanged(ULPollerServerEventArgs e)
        {
            this.OnlineStateChanged?.Invoke(e);
        }
        public void OnActivityLog(ULPollerServerEventArgs e)
        {
            this.ActivityLog?.Invoke(e);
        }
        public void OnAlarmLog(ULPollerServerEventArgs e)
        {
            this.AlarmLog?.Invoke(e);
        }
        public void OnPollingEventString(ULPollerServerEventArgs e)
        {
            this.PollingEventString?.Invoke(e);
        }
        public void OnServerStopped(ULPollerServerEventArgs e)
        {
            this.ServerStopped?.Invoke(e);
        }
        public void OnServerStarted(ULPollerServerEventArgs e)
        {
            this.ServerStarted?.Invoke(e);
        }
        public void OnPolling(ULPollerServerEventArgs e)
        {
            this.Polling?.Invoke(e);
        }
        public void OnPollingResult(ULPollerServerEventArgs e)
        {
            this.PollingResult?.Invoke(e);
        }
        public void OnDASStatusCheck(ULPollerServerEventArgs e)
        {
            this.DASStatusCheck?.Invoke(e);
        }
        public void OnPollingState(ULPollerServerEventArgs e)
        {
            this.PollingState?.Invoke(e);
        }
        public void OnPollingTime(ULPollerServerEventArgs e)
        {
            this.PollingTime?.Invoke(e);
        }

        /// <summary>
        /// This is the only method here that records the call through DebugInfo.AddMethodInfo, with
        /// an empty text, before raising its event, which is named SystemInfoUpdatedEvent.
        /// </summary>
        public void OnSystemInfoUpdated(ULPollerServerEventArgs e)
        {
            DebugInfo.AddMethodInfo("");
            this.SystemInfoUpdatedEvent?.Invoke(e);
        }
        public void OnServiceCommand(ULPollerServerEventArgs e)
        {
            this.ServiceCommand?.Invoke(e);
        }
        public void OnLicenseFileDownloadStarted(ULPollerServerEventArgs e)
        {
            this.LicenseFileDownloadStarted?.Invoke(e);
        }
        public void OnLicenseFileDownloadResult(ULPollerServerEventArgs e)
        {
            this.LicenseFileDownloadResult?.Invoke(e);
        }
        public void OnLicenseFileUpdateResult(ULPollerServerEventArgs e)
        {
            this.LicenseFileUpdateResult?.Invoke(e);
        }
        /// <summary>
        /// This is the only callback without an argument, and it raises
        /// CloseRequestFromPollerService, a name unlike the method's, so search for that name when
        /// tracing the close request.
        /// </summary>
        public void OnCloseRemoteClient()
        {
            this.CloseRequestFromPollerService?.Invoke();
        }
        public void OnResetAlarmLog(ULPollerServerEventArgs e)
        {
            this.ResetAlarmLog?.Invoke(e);
        }
        
        public void OnExportTestResult(ULPollerServerEventArgs e)
        {
            this.ExportTestResult?.Invoke(e);
        }
        public void OnProgressEvent(ULPollerServerEventArgs e)
        {
            this.ProgressEvent?.Invoke(e);
        }
        public void OnCompletedEvent(ULPollerServerEventArgs e)
        {
            this.CompletedEvent?.Invoke(e);
        }
        public void OnFirmwareUpdateStatus(ULPollerServerEventArgs e)
        {
            this.FirmwareUpdateStatusEvent?.Invoke(e);
        }
        public void OnSqlServerObsolete(ULPollerServerEventArgs e)
        {
            this.SqlServerObsoleteEvent?.Invoke(e);
        }
        public void OnDatabaseMaintenanceProgress(ULPollerServerEventArgs e)
        {
            this.DatabaseMaintenanceProgressEvent?.Invoke(e);
        }
        public void OnDatabaseMaintenanceFailed(ULPollerServerEventArgs e)
        {
            this.DatabaseMaintenanceFailedEvent?.Invoke(e);
        }
        /// <summary>
        /// Raises AreaViewChanged only when PollerData holds an AreaViewChanged or derived object;
        /// a null or other payload is dropped without notice. The is test and the cast check the
        /// same type, so the cast cannot fail.
        /// </summary>
        public void OnAreaViewChanged(ULPollerServerEventArgs e)
        {
            if (e.PollerData is AreaViewChanged)
            {
                this.AreaViewChanged?.Invoke((AreaViewChanged) e.PollerData);
            }
        }
        /// <summary>
        /// Filters the same way as OnAreaViewChanged, for AreaMonitoringPersonChanged payloads
        /// raised as PersonInAreaChanged.
        /// </summary>
        public void OnPersonInAreaChanged(ULPollerServerEventArgs e)
        {
            if (e.PollerData is AreaMonitoringPersonChanged)
            {
                this.PersonInAreaChanged?.Invoke((AreaMonitoringPersonChanged) e.PollerData);
            }
        }

        public void OnAvailableLogFilesMessage(ULPollerServerEventArgs e)
        {
            this.AvailableLogFilesMessage?.Invoke(e);
        }

        public void OnLogFileWriteMessage(ULPollerServerEventArgs e)
        {
            this.LogFileWriteMessage?.Invoke(e);
        }
    }
}
