using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ActiveDirectoryIntegration
{
    /// <summary>
    /// Values start at 1, so a default zero never maps to a valid deletion mode; serialized values
    /// must not be renumbered.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum ActiveDirectoryPersonDeletionMode
    {
        /// <summary>
        /// persons deactivates, but not deletes
        /// </summary>
        [EnumMember]
        Deactivate = 1,

        /// <summary>
        /// persons will be deleted, if no key or alarm is attached
        /// </summary>
        [EnumMember]
        Delete,

        /// <summary>
        /// persons will not deleted or disabled, but removed from ad group sync
        /// </summary>
        [EnumMember]
        Leave,
        // Values that callers use and the list above lacks.
        [EnumMember]
        ClearMarkedAccessRightsFromUniLock = 4,
        [EnumMember]
        DoNotDeletePersons = 5,
        [EnumMember]
        RemoveMasterdatafields = 6,
    }
}
