using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Properties handling the object data and updates to the object
    /// </summary>
    public interface IPLPollerObjectData : IPLPollerItem
    {

        /// <summary>
        /// The data transmitted from the device model object.
        /// The tag indicates whether the object is a data- or event object
        /// </summary>
        new void OnPollingResult(IPollerObjectEventData pollerObjectEventData);
    }
}
