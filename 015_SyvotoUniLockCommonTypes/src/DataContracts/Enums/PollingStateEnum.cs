using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     Possible values of states of poller services
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public enum PollingStateEnum
    {
        /// <summary>
        ///     The poller has started starting up
        /// </summary>
        [EnumMember] Starting = 0,

        /// <summary>
        ///     Poller state has changed state from starting to started
        /// </summary>
        [EnumMember] Started = 1,

        /// <summary>
        ///     The poller has started shutting down
        /// </summary>
        [EnumMember] Stopping = 2,

        /// <summary>
        ///     The poller has shutdown fully
        /// </summary>
        [EnumMember] Stopped = 3,
        // Other spelling that callers use for a member above: the engine sets Started, which the
        // time-limited poller thread and the client's poller controller read as Running.
        Running = Started,
    }
}
