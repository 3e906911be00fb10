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
        // Other spellings that callers use for the members above: the editor, the server and the
        // imports compare and store the cultures that CultureUtils gives under these names.
        DaDk = FieldShowCultureDK,
        EN_US = FieldShowCultureEng,
        SecondaryCulture = FieldShowCultureEng,
        da_DK = DaDk,
        EnUS = EN_US,
        en_US = EN_US,
    }
}
