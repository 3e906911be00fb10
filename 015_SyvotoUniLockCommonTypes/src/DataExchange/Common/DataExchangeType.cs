using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    /// <summary>
    /// Unknown = 0 is the default for an unset value, so a freshly created contract never claims to
    /// be an export or import.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum DataExchangeType
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Export,

        [EnumMember]
        Import,
        // Other spellings that callers use for the members above.
        NONE = Unknown,
        // Values that callers use and the list above lacks.
        [EnumMember]
        ClientBackup = 3,
        [EnumMember]
        ConventusBookingMember = 4,
        [EnumMember]
        ConventusBookingPin = 5,
        [EnumMember]
        ConventusBookingUnlocked = 6,
        [EnumMember]
        Invalid = 7,
        [EnumMember]
        NormalDataExchange = 8,
    }
}
