/*
 * Pairs call connection info with an online node status.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLCallInfo
    {
        PLCallInfo CallConnectionInfo { get; }
        ULNodeStatus OnlineStatus { get; }
    }
}
