/*
 * Supplies the communication parts for polling a CV72 v2 locality over Ethernet. It uses a
 * pass-through connection protocol, CV72v2 handler, protocol and verification handler, and V2
 * encryption from the locality's security. Unlike v1, the locality firmware protocol is a real
 * CV72V2 one; the connection firmware protocol stays a dummy. Each getter creates its object once
 * and caches it in a base-class field. GetLocalityProtocol reads the cached encryption factory
 * directly. GetEncryptionFactory or GetEncryptionKeySelector must therefore run first for the
 * protocol to receive a factory.
 */
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.PollerCommunication.Objects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Verification;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Factory
{
    class PollerDriverFactoryCV72v2 : PollerDriverFactory
    {
        private readonly IServerToClientMessageHandler m_ClientMessageHandler;
        private readonly IUpdateGeneratorContainer m_UpdateGeneratorContainer;

        public PollerDriverFactoryCV72v2(ILocalityLiveData localityLiveData,
                                         ILocalityConnectionLiveData localityConnectionLiveData,
                                         IPollerThreadDataTransmitter pollerThreadDataTransmitter,
                                         IControlUnitLoader controlUnitLoader,
                                         IServerToClientMessageHandler clientCommunication,
                                         IPollerFactory pollerFactory,
                                         IUpdateGeneratorContainer updateGeneratorContainer)
            : base(localityLiveData,
                   localityConnectionLiveData,
                   pollerThreadDataTransmitter,
                   controlUnitLoader,
                   clientCommunication,
                   pollerFactory)
        {
            m_ClientMessageHandler = clientCommunication;
            m_UpdateGeneratorContainer = updateGeneratorContainer;
        }
        public override ILocalityConnection GetLocalityConnection()
        {
            // Same create-once caching as the other getters; unlike v1, no IP or hostname step
            // runs before the connection is created.
            return m_LocalityConnection ?? (m_LocalityConnection = LocalityConnectionFactory.GetLocalityConnectionEthernet());
        }

        public override ILocalityConnectionProtocol GetLocalityConnectionProtocol()
        {
            if (m_LocalityConnectionProtocol == null)
            {
                m_LocalityConnectionProtocol = new ProtocolLocalityConnectionPassThrough();
            }

            return m_LocalityConnectionProtocol;
        }

        public override ILocalityCommunicationHandler GetLocalityCommunicationHandler()
        {
            if (m_LocalityCommunicationHandler == null)
            {
                // The live data is also passed as IProtocol2FirmwareUnit; the as cast yields null
                // when it does not implement that interface.
                m_LocalityCommunicationHandler = new LocalityCommunicationHandlerCV72v2(
                    this, m_LocalityLiveData, ServerToClientMessageHandler, m_LocalityLiveData as IProtocol2FirmwareUnit);
            }

            return m_LocalityCommunicationHandler;
        }

        public override ILocalityProtocol GetLocalityProtocol()
        {
            // Uses the field, not GetEncryptionFactory, so the protocol gets null if no factory
            // exists yet when it is first built.
            return m_LocalityProtocol ?? (m_LocalityProtocol = new ProtocolCV72v2(m_EncryptionFactory, m_LocalityLiveData));
        }

        public override IEncryptionKeySelector GetEncryptionKeySelector()
        {
            // Goes through GetEncryptionFactory, so the call also creates and caches the factory
            // that GetLocalityProtocol later reads.
            return GetEncryptionFactory().GetEncryptionKeySelecter();
        }

        public override IEncryptionFactory GetEncryptionFactory()
        {
            if (m_EncryptionFactory == null)
            {
                // The locality's security is cast to ISecurityV2Data; it becomes null if it is
                // another type.
                m_EncryptionFactory = new EncryptionFactoryV2(m_LocalityLiveData.Locality.Security as ISecurityV2Data);
            }

            return m_EncryptionFactory;
        }

        public override ILocalityVerificationHandler GetLocalityVerificationHandler()
        {
            if (m_LocalityVerificationHandler == null)
            {
                m_LocalityVerificationHandler = new LocalityVerificationHandlerCV72V2(this,
                                                                                      m_PollerObjectsContainer,
                                                                                      (m_PollerFactory.GetPollerObjectsFinder()));
            }

            return m_LocalityVerificationHandler;
        }

        public override IProtocolFirmware GetLocalityFirmwareProtocol()
        {
            if (m_LocalityProtocolFirmware == null)
            {
                // Needs the client message handler and the update generator container, which is
                // why the constructor keeps them.
                m_LocalityProtocolFirmware = new ProtocolFirmwareCV72V2(GetEncryptionFactory(), m_ClientMessageHandler, m_UpdateGeneratorContainer);
            }

            return m_LocalityProtocolFirmware;
        }

        public override IProtocolFirmware GetLocalityConnectionFirmwareProtocol()
        {
            if (m_LocalityConnectionProtocolFirmware == null)
            {
                // The connection-level firmware protocol is a dummy for this version.
                m_LocalityConnectionProtocolFirmware = new ProtocolFirmwareUpdaterDummy(GetEncryptionFactory());
            }

            return m_LocalityConnectionProtocolFirmware;
        }
    }
}
