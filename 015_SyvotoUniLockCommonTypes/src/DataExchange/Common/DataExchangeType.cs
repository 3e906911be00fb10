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
        // The shared exception period's and the operator group's "used by" and delete checks ask
        // for the channels holding them as sub-objects, which only import channels store.
        ClientBackup = Import,
        NormalDataExchange = Import,
        // Values that callers use and the list above lacks.
        // The Conventus unit stores its three booking flags as items with these ids; the
        // editor and the import read them back under the item ids of the same names.
        [EnumMember]
        ConventusBookingMember = DataExchangeItemIdEnum.ConventusBookingMember,
        [EnumMember]
        ConventusBookingPin = DataExchangeItemIdEnum.ConventusBookingPin,
        [EnumMember]
        ConventusBookingUnlocked = DataExchangeItemIdEnum.ConventusBookingUnlocked,
        [EnumMember]
        Invalid = 7,
    }
}
