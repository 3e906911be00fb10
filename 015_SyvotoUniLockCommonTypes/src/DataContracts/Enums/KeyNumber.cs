namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Zero based, unlike KeyActiveNumber: NormalKey 0 up to KeyNumberFour 3. The two do not share
    /// values.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum KeyNumber
    {
        [EnumMember]
        NormalKey = 0,

        [EnumMember]
        KeyNumberTwo,

        [EnumMember]
        KeyNumberThree,

        [EnumMember]
        KeyNumberFour
    }
}
