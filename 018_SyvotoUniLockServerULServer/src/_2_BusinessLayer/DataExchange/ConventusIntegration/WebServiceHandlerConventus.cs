/*
 * Passes Conventus web-service calls, such as fetching the computer and exposing, reading and
 * clearing events, to one connection. The connection is created on first use and kept for the
 * handler's whole lifetime. It is built from the driver setup's server URI and synchronization id
 * as they are at that first call, so later changes to the setup don't reach an existing
 * connection. The activity log handler is passed into that connection.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class WebServiceHandlerConventus : IWebServiceHandlerConventus
    {
        private readonly IImportDriverSetupConventus m_ImportDriverSetup;
        private readonly IActivityLogHandler m_ActivityLogHandler;
        /// <summary>
        /// Null until GetWebServiceConnection first runs; after that it always holds the same
        /// connection.
        /// </summary>
        private IWebServiceConnectionConventus m_WebServiceConnection;

        public WebServiceHandlerConventus(IImportDriverSetupConventus importDriverSetup, IActivityLogHandler activityLogHandler)
        {
            m_ImportDriverSetup = importDriverSetup;
            m_ActivityLogHandler = activityLogHandler;
            m_WebServiceConnection = null;
        }

        //------------------------------------------------------------------------
        public string GetComputer()
        {
            return GetWebServiceConnection().GetComputer();
        }

        //------------------------------------------------------------------------
        public string ExposeEvents()
        {
            return GetWebServiceConnection().ExposeEvents();
        }

        //------------------------------------------------------------------------
        public string GetEvents()
        {
            return GetWebServiceConnection().GetEvents();
        }

        //------------------------------------------------------------------------
        public void ClearEvents(int marker)
        {
            // The marker is passed to the connection unchanged.
            GetWebServiceConnection().ClearEvents(marker);
        }

        //------------------------------------------------------------------------
        private IWebServiceConnectionConventus GetWebServiceConnection()
        {
            // The connection is created only while the field is null, and the synchronization id
            // is set right after construction through the object initializer.
            return m_WebServiceConnection ?? (m_WebServiceConnection = new WebServiceConnectionConventus(m_ImportDriverSetup.ServerUri, m_ActivityLogHandler)
            {
                SynchronizationId = m_ImportDriverSetup.SynchronizationId
            });
        }
    }
}
