/*
 * Supplies a firmware-update handler that reuses all of FirmwareUpdateHandlerProtocolV2. Its one
 * difference is that the base class gets the factory's locality firmware protocol, whereas the
 * CV17 handler asks for the connection firmware protocol.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler
{
    public class FirmwareUpdateHandlerCV72v2 : FirmwareUpdateHandlerProtocolV2
    {
        public FirmwareUpdateHandlerCV72v2(IProtocol2FirmwareUnit liveData, IPollerDriverFactory factory, ICommunicationHandler communicationHandler) : base(liveData, factory, communicationHandler)
        {
        }

        protected override IProtocolFirmware GetProtocol()
        {
            return m_Factory.GetLocalityFirmwareProtocol();
        }
    }
}
