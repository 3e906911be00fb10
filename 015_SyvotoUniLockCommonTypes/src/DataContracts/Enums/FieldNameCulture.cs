namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Starts at 1; a zero value is unnamed.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum FieldNameCulture
    {
        [System.Runtime.Serialization.EnumMember]
        FieldShowCultureDK = 1,

        [System.Runtime.Serialization.EnumMember]
        FieldShowCultureEng = 2,
        // Values that callers use and the list above lacks.
        DaDk = 3,
        EN_US = 4,
        SecondaryCulture = 6,
        // Other spellings that callers use for the members above.
        da_DK = DaDk,
        EnUS = EN_US,
        en_US = EN_US,
    }
}
