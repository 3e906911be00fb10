/*
 * A poller driver that reaches remote units. Init applies a connection setup, and InitRemoteUnit
 * and ConnectRemoteUnit each act on one unit. It reports its connection method and has a settable
 * busy flag.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection
{
    public interface ILocalityConnection : IPollerDriver
    {
        LocalityConnectionMethod ConnectionMethod { get; }
        void RemoteUnitInitalizedSuccessfully();
        void Init(ILocalityConnectionSetup connectionSetup);
        bool IsConnectionBusy { get; set; }

        void InitRemoteUnit(ILocality remoteUnit);

        void ConnectRemoteUnit(ILocality remoteUnit);
    }
}
