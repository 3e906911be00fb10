/*
 * Bundles the two updaters that the poller uses to change its live objects. One
 * LocalityConnectionUpdater and one LocalitySaver are created when the handler is constructed, and
 * the same instances are returned through its properties.
 */
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    public class ObjectUpdaterHandler : IObjectUpdaterHandler
    {
        private readonly ILocalityConnectionUpdater m_LocalityConnectionUpdater;
        private readonly ILocalitySaver m_LocalitySaver;

        /// <summary>
        /// Both updaters share the poller factory; only the connection updater receives the client
        /// message handler.
        /// </summary>
        public ObjectUpdaterHandler(IPollerFactory pollerFactory, IServerToClientMessageHandler messageHandler)
        {
            m_LocalityConnectionUpdater = new LocalityConnectionUpdater(pollerFactory, messageHandler);
            m_LocalitySaver = new LocalitySaver(pollerFactory);
        }

        public ILocalityConnectionUpdater LocalityConnection => m_LocalityConnectionUpdater;

        public ILocalitySaver Locality => m_LocalitySaver;
    }
}
