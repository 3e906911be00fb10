/*
 * Settable counterpart of IPLGSMModuleInfo's GSM network statistics.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IProtocol2GsmUnit
    {
        GSMModuleNetworkStatistics GSMModuleNetStatistics { get; set; }
    }
}
