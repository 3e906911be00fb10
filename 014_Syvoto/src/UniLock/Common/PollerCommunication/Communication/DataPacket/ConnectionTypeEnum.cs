/*
 * Lists the physical link kinds a poller connection can use; zero is Unknown.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum ConnectionTypeEnum
    {
        Unknown = 0, ComPort = 1, Modem = 2, TcpIp = 3, Usb = 4
    }
}
