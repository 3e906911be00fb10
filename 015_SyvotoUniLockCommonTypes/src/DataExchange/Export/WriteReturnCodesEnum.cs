namespace Syvoto.UniLock.Common.Types.DataExchange.Export
{
    // Don't change number sequence
    public enum WriteReturnCodesEnum
    {
        /// <summary>
        /// Ordered from best to worst, so code may compare codes by value; keep the order.
        /// </summary>
        OK, Information, Warning, AccessDenied, ReceiverReachedMaxSize, Error,
        // Other spellings that callers use for the members above.
        Ok = OK,
        // Values that callers use and the list above lacks.
        ActionStarted = 6,
        AlreadyExist = 7,
        AssumeExportOk = 8,
        ConnectionFailedToStart = 9,
        DestinationNonExisting = 10,
        DoesNotExist = 11,
        EncryptionError = 12,
        ErrorFileIo = Failure,
        ExportOk = OK,
        Failed = Failure,
        FileExists = 17,
        NO_SOCKET_CONNECTION = 18,
        No = Failure,
        NoAccess = AccessDenied,
        NoError = OK,
        QueueTimeout = 22,
        RetryExport = 23,
        Success = OK,
        Timeout = 25,
        WRITE_FAILURE = Failure,
        WRITE_OK = OK,
        WRITE_SUCCESS = OK,
        WRITE_TIME_OUT = Timeout,
        WriteNotSent = 30,
        WriteOkClosed = 32,
        WriteOkNotClosed = 33,
        WriteReceiverException = 34,
        Yes = OK,
        eMaxFilesize = ReceiverReachedMaxSize,
        efail = Failure,
        esuccess = OK,
        // Other spellings that callers use for the members above.
        WriteOk = WRITE_OK,
        WriteTimeout = WRITE_TIME_OUT,
        // The writers return Error on a failed write; the export's success check and the
        // receivers name it Failure (WRITE_FAILURE, efail).
        Failure = Error,
    }
}
