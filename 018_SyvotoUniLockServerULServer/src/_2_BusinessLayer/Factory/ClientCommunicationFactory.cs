/*
 * Keeps the poller, database and integration factories it is given and uses them to create a
 * single client-to-server message handler on the first request, returning that same handler
 * afterwards.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public class ClientCommunicationFactory : IClientCommunicationFactory
    {
        private readonly IPollerFactory m_PollerFactory;
        private readonly IDatabaseFactory m_DatabaseFactory;
        private readonly IIntegrationFactory m_IntegrationFactory;
        private IClientToServerMessageHandler m_ClientToServerMessageHandler;

        public ClientCommunicationFactory(IPollerFactory pollerFactory, IDatabaseFactory databaseFactory, IIntegrationFactory integrationFactory)
        {
            m_PollerFactory = pollerFactory;
            m_DatabaseFactory = databaseFactory;
            m_IntegrationFactory = integrationFactory;
        }

        public IClientToServerMessageHandler GetClientToServerMessageHandler()
        {
            // The handler is built lazily, so the factories passed to the constructor must be
            // usable when this is first called, not merely when the factory is created.
            if (m_ClientToServerMessageHandler == null)
            {
                m_ClientToServerMessageHandler = new ClientToServerMessageHandler(m_PollerFactory, m_DatabaseFactory, m_IntegrationFactory);
            }
            return m_ClientToServerMessageHandler;
        }
    }
}
