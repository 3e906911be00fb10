using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     Describes a kind of progress
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public enum ProgressType
    {
        /// <summary>
        ///     Backup operation
        /// </summary>
        [EnumMember] Backup = 0,

        /// <summary>
        ///     Validation of a backup folder
        /// </summary>
        [EnumMember] ValidateFolder,

        /// <summary>
        ///     Verfication of a backup
        /// </summary>
        [EnumMember] Verify,

        /// <summary>
        ///     Restore of a backup
        /// </summary>
        [EnumMember] Restore,
        RestoreProgress = Restore,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Modifying = 4,
        [EnumMember]
        VerifyProgress = 6,
    }
}
