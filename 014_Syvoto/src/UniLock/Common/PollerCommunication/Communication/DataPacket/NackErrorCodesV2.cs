namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Reason codes carried in a protocol V2 NAK. Codes 0x00 to 0x05 match NackErrorCodesCV17.
    /// </summary>
    public enum NackErrorCodesV2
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
        // CV-72 is busy and cannot handle request
        CV72Busy = 0x40,

        // The names the server's protocol uses for the same codes.
        NotDefined = Undefined,
        DecriptionFailed = Encryption,
        TimeWindowFailed = Time,
        InvalidTimeframe = Time,
        InvalidParams = InvalidParameters
    }
}
