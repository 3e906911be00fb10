/*
 * Merges the locality protocol with its transmit, receive, data-receive, invalid-response and
 * packet-analysis interfaces into one type, and adds a settable UsePcTime flag.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    public interface ILocalityProtocolV2 : ILocalityProtocol, ILocalityTransmitProtocol, IInvalidResponseTransmitProtocol, ILocalityReceiveProtocol, IDataReceiveProtocol, IInvalidResponseReceiveProtocol, IPacketAnalyzer
    {
        bool UsePcTime { get; set; }
    }
}
