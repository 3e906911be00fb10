/*
 * Ranks how severe a failed function is: Unknown (0), Information (1), Warning (2), Error (3) and
 * Critical (4), with numbers rising in that order so that levels can be compared with < and >.
 * Every other name is an unmarked alias of one of these five.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum FunctionFailSeverity
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Information = 1,

        [EnumMember]
        Warning = 2,

        [EnumMember]
        Error = 3,

        [EnumMember]
        Critical = 4,
        // Other spellings that callers use for the members above.
        ERROR = Error,
        ErrorMessage = Error,
        Error_Level3 = Error,
        SOFT_ERROR = Error,
        RETURN_WITH_ERROR = Error,
        Major = Error,
        RequestedActionFailed = Error,
        MINOR_ERROR = Error,
        Escalating = Error,
        CRITICAL = Critical,
        FatalAlarm = Critical,
        Severity_High = Critical,
        MajorFailure = Critical,
        Unacceptable = Critical,
        SemiFatal = Critical,
        FailureAffectsSystem = Critical,
        ServerRestart = Critical,
        Fatal = Critical,
        /// <summary>
        /// Error_Level2 maps to Warning (2), while Error_Level3 above maps to Error (3). Debug,
        /// below, is Information (1).
        /// </summary>
        Error_Level2 = Warning,
        RETURN_WITH_WARNING = Warning,
        Important = Warning,
        Cosmetic = Warning,
        NonSevere = Warning,
        NonFatal = Warning,
        Normal = Information,
        General = Information,
        Info = Information,
        Debug = Information,
        None = Unknown,
        TODO_Severity = Unknown,
    }
}
