namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Lifecycle of a driver link as reported by IPollerDriver.ConnectionStatus. Closed is 0, so an
    /// unset field reads as Closed.
    /// </summary>
    public enum ConnectStatus
    {
        Closed = 0,
        Opening = 1,
        Open = 2,
        Closing = 3,

        // The names the modem protocols use for the same states.
        Connected = Open,
        Connecting = Opening,
        MobileCallReceived = Open,
        MobileCallStarted = Opening,
    }
}
