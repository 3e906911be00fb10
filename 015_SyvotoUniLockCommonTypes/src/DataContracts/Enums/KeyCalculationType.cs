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
        // The editor's key type box (Standard, LicensePlateT1, CrossPoint by index) and the key code
        // conversion (Hardcoded, LicensePlate, CrossPoint) name the hex and licence plate types so.
        Standard = HEX,
        Hardcoded = HEX,
        LicensePlateT1 = ASCII,
        LicensePlate = ASCII,
        // Values that callers use and the list above lacks.
        [EnumMember]
        DESCodeFromCustomer = 3,
        [EnumMember]
        DESCodeFromSyvoto = 4,
        [EnumMember]
        None = 8,
        [EnumMember]
        SerialNumber = 9,
        [EnumMember]
        TwentyCharacterLicensePlateOnlyDigitsUsed = 11,
        UniKey = HEX,
    }
}
