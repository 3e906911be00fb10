using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration
{
    public static class ActiveDirectoryDefinitions
    {
        /// <summary>
        /// Kept as a string so it can go straight into a directory search filter.
        /// </summary>
        public const string SAM_ACCOUNT_TYPE = "805306368";
    }

    /// <summary>
    /// Values start at 1, so an unset field read as 0 matches no mode.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum ActiveDirectoryPersonDeletionMode
    {
        [EnumMember]
        Deactivate = 1,

        [EnumMember]
        Delete = 2,

        [EnumMember]
        Leave = 3,
        // Values that callers use and the list above lacks.
        [EnumMember]
        ClearMarkedAccessRightsFromUniLock = 4,
        [EnumMember]
        DoNotDeletePersons = 5,
        // Other spellings that callers use for the members above: the server's AD import keeps a
        // leaver (keys reset, PIN off) in the mode the editor's "deactivate" choice saves.
        RemoveMasterdatafields = Deactivate,
    }
}
