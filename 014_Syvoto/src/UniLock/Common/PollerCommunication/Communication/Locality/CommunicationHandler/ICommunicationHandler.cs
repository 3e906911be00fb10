/*
 * Contract for a per-unit handler. HandleTransmit sends a packet, RelayPacket forwards one and
 * SendCheckUnit probes the unit, each returning a CommunicationStatus. It also exposes live data,
 * a name, an OID and its factory, and it can stop sending or close.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    public interface ICommunicationHandler
    {
        ILiveData LiveData { get; }
        string Name { get; }
        long OID { get; }
        CommunicationStatus HandleTransmit(IDataPacketTransmit sendPacket);
        CommunicationStatus RelayPacket(IDataPacketTransmit sendPacket);
        CommunicationStatus SendCheckUnit();
        IPollerDriverFactory GetFactory();
        void Close();
        void StopSending();
    }
}
