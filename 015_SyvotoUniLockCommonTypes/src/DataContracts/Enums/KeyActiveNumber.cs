/*
 * Tells which key is active, as an int: None (0), Normal (1) through KeyNumberFour (4), CarryOver
 * at -1 and All at 6. The aliases follow this numbering, so Number2 and Backup are 2 here.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum KeyActiveNumber : int
    {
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
        All = 6,
        // Other spellings that callers use for the members above.
        ActiveKey1 = Normal,
        Key1 = Normal,
        One = Normal,
        Backup = KeyNumberTwo,
        SecondKeyActive = KeyNumberTwo,
        Number2 = KeyNumberTwo,
        Number3 = KeyNumberThree,
        Number4 = KeyNumberFour,
        /// <summary>
        /// Empty and NoKey are 0 like None, which is what a default-initialised field holds.
        /// </summary>
        Empty = None,
        NoKey = None,
    }
}
