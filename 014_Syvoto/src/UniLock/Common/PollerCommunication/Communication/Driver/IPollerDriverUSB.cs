/*
 * A poller driver that also exposes a byte ID.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    public interface IPollerDriverUSB : IPollerDriver
    {
        byte ID { get; }
    }
}
