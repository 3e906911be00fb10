/*
 * Full locality protocol: one object joins the transmit and receive sides, invalid-response
 * handling and packet analysis. It adds the verification step packets, a string-received event, a
 * settable time controller and queries for whether it is receiving or checkable.
 */
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public interface ILocalityProtocol : ILocalityTransmitProtocol, IInvalidResponseTransmitProtocol, ILocalityReceiveProtocol, IDataReceiveProtocol, IInvalidResponseReceiveProtocol, Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol.IPacketAnalyzer
    {
        System.Collections.Generic.IEnumerable<IDataPacketTransmit> GetVerificationSteps();

        event GenericEventHandler<IDataPacketTransmit> StringReceivedEvent;

        ITimeController TimeController { get; set; }

        bool IsReceivingPackage();
        bool IsLocalityCheckable();
    }
}
