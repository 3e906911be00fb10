namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// How a key number is computed from the raw data.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum KeyCalculationType
    {
        [EnumMember]
        HEX = 0,

        [EnumMember]
        ASCII = 1,

        [EnumMember]
        Crosspoint = 2,
        // Other spellings that callers use for the members above.
        CrossPoint = Crosspoint,
        Hex = HEX,
        // Values that callers use and the list above lacks.
        [EnumMember]
        DESCodeFromCustomer = 3,
        [EnumMember]
        DESCodeFromSyvoto = 4,
        [EnumMember]
        Hardcoded = 5,
        [EnumMember]
        LicensePlate = 6,
        [EnumMember]
        LicensePlateT1 = 7,
        [EnumMember]
        None = 8,
        [EnumMember]
        SerialNumber = 9,
        [EnumMember]
        Standard = 10,
        [EnumMember]
        TwentyCharacterLicensePlateOnlyDigitsUsed = 11,
        [EnumMember]
        UniKey = 12,
    }
}
