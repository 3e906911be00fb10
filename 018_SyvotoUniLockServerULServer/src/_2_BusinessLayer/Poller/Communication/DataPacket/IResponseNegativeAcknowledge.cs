/*
 * Extends a response packet with a settable 16-bit ResponseCommand and an integer ErrorCode.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket
{
    public interface IResponseNegativeAcknowledge : IResponsePacket
    {
        UInt16 ResponseCommand { get; set; }
        int ErrorCode { get; set; }
    }
}
