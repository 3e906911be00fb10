/*
 * Adds a callback taking a ResultDataIPUnitSetup to the locality connection callbacks.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLLocalityConnectionInfo :
        IPLLocalityConnectionData
    {
        void OnUpdateLocalityConnectionInfo(ResultDataIPUnitSetup connectionInfo);
    }
}
