/*
 * Supplies the communication parts for polling a CV72 v1 locality over Ethernet: an Ethernet
 * connection, a pass-through connection protocol, and the CV72v1 handler, protocol, encryption
 * factory and verification handler. Both firmware protocols are dummies. Each getter creates its
 * object once and caches it in a base-class field. GetLocalityProtocol reads the cached encryption
 * factory directly, so GetEncryptionFactory must run before it for the protocol to receive a
 * factory.
 */
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.UniLock.Common.PollerCommunication;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.PollerCommunication.Objects;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Verification;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Factory
{
    class PollerDriverFactoryCV72v1 : PollerDriverFactory
    {
        public PollerDriverFactoryCV72v1(ILocalityLiveData localityLiveData,
                                         ILocalityConnectionLiveData localityConnectionLiveData,
                                         IPollerThreadDataTransmitter pollerThreadDataTransmitter,
                                         IControlUnitLoader controlUnitLoader,
                                         IServerToClientMessageHandler clientCommunication,
                                         IPollerFactory pollerFactory)
            : base(localityLiveData,
                   localityConnectionLiveData,
                   pollerThreadDataTransmitter,
                   controlUnitLoader,
                   clientCommunication,
                   pollerFactory)
        {
        }

        public override ILocalityConnection GetLocalityConnection()
        {
            if (m_LocalityConnection == null)
            {
                // Done only on the first call, before the connection exists, and only when the
                // locality is an IP locality.
                if (m_LocalityLiveData.Locality is LDLocalityIP localityIp)
                {
                    localityIp.SetIPAddressFromHostname(false); //Does not use hostname. Not supported in Server.
                }

                // The connection object takes no setup here; it does not depend on the locality's
                // connection setup.
                m_LocalityConnection = LocalityConnectionFactory.GetLocalityConnectionEthernet();
            }

            return m_LocalityConnection;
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
                // Uses the base class's client message handler property.
                m_LocalityCommunicationHandler = new LocalityCommunicationHandlerCV72v1(this, m_LocalityLiveData, ServerToClientMessageHandler);
            }

            return m_LocalityCommunicationHandler;
        }

        public override ILocalityProtocol GetLocalityProtocol()
        {
            if (m_LocalityProtocol == null)
            {
                // Reads the field rather than calling GetEncryptionFactory, so the protocol
                // receives null unless GetEncryptionFactory was called earlier.
                m_LocalityProtocol = new ProtocolCV72v1(m_EncryptionFactory, m_LocalityLiveData);
            }

            return m_LocalityProtocol;
        }

        public override IEncryptionFactory GetEncryptionFactory()
        {
            if (m_EncryptionFactory == null)
            {
                // V1 encryption takes its security from the locality itself, cast to
                // ISecurityV1Data; it becomes null if the security is another type.
                m_EncryptionFactory = new EncryptionFactoryCV72v1(m_LocalityLiveData.Locality.Security as ISecurityV1Data);
            }

            return m_EncryptionFactory;
        }

        public override ILocalityVerificationHandler GetLocalityVerificationHandler()
        {
            if (m_LocalityVerificationHandler == null)
            {
                // The handler gets this factory, the base class's poller objects container and the
                // finder from the poller factory.
                m_LocalityVerificationHandler = new LocalityVerificationHandlerCV72V1(this,
                                                                                      m_PollerObjectsContainer,
                                                                                      (m_PollerFactory.GetPollerObjectsFinder()));
            }

            return m_LocalityVerificationHandler;
        }

        public override IProtocolFirmware GetLocalityFirmwareProtocol()
        {
            if (m_LocalityProtocolFirmware == null)
            {
                // Firmware updates are not driven through either protocol for this version; both
                // getters return dummies.
                m_LocalityProtocolFirmware = new ProtocolFirmwareUpdaterDummy(GetEncryptionFactory());
            }

            return m_LocalityProtocolFirmware;
        }

        public override IProtocolFirmware GetLocalityConnectionFirmwareProtocol()
        {
            if (m_LocalityConnectionProtocolFirmware == null)
            {
                m_LocalityConnectionProtocolFirmware = new ProtocolFirmwareUpdaterDummy(GetEncryptionFactory());
            }

            return m_LocalityConnectionProtocolFirmware;
        }
    }
}
