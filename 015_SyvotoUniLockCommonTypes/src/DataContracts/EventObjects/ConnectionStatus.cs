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
        // Values that callers use and the list above lacks.
        [EnumMember]
        Close = 5,
        Closed = ConnectionClosed,
        Closing = ConnectionClosing,
        [EnumMember]
        Connected = 8,
        [EnumMember]
        Connecting = 9,
        [EnumMember]
        Disconnected = 10,
        [EnumMember]
        Disconnection = 11,
        [EnumMember]
        Error = 12,
        Failed = ConnectionFailed,
        [EnumMember]
        Online = 14,
        Open = ConnectionOpened,
        Opening = ConnectionOpening,
    }
}
