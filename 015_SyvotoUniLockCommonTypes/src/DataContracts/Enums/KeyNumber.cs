/*
 * Numbers a key slot from NormalKey (0) to KeyNumberFour (3). Its aliases sit one lower than in
 * KeyActiveNumber: Number2 is 1 here but 2 there. Casting a value straight from one enum to the
 * other therefore shifts the key by one.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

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
        // Other spellings that callers use for the members above.
        Backup = KeyNumberTwo,
        First = NormalKey,
        Normal = NormalKey,
        Number1 = NormalKey,
        Number2 = KeyNumberTwo,
        PrimaryKey = NormalKey,
        Primary = NormalKey,
        Second = KeyNumberTwo,
        SecondaryKey = KeyNumberTwo,
        Secondary = KeyNumberTwo,
    }
}
