/*
 * Event arguments that carry one poller payload, typed only as IPollerEventDataContainer, between
 * the poller server and its receivers. Because the payload is declared as an interface, the
 * serializer can only handle the concrete types listed as known types. Static factory methods
 * build common payloads, such as an object-changed notice or a system-status update, and wrap them
 * in one call. ToString passes through to the payload when there is one.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ProgressEvents;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.FileAccessValidation;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
    using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
    // DataContractSerializer can only serialize and deserialize the concrete runtime types behind
    // PollerData, and any nested members typed as object or as interfaces, if they are listed
    // here. A new payload type that is not added here makes serialization fail at runtime.
    [Serializable]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(UException))]
    [KnownType(typeof(DeleteObjectsAsyncData))]
    [KnownType(typeof(FileAccessValidationResult))]
    [KnownType(typeof(MsExchangeServerSearchData))]
    [KnownType(typeof(DataExchangeValidateConnectionData))]
    [KnownType(typeof(DataExchangeSynchronizeData))]
    [KnownType(typeof(DataExchangeValidateFilterData))]
    [KnownType(typeof(DataExchangeObjectsData<ExchangeExternalResourceId>))]
    [KnownType(typeof(DataExchangeObjectsData<OutlookRoom>))]
    [KnownType(typeof(DataExchangeObjectsData<string>))]
    [KnownType(typeof(ActivityLogSearchProgress))]
    [KnownType(typeof(ActivityLogSearchResult))]
    [KnownType(typeof(AsyncTaskStatus))]
    [KnownType(typeof(AsyncTaskStarted))]
    [KnownType(typeof(BackupStarted))]
    [KnownType(typeof(AsyncTaskProgress))]
    [KnownType(typeof(AsyncTaskCompleted))]
    [KnownType(typeof(AsyncTaskToken))]
    [KnownType(typeof(ModemResponse))]
    [KnownType(typeof(SystemStatusEventArgs))]
    [KnownType(typeof(ULPollerServerEventArgs))]
    [KnownType(typeof(LicenseFileDownloadResultType))]
    [KnownType(typeof(LicenseFileDownload))]
    [KnownType(typeof(LicenseFileUpdateResultType))]
    [KnownType(typeof(LicenseFileUpdate))]
    
    [KnownType(typeof(ResultDataControlpoint))]
    [KnownType(typeof(ResultDataIOEvent))]
    [KnownType(typeof(DASStatusCompactCheck))]
    [KnownType(typeof(ControlPointPort))]
    [KnownType(typeof(LocalityCallStatus))]
    [KnownType(typeof(ResultDataIPUnit))]
    [KnownType(typeof(ResultDataLocalityConnectionIPModem))]
    [KnownType(typeof(DeviceInfoCV12))]
    [KnownType(typeof(ResultDataUSBDataCounters))]
    [KnownType(typeof(ObjectChanged))]
    [KnownType(typeof(ObjectOnlineStatus))]
    [KnownType(typeof(ObjectPollingAwaiting))]
    [KnownType(typeof(PollingEvent))]
    [KnownType(typeof(PollingState))]
    [KnownType(typeof(PollingTimeStatus))]
    [KnownType(typeof(LogEventActivity))]
    [KnownType(typeof(LogEventAlarm))]
    [KnownType(typeof(LogEventAlarmReset))]
    [KnownType(typeof(LogEventString))]
    [KnownType(typeof(ResultDataModem))]
    [KnownType(typeof(ResultDataModemDataCounters))]
    [KnownType(typeof(ResultDataIPUnitSetup))]
    [KnownType(typeof(ObjectChangedEvent))]
    [KnownType(typeof(PollingStateEnum))]
    [KnownType(typeof(ResultDataComportLocality))]
    [KnownType(typeof(PollerStateChangedEventArgs))]
    [KnownType(typeof(ClientNotification))]
    [KnownType(typeof(ExportDriverTestResult))]
    [KnownType(typeof(ProgressEvent))]
    [KnownType(typeof(FileCopyProgressEvent))]

    [KnownType(typeof(EncryptionStatusValue))]
    [KnownType(typeof(FullSoftwareType))]
    [KnownType(typeof(SoftwareRevisionType))]

    [KnownType(typeof(FirmwareUpdateState))]

    [KnownType(typeof(BackupResult))]
    [KnownType(typeof(RenamePersonsResult))]

    [KnownType(typeof(ResultDataEncryptionStatus))]

    [KnownType(typeof(IFullSoftware))]
    [KnownType(typeof(FullSoftwareType))]

    [KnownType(typeof(AreaViewChanged))]
    [KnownType(typeof(AreaMonitoringPersonChanged))]
    [KnownType(typeof(AvailableLogFilesMessage))]
    [KnownType(typeof(LogFileWriteMessage))]
    [KnownType(typeof(DatabaseMaintenanceProgress))]
    [KnownType(typeof(SqlServerInfoMessage))]
    public class ULPollerServerEventArgs : EventArgs
    {
        // The setter is protected, so only constructors and derived classes can replace the
        // payload. The payload can be null.
        [DataMember]
        public IPollerEventDataContainer PollerData { get; protected set; }

        // Leaves the payload null. ToString then falls back to the type name.
        public ULPollerServerEventArgs()
        {
            this.PollerData = null;
        }

        public ULPollerServerEventArgs(IPollerEventDataContainer data)
        {
            this.PollerData = data;
        }

        // Works out the object type from the OID, then passes it to the overload below, which
        // builds the ObjectChanged payload.
        public static ULPollerServerEventArgs CreateForUpdatedObject(Int64 oid, ObjectChangedEvent changedEvent)
        {
            var objectType = UniLockOID.GetTypeFromOID(oid);

            return ULPollerServerEventArgs.CreateForUpdatedObject(oid, objectType, changedEvent);
        }

        // Use this overload when the caller already knows the type, so it does not have to be
        // worked out from the OID.
        public static ULPollerServerEventArgs CreateForUpdatedObject(Int64 oid, UniLockObjectType objectType, ObjectChangedEvent changedEvent)
        {
            return new ULPollerServerEventArgs(new ObjectChanged {OID = oid, ObjectType = objectType, ObjectState = changedEvent});
        }

        // Copies the status into a new SystemStatusEventArgs payload and wraps it.
        public static ULPollerServerEventArgs CreateForSystemStatus(SystemStatusInfo systemStatus)
        {
            return new ULPollerServerEventArgs(new SystemStatusEventArgs {SystemStatus = systemStatus});
        }

        // When a payload is present, its own text is returned. For example, an ObjectChanged
        // payload gives "X '42' is Y". With no payload, the full type name is returned instead,
        // "Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ULPollerServerEventArgs".
        public override string ToString()
        {
            if (this.PollerData != null)
                return this.PollerData.ToString();

            return this.GetType().ToString();
        }
    }
}
