/*
 * Central access point for data exchange. It provides the export module, task generator, action
 * logger and driver list, the import stream handler, the web servers and the self-hosted web API,
 * and per-channel connections to the external integrations. Start and Stop bracket its running
 * life. OnExportDriversUpdated, OnImportDriversUpdated and LicenseUpdated are how callers pass it
 * new driver lists or a license update.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    using System.Collections.Generic;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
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
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Server;

    public interface IIntegrationFactory
    {
        ExportModule GetExportModule();
        ITaskGeneratorFactory GetExportTaskGeneratorFactory();
        IActionLogger GetExportActionLogger();
        IExportReceiverFullHandler GetExportReceiverFullHandler();
        List<ExportDriverSetup> GetExportDrivers();

        IImportStreamHandler GetImportStreamHandler();
        WebServerContainer GetWebServers();
        SelfHostingServer GetWebApi();
        void LicenseUpdated();
        void OnExportDriversUpdated(List<ExportDriverSetup> exportDriverSetups);
        void OnImportDriversUpdated(List<ImportDriverSetup> importDriverSetups);
        void Stop();
        /// <summary>
        /// This is generic over any type derived from ExchangeDriverSetup, so one method serves any
        /// such setup list and returns the timed tasks for it.
        /// </summary>
        List<ITimedTask> GetActiveExchangeTimedTasks<TDriverSetup>(List<TDriverSetup> exchangeDriverSetups) where TDriverSetup : ExchangeDriverSetup;
        void Start();

        void CreateExchangeTimedTaskHandler();
        IExchangeDriverSetupFactory GetImportDriverSetupFactory();
        /// <summary>
        /// Each connection getter from here to GetPronestorWebserviceConnection takes a
        /// DataExchangeChannelNumber, so the caller picks the channel whose connection it wants.
        /// </summary>
        ICalendarIntegration GetMsExchangeServerConnection(DataExchangeChannelNumber channelNumber);
        IWebServiceHandlerConventus GetConventusWebserviceHandler(DataExchangeChannelNumber channelNumber);
        IDataCacheConventus GetConventusDataCache(DataExchangeChannelNumber channelNumber);
        IWebServiceConnectionWinkas GetWinkasWebserviceConnection(DataExchangeChannelNumber channelNumber);
        IActiveDirectoryWebserviceConnection GetActiveDirectoryConnection(DataExchangeChannelNumber channelNumber);
        IWebServiceConnectionPronestor GetPronestorWebserviceConnection(DataExchangeChannelNumber channelNumber);
        /// <summary>
        /// This maps one operator-creator value to a channel; the next method returns the same kind
        /// of mapping as a dictionary with long keys.
        /// </summary>
        DataExchangeChannelNumber GetChannelNumberFromOperatorCreator(long operatorCreator);
        Dictionary<long, DataExchangeChannelNumber> GetOperatorCreatorChannelNumberDictionary();
    }
}
