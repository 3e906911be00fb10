namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    /// <summary>
    /// Marks the event data that the poller sends to its clients; receivers test it for the
    /// concrete event type.
    /// </summary>
    public interface IPollerEventDataContainer
    {
    }
}
