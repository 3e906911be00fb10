using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    /// <summary>
    /// String log element ids in the 20xxx range, matching the string element table. 20015 is
    /// unused; new entries continue after 20036.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum ElementStringValues
    {
        [EnumMember]
        UnKnown = 0,

        [EnumMember]
        ProgramRevision = 20001,

        [EnumMember]
        ControlPointName = 20002,

        [EnumMember]
        PersonName = 20003,

        [EnumMember]
        TimeTableName = 20004,

        [EnumMember]
        SecurityLevelTimeTableName = 20005,

        [EnumMember]
        OperatorName = 20006,

        [EnumMember]
        DriveLetter = 20007,

        [EnumMember]
        MemorySpace = 20008,

        [EnumMember]
        LocalityName = 20009,

        [EnumMember]
        AlarmDisarmOperatorName = 20010,

        [EnumMember]
        GroupName = 20011,

        [EnumMember]
        ExchangeChannelName = 20012,

        [EnumMember]
        InputName = 20013,

        [EnumMember]
        OutputName = 20014,

        [EnumMember]
        ClientMachineAddress = 20016,

        [EnumMember]
        DelayedBackupTimeStr = 20017,

        [EnumMember]
        DeleteTimeTableName = 20018,

        [EnumMember]
        DasGroupName = 20019,

        [EnumMember]
        WindowsUser = 20020,

        [EnumMember]
        ImportPath = 20021,

        [EnumMember]
        ObjectName = 20022,

        [EnumMember]
        IntegrationRoom = 20023,


        [EnumMember]
        ClientMachineName = 20024,

        [EnumMember]
        BackupUserMessage = 20025,

        [EnumMember]
        Area = 20026,

        [EnumMember]
        SharedFolderName = 20027,

        [EnumMember]
        WebAPIStartupErrorMessage = 20028,

        [EnumMember]
        WebAPICertificateName = 20029,

        [EnumMember]
        InstallationMachine = 20030,

        [EnumMember]
        OperatorLoginDomainName = 20031,

        [EnumMember]
        OperatorLoginUserName = 20032,

        [EnumMember]
        OperatorLoginRawErrorInformation = 20033,

        [EnumMember]
        TaskName = 20034,

        [EnumMember]
        ExchangeInfo = 20035,

        [EnumMember]
        OperatorGroupName = 20036,

        // Values  (and the same number in BEE_LOG_STATID_ElementString table)
        // in 20xxx range
        // Other spellings that callers use for the members above.
        None = UnKnown,
        Unknown = UnKnown,
    }
}
