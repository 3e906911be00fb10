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
        CheckForNewSoftware = 14
    }
}
