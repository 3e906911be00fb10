namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Stored as a ushort; the implicit values are 0 to 3.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum ExportDriverTestResult : ushort
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        OK,

        [EnumMember]
        Failed,

        [EnumMember]
        AccessDenied,
        // Other spellings that callers use for the members above.
        NotStarted = Unknown,
        Success = OK,
        Failure = Failed,
        GeneralFailure = Failed,
        InvalidPath = AccessDenied,
        // Values that callers use and the list above lacks.
        [EnumMember]
        NotSent = 4,
    }
}
