/*
 * Two data contract enums report the state of a synchronize run and of a validate check. Each has
 * a small set of EnumMember values plus many aliases, so callers can use their own spelling. Only
 * the base members and the few explicit additions carry EnumMember.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum DataExchangeSynchronizeStatus
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Started,

        [EnumMember]
        Timeout,

        [EnumMember]
        Success,

        [EnumMember]
        Failed,
        // Values that callers use and the list above lacks.
        Completed = Success,
        Done = Success,
        Error = Failed,
        Fail = Failed,
        Failure = Failed,
        Finished = Success,
        InProgress = Started,
        /// <summary>
        /// Invalid gets the explicit 12, beyond Failed (4), so it is a separate value with its own
        /// contract name.
        /// </summary>
        [EnumMember]
        Invalid = 12,
        Invoking = Started,
        None = Unknown,
        Running = Started,
        SynchronizeStatusExecuting = Started,
        SynchronizeStatusFailed = Failed,
        SynchronizeStatusInitial = Unknown,
        SynchronizeStatusSuccess = Success,
        SynchronizeStatusSynchronizing = Started,
        Synchronized = Success,
        Synchronizing = Started,
        Undefined = Unknown,
        Valid = Success,
    }

    /// <summary>
    /// The numbering differs from the synchronize enum: here Success is 2 and Failed is 3, not 3
    /// and 4, so converting between the two enums by integer cast changes the meaning.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum DataExchangeValidateStatus
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Validating,

        [EnumMember]
        Success,

        [EnumMember]
        Failed,

        [EnumMember]
        AccessDenied,

        [EnumMember]
        Warning,
        // Values that callers use and the list above lacks.
        Checking = Validating,
        ConnectFailed = Failed,
        ConnectFailure = Failed,
        Connected = Success,
        Connecting = Validating,
        ConnectionError = Failed,
        InProgress = Validating,
        Invalid = Failed,
        InvalidParameters = Failed,
        None = Unknown,
        Processing = Validating,
        /// <summary>
        /// SuccessWhenReady is set to 20, well past Warning (5), and is its own value rather than
        /// an alias of Success.
        /// </summary>
        [EnumMember]
        SuccessWhenReady = 20,
        TcpClientConnectException = Failed,
        Undefined = Unknown,
        UndefinedFailure = Failed,
        Valid = Success,
        WriteFailure = Failed,
        // Other spellings that callers use for the members above.
        Error = Failed,
        OK = Success,
        Ok = Success,
        Succeeded = Success,
        ValidateSucceded = Success,
        ValidateStatusSuccess = Success,
        ValidateFailed = Failed,
        ValidateStatusFailed = Failed,
        ValidateStatusValidating = Validating,
        ValidateStatusInitial = Unknown,
    }
}
