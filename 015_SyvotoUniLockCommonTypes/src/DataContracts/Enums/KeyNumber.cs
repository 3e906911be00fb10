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
        KeyNumberFour,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Backup = 4,
        [EnumMember]
        First = 5,
        [EnumMember]
        Normal = 6,
        [EnumMember]
        Number1 = 7,
        [EnumMember]
        Number2 = 8,
        [EnumMember]
        PrimaryKey = 9,
        [EnumMember]
        Second = 10,
        [EnumMember]
        SecondaryKey = 11,
    }
}
