/*
 * Supplies the communication parts for CV12 localities: a USB connection, the pass-through
 * connection protocol, the CV12 locality protocol and handler, a CV12 firmware protocol for the
 * locality and a dummy updater for the connection. Log entries raised by the handler are forwarded
 * to the shared static log creator. The locality protocol takes the firmware protocol from its
 * cache field, so GetLocalityFirmwareProtocol must run first for the protocol to get a non-null
 * one.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Factory
{
    using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
    using Syvoto.UniLock.Common.PollerCommunication.Communication;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
    using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
    using Syvoto.UniLock.Common.PollerCommunication.Objects;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
    using Syvoto.UniLock.Common.Types.PollerClientCommunication;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

    /// <summary>
    /// Created by PollerDriverFactory.Create when the locality live data is an LDLocalityCV12.
    /// </summary>
    class PollerDriverFactoryCV12 : PollerDriverFactory
    {
        #region PollerDriverFactoryCV12
        public PollerDriverFactoryCV12(ILocalityLiveData localityLiveData,
            ILocalityConnectionLiveData localityConnectionLiveData, IPollerThreadDataTransmitter pollerThreadDataTransmitter, IControlUnitLoader controlUnitLoader,
            IServerToClientMessageHandler clientCommunication, IPollerFactory pollerFactory)
            : base(localityLiveData, localityConnectionLiveData, pollerThreadDataTransmitter, controlUnitLoader, clientCommunication, pollerFactory)
        {
        }

        /// <summary>
        /// Same USB rule as the base: a setup of another type reaches the connection factory as
        /// null.
        /// </summary>
        public override ILocalityConnection GetLocalityConnection()
        {
            if (m_LocalityConnection == null)
            {
                m_LocalityConnection = LocalityConnectionFactory.GetLocalityConnectionUSB(m_LocalityLiveData.Locality.ConnectionSetup as ILocalityConnectionSetupUSB);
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
                // The LogGenerated subscription happens in the same branch that builds the
                // handler, so it is made once per handler.
                m_LocalityCommunicationHandler = 
                    new LocalityCommunicationHandlerCV12(this, m_LocalityLiveData);
                ((LocalityCommunicationHandlerCV12)m_LocalityCommunicationHandler).LogGenerated += PollerDriverFactoryCV12_LogGenerated;
            }

            return m_LocalityCommunicationHandler;
        }

        /// <summary>
        /// Hands each log entry to the static m_LogCreator, which holds whatever the most recent
        /// Create call stored there.
        /// </summary>
        private void PollerDriverFactoryCV12_LogGenerated(dbLogEntry log)
        {
            m_LogCreator.SaveAndSendLog(log);
        }

        public override ILocalityProtocol GetLocalityProtocol()
        {
            if (m_LocalityProtocol == null)
            {
                // Reads m_LocalityProtocolFirmware directly. If GetLocalityFirmwareProtocol has
                // not been called yet, the field is null and that null is passed on. Because the
                // protocol is cached, a firmware protocol created later is never handed to it
                // here.
                m_LocalityProtocol = new ProtocolCV12(m_EncryptionFactory, m_LocalityLiveData);
                ((ProtocolCV12) m_LocalityProtocol).SetLocalityFirmwareProtocol(m_LocalityProtocolFirmware);
            }

            return m_LocalityProtocol;
        }

        public override IEncryptionFactory GetEncryptionFactory()
        {
            return new EncryptionFactoryDummy();
        }

        public override IProtocolFirmware GetLocalityFirmwareProtocol()
        {
            if (m_LocalityProtocolFirmware == null)
            {
                // Built with a new dummy encryption factory from GetEncryptionFactory, not with
                // m_EncryptionFactory.
                m_LocalityProtocolFirmware = new ProtocolFirmwareCV12(GetEncryptionFactory());
            }

            return m_LocalityProtocolFirmware;
        }

        public override IProtocolFirmware GetLocalityConnectionFirmwareProtocol()
        {
            if (m_LocalityConnectionProtocolFirmware == null)
            {
                // The connection firmware protocol is a dummy updater built with a null argument
                // and cached like the other parts.
                m_LocalityConnectionProtocolFirmware = new ProtocolFirmwareUpdaterDummy(null);
            }

            return m_LocalityConnectionProtocolFirmware;
        }
        #endregion
    }
}
