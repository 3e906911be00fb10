namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    /// <summary>
    /// Result of checking a received packet's encryption. OK is 0, so the default value means
    /// valid.
    /// </summary>
    public enum EncryptionStatus
    {
        OK = 0, // Valid encryption received
        InvalidTimeframe = 1, // CV-12 only, Time is outside timeframe
        InvalidBCC = 2, // CV-72 only, Accesskey ?created from Unit ID?
        InvalidAccessKey = 3, // CV-12, not used in ProtocolV2. Accesskey is generated from Access Key ID that comes from a lookup table from control unit default ?
        InvalidEncryptionKey = 4 // Encryption is invalid according to NOV Protocol
    }
}
