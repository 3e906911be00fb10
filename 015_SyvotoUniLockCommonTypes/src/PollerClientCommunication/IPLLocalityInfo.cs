/*
 * Adds a ResultDataIPUnitSetup callback to IPLLocalityData, the same argument type
 * IPLLocalityConnectionInfo takes.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLLocalityInfo :
        IPLLocalityData
    {
        void OnUpdateLocalityInfo(ResultDataIPUnitSetup localityInfo);
    }
}
