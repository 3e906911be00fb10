/*
 * Extends the shared web server so that each new request-handler instance is wired to this
 * server's dependencies before it serves a request. OnInstanceOpened copies the URL parts of the
 * incoming WCF message and the inherited authorization, nonce and session objects into any
 * BaseRequestHandler. The Setup methods then give extra dependencies to the specific handler
 * subclasses. Door and alarm commands raised by an OperationRequestHandler come back through the
 * On methods and leave through the single PollerMessageFromWebServer event, with a
 * ClientToServerMessageType chosen per command.
 */
using System.ServiceModel;
using System.Web;
using Syvoto.SharedLibrary.Web;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Server
{
    public class ULWebServer : Syvoto.SharedLibrary.Web.WebServer
    {
        /// <summary>
        /// Carries the OID, the command type, an extra integer argument (the arm time for timed
        /// arming, 0 otherwise) and the user who issued the command; a command raised while nothing
        /// is subscribed is dropped.
        /// </summary>
        public event System.Action<uint, ClientToServerMessageType, int, UserInfo> PollerMessageFromWebServer;

        private readonly IPollerFactory m_PollerFactory;
        private readonly IIntegrationFactory m_IntegrationFactory;
        private readonly IAreaMonitoringLogic m_areaMonitoringLogic;

        public ULWebServer(IPollerFactory pollerFactory, IIntegrationFactory integrationFactory, IAreaMonitoringLogic areaMonitoringLogic)
        {
            m_PollerFactory = pollerFactory;
            m_IntegrationFactory = integrationFactory;
            m_areaMonitoringLogic = areaMonitoringLogic;
        }

        /// <summary>
        /// Reads OperationContext.Current, so it must run inside a WCF operation; service instances
        /// that are not a BaseRequestHandler are left untouched. Each Setup method checks for its
        /// own handler type and does nothing for any other type.
        /// </summary>
        protected override void OnInstanceOpened(object sender, System.EventArgs e)
        {
            BaseRequestHandler requestHandler = OperationContext.Current.InstanceContext.GetServiceInstance() as BaseRequestHandler;
            if (requestHandler != null)
            {
                requestHandler.Query = OperationContext.Current.IncomingMessageProperties.Via.Query;
                requestHandler.AbsolutePath = OperationContext.Current.IncomingMessageProperties.Via.AbsolutePath;
                requestHandler.PathAndQuery = OperationContext.Current.IncomingMessageProperties.Via.PathAndQuery;
                // This is null when the inherited authorization manager does not implement
                // IAuthorizationManager, because as yields null instead of throwing.
                requestHandler.AuthorizationManager = m_ServiceAuthorizationManager as IAuthorizationManager;
                requestHandler.NonceHandler = m_NonceHandler;
                requestHandler.SessionHandler = m_SessionHandler;
                SetupStatus(requestHandler);
                SetupOperations(requestHandler);
                SetupImport(requestHandler);
                SetupUniLockObjects(requestHandler);
            }
        }

        private void SetupStatus(BaseRequestHandler requestHandler)
        {
            // Status handlers get the poller factory and the area monitoring logic, while
            // UniLockObjectsRequestHandler gets a poller engine from the same factory.
            StatusRequestHandler statusRequestHandler = requestHandler as StatusRequestHandler;
            if (statusRequestHandler != null)
            {
                statusRequestHandler.PollerFactory = m_PollerFactory;
                statusRequestHandler.AreaMonitoringLogic = m_areaMonitoringLogic;
            }
        }

        private void SetupImport(BaseRequestHandler requestHandler)
        {
            ImportRequestHandler importRequestHandler = requestHandler as ImportRequestHandler;
            if (importRequestHandler != null)
            {
                // A new import stream handler and a new log file reader are obtained for each
                // handler instance rather than shared.
                importRequestHandler.ImportStreamHandler = m_IntegrationFactory.GetImportStreamHandler();
                importRequestHandler.LogFileReadHandler = new LogFile.LogFileReadHandler();
            }
        }

        private void SetupOperations(BaseRequestHandler requestHandler)
        {
            OperationRequestHandler operationRequestHandler = requestHandler as OperationRequestHandler;
            if (operationRequestHandler != null)
            {
                // Subscribes again on every opened instance; the handlers belong to this server,
                // so commands from any instance end in the same event.
                operationRequestHandler.UnlockDoor += OnUnlockDoor;
                operationRequestHandler.ArmAlarm += OnArmAlarm;
                operationRequestHandler.UnarmAlarm += OnUnarmAlarm;
                operationRequestHandler.ArmAlarmTimed += OnArmAlarmTimed;
            }
        }

        private void SetupUniLockObjects(BaseRequestHandler requestHandler)
        {
            UniLockObjectsRequestHandler uniLockObjectsRequestHandler = requestHandler as UniLockObjectsRequestHandler;
            if (uniLockObjectsRequestHandler != null)
            {
                uniLockObjectsRequestHandler.Engine = m_PollerFactory.GetPollerEngine();
            }
        }

        private void OnUnlockDoor(uint oid, UserInfo activeUserInfo)
        {
            if (PollerMessageFromWebServer != null)
            {
                PollerMessageFromWebServer(oid, ClientToServerMessageType.DoorCommandUnlockDoor, 0, activeUserInfo);
            }
        }

        private void OnArmAlarm(uint oid, UserInfo activeUserInfo)
        {
            if (PollerMessageFromWebServer != null)
            {
                PollerMessageFromWebServer(oid, ClientToServerMessageType.DoorCommandArmAlarm, 0, activeUserInfo);
            }
        }

        private void OnUnarmAlarm(uint oid, UserInfo activeUserInfo)
        {
            if (PollerMessageFromWebServer != null)
            {
                PollerMessageFromWebServer(oid, ClientToServerMessageType.DoorCommandUnarmAlarm, 0, activeUserInfo);
            }
        }

        /// <summary>
        /// Unlike the other three, this passes armTime through as the integer argument instead of
        /// 0.
        /// </summary>
        private void OnArmAlarmTimed(uint oid, int armTime, UserInfo activeUserInfo)
        {
            if (PollerMessageFromWebServer != null)
            {
                PollerMessageFromWebServer(oid, ClientToServerMessageType.DoorCommandArmAlarmTimed, armTime, activeUserInfo);
            }
        }
    }
}
