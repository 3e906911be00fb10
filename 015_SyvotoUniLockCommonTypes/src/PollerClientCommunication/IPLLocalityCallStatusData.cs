/*
 * Extends IPLLocalityData with a callback that receives LocalityCallStatus updates.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLLocalityCallStatusData :
        IPLLocalityData
    {
        void OnUpdateCallStatus(LocalityCallStatus callInfo);
    }
}
