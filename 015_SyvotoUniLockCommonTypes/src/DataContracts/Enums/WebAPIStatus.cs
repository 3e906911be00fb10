using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    /// Running state of the Web API; the values are serialized, so existing numbers must not be
    /// renumbered.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum WebAPIStatus
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Running = 1,
        /// <summary>
        /// The WithInfo states pair with a WebAPIStatusReason that explains them.
        /// </summary>
        [EnumMember]
        RunningWithInfo = 2,
        [EnumMember]
        Restarting = 3,
        [EnumMember]
        Stopped = 4,
        [EnumMember]
        StoppedWithInfo = 5,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Starting = 9,
        Undefined = Unknown,
        not_running = Stopped,
        // Other spellings that callers use for the members above: the server sets Faulted (with the
        // failure's reason) and OnDemo or temporally_down (with a demo or certificate reason); the
        // editor's Web API panel reads them as Error and Warning, with the same reasons.
        Error = StoppedWithInfo,
        Faulted = StoppedWithInfo,
        Warning = RunningWithInfo,
        OnDemo = RunningWithInfo,
        temporally_down = RunningWithInfo,
    }
}
