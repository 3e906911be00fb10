/*
 * Wraps one ULWebServer on a single port. The constructor configures it as plain HTTP with the
 * port and document root, and attaches the user validator, authorization manager, nonce handler
 * and session handler. It then registers the request-handler hosts under relative paths and starts
 * the server, so a constructed instance is already running. Poller messages from the server are
 * relayed through this class's own event, and Stop, Port, BaseAddress and ToString delegate to the
 * server.
 */
using System;
using System.IdentityModel.Selectors;
using System.ServiceModel;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Web;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Server {
  public class WebServerHandler {
    #region Constants
    /// <summary>
    /// Idle time after which the session handler's user inactivity timeout applies.
    /// </summary>
    private const int USER_INACTIVITY_TIMEOUT_MINUTES = 15;
    /// <summary>
    /// Used both as the session lifetime and as the nonce handler's lifetime.
    /// </summary>
    private const int SESSION_LIFETIME_TIMEOUT_HOURS = 24;
    /// <summary>
    /// Used only when UseHttps is true, which InitWebServer sets to false.
    /// </summary>
    private const int HTTPS_PORT = 443;
    #endregion

    #region Private fields
    private ULWebServer m_WebServer;
    private int m_HttpServerPort;
    private readonly IPollerFactory m_PollerFactory;
    private readonly IDatabaseFactory m_DatabaseFactory;
    private readonly IServiceLayerFactory m_ServiceLayer;
    private readonly IIntegrationFactory m_IntegrationFactory;
    private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
    #endregion

    #region Constructors
    public WebServerHandler(IPollerFactory pollerFactory
      , int serverPort
      , WebServerPolicy policy
      , string appDataWebFolder
      , IDatabaseFactory databaseFactory
      , IServiceLayerFactory serviceLayer
      , IIntegrationFactory integrationFactory
      , IAreaMonitoringLogic areaMonitoringLogic
      ) {
      m_PollerFactory = pollerFactory;
      m_DatabaseFactory = databaseFactory;
      m_ServiceLayer = serviceLayer;
      m_IntegrationFactory = integrationFactory;
      m_AreaMonitoringLogic = areaMonitoringLogic;

      // The order matters: InitWebServer creates m_WebServer, and AddHosts and StartWebServer use
      // it. Messages raised before a caller subscribes to PollerMessageFromWebServer are dropped
      // by OnPollerMessageFromWebServer.
      InitWebServer(serverPort, policy, GetWebServerRoot(appDataWebFolder));
      AddHosts();
      StartWebServer();
    }

    private void StartWebServer() {
      m_WebServer.Start();
    }
    #endregion

    #region Properties
    public int Port { get { return m_WebServer.Port; } }

    public string BaseAddress { get { return m_WebServer.BaseAddress; } }

    private void AddHosts() {
      // Each interface and implementation pair is hosted at a path relative to the server. The
      // empty string is the root.
      m_WebServer.AddHost<IRootRequestHandler, RootRequestHandler>("");
      m_WebServer.AddHost<IPageRequestHandler, PageRequestHandler>("Pages/");
      m_WebServer.AddHost<ICustomPageRequestHandler, CustomPageRequestHandler>("Pages/Custom/");
      m_WebServer.AddHost<IStatusRequestHandler, StatusRequestHandler>("Status/");
      m_WebServer.AddHost<IOperationRequestHandler, OperationRequestHandler>("Operations/");
      m_WebServer.AddHost<IImportRequestHandler, ImportRequestHandler>("Import/");
      m_WebServer.AddHost<IUniLockObjectsRequestHandler, UniLockObjectsRequestHandler>("Objects/");
    }

    /// <summary>
    /// Realm name given to the session handler.
    /// </summary>
    public static string Realm {
      get {
        return "UniLock Webserver";
      }
    }

    #endregion

    #region Events
    public event Action<uint, ClientToServerMessageType, int, UserInfo> PollerMessageFromWebServer;
    #endregion

    #region Public methods

    public void Stop() {
      m_WebServer.Stop();
    }

    public override string ToString() {
      return m_WebServer.ToString();
    }
    #endregion

    #region Private helper methods

    private void InitWebServer(int httpServerPort, WebServerPolicy policy, string docRoot) {
      TimeSpan userInactivityTimeout = TimeSpan.FromMinutes(USER_INACTIVITY_TIMEOUT_MINUTES);
      TimeSpan sessionLifetimeTimeout = TimeSpan.FromHours(SESSION_LIFETIME_TIMEOUT_HOURS);

      IOperatorHandler operatorHandler = new OperatorHandler(m_DatabaseFactory);

      // UseHttps is set here because GetWebserverPort reads it just below.
      m_WebServer = new ULWebServer(m_PollerFactory, m_IntegrationFactory, m_AreaMonitoringLogic) {
        Path = "",
        UseHttps = false
      };
      m_HttpServerPort = httpServerPort;
      // For example, with httpServerPort 8080 and UseHttps false, Port becomes 8080, not 443.
      m_WebServer.Port = GetWebserverPort();
      m_WebServer.DocumentRoot = docRoot;

      var userValidator = new ULUserValidator(policy, operatorHandler);
      var sessionHandler = new ULSessionHandler(Realm, userInactivityTimeout, sessionLifetimeTimeout, operatorHandler);
      // BaseAddress is read only after Path, UseHttps and Port are assigned.
      var authorizationManager = new ULAuthorizationManager(new Uri(m_WebServer.BaseAddress), policy,
        userValidator, sessionHandler);

      // The same userValidator and sessionHandler instances are given to both the authorization
      // manager and the server, and operatorHandler is shared by both.
      m_WebServer.SetCustomUserValidator(userValidator);
      m_WebServer.SetServiceAuthorizationManager(authorizationManager);
      m_WebServer.SetNonceHandler(new NonceHandler(TimeSpan.FromHours(SESSION_LIFETIME_TIMEOUT_HOURS)));
      m_WebServer.SetSessionHandler(sessionHandler);
      SetupWebserverEvents();
    }

    private int GetWebserverPort() {
      return m_WebServer.UseHttps == false ? m_HttpServerPort : HTTPS_PORT;
    }

    private void SetupWebserverEvents() {
      m_WebServer.PollerMessageFromWebServer += OnPollerMessageFromWebServer;
    }

    /// <summary>
    /// With no subscriber the message is dropped.
    /// </summary>
    private void OnPollerMessageFromWebServer(UInt32 OID, ClientToServerMessageType clientToServerMessage, int misc, UserInfo activeUserInfo) {
      if (PollerMessageFromWebServer != null) {
        PollerMessageFromWebServer(OID, clientToServerMessage, misc, activeUserInfo);
      }
    }

    private string GetWebServerRoot(string appDataWebFolder) {
      // Appends a backslash, so a folder "Web" becomes "Web\".
      return appDataWebFolder + "\\";
    }
    #endregion
  }
}
