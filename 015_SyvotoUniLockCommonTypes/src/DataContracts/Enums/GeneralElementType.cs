/*
 * Keys general entries: the operator module, the last validity period change, polling of all
 * time-polled locations, the log database cleanup setting and its run, the last backup result, the
 * last exception period check, area monitoring's last processed log and the next index
 * maintenance. Further marked kinds start at 13.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum GeneralElementType
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        OperatorModuleEnabled = 1,

        [EnumMember]
        LastGyldighedsPeriodeChangeDone = 2,

        [EnumMember]
        PollingActiveAllTimePolledLocations = 3,

        [EnumMember]
        LogDBCleanupSetting = 5,

        [EnumMember]
        LogDBCleanupExecuted = 6,

        [EnumMember]
        LastBackupResult = 7,

        [EnumMember]
        LastExceptionPeriodCheck = 8,

        [EnumMember]
        LastLogProcessedByAreaMonitoring = 9,

        [EnumMember]
        NextDatabaseIndexMaintenance = 10,
        // Other spellings that callers use for the members above.
        LogDbCleanupExecuted = LogDBCleanupExecuted,
        // Values that callers use and the list above lacks.
        AuditOfDatabaseBackupResult = LastBackupResult,
        DatabaseIndexMaintenance = NextDatabaseIndexMaintenance,
        [EnumMember]
        DatabaseMessages = 13,
        LastBackup = LastBackupResult,
        LastExceptionCheck = LastExceptionPeriodCheck,
        LastProcessedAreaLog = LastLogProcessedByAreaMonitoring,
        /// <summary>
        /// LastUniLockCleanupTime names the cleanup executed entry (6), not the cleanup setting
        /// (5).
        /// </summary>
        LastUniLockCleanupTime = LogDBCleanupExecuted,
        LastValidityPeriodChange = LastGyldighedsPeriodeChangeDone,
        LogDbAutoCleanMonths = LogDBCleanupSetting,
        OperatorModuleSetup = OperatorModuleEnabled,
        Operator_Module = OperatorModuleEnabled,
        [EnumMember]
        PollerDataChange = 22,
        [EnumMember]
        PollingActivity = 23,
        [EnumMember]
        Status = 24,
        /// <summary>
        /// Timeout is an alias of LogDBCleanupSetting (5), as is LogDbAutoCleanMonths, so all three
        /// names refer to one entry.
        /// </summary>
        Timeout = LogDBCleanupSetting,
    }
}
