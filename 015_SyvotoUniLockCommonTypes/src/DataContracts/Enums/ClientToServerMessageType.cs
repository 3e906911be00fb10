/*
 * Numbers the commands a client sends to the server. The first members, 0 to 14, cover door,
 * output and alarm commands, polling, unit and control point updates, export driver tests and
 * firmware, and marked extra values follow from 15. Every other name is an alias equal to one of
 * these. A switch on the value therefore handles, for example, DASArm and MASTER_On under the
 * ArmAlarm case (3).
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum ClientToServerMessageType
    {
        [EnumMember]
        UnlockDoor = 0,

        [EnumMember]
        ActivateOutput = 1,

        [EnumMember]
        DeactivateOutput = 2,

        [EnumMember]
        ArmAlarm = 3,

        [EnumMember]
        ArmAlarmTimed = 4,

        [EnumMember]
        UnarmAlarm = 5,

        /// <summary>
        /// StartStopPolling (6) also answers to PollerChangePolling and
        /// StartStopPollingAtWebServer. The two polling commands for time-polled localities are
        /// separate values (9 and 11).
        /// </summary>
        [EnumMember]
        StartStopPolling = 6,

        [EnumMember]
        UpdateControlPoint = 7,

        [EnumMember]
        UpdateUnit = 8,

        [EnumMember]
        StartStopPollingOfAllTimePolledLocalitys = 9,

        /// <summary>
        /// TestExportDriver (10) is shared with ExportData_WCF and ExportDriverTestSetup, while
        /// ExportData_WCF_Flat has its own value, 34.
        /// </summary>
        [EnumMember]
        TestExportDriver = 10,

        [EnumMember]
        StartStopPollingOfTimePolledLocalityConnection = 11,

        [EnumMember]
        InstallFirmware = 12,

        [EnumMember]
        UploadFirmwareQuickly = 13,

        [EnumMember]
        CheckForNewSoftware = 14,
        // Values that callers use and the list above lacks.
        [EnumMember]
        AddJobLogEntry_WCF = 15,
        [EnumMember]
        AddUser = 16,
        [EnumMember]
        AssignTeamLocksAndKeysToCp = 17,
        [EnumMember]
        CreateNewTableData = 20,
        [EnumMember]
        DeleteTable = 24,
        [EnumMember]
        DeleteUser = 25,
        [EnumMember]
        DeleteUserAccessRights = 26,
        [EnumMember]
        DeleteUserSchedulesRight = 27,
        [EnumMember]
        EditUser = 32,
        ExportData_WCF = TestExportDriver,
        [EnumMember]
        ExportData_WCF_Flat = 34,
        ExportDriverTestSetup = TestExportDriver,
        ForceCheckForNewSoftwareUpdate = CheckForNewSoftware,
        GetNewSoftwareInfo = CheckForNewSoftware,
        MASTER_Off = UnarmAlarm,
        MASTER_On = ArmAlarm,
        MASTER_TimedOn = ArmAlarmTimed,
        [EnumMember]
        MarkOBMPicture_WCF = 41,
        [EnumMember]
        NewOBMProfile_WCF = 42,
        [EnumMember]
        NewObmToFarPollingAtWebServer = 43,
        /// <summary>
        /// None is 44, not 0. Value 0 is UnlockDoor, so a default-initialised field of this type
        /// reads as UnlockDoor.
        /// </summary>
        [EnumMember]
        None = 44,
        PollerChangePolling = StartStopPolling,
        /// <summary>
        /// These two PollerStateChange_ names map to different members: RequestCheckUnit maps to
        /// UpdateUnit (8), and SetForceSecuritylevel maps to UpdateControlPoint (7).
        /// </summary>
        PollerStateChange_RequestCheckUnit = UpdateUnit,
        PollerStateChange_SetForceSecuritylevel = UpdateControlPoint,
        StartStopPollingAtWebServer = StartStopPolling,
        [EnumMember]
        TagClosed_WCF = 57,
        [EnumMember]
        UpdateAlarmWarningLevels_WCF = 61,
        UpdateCU_WCF = UpdateControlPoint,
        UpdateControlUnit = UpdateControlPoint,
        [EnumMember]
        UpdateGlobalSetting_WCF = 65,
        /// <summary>
        /// UpdateLocalityTimedConnection is UpdateUnit (8), not one of the locality polling values.
        /// </summary>
        UpdateLocalityTimedConnection = UpdateUnit,
        // Other spellings that callers use for the members above: the editor, the web server, the
        // Web API and the area monitoring send these for the control unit and locality commands
        // that the poller thread carries out under its PollerStateChange_ names.
        PollerStateChange_UnlockDoor = UnlockDoor,
        DoorCommandUnlockDoor = UnlockDoor,
        UnlockThenLock = UnlockDoor,
        PollerStateChange_ArmAlarm = ArmAlarm,
        DoorCommandArmAlarm = ArmAlarm,
        DASArm = ArmAlarm,
        CTSMsgSwitch_Area_Monitoring_DAS_Armed = ArmAlarm,
        PollerStateChange_UnarmAlarm = UnarmAlarm,
        DoorCommandUnarmAlarm = UnarmAlarm,
        DASDisarm = UnarmAlarm,
        CTSMsgSwitch_Area_Monitoring_DAS_Disarmed = UnarmAlarm,
        PollerStateChange_TimedArmAlarm = ArmAlarmTimed,
        DoorCommandArmAlarmTimed = ArmAlarmTimed,
        DASArmingTimeOverride = ArmAlarmTimed,
        PollerStateChange_ActivateOutput = ActivateOutput,
        /// <summary>
        /// TriggerPortOut is ActivateOutput (1), and TriggerPortIn below is DeactivateOutput (2).
        /// </summary>
        TriggerPortOut = ActivateOutput,
        PollerStateChange_DeactivateOutput = DeactivateOutput,
        TriggerPortIn = DeactivateOutput,
        PollerStateChange_InstallFirmware = InstallFirmware,
        UpdateDeviceFirmware = InstallFirmware,
        PollerStateChange_UploadFirmwareQuickly = UploadFirmwareQuickly,
        UpdateQuickFirmware = UploadFirmwareQuickly,
    }
}
