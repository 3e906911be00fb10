/*
 * Supplies the communication parts for polling a CV61 locality. It chooses between a CV17 link and
 * a Hayes modem link by the concrete type of the locality's connection setup. Each getter builds
 * its object on the first call and stores it in a base-class field, so later calls return the same
 * instance. Protocols and firmware protocols get their encryption factory from
 * GetEncryptionFactory: V2 encryption with the connection's security for CV17, and a dummy factory
 * otherwise. The locality-level handler and protocol are CV61 whatever the connection type.
 */
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.PollerCommunication.Objects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket.Crypto;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Factory
{
    class PollerDriverFactoryCV61 : PollerDriverFactory
    {
        private readonly IServerToClientMessageHandler m_ClientMessageHandler;
        private readonly IUpdateGeneratorContainer m_UpdateGeneratorContainer;

        public PollerDriverFactoryCV61(ILocalityLiveData localityLiveData,
                                             ILocalityConnectionLiveData localityConnectionLiveData,
                                             IPollerThreadDataTransmitter pollerThreadDataTransmitter,
                                             IControlUnitLoader controlUnitLoader,
                                             IServerToClientMessageHandler clientCommunication,
                                             IPollerFactory pollerFactory,
                                             IUpdateGeneratorContainer generatorContainer)
            : base(localityLiveData,
                   localityConnectionLiveData,
                   pollerThreadDataTransmitter,
                   controlUnitLoader,
                   clientCommunication,
                   pollerFactory)
        {
            m_ClientMessageHandler = clientCommunication;
            m_UpdateGeneratorContainer = generatorContainer;
        }

        public override ILocalityConnectionCommunicationHandler GetLocalityConnectionCommunicationHandler()
        {
            // The cached handler is returned first, so the type check and the event hookup below
            // run only once.
            if (m_LocalityConnectionCommunicationHandler != null)
            {
                return m_LocalityConnectionCommunicationHandler;
            }

            if (IsConnectionCV17())
            {
                m_LocalityConnectionCommunicationHandler = new LocalityConnectionCommunicationHandlerV2(this, m_LocalityConnectionLiveData);
                // Events are hooked only when the handler is created; cached calls do not hook
                // them again.
                m_LocalityConnectionCommunicationHandler.HookEvents();

            }
            else
            {
                // For a modem connection the base implementation supplies the handler; this
                // override stores nothing in that case.
                return base.GetLocalityConnectionCommunicationHandler();
            }

            return m_LocalityConnectionCommunicationHandler;
        }

        public override ILocalityConnectionProtocol GetLocalityConnectionProtocol()
        {
            if (m_LocalityConnectionProtocol != null)
            {
                return m_LocalityConnectionProtocol;
            }

            if (IsConnectionCV17())
            {
                // The CV17 protocol works on the connection live data, while the type check reads
                // the locality's connection setup.
                m_LocalityConnectionProtocol = new ProtocolCV17(GetEncryptionFactory(), m_LocalityConnectionLiveData);
            }
            else
            {
                m_LocalityConnectionProtocol = new ProtocolLocalityConnectionHayesModem(GetEncryptionFactory(), m_LocalityConnectionLiveData);
            }

            return m_LocalityConnectionProtocol;
        }

        public override ILocalityConnection GetLocalityConnection()
        {
            if (m_LocalityConnection != null)
            {
                return m_LocalityConnection;
            }

            if (IsConnectionCV17())
            {
                // The CV17 setup reaches the factory through its ILocalityConnectionSetupCV17
                // view; the as cast yields null if the setup does not implement it.
                ILocalityConnectionSetupCV17 localityConnectionSetupCV17 = m_LocalityLiveData.Locality.ConnectionSetup as ILocalityConnectionSetupCV17;
                m_LocalityConnection = LocalityConnectionFactory.GetLocalityConnectionCV17(localityConnectionSetupCV17);
            }
            else
            {
                // Any setup that is not CV17 goes down the modem path; the as cast yields null
                // when the setup is not RS232.
                m_LocalityConnection = LocalityConnectionFactory.GetLocalityConnectionHayesModem(m_LocalityLiveData.Locality.ConnectionSetup as LDLocalityConnectionSetupRS232);
            }

            return m_LocalityConnection;
        }

        public override ILocalityCommunicationHandler GetLocalityCommunicationHandler()
        {
            if (m_LocalityCommunicationHandler != null)
            {
                return m_LocalityCommunicationHandler;
            }

            // Always CV61 for the locality; unlike the CV17 connection handler, no events are
            // hooked here.
            m_LocalityCommunicationHandler = new LocalityCommunicationHandlerCV61(this, m_LocalityLiveData);
            return m_LocalityCommunicationHandler;

        }

        public override ILocalityProtocol GetLocalityProtocol()
        {
            if (m_LocalityProtocol != null)
            {
                return m_LocalityProtocol;
            }

            // Goes through GetEncryptionFactory, so the encryption factory is created first if it
            // does not exist yet.
            m_LocalityProtocol = new ProtocolLocalityCV61(GetEncryptionFactory(), m_LocalityLiveData);

            return m_LocalityProtocol;
        }

        public override IEncryptionFactory GetEncryptionFactory()
        {
            if (m_EncryptionFactory != null)
            {
                return m_EncryptionFactory;
            }

            if (IsConnectionCV17())
            {
                // The security of the locality's connection setup is cast to ISecurityV2Data; it
                // becomes null if it is another type.
                m_EncryptionFactory = new EncryptionFactoryV2(m_LocalityLiveData.Locality.ConnectionSetup.Security as ISecurityV2Data);
            }
            else
            {
                // Modem connections get the dummy factory.
                m_EncryptionFactory = new EncryptionFactoryDummy();
            }

            return m_EncryptionFactory;
        }

        public override IProtocolFirmware GetLocalityFirmwareProtocol()
        {
            if (m_LocalityProtocolFirmware != null)
            {
                return m_LocalityProtocolFirmware;
            }

            // CV61 localities always get the dummy firmware protocol.
            m_LocalityProtocolFirmware = new ProtocolFirmwareUpdaterDummy(GetEncryptionFactory());

            return m_LocalityProtocolFirmware;
        }

        public override IProtocolFirmware GetLocalityConnectionFirmwareProtocol()
        {
            if (m_LocalityConnectionProtocolFirmware != null)
            {
                return m_LocalityConnectionProtocolFirmware;
            }

            if (IsConnectionCV17())
            {
                // Only the CV17 firmware protocol needs the client message handler and the update
                // generator container, which is why the constructor keeps them.
                m_LocalityConnectionProtocolFirmware = new ProtocolFirmwareCV17(GetEncryptionFactory(),
                                                                                m_ClientMessageHandler,
                                                                                m_UpdateGeneratorContainer);
            }
            else
            {
                m_LocalityConnectionProtocolFirmware = new ProtocolFirmwareUpdaterDummy(GetEncryptionFactory());
            }


            return m_LocalityConnectionProtocolFirmware;
        }

        private bool IsConnectionCV17()
        {
            // Evaluated on each getter call, but an object already cached is not replaced if the
            // setup type later changes.
            return m_LocalityLiveData.Locality.ConnectionSetup is LDLocalityConnectionSetupCV17;
        }
    }
}
