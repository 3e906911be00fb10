/*
 * Applies a changed gateway connection to the poller's in-memory live data for that connection,
 * found by its OID. One Update overload only keeps the polling-active flag in step, and does so
 * only for connections the poller already knows. The other overload creates the live data when it
 * is missing and syncs the flag. It then refills the live data from the connection, modem setup
 * and security, registers it with the poller objects and sends its IP info to clients. Whenever
 * the flag changes, the online status is reset and clients are told before the setup flag is
 * updated.
 */
using Syvoto.SharedLibrary.Logging;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    public class LocalityConnectionUpdater : ILocalityConnectionUpdater
    {
        private readonly IServerToClientMessageHandler m_MessageHandler;
        private readonly IPollerFactory m_PollerFactory;

        public LocalityConnectionUpdater(IPollerFactory pollerFactory, IServerToClientMessageHandler messageHandler)
        {
            m_PollerFactory = pollerFactory;
            m_MessageHandler = messageHandler;
        }

        #region Private Properties

        /// <summary>
        /// Fetched from the factory on every access rather than cached, so each use gets whatever
        /// the factory currently returns.
        /// </summary>
        private IPollerObjectsFinder PollerObjectsFinder => 
            m_PollerFactory.GetPollerObjectsFinder();

        private IPollerObjects PollerObjects =>
            m_PollerFactory.GetPollerObjects();

        #endregion

        #region Interface

        /// <summary>
        /// Break up the old and the new way of saving. This is the new way.
        /// </summary>
        public void Update(GatewayConnector newConnection)
        {
            // An unknown OID ends the call with no change; this overload never creates live data.
            if (!PollerObjectsFinder.GetLocalityConnectionLiveData(newConnection.OID,
                                                                   out ILocalityConnectionLiveData globalLocalityConnection))
            {
                return;
            }

            // Only a real change of the flag resets the status and messages clients; an unchanged
            // flag does nothing.
            if (newConnection.PollingActive != globalLocalityConnection.PollingAktiv)
            {
                HandlePollingActiveChanged(newConnection, globalLocalityConnection);
            }
        }

        /// <summary>
        /// Update the poller. Break up the old and the new way of saving. This is the old way.
        /// </summary>
        public void Update(GatewayConnector newConnection, ModemSetup modemSetup, DomainSecurityV2 security)
        {
            if (!PollerObjectsFinder.GetLocalityConnectionLiveData(newConnection.OID,
                                                                   out ILocalityConnectionLiveData globalLocalityConnection))
            {
                // For a connection not yet known, a new live-data object is built from the
                // incoming values and then goes through the same steps as an existing one.
                globalLocalityConnection = CreateNewLocalityConnectionLiveData(newConnection, modemSetup, security);
            }

            if (newConnection.PollingActive != globalLocalityConnection.PollingAktiv)
            {
                HandlePollingActiveChanged(newConnection, globalLocalityConnection);
            }

            // Runs after the polling-flag handling, so the fill overwrites the setup with the new
            // values as the last step.
            globalLocalityConnection = UpdateLocalityConnectionLiveData(newConnection,
                                                                        modemSetup,
                                                                        security,
                                                                        globalLocalityConnection);

            // Registers the live data on every call, whether it was found or newly created.
            UpdatePollerObjects(globalLocalityConnection);

            // Sent last, so clients receive the values written by the fill above.
            m_MessageHandler.SendLocalityConnectionIPInfo(globalLocalityConnection);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fill changes the live-data object in place. The reference is never reassigned, so the
        /// caller keeps the same object.
        /// </summary>
        private void FillNewValuesToLocalityConnection(GatewayConnector newConnection,
                                                       ModemSetup modemSetup,
                                                       DomainSecurityV2 security,
                                                       ref ILocalityConnectionLiveData globalLocalityConnection)
        {
            globalLocalityConnection.Fill(newConnection, modemSetup, security);
        }

        /// <summary>
        /// Returns the same instance it was given, now holding the new values.
        /// </summary>
        private ILocalityConnectionLiveData UpdateLocalityConnectionLiveData(GatewayConnector connection,
                                                                             ModemSetup modemSetup,
                                                                             DomainSecurityV2 security,
                                                                             ILocalityConnectionLiveData globalLocalityConnection)
        {
            FillNewValuesToLocalityConnection(connection, modemSetup, security, ref globalLocalityConnection);

            return globalLocalityConnection;
        }

        /// <summary>
        /// Two steps: a connection setup is built first, then live data wrapping that setup.
        /// </summary>
        private ILocalityConnectionLiveData CreateNewLocalityConnectionLiveData(GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            var newLocalityConnectionSetup = LocalityConnectionSetupFactory.CreateConnection(connection, modemSetup, securityV2);

            return LocalityConnectionLiveDataFactory.Create(newLocalityConnectionSetup);
        }

        private void HandlePollingActiveChanged(GatewayConnector newConnection,
                                                ILocalityConnectionLiveData globalLocalityConnection)
        {
            // The status is cleared before the message, so clients receive the reset status
            // together with the new polling flag.
            globalLocalityConnection.OnlineStatus.OnlineStatus = ULNodeStatus.NodeStatus_None;
            m_MessageHandler.SendPollingOnlineStatus(newConnection.OID, 
                                                     globalLocalityConnection.OnlineStatus,
                                                     newConnection.PollingActive);
            // Written after the message is sent; until then the setup still holds the old flag.
            globalLocalityConnection.ConnectionSetup.PollingActive = newConnection.PollingActive;
        }

        private void UpdatePollerObjects(ILocalityConnectionLiveData globalLocalityConnection)
        {
            // A null live-data object is skipped rather than added.
            if (globalLocalityConnection != null)
            {
                PollerObjects.Add(globalLocalityConnection);
            }
        }

        #endregion
    }
}
