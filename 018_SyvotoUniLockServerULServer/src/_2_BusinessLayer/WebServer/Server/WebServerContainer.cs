/*
 * Manages the web servers for the configured ports. Start creates one running WebServerHandler for
 * the default port 80 and one for the custom port, each only when its flag is set, after making
 * sure a firewall rule exists. It wires each handler's poller messages to this container's event.
 * Stop stops and drops all handlers, and OnUpdated swaps in new settings and calls Restart, which
 * runs Stop then Start on a background task. Each start, stop and failed start is saved and sent
 * as a poller log and traced.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Web.Exceptions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;
using Task = System.Threading.Tasks.Task;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Server {
  public class WebServerContainer {
    #region Events
    /// <summary>
    /// Raised by the handlers; see the subscription in StartWebServer for which subscribers a
    /// handler reaches.
    /// </summary>
    public event Action<UInt32, ClientToServerMessageType, int, UserInfo> ClientMessageFromWebServerToPoller;
    #endregion

    #region Private fields
    private readonly IActivityLogPCFactory m_LogCreator;
    private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
    /// <summary>
    /// Current web settings; Start reads its port flags and policies, and OnUpdated replaces it.
    /// </summary>
    internal dbWebControl m_WebControl;
    /// <summary>
    /// Holds only handlers whose construction succeeded, which are already running. Stop clears it.
    /// </summary>
    private readonly List<WebServerHandler> m_WebServerHandlers = new List<WebServerHandler>();
    private readonly IDatabaseFactory m_DatabaseFactory;
    private readonly IIntegrationFactory m_IntegrationFactory;
    private readonly IPollerFactory m_PollerFactory;
    private readonly IServiceLayerFactory m_ServiceLayer;
    #endregion

    #region Constructors
    public WebServerContainer(dbWebControl webControl,
      IIntegrationFactory integrationFactory,
      IDatabaseFactory databaseFactory,
      IPollerFactory pollerFactory,
      IServiceLayerFactory serviceLayer,
      IActivityLogPCFactory logCreator,
      IAreaMonitoringLogic areaMonitoringLogic) {
      m_WebControl = webControl;
      m_LogCreator = logCreator;
      m_AreaMonitoringLogic = areaMonitoringLogic;
      m_IntegrationFactory = integrationFactory;
      m_DatabaseFactory = databaseFactory;
      m_PollerFactory = pollerFactory;
      m_ServiceLayer = serviceLayer;
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Returns before the servers are back up. Any exception from Stop or Start is traced and not
    /// rethrown.
    /// </summary>
    public void Restart() {
      Task.Factory.StartNew(() => {
          try {
            Stop();
            Start();
          } catch (Exception exc) {
            SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exc.Message));
          }
        }
      );
    }

    /// <summary>
    /// Each port is started independently, since StartWebServer catches its own failures. A failure
    /// on port 80 does not keep the custom port from starting.
    /// </summary>
    public void Start() {
      if (m_WebControl.DefaultWebPort) {
        StartWebServer(80, m_WebControl.DefaultWebServerPolicy, "Default port");
      }

      if (m_WebControl.CustomWebPort) {
        StartWebServer(m_WebControl.CustomPort, m_WebControl.CustomWebServerPolicy, "Custom port");
      }
    }

    /// <summary>
    /// A handler that fails to stop is traced and still removed, because the list is cleared
    /// afterwards.
    /// </summary>
    public void Stop() {
      if (m_WebServerHandlers != null) {
        foreach (WebServerHandler item in m_WebServerHandlers) {
          StopWebServer(item);
        }

        m_WebServerHandlers.Clear();
      }
    }

    /// <summary>
    /// Locks on the previous settings object while replacing the reference, or assigns directly
    /// when there was none. Restart then rebuilds the servers from the new settings.
    /// </summary>
    public void OnUpdated(dbWebControl webControl) {
      if (m_WebControl != null) {
        lock (m_WebControl) {
          m_WebControl = webControl;
        }
      } else {
        m_WebControl = webControl;
      }

      Restart();
    }
    #endregion

    #region Private helper methods

    /// <summary>
    /// The firewall check comes first, and its failures are only traced. The WebServerHandler
    /// constructor starts the server, so a start failure surfaces here.
    /// WebServerFailedToStartException raises a webserver alarm log for its port, and any other
    /// exception is only traced. In both cases the handler is not added to the list.
    /// </summary>
    private void StartWebServer(int portNo, WebServerPolicy policy, string portName) {
      try {
        CheckAndMakeFirewallRule(portNo);

        WebServerHandler webServerHandler = new WebServerHandler(
          m_PollerFactory,
          portNo,
          policy,
          UnilockFolders.GetFolder(FolderType.Web),
          m_DatabaseFactory,
          m_ServiceLayer,
          m_IntegrationFactory,
          m_AreaMonitoringLogic);

        // += copies the event's delegate as it is at this moment. Handlers created earlier do not
        // reach subscribers added to the container later. If the event has no subscribers, nothing
        // is attached.
        webServerHandler.PollerMessageFromWebServer += ClientMessageFromWebServerToPoller;
        m_WebServerHandlers.Add(webServerHandler);

        LogStartSuccess(portNo, webServerHandler);
      } catch (WebServerFailedToStartException exc) {
        LogOpenFailed(exc.Port);
      } catch (Exception exc) {
        SyvotoTrace.Tracer.TraceEvent(
          System.Diagnostics.TraceEventType.Error, 0,
          $"WebServerContainer::StartWebServer - Unable to Init web server({portName}). Error: {exc.Message}");
      }
    }

    private void StopWebServer(WebServerHandler webServerHandler) {
      try {
        webServerHandler.Stop();
        LogStopSuccess(webServerHandler);
      } catch (Exception exc) {
        SyvotoTrace.Tracer.TraceEvent(
            System.Diagnostics.TraceEventType.Error, 0,
            $"WebServerContainer::StopWebServer - Unable to Stop web server({webServerHandler.Port}). Error: {exc.Message}");
      }
    }

    /// <summary>
    /// The poller log gets the port and machine name before it is saved and sent. The trace text
    /// uses the handler's ToString.
    /// </summary>
    private void LogStartSuccess(int portNo, WebServerHandler webServerHandler) {
      var log = m_LogCreator.CreatePollerLog(
          PollingLogNumber.WebserverStarted);

      log.WebserverPort = (uint) portNo;
      log.ComputerName = Environment.MachineName;

      m_LogCreator.SaveAndSendLog(log);

      SyvotoTrace.Tracer.TraceEvent(
        System.Diagnostics.TraceEventType.Information, 0,
        $"WebServerContainer::LogStartSuccess - {webServerHandler} started succesfully."
      );
    }

    private void LogStopSuccess(WebServerHandler webServerHandler) {
      var log = m_LogCreator.CreatePollerLog(
          PollingLogNumber.WebserverStopped);

      // The port is read back from the handler rather than from the settings.
      log.WebserverPort = (uint) webServerHandler.Port;
      log.ComputerName = Environment.MachineName;

      m_LogCreator.SaveAndSendLog(log);

      SyvotoTrace.Tracer.TraceEvent(
        System.Diagnostics.TraceEventType.Information, 0,
        $"WebServerContainer::LogStopSuccess - {webServerHandler} stopped succesfully."
      );
    }

    /// <summary>
    /// Builds a start-failure log with the WebserverAlarm type, set both through the factory
    /// argument and the property.
    /// </summary>
    private void LogOpenFailed(int portNo) {
      var log = m_LogCreator.CreatePollerLog(
          PollingLogNumber.WebserverFailedToStart,
          alarmType: AlarmTypes.WebserverAlarm);

      log.WebserverPort = (uint) portNo;
      log.AlarmType = AlarmTypes.WebserverAlarm;
      log.ComputerName = Environment.MachineName;

      m_LogCreator.SaveAndSendLog(log);

      SyvotoTrace.Tracer.TraceEvent(
        System.Diagnostics.TraceEventType.Error, 0,
        $"WebServerContainer::LogOpenFailed - Failed opening webserver({portNo}).");
    }

    /// <summary>
    /// Looks up the "Webserver" firewall rule for this port and opens the port only when it is not
    /// configured. Exceptions are traced so that startup continues.
    /// </summary>
    private void CheckAndMakeFirewallRule(int portNo) {
      try {
        if (!AESession.CurrentSession.FirewallPortConfigured("Webserver", portNo)) {
          SyvotoTrace.Tracer.TraceInformation(
            $"WebServerContainer::Webserver port {portNo} rule not added to firewall. Trying to add firewall rule.");

          Firewall.OpenFirewallPorts(portNo);
        }
      } catch (Exception exc) {
        SyvotoTrace.Tracer.TraceEvent(
          System.Diagnostics.TraceEventType.Error, 0,
          $"WebServerContainer::StartWebServer - Unable to check or make firewall rule for webserver port({portNo}). Error: {exc.Message}");
      }
    }
    #endregion
  }
}
