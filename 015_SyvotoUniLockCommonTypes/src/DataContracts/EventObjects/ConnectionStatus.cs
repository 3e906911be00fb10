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
        ConnectionFailed = 4
    }
}
