using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    /// <summary>
    /// Bool log element ids; each value must match the same number in the bool element table and
    /// stay in the 40xxx range.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum ElementBoolValues
    {
        [EnumMember]
        UnKnown = 0,

        [EnumMember]
        IsAlarm = 40001,

        [EnumMember]
        LicenseIsDemo = 40002,

        [EnumMember]
        IsOutReader = 40003,

        [EnumMember]
        ServerIsDown = 40004,

        // Values  (and the same number in BEE_LOG_STATID_ElementBool table)
        // in 40xxx range
        // Other spellings that callers use for the members above.
        None = UnKnown,
        Unknown = UnKnown,
        // Values that callers use and the list above lacks.
        IsExitReader = IsOutReader,
        [EnumMember]
        LicenseAlmostFull = 40006,
        // Values that callers use and the list above lacks.
        [EnumMember]
        PSS_CardClosesLock = 40007,
    }
}
