using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    /// <summary>
    /// Datetime log element ids; each must match its table entry and stay in the 10xxx range.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum ElementDatetimeValues
    {
        [EnumMember]
        UnKnown = 0,

        [EnumMember]
        ControlPoint = 10001,

        [EnumMember]
        OperatorDisarmTime = 10002,

        [EnumMember]
        ProgramRevision = 10003,

        [EnumMember]
        WebAPICertificateExpireDate = 10004,

        // Values and the same number in BEE_LOG_STATID_ElementDateTime table)
        // in 10xxx range
        // Other spellings that callers use for the members above.
        None = UnKnown,
        Unknown = UnKnown,
        // Values that callers use and the list above lacks.
        CertificateExpiryDate = WebAPICertificateExpireDate,
        // The log save reads the control point's event time, which the migration
        // Update_LogDb_20180906 also takes as the search time, as SearchDateTime.
        SearchDateTime = ControlPoint,
    }
}
