using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     Possible values of states of poller services
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public enum PollingStatusEnum
    {
        /// <summary>
        ///     A fresh start of the poller
        /// </summary>
        [EnumMember] Start = 0,

        /// <summary>
        ///     Indicates that polling state changed because the database was on a new machine
        /// </summary>
        [EnumMember] DatabaseOnNewMachine = 1,

        /// <summary>
        ///     Indicates that user deactivated polling
        /// </summary>
        [EnumMember] UserDeactivatedPolling = 2,

        /// <summary>
        ///     Indicates that user activated polling
        /// </summary>
        [EnumMember] UserActivatedPolling = 3,

        /// <summary>
        ///     Indicates that polling state changed because the database was changed
        /// </summary>
        [EnumMember] DatabaseChanged = 4,

        /// <summary>
        ///     A refresh of the state of the localities polled
        /// </summary>
        [EnumMember] Refresh = 5,

        /// <summary>
        ///     An attempt to save attributes of the poller state failed
        /// </summary>
        [EnumMember] ErrorSavingLog = 6,
        // Values that callers use and the list above lacks.
        [EnumMember]
        ConfirmStart = 8,
        [EnumMember]
        Demo = 10,
        [EnumMember]
        Disable = 11,
        [EnumMember]
        EngineSoftwareError = 12,
        [EnumMember]
        Maintenance = 15,
        [EnumMember]
        PollingInactive = 16,
        [EnumMember]
        ShutDown = 17,
        [EnumMember]
        UserActivatedWait = 18,
        // Other spellings that callers use for the members above: the editor's start/stop polling
        // buttons send FullyActivate/FullyDeactivate, which the engine handles as the user's
        // ActivateUserPolling/DeactivateUserPolling.
        ActivateUserPolling = UserActivatedPolling,
        FullyActivate = UserActivatedPolling,
        DeactivateUserPolling = UserDeactivatedPolling,
        FullyDeactivate = UserDeactivatedPolling,
    }
}
