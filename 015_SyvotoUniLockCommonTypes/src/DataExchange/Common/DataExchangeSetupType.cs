using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    /// <summary>
    /// Unknown = 0 keeps a default value from being taken as a real setup kind.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum DataExchangeSetupType
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Booking,

        [EnumMember]
        Accessor,

        [EnumMember]
        Synchronization,

        [EnumMember]
        OperatorGroup,
        // Values that callers use and the list above lacks.
        [EnumMember]
        ActiveDirectoryGroups = 5,
        [EnumMember]
        ActiveDirectoryOperatorGroups = 6,
        [EnumMember]
        ConventusUnit = 7,
        [EnumMember]
        DOOR = 8,
        [EnumMember]
        DataExchangeSetupImport = 9,
        [EnumMember]
        Import = 10,
        [EnumMember]
        OperatorGroups = 11,
        [EnumMember]
        OutputFormat = 12,
        [EnumMember]
        Password = 13,
        [EnumMember]
        Pronestor = 14,
        [EnumMember]
        ServerUri = 15,
        [EnumMember]
        UniLock = 16,
        [EnumMember]
        Username = 17,
        // Values that callers use and the list above lacks.
        [EnumMember]
        ImportResource = 18,
    }
}
