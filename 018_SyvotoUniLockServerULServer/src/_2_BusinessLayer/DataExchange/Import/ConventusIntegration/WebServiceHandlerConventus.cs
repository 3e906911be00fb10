/*
 * Gives the Conventus import access to the web service by forwarding each call to a single
 * connection: reading the computer, exposing events, fetching events and clearing events up to a
 * marker. The connection is created on first use from the driver setup's server URI, the activity
 * log handler and the synchronization id, then reused for the handler's lifetime.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration {
  public class WebServiceHandlerConventus : IWebServiceHandlerConventus {
    #region Private Attributes

    private readonly IImportDriverSetupConventus m_ImportDriverSetup;
    private readonly IActivityLogHandler m_ActivityLogHandler;

    private IWebServiceConnectionConventus m_WebServiceConnection;

    #endregion


    #region Constructors

    public WebServiceHandlerConventus(
      IImportDriverSetupConventus          importDriverSetup, 
      IActivityLogHandler                  activityLogHandler
    ) {
      m_ImportDriverSetup = importDriverSetup;
      m_ActivityLogHandler = activityLogHandler;

      // Null means no connection exists yet; GetWebServiceConnection fills it on first use.
      m_WebServiceConnection = null;
    }

    #endregion


    #region Interface Methods

    public string GetComputer() {
      return GetWebServiceConnection().GetComputer();
    }

    public string ExposeEvents() {
      return GetWebServiceConnection().ExposeEvents();
    }

    public string GetEvents() {
      return GetWebServiceConnection().GetEvents();
    }

    public void ClearEvents(int marker) {
      GetWebServiceConnection().ClearEvents(marker);
    }

    #endregion


    #region Public Methods

    #endregion


    #region Private Methods

    /// <summary>
    /// The server URI and synchronization id are read only when the connection is created. Later
    /// changes to the setup do not reach an existing connection.
    /// </summary>
    private IWebServiceConnectionConventus GetWebServiceConnection() {
      return m_WebServiceConnection ?? (m_WebServiceConnection = new WebServiceConnectionConventus(
        m_ImportDriverSetup.ServerUri,
        m_ActivityLogHandler
      ) { SynchronizationId = m_ImportDriverSetup.SynchronizationId });
    }

    #endregion
  }
}
