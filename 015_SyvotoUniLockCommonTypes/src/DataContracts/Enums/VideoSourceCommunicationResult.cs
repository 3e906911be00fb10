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
        OnvifNoValidServiceAddress = 6
    }
}
