namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Reason codes carried in a CV-17 NAK.
    /// </summary>
    public enum NackErrorCodesCV17
    {
        // Undefined error
        Undefined = 0x00,
        // Error in encryption
        Encryption = 0x01,
        // Error in time
        Time = 0x02,
        // Unknown command
        UnknownCommand = 0x03,
        // Invalid parameters
        InvalidParameters = 0x04,
        // Internal error
        InternalError = 0x05,
        // NoSimCard
        NoSimCard = 0x40,
        NotAccepted = NoSimCard
    }
}
