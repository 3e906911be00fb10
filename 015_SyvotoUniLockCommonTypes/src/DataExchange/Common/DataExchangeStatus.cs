using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    /// <summary>
    /// Started is the only non-final state; Timeout, Success and Failed end a run.
    /// </summary>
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
        [EnumMember]
        Completed = 5,
        [EnumMember]
        Done = 6,
        [EnumMember]
        Error = 7,
        [EnumMember]
        Fail = 8,
        [EnumMember]
        Failure = 9,
        [EnumMember]
        Finished = 10,
        [EnumMember]
        InProgress = 11,
        [EnumMember]
        Invalid = 12,
        [EnumMember]
        Invoking = 13,
        None = Unknown,
        [EnumMember]
        Running = 15,
        [EnumMember]
        SynchronizeStatusExecuting = 16,
        [EnumMember]
        SynchronizeStatusFailed = 17,
        [EnumMember]
        SynchronizeStatusInitial = 18,
        [EnumMember]
        SynchronizeStatusSuccess = 19,
        [EnumMember]
        SynchronizeStatusSynchronizing = 20,
        [EnumMember]
        Synchronized = 21,
        [EnumMember]
        Synchronizing = 22,
        Undefined = Unknown,
        [EnumMember]
        Valid = 24,
    }

    /// <summary>
    /// Validating is the in-progress state; Warning is listed apart from Success so a result can
    /// pass while still being reported.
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
        [EnumMember]
        Checking = 6,
        [EnumMember]
        ConnectFailed = 7,
        [EnumMember]
        ConnectFailure = 8,
        [EnumMember]
        Connected = 9,
        [EnumMember]
        Connecting = 10,
        [EnumMember]
        ConnectionError = 11,
        [EnumMember]
        InProgress = 12,
        [EnumMember]
        Invalid = 13,
        [EnumMember]
        InvalidParameters = 14,
        None = Unknown,
        [EnumMember]
        Processing = 18,
        [EnumMember]
        SuccessWhenReady = 20,
        [EnumMember]
        TcpClientConnectException = 21,
        Undefined = Unknown,
        [EnumMember]
        UndefinedFailure = 23,
        [EnumMember]
        Valid = 24,
        [EnumMember]
        WriteFailure = 31,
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
