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
        Import = 10,
        [EnumMember]
        OutputFormat = 12,
        [EnumMember]
        Password = 13,
        [EnumMember]
        ServerUri = 15,
        [EnumMember]
        Username = 17,
        // Other spellings that callers use for the members above: the editor's Pronestor and
        // Winkas views pass DataExchangeSetupImport and UniLock for the rooms and resources that
        // their controllers accept as Pronestor and DOOR and the import setups read as Booking;
        // the Active Directory view passes OperatorGroups, its controller accepts
        // ActiveDirectoryOperatorGroups. The Conventus and Active Directory views pass Import for a
        // unit's and an AD group's choices, their controllers accept ConventusUnit and
        // ActiveDirectoryGroups; the Exchange view passes ImportResource, its controller Import.
        DataExchangeSetupImport = Booking,
        Pronestor = Booking,
        UniLock = Booking,
        DOOR = Booking,
        OperatorGroups = OperatorGroup,
        ActiveDirectoryOperatorGroups = OperatorGroup,
        ConventusUnit = Import,
        ActiveDirectoryGroups = Import,
        ImportResource = Import,
    }
}
