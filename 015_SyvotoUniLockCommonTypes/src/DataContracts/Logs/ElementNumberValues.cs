/*
 * Gives numbers to the integer-valued elements of a log entry, the keys that ILogEntry's
 * GetNumberValue and SetNumberValue take. The contract members run from 30001 to 30070, with gaps.
 * The names after the first list are mostly aliases: they have the value of a member above and no
 * EnumMember, so they add no name to the data contract. An alias has the same value as its target,
 * so the two compare equal and no code can tell which spelling a caller used.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum ElementNumberValues
    {
        /// <summary>
        /// UnKnown, None and Unknown are all 0, the value of an unset field of this type.
        /// </summary>
        [EnumMember]
        UnKnown = 0,

        [EnumMember]
        ProgramBuild = 30001,

        [EnumMember]
        ProgramVersion = 30002,

        [EnumMember]
        ControlPointLid = 30003,
        
        [EnumMember]
        KeyCode = 30004,
                
        [EnumMember]
        ControlPointSecurityLevel = 30005,

        [EnumMember]
        KPunktLogDASTimerTime = 30006,

        [EnumMember]
        ChecksumPC = 30007,

        [EnumMember]
        ChecksumControlPoint = 30008,

        [EnumMember]
        LogCount = 30009,

        [EnumMember]
        ControlPointInputNumber = 30010,

        [EnumMember]
        ControlPointOutputNumber = 30011,

        [EnumMember]
        NumberOfOverruns = 30012,

        [EnumMember]
        ChecksumValueBefore = 30013,

        [EnumMember]
        ChecksumValueAfter = 30014,

        [EnumMember]
        ArmTime = 30015,

        [EnumMember]
        SecurityLevel = 30016,

        [EnumMember]
        PreviousSecurityLevel = 30017,

        [EnumMember]
        WebServerPort = 30018,

        [EnumMember]
        Minutes = 30019,

        [EnumMember]
        NumberOfDisarmedAlarms = 30020,

        [EnumMember]
        KeysChangedInControlPoint = 30021,

        [EnumMember]
        NumberOfImportHandled = 30022,

        [EnumMember]
        NumberOfImportErrors = 30023,

        [EnumMember]
        NumberOfImportWarnings = 30024,

        [EnumMember]
        LicenseDemoReason = 30025,

        [EnumMember]
        OperatorLogObjectType = 30026,

        /// <summary>
        /// 30027 is unused: MaxAlarms follows OperatorLogObjectType, 30026.
        /// </summary>
        [EnumMember]
        MaxAlarms = 30028,

        [EnumMember]
        LicenseState = 30029,

        [EnumMember]
        StarNumber = 30030,

        [EnumMember]
        BackupProgressResult = 30031,

        [EnumMember]
        RarelyUsedKey = 30032,

        [EnumMember]
        KeyState = 30033,

        [EnumMember]
        LogCleanupNumberDeleted = 30034,

        [EnumMember]
        KeyNumber = 30035,

        [EnumMember]
        WebAPIPort = 30036,

        [EnumMember]
        OperatorLoginAuthenticationType = 30037,

        [EnumMember]
        OperatorLoginParsedErrorCode = 30038,
        // Values  (and the same number in BEE_LOG_STATID_ElementNumber table)
        // in 30xxx range
        // Other spellings that callers use for the members above.
        None = UnKnown,
        /// <summary>
        /// Enum.ToString on a value with several names may give any of them, so a name read back
        /// from a value can differ from the one that was written.
        /// </summary>
        Unknown = UnKnown,
        // Values that callers use and the list above lacks.
        ArmTimeMinutesSinceMidnight = ArmTime,
        AsteriskNumber = StarNumber,
        /// <summary>
        /// ControlPointArmTime and ControlPointArmTimeMinutesSinceMidnight both equal
        /// KPunktLogDASTimerTime, 30006, so both name one key.
        /// </summary>
        ControlPointArmTime = KPunktLogDASTimerTime,
        ControlPointArmTimeMinutesSinceMidnight = KPunktLogDASTimerTime,
        ControlPointIdNumber = ControlPointLid,
        CreateAndDeleteKeys = KeysChangedInControlPoint,
        DB_Revision = ProgramBuild,
        DemoReason = LicenseDemoReason,
        /// <summary>
        /// InputPort, KeyActive and ServiceID are new values (30047, 30048 and 30052) placed among
        /// the aliases. A new member needs a number not used above, or C# quietly makes it an
        /// alias.
        /// </summary>
        [EnumMember]
        InputPort = 30047,
        [EnumMember]
        KeyActive = 30048,
        NumberOfOverflows = NumberOfOverruns,
        OpSrcTyTyp = OperatorLogObjectType,
        /// <summary>
        /// Parameter4, WebServicePort and WebAPIPort are one value, 30036.
        /// </summary>
        Parameter4 = WebAPIPort,
        [EnumMember]
        ServiceID = 30052,
        WebServicePort = WebAPIPort,
        authentication_type = OperatorLoginAuthenticationType,
        error_code = OperatorLoginParsedErrorCode,
        // Values that callers use and the list above lacks.
        [EnumMember]
        KP_OidRService = 30056,
        [EnumMember]
        KP_OidRRFUnitZone = 30057,
        [EnumMember]
        KP_OidRCloseContact = 30058,
        [EnumMember]
        KP_OidRReader = 30059,
        [EnumMember]
        KP_OidRInput = 30060,
        [EnumMember]
        Stat_SWVMajor = 30061,
        [EnumMember]
        Stat_SWVMinor = 30062,
        [EnumMember]
        Stat_NumberOfClients = 30063,
        [EnumMember]
        Stat_NumberOfEmployees = 30064,
        [EnumMember]
        Stat_OldestEntryDayDiff = 30065,
        [EnumMember]
        IMPORT_RecordNumber = 30066,
        [EnumMember]
        KP_NoOfAlarmController = 30067,
        [EnumMember]
        KP_OidRGroupList = 30068,
        [EnumMember]
        KP_OidRTheftParameter = 30069,
        /// <summary>
        /// PRS_Carrier, 30070, is the highest value.
        /// </summary>
        [EnumMember]
        PRS_Carrier = 30070,
    }
}
