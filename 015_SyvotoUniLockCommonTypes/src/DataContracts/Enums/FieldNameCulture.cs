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
        FieldShowCultureEng = 2
    }
}
