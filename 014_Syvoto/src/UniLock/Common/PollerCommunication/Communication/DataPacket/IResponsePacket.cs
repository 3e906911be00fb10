namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// A decoded reply from a unit; the protocol casts it to the response type of the command.
    /// </summary>
    public interface IResponsePacket
    {
    }
}
