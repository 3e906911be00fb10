using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;

using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver.Behavior;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Factory
{
    /// <summary>
    /// Holds the protocols, handlers and queues used by the poller communication drivers
    /// </summary>
    public class CommunicationDriverFactory : IPollerDriverFactory
    {
        private readonly IReceivedDataQueue m_ReceivedDataQueue;
        private readonly IReceivedPacketQueue m_ReceivedPacketQueue;

        /// <summary>
        /// Each instance owns a fresh pair of receive queues, so two factories built this way never
        /// share received data or packets.
        /// </summary>
        public CommunicationDriverFactory()
        {
            this.m_ReceivedDataQueue = new ReceivedDataQueue();
            this.m_ReceivedPacketQueue = new ReceivedPacketQueue();
        }
        /// <summary>
        /// Copies every protocol, handler and queue from another factory, so the two end up sharing
        /// the same instances rather than independent ones.
        /// </summary>
        public CommunicationDriverFactory(IPollerDriverFactory pollerDriverFactory):this()
        {
            LocalityProtocol = pollerDriverFactory.GetLocalityProtocol();
            LocalityCommunicationHandler = pollerDriverFactory.GetLocalityCommunicationHandler();
            LocalityConnection = pollerDriverFactory.GetLocalityConnection();
            LocalityFirmwareProtocol = pollerDriverFactory.GetLocalityFirmwareProtocol();
            LocalityConnectionFirmwareProtocol = pollerDriverFactory.GetLocalityConnectionFirmwareProtocol();
            LocalityVerificationHandler = pollerDriverFactory.GetLocalityVerificationHandler();
            ControlUnitProtocol = pollerDriverFactory.GetControlUnitProtocol();
            ControlUnitCommunicationHandler = pollerDriverFactory.GetControlUnitCommunicationHandler();
            // Assigning through the property setter calls HookEvents on the handler, so a null
            // handler from the source factory throws here.
            LocalityConnectionCommunicationHandler = pollerDriverFactory.GetLocalityConnectionCommunicationHandler();
            // This calls the getter on the source, which fills in a pass-through protocol there if
            // it had none, so the property is never null after copying.
            LocalityConnectionProtocol = pollerDriverFactory.GetLocalityConnectionProtocol();

            // Replaces the queues created by the chained default constructor with the source
            // factory's queues, so received data flows into one shared pair.
            m_ReceivedDataQueue = pollerDriverFactory.GetReceivedDataQueue();
            m_ReceivedPacketQueue = pollerDriverFactory.GetReceivedPacketQueue();
        }
        /// <summary>
        /// Gets or sets the locality protocol.
        /// </summary>
        /// <value>
        /// The current locality protocol.
        /// </value>
        public ILocalityProtocol LocalityProtocol { get; set; }
        /// <summary>
        /// Gets or sets the current locality communication handler.
        /// </summary>
        /// <value>
        /// The current locality communication handler.
        /// </value>
        public ILocalityCommunicationHandler LocalityCommunicationHandler { get; set; }
        /// <summary>
        /// Gets or sets the locality connection.
        /// </summary>
        /// <value>
        /// The locality connection.
        /// </value>
        public ILocalityConnection LocalityConnection { get; set; }

        /// <summary>
        /// Gets or sets the firmware protocol.
        /// </summary>
        /// <value>
        /// The firmware protocol.
        /// </value>
        public IProtocolFirmware LocalityFirmwareProtocol { get; set; }
        /// <summary>
        /// Gets or sets the locality connection firmware protocol.
        /// </summary>
        /// <value>
        /// The locality connection firmware protocol.
        /// </value>
        public IProtocolFirmware LocalityConnectionFirmwareProtocol { get; set; }
        /// <summary>
        /// Gets or sets the locality verification handler.
        /// </summary>
        /// <value>
        /// The locality verification handler.
        /// </value>
        public ILocalityVerificationHandler LocalityVerificationHandler { get; set; }
        /// <summary>
        /// Gets or sets the control unit protocol.
        /// </summary>
        /// <value>
        /// The control unit protocol.
        /// </value>
        public IControlUnitProtocol ControlUnitProtocol { get; set; }
        /// <summary>
        /// Gets or sets the control unit communication handler.
        /// </summary>
        /// <value>
        /// The control unit communication handler.
        /// </value>
        public IControlUnitCommunicationHandler ControlUnitCommunicationHandler { get; set; }

        /// <summary>
        /// Gets or sets the locality connection communication handler.
        /// </summary>
        /// <value>
        /// The locality connection communication handler.
        /// </value>
        public ILocalityConnectionCommunicationHandler LocalityConnectionCommunicationHandler 
        {
            get
            {
                return m_LocalityConnectionCommunicationHandler;
            }
            // The setter hooks events on every assignment. Assigning null throws, and assigning
            // the same handler again calls HookEvents again on it.
            set
            {
                m_LocalityConnectionCommunicationHandler = value;
                m_LocalityConnectionCommunicationHandler.HookEvents();
            }
        }
        ILocalityConnectionCommunicationHandler m_LocalityConnectionCommunicationHandler;
        /// <summary>
        /// Gets or sets the locality connection protocol.
        /// </summary>
        /// <value>
        /// The locality connection protocol.
        /// </value>
        public ILocalityConnectionProtocol LocalityConnectionProtocol { get; set; }


        #region INTERFACE
        /// <summary>
        /// Gets the control unit communication handler.
        /// </summary>
        /// <returns>IControlUnitCommunicationHandler</returns>
        public IControlUnitCommunicationHandler GetControlUnitCommunicationHandler()
        {
            return ControlUnitCommunicationHandler;
        }

        /// <summary>
        /// Gets the locality communication handler.
        /// </summary>
        /// <returns>ILocalityCommunicationHandler</returns>
        public ILocalityCommunicationHandler GetLocalityCommunicationHandler()
        {
            return LocalityCommunicationHandler;
        }

        /// <summary>
        /// Gets the locality connection communication handler.
        /// </summary>
        /// <returns>ILocalityConnectionCommunicationHandler</returns>
        public ILocalityConnectionCommunicationHandler GetLocalityConnectionCommunicationHandler()
        {
            return LocalityConnectionCommunicationHandler;
        }

        /// <summary>
        /// Gets the control unit protocol.
        /// </summary>
        /// <returns>IControlUnitProtocol</returns>
        public IControlUnitProtocol GetControlUnitProtocol()
        {
            return ControlUnitProtocol;
        }

        /// <summary>
        /// Gets the locality protocol.
        /// </summary>
        /// <returns>ILocalityProtocol</returns>
        public ILocalityProtocol GetLocalityProtocol()
        {
            return LocalityProtocol;
        }


        /// <summary>
        /// Gets the locality connection protocol.
        /// </summary>
        /// <returns>ILocalityConnectionProtocol</returns>
        public ILocalityConnectionProtocol GetLocalityConnectionProtocol()
        {
            // Lazily defaults to a pass-through protocol and stores it, so later calls return the
            // same instance.
            if (LocalityConnectionProtocol == null)
            {
                LocalityConnectionProtocol = new ProtocolLocalityConnectionPassThrough();
            }

            return LocalityConnectionProtocol;
        }
        /// <summary>
        /// Gets the locality firmware protocol.
        /// </summary>
        /// <returns>IProtocolFirmware</returns>
        public IProtocolFirmware GetLocalityFirmwareProtocol()
        {
            return LocalityFirmwareProtocol;
        }
        /// <summary>
        /// Gets the locality connection firmware protocol.
        /// </summary>
        /// <returns>IProtocolFirmware</returns>
        public IProtocolFirmware GetLocalityConnectionFirmwareProtocol()
        {
            return LocalityConnectionFirmwareProtocol;
        }

        /// <summary>
        /// Gets the locality connection.
        /// </summary>
        /// <returns>ILocalityConnection</returns>
        public ILocalityConnection GetLocalityConnection()
        {
            return LocalityConnection;
        }
        #region EncryptionKeySelector

        /// <summary>
        /// Returns a new dummy selector on every call, so callers get no shared key state.
        /// </summary>
        public IEncryptionKeySelector GetEncryptionKeySelector()
        {
            return new EncryptionKeySelectorDummy();
        }
        /// <summary>
        /// Returns a new dummy encryption factory on every call, independent of
        /// SetEncryptionFactory.
        /// </summary>
        public IEncryptionFactory GetEncryptionFactory()
        {
            return new EncryptionFactoryDummy();
        }


        #endregion EncryptionKeySelector
        /// <summary>
        /// Gets the locality verification handler.
        /// </summary>
        /// <returns>ILocalityVerificationHandler</returns>
        public ILocalityVerificationHandler GetLocalityVerificationHandler()
        {
            return LocalityVerificationHandler;
        }

        /// <summary>
        /// Does nothing, so the handlers, protocols and queues held here stay alive after release.
        /// </summary>
        public void Release()
        {

        }
        public void SetLocalityProtocol(ILocalityProtocol localityProtocol)
        {
            LocalityProtocol = localityProtocol;
        }
        #endregion INTERFACE

        #region ENCRYPTION_FACTORY
        /// <summary>
        /// The argument is discarded, so GetEncryptionFactory still returns a dummy.
        /// </summary>
        public void SetEncryptionFactory(IEncryptionFactory encryptionFactory)
        {
        }
        #endregion ENCRYPTION_FACTORY

        public IReceivedDataQueue GetReceivedDataQueue()
        {
            return this.m_ReceivedDataQueue;
        }

        public IReceivedPacketQueue GetReceivedPacketQueue()
        {
            return this.m_ReceivedPacketQueue;
        }
    }
}
