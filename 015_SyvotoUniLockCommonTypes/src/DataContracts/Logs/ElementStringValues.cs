/*
 * Gives numbers to the text-valued elements of a log entry, the keys that ILogEntry's
 * GetStringValue and SetStringValue take. The contract members are 20001 to 20036 without 20015,
 * then 20044, 20046 and 20061 to 20070. Every other name is an alias: it has the value of a member
 * above and no EnumMember, so it adds no name to the data contract and compares equal to its
 * target. A new member therefore needs an unused number, because C# silently turns a repeated
 * value into an alias.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum ElementStringValues
    {
        /// <summary>
        /// UnKnown, None and Unknown are all 0, the value of an unset field of this type.
        /// </summary>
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

        /// <summary>
        /// 20015 is unused: ClientMachineAddress follows OutputName, 20014. RemoteAddress is
        /// another name for it.
        /// </summary>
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


        /// <summary>
        /// Hostname and WorkstationFullName both equal ClientMachineName, 20024.
        /// </summary>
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
        // Other spellings that callers use for the members above.
        DASGroupName = DasGroupName,
        // Values that callers use and the list above lacks.
        AffectedObjectName = ObjectName,
        BackupObject = BackupUserMessage,
        BackupTime = DelayedBackupTimeStr,
        CertificateName = WebAPICertificateName,
        GatewayName = LocalityName,
        Hostname = ClientMachineName,
        Info = ExchangeInfo,
        [EnumMember]
        InputPort = 20044,
        /// <summary>
        /// OperatorLogText equals SharedFolderName, 20027, so the two names are one key.
        /// </summary>
        OperatorLogText = SharedFolderName,
        [EnumMember]
        OperatorLoginDomainPath = 20046,
        Parameter1 = WebAPICertificateName,
        /// <summary>
        /// Parameter5 and ServerName both equal InstallationMachine, 20030. Parameter1 and
        /// CertificateName both equal WebAPICertificateName, 20029.
        /// </summary>
        Parameter5 = InstallationMachine,
        PersonGroupName = GroupName,
        RemoteAddress = ClientMachineAddress,
        SdNameTextFullName = OperatorName,
        SdNameTextName = ObjectName,
        SdNameTextRdrName = ControlPointName,
        ServerName = InstallationMachine,
        /// <summary>
        /// SgSrcGrpNnTextName, PersonGroupName and KP_GroupName are three more names for GroupName,
        /// 20011.
        /// </summary>
        SgSrcGrpNnTextName = GroupName,
        SgSrcSgNnTextFullName = PersonName,
        WorkstationFullName = ClientMachineName,
        additional_information = OperatorLoginRawErrorInformation,
        attempt_user_name = OperatorLoginUserName,
        domain_name = OperatorLoginDomainName,
        // Values that callers use and the list above lacks.
        [EnumMember]
        IMPORT_ErrorTextHeader = 20061,
        /// <summary>
        /// This block of new values, 20061 to 20067, is followed by more aliases and then 20068 to
        /// 20070.
        /// </summary>
        [EnumMember]
        Stat_ServerComputerName = 20062,
        [EnumMember]
        KP_NameRInput = 20063,
        [EnumMember]
        MMT_DestinationFilePath = 20064,
        [EnumMember]
        LIC_LicenseFeatureValue = 20065,
        [EnumMember]
        OPR_OperatorDescription = 20066,
        [EnumMember]
        KP_LocationName = 20067,
        // Other spellings that callers use for the members above.
        MMT_ImportFilePath = ImportPath,
        KP_GroupName = GroupName,
        OBS_OperatorInputName = InputName,
        // Values that callers use and the list above lacks.
        [EnumMember]
        BKP_PersonFirstName = 20068,
        [EnumMember]
        LIC_LicenseFeature = 20069,
        /// <summary>
        /// LIC_LicenseDescription, 20070, is the highest value. LIC_LicenseFeature (20069) and
        /// LIC_LicenseFeatureValue (20065) are separate keys.
        /// </summary>
        [EnumMember]
        LIC_LicenseDescription = 20070,
    }
}
