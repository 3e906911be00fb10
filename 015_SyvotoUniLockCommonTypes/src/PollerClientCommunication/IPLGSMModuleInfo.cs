/*
 * Read-only GSM module network statistics; IProtocol2GsmUnit exposes them settable.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLGSMModuleInfo
    {
        GSMModuleNetworkStatistics GSMModuleNetStatistics { get; }
    }
}
