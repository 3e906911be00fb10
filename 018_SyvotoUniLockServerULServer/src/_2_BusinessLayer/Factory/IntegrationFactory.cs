using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Microsoft.Exchange.WebServices.Data;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Server;
using Syvoto.UniLock.Common.CommonClassLib;
using Commands = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands;
using ExportTimedTaskHandler = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.ExportTimedTaskHandler;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    /// <summary>
    /// One instance owns the objects it creates. It wires their event handlers to database Updated
    /// events when it creates them and unwires them in Stop, so creation and teardown must go
    /// through this class for subscriptions to stay balanced.
    /// </summary>
    public class IntegrationFactory : IIntegrationFactory
    {
        #region Fields

        /// <summary>
        /// Passed to every ImportErrorReportingSetup built in CreateImportTimedTask. File import
        /// tasks receive no error reporting setup at all.
        /// </summary>
        private const int ImportErrorCountBeforeAlarm = 5;

        /// <summary>
        /// Collaborators supplied by the constructor and never replaced; the lazily built
        /// components below are created from them.
        /// </summary>
        private readonly IServiceLayerFactory m_ServiceLayer;
        private readonly IDatabaseFactory m_DatabaseFactory;
        private readonly IPollerFactory m_PollerFactory;
        private readonly IBusinessLayerFactory m_BizFactory;
        private readonly IServerToClientMessageHandler m_ClientCommunication;
        private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;


        /// <summary>
        /// Cached import driver setups. An empty list means "not loaded", so GetImportDriverSetups
        /// queries the database again on every call while the database holds no setups.
        /// OnImportDriversUpdated replaces the contents as a whole.
        /// </summary>
        private readonly List<ImportDriverSetup> m_ImportDriverSetups;
        /// <summary>
        /// Per-channel connections keyed by channel number. Each Init method skips keys already
        /// present, so there is at most one entry per channel. The getters treat an empty
        /// dictionary as "not yet initialized".
        /// </summary>
        private readonly Dictionary<DataExchangeChannelNumber, ICalendarIntegration>
            m_MsExchangeServerConnections;

        /// <summary>
        /// This dictionary and m_ConventusDataCaches are filled in the same loop of
        /// InitConventusWebServices, so they always hold the same keys. Each data cache wraps the
        /// handler stored under the same channel.
        /// </summary>
        private readonly Dictionary<DataExchangeChannelNumber, IWebServiceHandlerConventus> m_ConventusWebServices;
        private readonly Dictionary<DataExchangeChannelNumber, IDataCacheConventus> m_ConventusDataCaches;
        private readonly Dictionary<DataExchangeChannelNumber, IWebServiceConnectionWinkas> m_WinkasWebServices;
        private readonly Dictionary<DataExchangeChannelNumber, IActiveDirectoryWebserviceConnection> m_ActiveDirectoryConnections;
        private readonly Dictionary<DataExchangeChannelNumber, IWebServiceConnectionPronestor> m_PronestorWebServices;

        /// <summary>
        /// Set to false in the constructor and never changed, so the action logger starts disabled
        /// when GetExportActionLogger creates it.
        /// </summary>
        private readonly bool m_ExportActionLoggerEnabled;

        /// <summary>
        /// Lazily created components. Null means "not built yet"; Stop sets most of them back to
        /// null so the next getter call rebuilds them.
        /// </summary>
        private ITaskGeneratorFactory m_ExportTaskGeneratorFactory;
        private IActionLogger m_ExportActionLogger;
        private ExportModule m_ExportModule;
        private IExportReceiverFullHandler m_ExportReceiverFullHandler;
        private IExportActivityLogger m_ExportResultLogger;
        private ImportStreamHandler m_ImportStreamHandler;
        private WebServerContainer m_WebServers;
        private SelfHostingServer m_WebApi;
        private IExchangeDriverSetupFactory m_ImportDriverSetupFactory;
        private IImportTimedTaskHandler m_ImportTimedTaskHandler;
        private IExportTimedTaskHandler m_ExportTimedTaskHandler;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores collaborators and creates empty caches. No component is built here; each one
        /// is created on demand by its getter.
        /// </summary>
        public IntegrationFactory(IPollerFactory pollerFactory,
                                  IDatabaseFactory databaseFactory,
                                  IBusinessLayerFactory bizFactory,
                                  IServiceLayerFactory serviceLayer,
                                  IServerToClientMessageHandler clientCommunication,
                                  IAreaMonitoringLogic areaMonitoringLogic)
        {
            this.m_DatabaseFactory = databaseFactory;
            this.m_ServiceLayer = serviceLayer;
            this.m_ClientCommunication = clientCommunication;
            this.m_BizFactory = bizFactory;
            this.m_PollerFactory = pollerFactory;
            this.m_ImportDriverSetups = new List<ImportDriverSetup>();
            this.m_MsExchangeServerConnections = new Dictionary<DataExchangeChannelNumber, ICalendarIntegration>();
            this.m_ConventusWebServices = new Dictionary<DataExchangeChannelNumber, IWebServiceHandlerConventus>();
            this.m_ConventusDataCaches = new Dictionary<DataExchangeChannelNumber, IDataCacheConventus>();
            this.m_WinkasWebServices = new Dictionary<DataExchangeChannelNumber, IWebServiceConnectionWinkas>();
            this.m_ActiveDirectoryConnections = new Dictionary<DataExchangeChannelNumber, IActiveDirectoryWebserviceConnection>();
            this.m_PronestorWebServices = new Dictionary<DataExchangeChannelNumber, IWebServiceConnectionPronestor>();
            this.m_AreaMonitoringLogic = areaMonitoringLogic;

            this.m_ExportActionLoggerEnabled = false;
        }

        #endregion


        #region Public Method

        /// <summary>
        /// May still return null. CreateExportModule builds nothing when the database holds no
        /// export driver setups, and in that case the next call tries again.
        /// </summary>
        public ExportModule GetExportModule()
        {
            if (m_ExportModule == null)
            {
                CreateExportModule();
            }
            return m_ExportModule;
        }

        /// <summary>
        /// Export drivers and license flags are read once, when the factory is created. Later
        /// changes reach it only through SetDrivers (OnExportDriversUpdated) and SetLicense
        /// (LicenseUpdated).
        /// </summary>
        public ITaskGeneratorFactory GetExportTaskGeneratorFactory()
        {
            if (m_ExportTaskGeneratorFactory == null)
            {
                m_ExportTaskGeneratorFactory = new TaskGeneratorFactory(this.m_BizFactory.GetPollerFactory(), this, GetExportDrivers(), IsDemo(), IsExportModulePurchased());
            }
            return m_ExportTaskGeneratorFactory;
        }

        public IActionLogger GetExportActionLogger()
        {
                // The null-coalescing assignment creates the logger once, pointed at the
                // PollerExports folder, with Enabled taken from m_ExportActionLoggerEnabled.
                return this.m_ExportActionLogger ?? (this.m_ExportActionLogger = new DataExchange.Export.Module.ActionLogger.ActionLogger(UnilockFolders.GetFolder(FolderType.PollerExports))
                {
                    Enabled = m_ExportActionLoggerEnabled
                });
        }

        public IExportReceiverFullHandler GetExportReceiverFullHandler()
        {
            // Created once and not reset by Stop, so the same instance survives a Stop and the
            // next export module subscribes to it again.
            return this.m_ExportReceiverFullHandler ?? (this.m_ExportReceiverFullHandler = new ExportReceiverFullHandler(this, this.m_DatabaseFactory, this.m_ClientCommunication, this.m_BizFactory.GetActivityLogFactory().GetActivityLogHandler()));
        }

        public IExportActivityLogger GetExportResultLogger()
        {
            // Like the receiver-full handler, this logger is kept across Stop.
            return this.m_ExportResultLogger ?? (this.m_ExportResultLogger = new ExportResultLogger(this.m_BizFactory.GetActivityLogFactory().GetActivityLogHandler()));
        }

        /// <summary>
        /// Reads from the database on every call and caches nothing. It returns whatever Load wrote
        /// to its out parameter.
        /// </summary>
        public List<ExportDriverSetup> GetExportDrivers()
        {
            List<ExportDriverSetup> drivers;
            this.m_DatabaseFactory.GetDataManipulationFactory().DataExport.Load(out drivers);
            return drivers;
        }

        /// <summary>
        /// Built from the cached or freshly loaded import setups on first call. After that, only
        /// OnImportDriversUpdated replaces it.
        /// </summary>
        public IImportStreamHandler GetImportStreamHandler()
        {
            if (m_ImportStreamHandler == null)
            {
                this.InitImportStreamHandler(GetImportDriverSetups());
            }
            return this.m_ImportStreamHandler;
        }

        /// <summary>
        /// Creating the container also subscribes it to client-message and web-control-setup
        /// Updated events (see CreateWebServers).
        /// </summary>
        public WebServerContainer GetWebServers()
        {
            if (this.m_WebServers == null)
            {
                CreateWebServers();
            }
            return this.m_WebServers;
        }

        public SelfHostingServer GetWebApi()
        {
            if (m_WebApi == null)
            {
                CreateWebApi();
            }
            return m_WebApi;
        }

        /// <summary>
        /// GetExportModule may build the module first from the database setups, in which case Init
        /// then re-applies the list passed here. The ?. covers the case where there are no export
        /// setups and no module exists.
        /// </summary>
        public void OnExportDriversUpdated(List<ExportDriverSetup> exportDriverSetups)
        {
            GetExportTaskGeneratorFactory().SetDrivers(exportDriverSetups);
            GetExportModule()?.Init(exportDriverSetups, this.m_DatabaseFactory.GetDataManipulationFactory().PollerUserAccount);
        }

        /// <summary>
        /// Order matters. The old stream handler is disposed, every cache is cleared, the new
        /// setups are copied in, and only then are the handlers rebuilt, so each Init sees the new
        /// list. If the passed list is empty, GetImportDriverSetups reloads from the database
        /// instead.
        /// </summary>
        public void OnImportDriversUpdated(List<ImportDriverSetup> importDriverSetups)
        {
            if (m_ImportStreamHandler != null)
            {
                m_ImportStreamHandler.Dispose();
                m_ImportStreamHandler = null;
            }

            m_ImportDriverSetups.Clear();
            m_MsExchangeServerConnections.Clear();
            m_ConventusWebServices.Clear();
            m_ConventusDataCaches.Clear();
            m_WinkasWebServices.Clear();
            m_ActiveDirectoryConnections.Clear();
            m_PronestorWebServices.Clear();

            // Pronestor connections are cleared above but not rebuilt here; they come back lazily
            // on the next GetPronestorWebserviceConnection call.
            m_ImportDriverSetups.AddRange(importDriverSetups);
            this.InitImportStreamHandler(GetImportDriverSetups());
            this.InitMsExchangeServerConnections(GetImportDriverSetups());
            this.InitConventusWebServices(GetImportDriverSetups());
            this.InitWinkasWebServices(GetImportDriverSetups());
            this.InitActiveDirectoryConnection(GetImportDriverSetups());
        }

        /// <summary>
        /// The getters create each component and subscribe it to its configuration Updated event on
        /// first use, then Start is called on the component.
        /// </summary>
        public void Start()
        {
            GetWebServers().Start();
            GetWebApi().Start();
        }

        /// <summary>
        /// Each handler is created and subscribed to its database Updated event only once. Calling
        /// this again before Stop changes nothing, so subscriptions don't pile up.
        /// </summary>
        public void CreateExchangeTimedTaskHandler()
        {
            if (m_ImportTimedTaskHandler == null)
            {
                m_ImportTimedTaskHandler = new ImportTimedTaskHandler(m_BizFactory);
                this.m_DatabaseFactory.GetDataManipulationFactory().DataImport.Updated += m_ImportTimedTaskHandler.OnImportDriversUpdated;
            }

            if (m_ExportTimedTaskHandler == null)
            {
                m_ExportTimedTaskHandler = new ExportTimedTaskHandler(m_BizFactory);
                this.m_DatabaseFactory.GetDataManipulationFactory().DataExport.Updated += m_ExportTimedTaskHandler.OnExportDriversUpdated;
            }
        }

        public IExchangeDriverSetupFactory GetImportDriverSetupFactory()
        {
            // Lazily created and never reset, not even by Stop.
            return m_ImportDriverSetupFactory ?? ( m_ImportDriverSetupFactory = new Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetupFactory() );
        }

        /// <summary>
        /// Tears down in order: export work, logger, stream handler, timed-task subscriptions, web
        /// servers and web API. Then it nulls the cached references and clears every per-channel
        /// dictionary so later getters rebuild from the database. The receiver-full handler, result
        /// logger and driver setup factory are kept.
        /// </summary>
        public void Stop()
        {
            m_ExportModule?.Terminate();
            m_ExportTaskGeneratorFactory?.RemoveAll();

            // The export module's ActionPerformed event holds a delegate to this same logger
            // instance. Disabling it is what silences it; nulling the field alone would leave it
            // reachable through that event.
            if (m_ExportActionLogger != null)
            {
                m_ExportActionLogger.Enabled = false;
            }

            m_ImportStreamHandler?.Stop();

            if (m_ImportTimedTaskHandler != null)
            {
                this.m_DatabaseFactory.GetDataManipulationFactory().DataImport.Updated -= m_ImportTimedTaskHandler.OnImportDriversUpdated;
            }

            if (m_ExportTimedTaskHandler != null)
            {
                this.m_DatabaseFactory.GetDataManipulationFactory().DataExport.Updated -= m_ExportTimedTaskHandler.OnExportDriversUpdated;
            }

            if (m_WebServers != null)
            {
                // Removal only matches if GetClientToServerMessageHandler returns the same
                // instance that was subscribed in CreateWebServers.
                m_WebServers.ClientMessageFromWebServerToPoller -= m_BizFactory.GetClientCommunicationFactory().GetClientToServerMessageHandler().OnMessageFromWebServer;
                this.m_DatabaseFactory.GetDataManipulationFactory().WebControlSetup.Updated -= m_WebServers.OnUpdated;
                m_WebServers.Stop();
            }

            if (m_WebApi != null)
            {
                m_WebApi.Stop();
                this.m_DatabaseFactory.GetDataManipulationFactory().WebApiConfiguration.Updated -= m_WebApi.OnUpdated;
            }

            // Nulling happens after the unsubscriptions above, because those need the live
            // references to remove the right delegates.
            m_ExportActionLogger = null;
            m_ExportModule = null;
            m_ExportTaskGeneratorFactory = null;
            m_ExportTaskGeneratorFactory = null;
            m_ImportStreamHandler = null;
            m_ImportTimedTaskHandler = null;
            m_ExportTimedTaskHandler = null;
            m_WebServers = null;
            m_WebApi = null;
            
            m_ImportDriverSetups.Clear();
            m_MsExchangeServerConnections.Clear();
            m_ConventusWebServices.Clear();
            m_ConventusDataCaches.Clear();
            m_WinkasWebServices.Clear();
            m_ActiveDirectoryConnections.Clear();
            m_PronestorWebServices.Clear();
        }

        /// <summary>
        /// For each setup, the exchange type and channels 1 to 4 map to a PollerProgramFunction;
        /// for example, Import on Channel3 gives ImportTask3. Any other channel or type keeps
        /// Unknown. That function's poller user account is loaded and passed to
        /// CreateExchangeTimedTask, and inactive setups add no tasks.
        /// </summary>
        public List<ITimedTask> GetActiveExchangeTimedTasks<TDriverSetup>(List<TDriverSetup> exchangeDriverSetups) 
            where TDriverSetup : ExchangeDriverSetup
        {
            var timedTasks = new List<ITimedTask>();
            foreach (var driverSetup in exchangeDriverSetups)
            {
                var pollerProgramFunction = PollerProgramFunction.Unknown;

                switch (driverSetup.Info.Id.ExchangeType)
                {
                    case DataExchangeType.Export:
                        switch (driverSetup.Info.Id.ChannelNumber)
                        {
                            case DataExchangeChannelNumber.Channel1:
                                pollerProgramFunction = PollerProgramFunction.ExportTask1;
                                break;
                            case DataExchangeChannelNumber.Channel2:
                                pollerProgramFunction = PollerProgramFunction.ExportTask2;
                                break;
                            case DataExchangeChannelNumber.Channel3:
                                pollerProgramFunction = PollerProgramFunction.ExportTask3;
                                break;
                            case DataExchangeChannelNumber.Channel4:
                                pollerProgramFunction = PollerProgramFunction.ExportTask4;
                                break;
                        }
                        break;
                    case DataExchangeType.Import:
                        switch (driverSetup.Info.Id.ChannelNumber)
                        {
                            case DataExchangeChannelNumber.Channel1:
                                pollerProgramFunction = PollerProgramFunction.ImportTask1;
                                break;
                            case DataExchangeChannelNumber.Channel2:
                                pollerProgramFunction = PollerProgramFunction.ImportTask2;
                                break;
                            case DataExchangeChannelNumber.Channel3:
                                pollerProgramFunction = PollerProgramFunction.ImportTask3;
                                break;
                            case DataExchangeChannelNumber.Channel4:
                                pollerProgramFunction = PollerProgramFunction.ImportTask4;
                                break;
                        }
                        break;
                }

                // The account is loaded for every setup, but only import commands use it;
                // CreateExportTimedTask is never given it.
                m_DatabaseFactory.GetDataManipulationFactory().PollerUserAccount.Load(pollerProgramFunction, out var dbPollerUserAccount);
                var pollerUserAccount = PollerUserAccountFactory.Get(dbPollerUserAccount);

                var commands = CreateExchangeTimedTask(driverSetup, pollerUserAccount);
                if (commands.Any())
                {
                    timedTasks.AddRange(commands);
                }
            }
            return timedTasks;
        }

        public void LicenseUpdated()
        {
            // Creates the task generator factory if needed, then pushes the current demo flag and
            // export-module right into it.
            GetExportTaskGeneratorFactory().SetLicense(IsDemo(), IsExportModulePurchased());
        }

        /// <summary>
        /// Initializes the Exchange connections if the dictionary is empty. Callers get either a
        /// usable integration or a ServiceLocalException, never null.
        /// </summary>
        public ICalendarIntegration GetMsExchangeServerConnection(DataExchangeChannelNumber channelNumber)
        {
            if (!m_MsExchangeServerConnections.Any())
            {
                InitMsExchangeServerConnections(GetImportDriverSetups());
            }

            var msExchangeServerLoginOk = false;

            if (m_MsExchangeServerConnections.TryGetValue(channelNumber, out var calendarIntegration))
            {
                // Short-circuit: ConnectToServer runs only while ServiceUri is null, so an
                // integration that already has a URI is not reconnected on every call. A missing
                // channel leaves the flag false.
                msExchangeServerLoginOk = calendarIntegration.ServiceUri != null || calendarIntegration.ConnectToServer();
            }

            if (!msExchangeServerLoginOk)
            {
                throw new ServiceLocalException();
            }

            return calendarIntegration;
        }

        /// <summary>
        /// Unlike the Exchange and Active Directory getters, this performs no connection check. It
        /// only requires an entry for the channel and throws ServiceLocalException otherwise.
        /// </summary>
        public IWebServiceHandlerConventus GetConventusWebserviceHandler(DataExchangeChannelNumber channelNumber)
        {
            if (!m_ConventusWebServices.Any())
            {
                this.InitConventusWebServices(GetImportDriverSetups());
            }

            if (m_ConventusWebServices.TryGetValue(channelNumber, out var conventusWebService))
            {
                return conventusWebService;
            }
            throw new ServiceLocalException();
        }

        public IDataCacheConventus GetConventusDataCache(DataExchangeChannelNumber channelNumber)
        {
            // Emptiness is tested on m_ConventusWebServices because the same Init call fills both
            // dictionaries. A channel without a cache throws ArgumentOutOfRangeException here
            // rather than ServiceLocalException.
            if (!m_ConventusWebServices.Any())
            {
                this.InitConventusWebServices(GetImportDriverSetups());
            }

            if (m_ConventusDataCaches.TryGetValue(channelNumber, out var conventusDataCache))
            {
                return conventusDataCache;
            }
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Same lazy-init-then-lookup pattern as the other service getters; no connectivity check
        /// is made.
        /// </summary>
        public IWebServiceConnectionWinkas GetWinkasWebserviceConnection(DataExchangeChannelNumber channelNumber)
        {
            if (!m_WinkasWebServices.Any())
            {
                InitWinkasWebServices(GetImportDriverSetups());
            }

            if (m_WinkasWebServices.TryGetValue(channelNumber, out var winkasWebserviceConnection))
            {
                return winkasWebserviceConnection;
            }
            throw new ServiceLocalException();
        }

        /// <summary>
        /// Requires the stored connection to report Connected. Unlike the Exchange getter, it never
        /// tries to connect, so a disconnected or missing channel throws ServiceLocalException.
        /// </summary>
        public IActiveDirectoryWebserviceConnection GetActiveDirectoryConnection(DataExchangeChannelNumber channelNumber)
        {
            if (!m_ActiveDirectoryConnections.Any())
            {
                InitActiveDirectoryConnection(GetImportDriverSetups());
            }

            var activeDirectoryLoginOk = false;
            if (m_ActiveDirectoryConnections.TryGetValue(channelNumber, out var activeDirectoryWebserviceApi))
            {
                activeDirectoryLoginOk = activeDirectoryWebserviceApi.Connected;
            }

            if (!activeDirectoryLoginOk)
            {
                throw new ServiceLocalException();
            }

            return activeDirectoryWebserviceApi;
        }

        /// <summary>
        /// Find the corresponding the ChannelNumber by matching the dbai OpCr number and the exchangeDriverSetup OpCr number
        /// </summary>
        /// <param name="operatorCreator">OpCr number is actually the Id given by the customer</param>
        public DataExchangeChannelNumber GetChannelNumberFromOperatorCreator(long operatorCreator)
        {
            // Rebuilds the whole map on every call. For example, if the Channel2 connection
            // reports 1234, passing 1234 returns Channel2, and any number no connection reports
            // returns Unknown.
            var result = this.GetOperatorCreatorChannelNumberDictionary();
            if (result.ContainsKey(operatorCreator))
            {
                return result[operatorCreator];
            }
            return DataExchangeChannelNumber.Unknown;
        }

        /// <summary>
        /// Only Active Directory channels contribute entries. If two channels report the same OpCr
        /// number, Dictionary.Add throws ArgumentException.
        /// </summary>
        public Dictionary<long, DataExchangeChannelNumber> GetOperatorCreatorChannelNumberDictionary()
        {
            var result = new Dictionary<long, DataExchangeChannelNumber>();
            this.GetActiveDirectoryExchangeChannelNumbers(ref result);
            return result;
        }

        /// <summary>
        /// Same pattern as the other service getters. It is also the only place Pronestor
        /// connections get initialized, since OnImportDriversUpdated does not call
        /// InitPronestorWebServices.
        /// </summary>
        public IWebServiceConnectionPronestor GetPronestorWebserviceConnection(DataExchangeChannelNumber channelNumber)
        {
            if (!m_PronestorWebServices.Any())
            {
                this.InitPronestorWebServices(GetImportDriverSetups());
            }

            if (m_PronestorWebServices.TryGetValue(channelNumber, out var pronestorWebserviceConnection))
            {
                return pronestorWebserviceConnection;
            }

            throw new ServiceLocalException();
        }

        #endregion


        #region Private Static Method

        /// <summary>
        /// A null or empty input returns string.Empty without calling ULEncryption, so a setup
        /// without a stored password yields an empty password. Every caller in this class passes
        /// useHashing as true.
        /// </summary>
        private static string GetDecryptedString(string encryptedString, bool useHashing = true)
        {
            if (!string.IsNullOrEmpty(encryptedString))
            {
                return ULEncryption.DecryptWithUniLockKey(encryptedString, useHashing);
            }

            return string.Empty;
        }

        /// <summary>
        /// Only builds the integration and sets its login data. The server connection is made
        /// later, by GetMsExchangeServerConnection calling ConnectToServer.
        /// </summary>
        private static ICalendarIntegration CreateMsExchangeServerConnection(IMsExchangeServerLoginInfo loginInfo, IActivityLogHandler logManipulator)
        {
            var password = GetDecryptedString(loginInfo.Password, true);

            var outlookIntegration = new OutlookIntegration(ExchangeVersion.Exchange2010, logManipulator);
            outlookIntegration.UpdateLoginInfo(loginInfo, password);
            return outlookIntegration;
        }

        /// <summary>
        /// Create Winkas Webservice Api Connection
        /// </summary>
        private static IWebServiceConnectionWinkas CreateWinkasWebService(IImportDriverSetupWinkas importDriverSetupWinkas, IActivityLogHandler logManipulator)
        {
            // The stored password is decrypted only when UseEncryption is set; otherwise it is
            // passed through as stored.
            var password = importDriverSetupWinkas.UseEncryption ? GetDecryptedString(importDriverSetupWinkas.Password, true) : importDriverSetupWinkas.Password;

            return new WebServiceConnectionWinkas(importDriverSetupWinkas.ServerUri, logManipulator)
            {
                Username = importDriverSetupWinkas.Username,
                Password = password,
                LicenseNumber = importDriverSetupWinkas.LicenseNumber
            };
        }

        /// <summary>
        /// Create Active Directory Webservice Api Connection
        /// </summary>
        private static IActiveDirectoryWebserviceConnection CreateActiveDirectoryConnection(IExchangeLoginInfo loginInfo, IActivityLogHandler logManipulator)
        {
            // The decrypted password and username go in through SetUserCredentials, and the login
            // info's ServerUri is used as the domain path.
            var password = GetDecryptedString(loginInfo.Password, true);

            var activeDirectoryConnection = new ActiveDirectoryWebserviceConnection(logManipulator);
            activeDirectoryConnection.SetUserCredentials(loginInfo.Username, password);
            activeDirectoryConnection.DomainPath = loginInfo.ServerUri;
            return activeDirectoryConnection;
        }

        #endregion


        #region Private Method

        /// <summary>
        /// Returns the cached list itself, so callers and the Init methods share it. An empty cache
        /// triggers a database load.
        /// </summary>
        private List<ImportDriverSetup> GetImportDriverSetups()
        {
            if (!m_ImportDriverSetups.Any())
            {
                this.m_DatabaseFactory.GetDataManipulationFactory().DataImport.Load(out List<ImportDriverSetup> drivers);
                this.m_ImportDriverSetups.AddRange(drivers);
            }

            return m_ImportDriverSetups;
        }

        /// <summary>
        /// Checks for null again even though GetWebServers already does, so a direct call can't
        /// create a second container and subscribe twice. GetWebControlSettings may pass null when
        /// loading fails.
        /// </summary>
        private void CreateWebServers()
        {
            if (this.m_WebServers == null)
            {
                this.m_WebServers = new WebServerContainer(GetWebControlSettings(), this, m_DatabaseFactory, m_PollerFactory, m_ServiceLayer, this.m_BizFactory.GetBusinessLayerManager().ActivityLogFactoryHandler.PCLog, this.m_AreaMonitoringLogic);
                // Messages from the web servers are forwarded to the client-to-server handler;
                // Stop removes this same delegate.
                this.m_WebServers.ClientMessageFromWebServerToPoller += m_BizFactory.GetClientCommunicationFactory().GetClientToServerMessageHandler().OnMessageFromWebServer;
                this.m_DatabaseFactory.GetDataManipulationFactory().WebControlSetup.Updated += m_WebServers.OnUpdated;
            }
        }

        private void CreateWebApi()
        {
            if (m_WebApi == null)
            {
                // Resolved from the Unity container rather than constructed here, so its
                // dependencies come from the container's registrations.
                m_WebApi = UnityConfiguration.Container.Resolve<SelfHostingServer>();
                this.m_DatabaseFactory.GetDataManipulationFactory().WebApiConfiguration.Updated += m_WebApi.OnUpdated;
            }
        }

        /// <summary>
        /// Builds nothing when no export setups exist. If a module already exists, its
        /// PollerUserAccountUpdated handler is removed before the field is replaced, so the old
        /// module stops receiving updates. ActionPerformed is then fanned out to the receiver-full
        /// handler, the action logger and the result logger.
        /// </summary>
        private void CreateExportModule()
        {
            var exportDriverSetups = GetExportDrivers();

            if (exportDriverSetups.Any())
            {
                if (this.m_ExportModule != null)
                {
                    this.m_DatabaseFactory.GetDataManipulationFactory().PollerUserAccount.PollerUserAccountUpdated -= m_ExportModule.OnPollerUserAccountUpdated;
                }

                this.m_ExportModule = new ExportModule(exportDriverSetups, this.m_DatabaseFactory.GetDataManipulationFactory().PollerUserAccount, GetExportTaskGeneratorFactory(), this.m_PollerFactory.GetPollerObjectsFinder());
                this.m_ExportModule.ActionPerformed += GetExportReceiverFullHandler().OnActionPerformed;
                this.m_ExportModule.ActionPerformed += GetExportActionLogger().OnActionPerformed;
                this.m_ExportModule.ActionPerformed += GetExportResultLogger().OnActionPerformed;

                this.m_DatabaseFactory.GetDataManipulationFactory().PollerUserAccount.PollerUserAccountUpdated += m_ExportModule.OnPollerUserAccountUpdated;
            }
        }

        private bool IsDemo()
        {
            return ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.IsDemo;
        }

        private bool IsExportModulePurchased()
        {
            return ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.ExportModule, true);
        }

        private dbWebControl GetWebControlSettings()
        {
            // Returns null when the load result is not IsOk; the web server container then
            // receives null settings.
            if (this.m_DatabaseFactory.GetDataManipulationFactory().WebControlSetup.Load(out dbWebControl result).IsOk)
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Initializes the Active Directory connections if needed, then adds one entry per channel,
        /// keyed by the number each connection returns from GetOperatorCreator.
        /// </summary>
        private void GetActiveDirectoryExchangeChannelNumbers(ref Dictionary<long, DataExchangeChannelNumber> result)
        {
            if (!m_ActiveDirectoryConnections.Any())
            {
                InitActiveDirectoryConnection(GetImportDriverSetups());
            }

            foreach (var ac in m_ActiveDirectoryConnections)
            {
                result.Add(ac.Value.GetOperatorCreator(), ac.Key);
            }
        }

        /// <summary>
        /// The as casts rely on Info.Id.ExchangeType matching the setup's concrete class. A setup
        /// with any other exchange type yields an empty list.
        /// </summary>
        private List<ITimedTask> CreateExchangeTimedTask<TDriverSetup>(TDriverSetup driverSetup, Common.Types.PollerUserAccount pollerUserAccount)
            where TDriverSetup : ExchangeDriverSetup
        {
            switch (driverSetup.Info.Id.ExchangeType)
            {
                case DataExchangeType.Export:
                    return CreateExportTimedTask(driverSetup as ExportDriverSetup);
                case DataExchangeType.Import:
                    return CreateImportTimedTask(driverSetup as ImportDriverSetup, pollerUserAccount);
            }

            return new List<ITimedTask>();
        }

        /// <summary>
        /// Only active setups produce tasks, and channel types without a case (such as Stream)
        /// yield an empty list. Types that get both an import and a cleanup command share one
        /// ImportErrorReportingSetup instance between the pair.
        /// </summary>
        private List<ITimedTask> CreateImportTimedTask(Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetup driverSetup, Common.Types.PollerUserAccount pollerUserAccount)
        {
            var returnList = new List<ITimedTask>();

            if (driverSetup.Active)
            {
                switch (driverSetup.ChannelType)
                {
                    case ImportChannelType.File:
                        // ImportFileTask is the only import task that receives the poller user
                        // account.
                        returnList.Add(new ImportFileTask(this.m_BizFactory, driverSetup as Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetupFile, pollerUserAccount));

                        break;
                    case ImportChannelType.OutlookCalendar:

                        //Import Max 5 times before starting alarm
                        var importErrorReportingSetup = new Commands.ImportErrorReportingSetup(IntegrationFactory.ImportErrorCountBeforeAlarm);

                        returnList.Add(new Commands.OutlookIntegrationCommand(this.m_BizFactory, driverSetup as Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetupMsExchangeServer, importErrorReportingSetup));

                        break;
                    case ImportChannelType.Conventus:

                        // This one instance is handed to both the import and the cleanup command
                        // below.
                        var conventusImportErrorReportingSetup = new Commands.ImportErrorReportingSetup(ImportErrorCountBeforeAlarm);
                        returnList.Add(new Commands.ConventusImportCommand(this.m_BizFactory, driverSetup as Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetupConventus, conventusImportErrorReportingSetup));
                        returnList.Add(new Commands.ConventusCleanupCommand(this.m_BizFactory, driverSetup as Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetupConventus, conventusImportErrorReportingSetup));

                        break;
                    case ImportChannelType.Winkas:

                        var winkasImportErrorReportingSetup = new Commands.ImportErrorReportingSetup(ImportErrorCountBeforeAlarm);
                        returnList.Add(new Commands.WinkasImportCommand(this.m_BizFactory, driverSetup as Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetupWinkas, winkasImportErrorReportingSetup));
                        returnList.Add(new Commands.WinkasCleanupCommand(this.m_BizFactory, driverSetup as Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetupWinkas, winkasImportErrorReportingSetup));

                        break;
                    case ImportChannelType.ActiveDirectoy:

                        var activeDirectoryImportErrorReportingSetup = new Commands.ImportErrorReportingSetup(ImportErrorCountBeforeAlarm);
                        returnList.Add(new Commands.ActiveDirectoryImportCommand(this.m_BizFactory, driverSetup as Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetupActiveDirectory, activeDirectoryImportErrorReportingSetup));

                        break;
                    case ImportChannelType.Pronestor:

                        var pronestorImportErrorReportingSetup = new Commands.ImportErrorReportingSetup(ImportErrorCountBeforeAlarm);
                        returnList.Add(new Commands.PronestorImportCommand(this.m_BizFactory, driverSetup as Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetupPronestor, pronestorImportErrorReportingSetup));

                        break;
                }
            }
            return returnList;
        }

        /// <summary>
        /// Only active UniLockObjects and SiaHalle setups produce a command; any other export
        /// channel type yields an empty list.
        /// </summary>
        private List<ITimedTask> CreateExportTimedTask(Common.Types.DataExchange.Export.DriverSetup.ExportDriverSetup driverSetup)
        {
            var returnList = new List<ITimedTask>();

            if (driverSetup.Active)
            {
                switch (driverSetup.ChannelType)
                {
                    case ExportChannelType.UniLockObjects:
                        returnList.Add(new DataExchange.Export.TimedTaskCommands.ExportCommandUniLockObjects(this.m_BizFactory, driverSetup as ExportDriverSetupUniLockObjects));
                        break;
                    case ExportChannelType.SiaHalle:
                        returnList.Add(new DataExchange.Export.TimedTaskCommands.ExportCommandSia(this.m_BizFactory, driverSetup as ExportDriverSetupSia));
                        break;
                }
            }
            return returnList;
        }

        /// <summary>
        /// Uses the first Stream setup in the list. If there is none, it builds a default Stream
        /// setup for channel Unknown through the driver setup factory, so a handler is always
        /// created. It does not dispose a previous handler, so callers that replace one must do
        /// that first.
        /// </summary>
        private void InitImportStreamHandler(List<ImportDriverSetup> importDriverSetups)
        {
            var streamDriverSetup = importDriverSetups.Exists(d => d.ChannelType == ImportChannelType.Stream) ?
                importDriverSetups.First(d => d.ChannelType == ImportChannelType.Stream) :
                GetImportDriverSetupFactory().Create(Common.Types.DataExchange.Common.DriverSetup.ExchangeDriverSetupInfo.GetImport(ImportChannelType.Stream, DataExchangeChannelNumber.Unknown, false)) as ImportDriverSetup;

            m_ImportStreamHandler = new ImportStreamHandler(m_BizFactory, streamDriverSetup as ImportDriverSetupStream);
        }

        /// <summary>
        /// The lock keeps concurrent callers from adding the same channel twice. Only active
        /// OutlookCalendar setups that implement IImportDriverSetupMsExchangeServer are added, and
        /// if two such setups share a channel, the first in list order wins.
        /// </summary>
        private void InitMsExchangeServerConnections(List<ImportDriverSetup> importDriverSetups)
        {
            lock (m_MsExchangeServerConnections)
            {
                foreach (var driverSetup in importDriverSetups.Where(d => d.Active && d.ChannelType == ImportChannelType.OutlookCalendar))
                {
                    if (driverSetup is IImportDriverSetupMsExchangeServer s && !m_MsExchangeServerConnections.ContainsKey(driverSetup.Info.Id.ChannelNumber))
                    {
                        m_MsExchangeServerConnections.Add(driverSetup.Info.Id.ChannelNumber, CreateMsExchangeServerConnection(s.GetLoginInfo(), m_BizFactory.GetActivityLogFactory().GetActivityLogHandler()));
                    }
                }
            }
        }

        /// <summary>
        /// Locks in a fixed order, web services first and then data caches. Any other code that
        /// takes both locks must use the same order to avoid a deadlock.
        /// </summary>
        private void InitConventusWebServices(List<ImportDriverSetup> importDriverSetups)
        {
            lock (m_ConventusWebServices)
            {
                lock (m_ConventusDataCaches)
                {
                    foreach (var driverSetup in importDriverSetups.Where(d => d.Active && d.ChannelType == ImportChannelType.Conventus))
                    {
                        if (driverSetup is IImportDriverSetupConventus s && !m_ConventusWebServices.ContainsKey(driverSetup.Info.Id.ChannelNumber))
                        {
                            IWebServiceHandlerConventus conventusWebService = new WebServiceHandlerConventus(s, m_BizFactory.GetActivityLogFactory().GetActivityLogHandler());
                            m_ConventusWebServices.Add(driverSetup.Info.Id.ChannelNumber, conventusWebService);

                            // Each cache is built over the handler just created, so every
                            // channel's cache works through its own channel's handler.
                            IDataCacheConventus conventusDataCache = new DataCacheConventus(conventusWebService);
                            m_ConventusDataCaches.Add(driverSetup.Info.Id.ChannelNumber, conventusDataCache);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one connection per channel for active Winkas setups, keeping the first setup's
        /// entry when channels repeat.
        /// </summary>
        private void InitWinkasWebServices(List<Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetup> importDriverSetups)
        {
            lock (m_WinkasWebServices)
            {
                foreach (var driverSetup in importDriverSetups.Where(d => d.Active && d.ChannelType == ImportChannelType.Winkas))
                {
                    if (driverSetup is IImportDriverSetupWinkas s && !m_WinkasWebServices.ContainsKey(driverSetup.Info.Id.ChannelNumber))
                    {
                        m_WinkasWebServices.Add(driverSetup.Info.Id.ChannelNumber, CreateWinkasWebService(s, m_BizFactory.GetActivityLogFactory().GetActivityLogHandler()));
                    }
                }
            }
        }

        /// <summary>
        /// Filters on ImportChannelType.ActiveDirectoy and keeps the first setup per channel. The
        /// connection info comes from GetConnectionInfo rather than a login-info call.
        /// </summary>
        private void InitActiveDirectoryConnection(List<Common.Types.DataExchange.Import.DriverSetup.ImportDriverSetup> importDriverSetups)
        {
            lock (m_ActiveDirectoryConnections)
            {
                foreach (var driverSetup in importDriverSetups.Where(d => d.Active && d.ChannelType == ImportChannelType.ActiveDirectoy))
                {
                    if (driverSetup is IImportDriverSetupActiveDirectory s && !m_ActiveDirectoryConnections.ContainsKey(driverSetup.Info.Id.ChannelNumber))
                    {
                        m_ActiveDirectoryConnections.Add(driverSetup.Info.Id.ChannelNumber, CreateActiveDirectoryConnection(s.GetConnectionInfo(), m_BizFactory.GetActivityLogFactory().GetActivityLogHandler()));
                    }
                }
            }
        }

        /// <summary>
        /// Same first-setup-per-channel rule as the other Init methods, under a lock on the
        /// Pronestor dictionary.
        /// </summary>
        private void InitPronestorWebServices(List<ImportDriverSetup> importDriverSetups)
        {
             lock (m_PronestorWebServices)
             {
                 foreach (var driverSetup in importDriverSetups.Where(d => d.Active && d.ChannelType == ImportChannelType.Pronestor))
                 {
                     if (driverSetup is IImportDriverSetupPronestor s && !m_PronestorWebServices.ContainsKey(driverSetup.Info.Id.ChannelNumber))
                     {
                         m_PronestorWebServices.Add(driverSetup.Info.Id.ChannelNumber, CreatePronestorWebService(s, m_BizFactory.GetActivityLogFactory().GetActivityLogHandler()));
                     }
                 }
             }
        }

        /// <summary>
        /// When NetworkCredential is enabled, a blank domain falls back to the business-layer
        /// manager's UserDomainName, and the credential password is decrypted. Otherwise the
        /// domain, username and password are passed as empty strings. This method is not static
        /// because of that m_BizFactory fallback.
        /// </summary>
        private IWebServiceConnectionPronestor CreatePronestorWebService(
            IImportDriverSetupPronestor importDriverSetupPronestor, IActivityLogHandler logManipulator)
        {
            var domain = string.Empty;
            var username = string.Empty;
            var password = string.Empty;

            if (importDriverSetupPronestor.NetworkCredential.Enabled)
            {
                domain = string.IsNullOrEmpty(importDriverSetupPronestor.NetworkCredential.Domain) ? m_BizFactory.GetBusinessLayerManager().UserDomainName : importDriverSetupPronestor.NetworkCredential.Domain;
                username = importDriverSetupPronestor.NetworkCredential.Username;
                password = GetDecryptedString(importDriverSetupPronestor.NetworkCredential.Password, true);
            }

            // The Connection password is decrypted and passed as the API key, together with
            // Connection.Username and ServerUri.
            var pronestorApiKey = GetDecryptedString(importDriverSetupPronestor.Connection.Password, true);

            return new WebServiceConnectionPronestor(importDriverSetupPronestor.Connection.ServerUri, importDriverSetupPronestor.Connection.Username, pronestorApiKey,
                domain, username, password, logManipulator);
        }

        #endregion
    }
}
