namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    /// Result of talking to a video source; this enum has no data contract attributes, unlike its
    /// neighbours.
    /// </summary>
    public enum VideoSourceCommunicationResult
    {
        /// <summary>
        /// Zero is the default, so an unset result reads as Disconnected.
        /// </summary>
        Disconnected = 0,
        Connected = 1,
        Failed = 2,
        OnvifProfileSException = 3,
        OnvifProfileGException = 4,
        OnvifTimeoutException = 5,
        OnvifNoValidServiceAddress = 6,
        // Values that callers use and the list above lacks: a source whose setup found no usable
        // server, and a source of a disabled camera.
        Unknown = 7,
        ErrorDisabled = 8,
        // Other spellings that callers use for the members above.
        None = Disconnected,
        Disposed = Disconnected,
        Ok = Connected,
        Success = Connected,
        Failure = Failed,
        ErrorCommunication = Failed,
        ErrorTimeout = OnvifTimeoutException,
        ErrorIP = OnvifNoValidServiceAddress
    }
}
