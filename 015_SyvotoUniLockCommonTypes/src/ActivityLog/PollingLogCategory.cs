/*
 * Categorizes polling and activity log entries: door and DAS alarms, key and PIN events, operator
 * actions, control point, gateway and poller service status, database, license, firmware, web
 * server and Web API events, area presence and data exchange. The enum is a WCF data contract in
 * the shared data-contract namespace, so each value crosses the service boundary under its member
 * name. From Undefined on, the values are positional up to DataExchangeImportError (121), and the
 * explicitly numbered members follow from 122 to 148.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
namespace Syvoto.UniLock.Common.Types.ActivityLog
{
  /// <summary>
  /// Only members marked EnumMember belong to the contract. Renaming one changes what goes on the
  /// wire, and a value that no marked member has, such as a cast of 129, cannot be serialized.
  /// </summary>
  [DataContract(Namespace = ServiceNamespace.DataContractUri)]
  public enum PollingLogCategory
  {
    /// <summary>
    /// Unsupported is -1, so implicit numbering restarts after it: Undefined is 0 and
    /// AssaultcodeUsed is 1. Inserting or reordering a member anywhere before
    /// DataExchangeImportError shifts every later value.
    /// </summary>
    [EnumMember]
    Unsupported = -1,
    [EnumMember]
    Undefined,
    /// <summary>
    /// The members from AssaultcodeUsed (1) to WrongPinFiveTimes (30) cover alarms, doors, power,
    /// clock changes and key or PIN events.
    /// </summary>
    [EnumMember]
    AssaultcodeUsed,
    [EnumMember]
    DasArmed,
    [EnumMember]
    DasBuyingTimeOutreaderDoesNotUnlock,
    [EnumMember]
    DasInputAlarm,
    [EnumMember]
    DasPrealarmStarted,
    [EnumMember]
    DasTimerArmsAt,
    [EnumMember]
    DasTimerReset,
    [EnumMember]
    DasTimerProgrammed,
    [EnumMember]
    DasUnarmed,
    [EnumMember]
    DoorClosedAfterAlarm,
    [EnumMember]
    DoorForcedOpen,
    [EnumMember]
    DoorLocked,
    [EnumMember]
    DoorNotClosed,
    [EnumMember]
    DoorUnlocked,
    [EnumMember]
    ChangedToPowerOperation,
    [EnumMember]
    ChangedToBatteryOperation,
    [EnumMember]
    DoorcomputerShutdown,
    [EnumMember]
    OverrunInLog,
    [EnumMember]
    ChecksumErrorInControlPoint,
    [EnumMember]
    InputLevelLow,
    [EnumMember]
    InputLevelHigh,
    [EnumMember]
    KeyRejected,
    [EnumMember]
    SecuritylevelChanged,
    [EnumMember]
    StarInput,
    [EnumMember]
    StarStarInput,
    [EnumMember]
    TimeAdjusted,
    [EnumMember]
    TimeChanged,
    [EnumMember]
    TimeChanging,
    [EnumMember]
    WrongPin,
    [EnumMember]
    WrongPinFiveTimes,
    /// <summary>
    /// Operator actions take positional values 31, for SendingUnlockDoor, through 71, for
    /// RemovedControlPointFromPersonGroup.
    /// </summary>
    [EnumMember]
    OperatorActionSendingUnlockDoor,
    [EnumMember]
    OperatorActionActivateOutput,
    [EnumMember]
    OperatorActionDeactivateOutput,
    [EnumMember]
    OperatorActionArmAlarm,
    [EnumMember]
    OperatorActionArmAlarmTimed,
    [EnumMember]
    OperatorActionUnarmAlarm,
    [EnumMember]
    OperatorActionPersonRemovedFromArea,
    [EnumMember]
    OperatorActionPersonAddedToArea,
    [EnumMember]
    OperatorActionLogIn,
    [EnumMember]
    OperatorActionLogOut,
    [EnumMember]
    OperatorActionLogInFailed,
    [EnumMember]
    OperatorActionObjectCreate,
    [EnumMember]
    OperatorActionObjectUpdate,
    [EnumMember]
    OperatorActionObjectDelete,
    [EnumMember]
    OperatorActionDatabaseAttach,
    [EnumMember]
    OperatorActionDatabaseDetach,
    [EnumMember]
    OperatorActionDatabaseBackup,
    [EnumMember]
    OperatorActionDatabaseMaintain,
    [EnumMember]
    OperatorActionDatabaseEmpty,
    [EnumMember]
    OperatorActionImportNoLicense,
    [EnumMember]
    OperatorActionPollingStartedGeneral,
    [EnumMember]
    OperatorActionPollingStoppedGeneral,
    [EnumMember]
    OperatorActionPollingStartedOfControlPoint,
    [EnumMember]
    OperatorActionPollingStoppedOfControlPoint,
    [EnumMember]
    OperatorActionPollingStartedOfLocality,
    [EnumMember]
    OperatorActionPollingStoppedOfLocality,
    [EnumMember]
    OperatorActionPollerServiceStart,
    [EnumMember]
    OperatorActionPollerServiceStop,
    [EnumMember]
    OperatorActionPollerServiceUnload,
    [EnumMember]
    OperatorActionFolderSharing,
    [EnumMember]
    OperatorActionLicenseUpdateFromWeb,
    [EnumMember]
    OperatorActionLicenseUpdateFromDisk,
    [EnumMember]
    OperatorActionLicenseUpdate,
    [EnumMember]
    OperatorActionLogDbCleanup,
    [EnumMember]
    OperatorActionRecalculateChecksums,
    [EnumMember]
    OperatorActionPersonAddedToGroup,
    [EnumMember]
    OperatorActionPersonRemovedFromGroup,
    [EnumMember]
    OperatorActionPersonAddedDirectlyToControlPoint,
    [EnumMember]
    OperatorActionPersonRemovedFromDirectControlPointAccess,
    [EnumMember]
    OperatorActionAddedControlPointToPersonGroup,
    [EnumMember]
    OperatorActionRemovedControlPointFromPersonGroup,
    /// <summary>
    /// ControlPointOnline is 72. The control point, database, poller and gateway status events run
    /// on from here.
    /// </summary>
    [EnumMember]
    ControlPointOnline,
    [EnumMember]
    ControlPointOffline,
    [EnumMember]
    ControlPointOfflinePollingStart,
    [EnumMember]
    ChecksumDifferencePcToControlPoint,
    [EnumMember]
    RamNotInstalled,
    [EnumMember]
    TooManyItems,
    [EnumMember]
    DatabaseBackup,
    [EnumMember]
    DelayedDatabaseBackup,
    [EnumMember]
    PersonValidityPeriodChanged,
    [EnumMember]
    ChecksumErrorInPc,
    [EnumMember]
    KeysChangedInControlPoint,
    [EnumMember]
    SendingToControlPoint,
    [EnumMember]
    PollerServiceStarted,
    [EnumMember]
    PollerServiceStopped,
    [EnumMember]
    PollingStarted,
    [EnumMember]
    PollingStopped,
    [EnumMember]
    PollingStartedGateway,
    [EnumMember]
    PollingStoppedGateway,
    /// <summary>
    /// The connection and gateway events take 90 to 93.
    /// </summary>
    [EnumMember]
    ConnectionError,
    [EnumMember]
    GatewayGoneOffline,
    [EnumMember]
    GatewayGoneOnline,
    [EnumMember]
    GatewayOffline,
    [EnumMember]
    AutomaticAlarmReset,
    [EnumMember]
    PcTimeAdjusted,
    [EnumMember]
    SystemResourcesLow,
    [EnumMember]
    DatabaseDetached,
    [EnumMember]
    DatabaseAttached,
    [EnumMember]
    LogDatabaseCleanupDone,
    [EnumMember]
    LogDatabaseCleanupStarted,
    [EnumMember]
    LicenseState,
    [EnumMember]
    FirmwareUpdateSucess,
    [EnumMember]
    FirmwareUpdateFailed,
    /// <summary>
    /// The web server and Web API start, stop and certificate events take 104 to 111.
    /// </summary>
    [EnumMember]
    WebserverFailedToOpen,
    [EnumMember]
    WebserverStartedSuccess,
    [EnumMember]
    WebserverStoppedSuccess,
    [EnumMember]
    WebApiStartupFailed,
    [EnumMember]
    WebApiStartedSuccess,
    [EnumMember]
    WebApiStoppedSuccess,
    [EnumMember]
    WebApiCertificateExpiring,
    [EnumMember]
    WebApiCertificateExpired,
    /// <summary>
    /// The area events take 112 to 115.
    /// </summary>
    [EnumMember]
    AreaAntipassbackViolationDetected,
    [EnumMember]
    PersonArrivedInArea,
    [EnumMember]
    PersonLeftArea,
    [EnumMember]
    AreaStayTimeExpired,
    [EnumMember]
    ClientConnected,
    [EnumMember]
    ClientDisconnected,
    [EnumMember]
    DataExchangeExportError,
    [EnumMember]
    DataExchangeImportStarted,
    [EnumMember]
    DataExchangeImportSummary,
    /// <summary>
    /// DataExchangeImportError is 121, the last positional value. A positional member added after
    /// it would take 122 and share that value with BoardFirmwareAvailableCheckError.
    /// </summary>
    [EnumMember]
    DataExchangeImportError,
    // Values that callers use and the list above lacks.
    [EnumMember]
    BoardFirmwareAvailableCheckError = 122,
    [EnumMember]
    ComHardwareReset = 123,
    [EnumMember]
    ComInterfaceRestart = 124,
    [EnumMember]
    ControllerInformation = 125,
    [EnumMember]
    CurrentAlarms = 126,
    [EnumMember]
    HardwareReboot = 127,
    [EnumMember]
    InternalError = 128,
    /// <summary>
    /// InternalError is 128 and NewBoardFirmwareAvailable is 130, so no member has 129.
    /// </summary>
    [EnumMember]
    NewBoardFirmwareAvailable = 130,
    [EnumMember]
    NotSpecified = 131,
    [EnumMember]
    Ntp = 132,
    /// <summary>
    /// The report-to-server members pair an OK or plain value with a warning value from 133 to 144,
    /// and ReportToServerComError is 145.
    /// </summary>
    [EnumMember]
    ReportAlarmToServerOK = 133,
    [EnumMember]
    ReportAlarmToServerWarning = 134,
    [EnumMember]
    ReportBoardInfo = 135,
    [EnumMember]
    ReportBoardInfoWarning = 136,
    [EnumMember]
    ReportEventToServerOK = 137,
    [EnumMember]
    ReportEventToServerWarning = 138,
    [EnumMember]
    ReportLatchReleaseTimeToServer = 139,
    [EnumMember]
    ReportLatchReleaseTimeToServerWarning = 140,
    [EnumMember]
    ReportRegistrationToServerOK = 141,
    [EnumMember]
    ReportRegistrationToServerWarning = 142,
    [EnumMember]
    ReportTamperToServerOK = 143,
    [EnumMember]
    ReportTamperToServerWarning = 144,
    [EnumMember]
    ReportToServerComError = 145,
    [EnumMember]
    SerialPortReset = 146,
    [EnumMember]
    TamperClose = 147,
    [EnumMember]
    TamperOpen = 148,
    // Other spellings that callers use for the members above: the alarm log grouping rejects the
    // category that GetPollingLogCategory gives an undefined log number.
    LogCategoryUndefined = Undefined,
  }
}
