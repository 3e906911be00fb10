/*
 * Declares the calls the server makes on a connected client, one for each kind of event. Every
 * callback except OnCloseRemoteClient takes a single ULPollerServerEventArgs. All of them are
 * one-way, so the server's call completes once the message is sent, without waiting for the
 * client's handler to run. The client can therefore return nothing to the server through these
 * calls, and an exception in a handler is not reported back to the server.
 */
using System.ServiceModel;

using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Interfaces
{
    /// <summary>
    /// The client side of the event service's duplex channel: one one-way call per kind of event
    /// the server sends.
    /// </summary>
    public interface IULEventCallbackContract
    {
        /// <summary>
        /// WCF accepts a one-way operation only if it returns void and has no out or ref
        /// parameters. Any callback added here must keep that shape and carry its data in the
        /// argument.
        /// </summary>
        [OperationContract(IsOneWay = true)] void OnObjectChanged(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnAllObjectsChanged(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnOnlineStateChanged(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnActivityLog(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnAlarmLog(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnPollingEventString(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnServerStopped(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnServerStarted(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnPolling(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnPollingResult(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnDASStatusCheck(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnPollingState(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnPollingTime(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnSystemInfoUpdated(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnServiceCommand(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnLicenseFileDownloadStarted(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnLicenseFileDownloadResult(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnLicenseFileUpdateResult(ULPollerServerEventArgs e);
        /// <summary>
        /// The only callback without an argument; the call itself is the whole message.
        /// </summary>
        [OperationContract(IsOneWay = true)] void OnCloseRemoteClient();
        [OperationContract(IsOneWay = true)] void OnResetAlarmLog(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnExportTestResult(ULPollerServerEventArgs e);
        /// <summary>
        /// Progress and completion carry their details in the same args type as every other event.
        /// A handler tells them apart only by which method was called.
        /// </summary>
        [OperationContract(IsOneWay = true)] void OnProgressEvent(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnCompletedEvent(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnFirmwareUpdateStatus(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnSqlServerObsolete(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnDatabaseMaintenanceProgress(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnDatabaseMaintenanceFailed(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnAreaViewChanged(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnPersonInAreaChanged(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnAvailableLogFilesMessage(ULPollerServerEventArgs e);
        [OperationContract(IsOneWay = true)] void OnLogFileWriteMessage(ULPollerServerEventArgs e);
    }
}
