namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Explicit values mark the kind of request a client sends to the server; keep them stable.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum ClientToServerMessageType
    {
        /// <summary>
        /// Zero is a real command, so a default value means UnlockDoor.
        /// </summary>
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

        [EnumMember]
        StartStopPolling = 6,

        [EnumMember]
        UpdateControlPoint = 7,

        [EnumMember]
        UpdateUnit = 8,

        [EnumMember]
        StartStopPollingOfAllTimePolledLocalitys = 9,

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
        CTSMsgSwitch_Area_Monitoring_DAS_Armed = 18,
        [EnumMember]
        CTSMsgSwitch_Area_Monitoring_DAS_Disarmed = 19,
        [EnumMember]
        CreateNewTableData = 20,
        [EnumMember]
        DASArm = 21,
        [EnumMember]
        DASArmingTimeOverride = 22,
        [EnumMember]
        DASDisarm = 23,
        [EnumMember]
        DeleteTable = 24,
        [EnumMember]
        DeleteUser = 25,
        [EnumMember]
        DeleteUserAccessRights = 26,
        [EnumMember]
        DeleteUserSchedulesRight = 27,
        [EnumMember]
        DoorCommandArmAlarm = 28,
        [EnumMember]
        DoorCommandArmAlarmTimed = 29,
        [EnumMember]
        DoorCommandUnarmAlarm = 30,
        [EnumMember]
        DoorCommandUnlockDoor = 31,
        [EnumMember]
        EditUser = 32,
        [EnumMember]
        ExportData_WCF = 33,
        [EnumMember]
        ExportData_WCF_Flat = 34,
        [EnumMember]
        ExportDriverTestSetup = 35,
        [EnumMember]
        ForceCheckForNewSoftwareUpdate = 36,
        [EnumMember]
        GetNewSoftwareInfo = 37,
        [EnumMember]
        MASTER_Off = 38,
        [EnumMember]
        MASTER_On = 39,
        [EnumMember]
        MASTER_TimedOn = 40,
        [EnumMember]
        MarkOBMPicture_WCF = 41,
        [EnumMember]
        NewOBMProfile_WCF = 42,
        [EnumMember]
        NewObmToFarPollingAtWebServer = 43,
        [EnumMember]
        None = 44,
        [EnumMember]
        PollerChangePolling = 45,
        [EnumMember]
        PollerStateChange_ActivateOutput = 46,
        [EnumMember]
        PollerStateChange_ArmAlarm = 47,
        [EnumMember]
        PollerStateChange_DeactivateOutput = 48,
        [EnumMember]
        PollerStateChange_InstallFirmware = 49,
        [EnumMember]
        PollerStateChange_RequestCheckUnit = 50,
        [EnumMember]
        PollerStateChange_SetForceSecuritylevel = 51,
        [EnumMember]
        PollerStateChange_TimedArmAlarm = 52,
        [EnumMember]
        PollerStateChange_UnarmAlarm = 53,
        [EnumMember]
        PollerStateChange_UnlockDoor = 54,
        [EnumMember]
        PollerStateChange_UploadFirmwareQuickly = 55,
        [EnumMember]
        StartStopPollingAtWebServer = 56,
        [EnumMember]
        TagClosed_WCF = 57,
        [EnumMember]
        TriggerPortIn = 58,
        [EnumMember]
        TriggerPortOut = 59,
        [EnumMember]
        UnlockThenLock = 60,
        [EnumMember]
        UpdateAlarmWarningLevels_WCF = 61,
        [EnumMember]
        UpdateCU_WCF = 62,
        [EnumMember]
        UpdateControlUnit = 63,
        [EnumMember]
        UpdateDeviceFirmware = 64,
        [EnumMember]
        UpdateGlobalSetting_WCF = 65,
        [EnumMember]
        UpdateLocalityTimedConnection = 66,
        [EnumMember]
        UpdateQuickFirmware = 67,
    }
}
