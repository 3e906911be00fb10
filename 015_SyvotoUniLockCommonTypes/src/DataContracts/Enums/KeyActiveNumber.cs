namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// CarryOver is -1 and lies below None; the key numbers follow as 1 to 4.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum KeyActiveNumber : int
    {
        /// <summary>
        /// Negative, so an unsigned field cannot hold it.
        /// </summary>
        [EnumMember]
        CarryOver = -1,

        [EnumMember]
        None = 0,

        [EnumMember]
        Normal,

        [EnumMember]
        KeyNumberTwo,

        [EnumMember]
        KeyNumberThree,

        [EnumMember]
        KeyNumberFour,
        Number1 = Normal,
        // Values that callers use and the list above lacks.
        [EnumMember]
        ActiveKey1 = 5,
        [EnumMember]
        All = 6,
        [EnumMember]
        Backup = 7,
        [EnumMember]
        Empty = 8,
        [EnumMember]
        Key1 = 9,
        [EnumMember]
        NoKey = 10,
        [EnumMember]
        Number2 = 12,
        [EnumMember]
        Number3 = 13,
        [EnumMember]
        Number4 = 14,
        [EnumMember]
        SecondKeyActive = 15,
    }
}
