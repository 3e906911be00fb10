/*
 * A poller driver that can also be told the remote unit initialised successfully.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DialupUnit
{
    public interface ILocalityDialupUnit : IPollerDriver
    {
        void RemoteUnitInitalizedSuccessfully();
    }
}
