/*
 * Builds and caches, per locality, the set of communication objects a poller uses: the physical
 * connection and its protocol, the locality and control-unit protocols, their communication
 * handlers, firmware protocols, encryption helpers, and the received data and packet queues. The
 * static Create checks the runtime type of the locality's live data and returns the matching
 * concrete factory. It also stores the log creator, poller objects and poller factory in static
 * fields that every instance reads. Most getters build their object on the first call and return
 * that same instance afterwards. Handlers are given the factory itself, so they draw the other
 * parts from the same cache, and Release takes the cached pieces down in a fixed order.
 */
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.PollerCommunication.Objects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Factory
{
    /// <summary>
    /// Subclasses must supply the locality protocol and the locality connection firmware protocol.
    /// They may override the other virtual getters, each of which fills one of the protected cache
    /// fields below.
    /// </summary>
    public abstract class PollerDriverFactory : IPollerDriverFactory
    {
        #region Members
        /// <summary>
        /// Set either by SetLocalityProtocol or by a subclass's GetLocalityProtocol on first use;
        /// the subclass getters build a new protocol only while this field is still null.
        /// </summary>
        protected ILocalityProtocol m_LocalityProtocol;
        protected IProtocolFirmware m_LocalityConnectionProtocolFirmware;
        protected ILocalityVerificationHandler m_LocalityVerificationHandler;
        protected IControlUnitProtocol m_ControlUnitProtocol;
        private IControlUnitCommunicationHandler m_ControlUnitCommunicationHandler;
        protected ILocalityLiveData m_LocalityLiveData;
        protected ILocalityConnectionCommunicationHandler m_LocalityConnectionCommunicationHandler;
        protected ILocalityConnectionLiveData m_LocalityConnectionLiveData;
        protected ILocalityConnection m_LocalityConnection;
        protected ILocalityCommunicationHandler m_LocalityCommunicationHandler;
        protected IProtocolFirmware m_LocalityProtocolFirmware;
        protected ILocalityConnectionProtocol m_LocalityConnectionProtocol;
        protected IPollerThreadDataTransmitter m_PollerThreadDataTransmitter;
        /// <summary>
        /// Assigned only through SetEncryptionFactory. The CV10 and CV12 locality protocols read
        /// this field directly rather than calling GetEncryptionFactory, so whatever it holds at
        /// their first GetLocalityProtocol call, null included, is what they receive.
        /// </summary>
        protected IEncryptionFactory m_EncryptionFactory;
        protected IEncryptionKeySelector m_EncryptionKeySelector;

        /// <summary>
        /// These three fields are static and shared by every factory instance. Each Create call
        /// overwrites them with its own arguments, so all instances see the values from the most
        /// recent call.
        /// </summary>
        protected static IActivityLogPCFactory m_LogCreator;
        protected static IPollerObjects m_PollerObjectsContainer;
        protected static IPollerFactory m_PollerFactory;

        private readonly IServerToClientMessageHandler m_ClientCommunication;
        /// <summary>
        /// Created lazily by the getters, so every caller of one factory gets the same queue
        /// instance.
        /// </summary>
        private ReceivedDataQueue m_ReceivedDataQueue;
        private ReceivedPacketQueue m_ReceivedPacketQueue;

        private readonly IControlUnitLoader m_ControlUnitLoader;

        #endregion
        public abstract IProtocolFirmware GetLocalityConnectionFirmwareProtocol();
        public abstract ILocalityProtocol GetLocalityProtocol();

        #region PollerDriverFactory
        /// <summary>
        /// Tests the locality's runtime type with as-casts in the order CV10, CV12, CV61, CV72v1,
        /// CV72v2 and constructs the first matching factory; CV61 and CV72v2 also receive the
        /// update generator container. If no type matches, the method returns null. The static
        /// fields are assigned before the type test, so they change even in that case.
        /// localityLiveData itself is dereferenced without a check.
        /// </summary>
        public static IPollerDriverFactory Create(ILocalityLiveData localityLiveData,
            ILocalityConnectionLiveData localityConnectionLiveData, IPollerThreadDataTransmitter pollerThreadDataTransmitter, IControlUnitLoader controlUnitLoader, IActivityLogPCFactory logCreator,
             IPollerObjects pollerObjects, IServerToClientMessageHandler clientCommunication, IPollerFactory pollerFactory, IUpdateGeneratorContainer updateGeneratorContainer)
        {
            m_PollerObjectsContainer = pollerObjects;
            m_LogCreator = logCreator;
            m_PollerFactory = pollerFactory;

            IPollerDriverFactory pollerDriverFactory = null;

            if ((localityLiveData.Locality as LDLocalityCV10) != null)
            {
                pollerDriverFactory = new PollerDriverFactoryCV10(localityLiveData, localityConnectionLiveData, pollerThreadDataTransmitter,
                    controlUnitLoader, clientCommunication, m_PollerFactory);
            }
            else
            {
                if ((localityLiveData.Locality as LDLocalityCV12) != null)
                {
                    pollerDriverFactory = new PollerDriverFactoryCV12(localityLiveData, localityConnectionLiveData, pollerThreadDataTransmitter,
                        controlUnitLoader, clientCommunication, m_PollerFactory);
                }
                else
                {
                    if ((localityLiveData.Locality as LDLocalityCV61) != null)
                    {
                        pollerDriverFactory = new PollerDriverFactoryCV61(localityLiveData, localityConnectionLiveData, pollerThreadDataTransmitter,
                            controlUnitLoader, clientCommunication, m_PollerFactory, updateGeneratorContainer);
                    }
                    else
                    {
                        if ((localityLiveData.Locality as LDLocalityCV72v1) != null)
                        {
                            pollerDriverFactory = new PollerDriverFactoryCV72v1(localityLiveData, localityConnectionLiveData, pollerThreadDataTransmitter,
                                controlUnitLoader, clientCommunication, m_PollerFactory);
                        }
                        else
                        {
                            if ((localityLiveData.Locality as LDLocalityCV72v2) != null)
                            {
                                pollerDriverFactory = new PollerDriverFactoryCV72v2(localityLiveData, localityConnectionLiveData, pollerThreadDataTransmitter,
                                    controlUnitLoader, clientCommunication, m_PollerFactory, updateGeneratorContainer);
                            }
                        }
                    }
                }
            }

            return pollerDriverFactory;
        }

        /// <summary>
        /// Stores the shared inputs. m_PollerFactory is static, so constructing any factory also
        /// replaces the value every other instance reads.
        /// </summary>
        protected PollerDriverFactory(
            ILocalityLiveData localityLiveData,
            ILocalityConnectionLiveData localityConnectionLiveData,
            IPollerThreadDataTransmitter pollerThreadDataTransmitter,
            IControlUnitLoader controlUnitLoader,
            IServerToClientMessageHandler clientCommunication, IPollerFactory pollerFactory)
        {
            m_LocalityLiveData = localityLiveData;
            m_LocalityConnectionLiveData = localityConnectionLiveData;
            m_PollerThreadDataTransmitter = pollerThreadDataTransmitter;
            m_ControlUnitLoader = controlUnitLoader;
            m_ClientCommunication = clientCommunication;
            m_PollerFactory = pollerFactory;
        }

        /// <summary>
        /// Gives subclasses read access to the readonly client message handler without letting them
        /// replace it.
        /// </summary>
        protected IServerToClientMessageHandler ServerToClientMessageHandler => m_ClientCommunication;


        /// <summary>
        /// The default connection is USB. The as-cast yields null when the setup is of another
        /// type, and that null is what the connection factory receives. Once a connection is
        /// cached, later calls skip the setup entirely.
        /// </summary>
        public virtual ILocalityConnection GetLocalityConnection()
        {
            if (m_LocalityConnection == null)
            {
                m_LocalityConnection = LocalityConnectionFactory.GetLocalityConnectionUSB(m_LocalityLiveData.Locality.ConnectionSetup as ILocalityConnectionSetupUSB);
            }

            return m_LocalityConnection;
        }

        public virtual ILocalityCommunicationHandler GetLocalityCommunicationHandler()
        {
            if (m_LocalityCommunicationHandler == null)
            {
                // The base default uses the CV12 handler. Passing this lets the handler obtain
                // protocols and queues from the same factory cache.
                m_LocalityCommunicationHandler = new LocalityCommunicationHandlerCV12(this, m_LocalityLiveData);
            }

            return m_LocalityCommunicationHandler;
        }

        public virtual IProtocolFirmware GetLocalityFirmwareProtocol()
        {
            if (m_LocalityProtocolFirmware == null)
            {
                m_LocalityProtocolFirmware = new ProtocolFirmwareCV12(GetEncryptionFactory());
            }

            return m_LocalityProtocolFirmware;
        }

        public virtual ILocalityConnectionProtocol GetLocalityConnectionProtocol()
        {
            if (m_LocalityConnectionProtocol == null)
            {
                m_LocalityConnectionProtocol = new ProtocolLocalityConnectionPassThrough();
            }

            return m_LocalityConnectionProtocol;
        }

        /// <summary>
        /// Not cached: each call returns a new dummy factory, and this getter neither reads nor
        /// writes m_EncryptionFactory.
        /// </summary>
        public virtual IEncryptionFactory GetEncryptionFactory()
        {
            return new EncryptionFactoryDummy();
        }

        public virtual ILocalityVerificationHandler GetLocalityVerificationHandler()
        {
            if (m_LocalityVerificationHandler == null)
            {
                m_LocalityVerificationHandler = new LocalityVerificationHandlerDummy();
            }

            return m_LocalityVerificationHandler;
        }

        /// <summary>
        /// Not virtual, so every generation shares the same control unit handler type. The instance
        /// is cached in a private field that subclasses cannot touch.
        /// </summary>
        public IControlUnitCommunicationHandler GetControlUnitCommunicationHandler()
        {
            if (m_ControlUnitCommunicationHandler == null)
            {
                m_ControlUnitCommunicationHandler = new ControlUnitCommunicationHandler(this, m_LocalityLiveData);
            }

            return m_ControlUnitCommunicationHandler;
        }

        public virtual IEncryptionKeySelector GetEncryptionKeySelector()
        {
            if (m_EncryptionKeySelector == null)
            {
                m_EncryptionKeySelector = new EncryptionKeySelectorDummy();
            }

            return m_EncryptionKeySelector;
        }

        /// <summary>
        /// HookEvents runs only when the protocol is first built, so repeated calls never subscribe
        /// the same protocol twice. A new PollerHelperClasses instance is created for this single
        /// protocol.
        /// </summary>
        public IControlUnitProtocol GetControlUnitProtocol()
        {
            if (m_ControlUnitProtocol == null)
            {
                m_ControlUnitProtocol = new ProtocolLS10(this, new PollerHelperClasses(), m_ControlUnitLoader);
                m_ControlUnitProtocol.HookEvents();
            }

            return m_ControlUnitProtocol;
        }

        /// <summary>
        /// Replaces the cached locality protocol. Setting it before the first GetLocalityProtocol
        /// call keeps the CV10 and CV12 getters from building their own, and setting null lets the
        /// next call build a fresh one.
        /// </summary>
        public void SetLocalityProtocol(ILocalityProtocol localityProtocol)
        {
            m_LocalityProtocol = localityProtocol;
        }

        public virtual ILocalityConnectionCommunicationHandler GetLocalityConnectionCommunicationHandler()
        {
            if (m_LocalityConnectionCommunicationHandler == null)
            {
                // The handler receives the locality's name along with the connection live data.
                // HookEvents follows right after construction, so the handler is subscribed only
                // once.
                m_LocalityConnectionCommunicationHandler = new LocalityConnectionCommunicationHandler(this,
                    m_LocalityConnectionLiveData, m_LocalityLiveData.Name);
                m_LocalityConnectionCommunicationHandler.HookEvents();
            }

            return m_LocalityConnectionCommunicationHandler;
        }

        /// <summary>
        /// Each getter creates its object if it does not exist yet, so Release may build a part
        /// only to release it. The order is the locality handler, the connection handler, the
        /// physical connection, then the locality protocol. The cache fields are not cleared, so a
        /// later getter call returns the released instance.
        /// </summary>
        public void Release()
        {
            GetLocalityCommunicationHandler().Release();
            GetLocalityConnectionCommunicationHandler().Release();
            GetLocalityConnection().Release();
            GetLocalityProtocol().Release();
        }

        public void SetEncryptionFactory(IEncryptionFactory encryptionFactory)
        {
            m_EncryptionFactory = encryptionFactory;
        }

        /// <summary>
        /// Created lazily, one queue per factory, and shared by every handler that asks this
        /// factory for it.
        /// </summary>
        public IReceivedDataQueue GetReceivedDataQueue()
        {
            if (m_ReceivedDataQueue == null)
            {
                m_ReceivedDataQueue = new ReceivedDataQueue();
            }

            return m_ReceivedDataQueue;
        }

        public IReceivedPacketQueue GetReceivedPacketQueue()
        {
            if (m_ReceivedPacketQueue == null)
            {
                m_ReceivedPacketQueue = new ReceivedPacketQueue();
            }

            return m_ReceivedPacketQueue;
        }

        /// <summary>
        /// Returns the connection setup as the unit carrying security, or null when the live data,
        /// the locality or its setup is missing.
        /// </summary>
        protected IUnitWithSecurity GetConnectionSecurity()
        {
            IUnitWithSecurity unitWithSecurity = null;

            if (m_LocalityLiveData?.Locality?.ConnectionSetup != null)
            {
                unitWithSecurity = m_LocalityLiveData.Locality.ConnectionSetup;
            }

            return unitWithSecurity;
        }

        /// <summary>
        /// Returns the locality itself, but the condition tests the connection setup, so a locality
        /// without a setup also yields null.
        /// </summary>
        protected IUnitWithSecurity GetLocalitySecurity()
        {
            IUnitWithSecurity unitWithSecurity = null;

            if (m_LocalityLiveData?.Locality?.ConnectionSetup != null)
            {
                unitWithSecurity = m_LocalityLiveData.Locality;
            }

            return unitWithSecurity;
        }
        #endregion
    }
}
