/*
 * Supplies the communication parts for CV10 localities, which connect over RS232 and use the CV10
 * locality protocol and communication handler. The connection protocol is the pass-through, both
 * firmware protocols are dummy updaters, and encryption is a new dummy factory on every call.
 * Everything except the encryption factory is cached in the base-class fields after the first
 * call.
 */
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.PollerCommunication.Objects;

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
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;

    /// <summary>
    /// Created by PollerDriverFactory.Create when the locality live data is an LDLocalityCV10.
    /// </summary>
    class PollerDriverFactoryCV10 : PollerDriverFactory
    {
        #region PollerDriverFactoryCV10
        public PollerDriverFactoryCV10(ILocalityLiveData localityLiveData,
            ILocalityConnectionLiveData localityConnectionLiveData, IPollerThreadDataTransmitter pollerThreadDataTransmitter, IControlUnitLoader controlUnitLoader,
            IServerToClientMessageHandler clientCommunication, IPollerFactory pollerFactory)
            : base(localityLiveData, localityConnectionLiveData, pollerThreadDataTransmitter, controlUnitLoader, clientCommunication, pollerFactory)
        {
        }

        /// <summary>
        /// The connection is built only when the setup is an LDLocalityConnectionSetupRS232.
        /// Otherwise the field stays null, null is returned, and the next call tries the cast
        /// again.
        /// </summary>
        public override ILocalityConnection GetLocalityConnection()
        {
            if (m_LocalityConnection == null)
            {
                var localityConnectionSetupRs232 = m_LocalityLiveData.Locality.ConnectionSetup as LDLocalityConnectionSetupRS232;
                if (localityConnectionSetupRs232 != null)
                    m_LocalityConnection = LocalityConnectionFactory.GetLocalityConnectionRS232(localityConnectionSetupRs232);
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

        /// <summary>
        /// Returns the CV10 handler, created once with this factory and the locality live data.
        /// </summary>
        public override ILocalityCommunicationHandler GetLocalityCommunicationHandler()
        {
            if (m_LocalityCommunicationHandler == null)
            {
                m_LocalityCommunicationHandler = new LocalityCommunicationHandlerCV10(this, m_LocalityLiveData);
            }

            return m_LocalityCommunicationHandler;
        }

        /// <summary>
        /// Uses the m_EncryptionFactory field set by SetEncryptionFactory rather than
        /// GetEncryptionFactory. Whatever that field holds at the first call stays fixed in the
        /// cached protocol, and a later SetEncryptionFactory does not reach it.
        /// </summary>
        public override ILocalityProtocol GetLocalityProtocol()
        {
            if (m_LocalityProtocol == null)
            {
                m_LocalityProtocol = new ProtocolCV10(m_EncryptionFactory, m_LocalityLiveData);
            }

            return m_LocalityProtocol;
        }

        /// <summary>
        /// Same as the base: a new dummy factory per call, never stored.
        /// </summary>
        public override IEncryptionFactory GetEncryptionFactory()
        {
            return new EncryptionFactoryDummy();
        }

        public override IProtocolFirmware GetLocalityFirmwareProtocol()
        {
            if (m_LocalityProtocolFirmware == null)
            {
                // The same dummy updater type, built with a null argument, serves both the
                // locality firmware and the connection firmware, in separately cached instances.
                m_LocalityProtocolFirmware = new ProtocolFirmwareUpdaterDummy(null);
            }

            return m_LocalityProtocolFirmware;
        }

        public override IProtocolFirmware GetLocalityConnectionFirmwareProtocol()
        {
            if (m_LocalityConnectionProtocolFirmware == null)
            {
                m_LocalityConnectionProtocolFirmware = new ProtocolFirmwareUpdaterDummy(null);
            }

            return m_LocalityConnectionProtocolFirmware;
        }
        #endregion
    }
}
