using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    /// <summary>
    /// Lifecycle of a client connection; zero, the default, is Closed.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum ConnectionStatus
    {
        [EnumMember]
        ConnectionClosed = 0,
        [EnumMember]
        ConnectionOpening = 1,
        [EnumMember]
        ConnectionOpened = 2,
        [EnumMember]
        ConnectionClosing = 3,
        [EnumMember]
        ConnectionFailed = 4,
        // Other spellings that callers use for the members above.
        Closed = ConnectionClosed,
        Closing = ConnectionClosing,
        Failed = ConnectionFailed,
        Open = ConnectionOpened,
        Opening = ConnectionOpening,
        // The poller threads set and read these too; the Web API gateway mappers turn Connected, Connecting, Disconnection and
        // Disconnected into Open, Opening, Closing and Closed.
        Connected = ConnectionOpened,
        Online = ConnectionOpened,
        Connecting = ConnectionOpening,
        Close = ConnectionClosing,
        Disconnection = ConnectionClosing,
        Disconnected = ConnectionClosed,
        Error = ConnectionFailed,
    }
}
