/*
 * Three poller link states; unlike ConnectStatus, Connecting is 2 and comes after Connected.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum PollerConnectionState
    {
        NotConnected = 0,
        Connected = 1,
        Connecting = 2
    }
}
