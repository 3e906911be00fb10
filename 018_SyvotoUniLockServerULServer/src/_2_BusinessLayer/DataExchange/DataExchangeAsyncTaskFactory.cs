/*
 * Turns a data exchange driver setup into the asynchronous synchronization task that runs it.
 * GetSynchronizationTask first branches on the exchange direction in the setup's identifier. It
 * then casts the setup to the matching export or import subtype and hands it to a private builder.
 * Export setups all yield the same task type, keyed by object id and channel type. Import setups
 * are split again by channel type into one task class per integration, keyed by channel number.
 * Every task receives the business layer factory given to the constructor, and any direction or
 * channel type not listed ends in ArgumentOutOfRangeException.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Syncronization;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange
{
    public class DataExchangeAsyncTaskFactory
    {
        /// <summary>
        /// Passed unchanged into every task built here; nothing in this class calls it itself.
        /// </summary>
        private readonly IBusinessLayerFactory m_BizLayerFactory;

        public DataExchangeAsyncTaskFactory(IBusinessLayerFactory bizLayerFactory)
        {
            m_BizLayerFactory = bizLayerFactory;
        }

        public IAsyncTask GetSynchronizationTask(ExchangeDriverSetup driverSetup)
        {
            switch (driverSetup.Info.Id.ExchangeType)
            {
                case DataExchangeType.Export:
                    // The cast relies on the setup's runtime type matching its declared exchange
                    // type: an export id on an object that is not an ExportDriverSetup throws
                    // InvalidCastException, and the same holds for the import cast below.
                    return GetExportSynchronizationTask((ExportDriverSetup)driverSetup);
                case DataExchangeType.Import:
                    return GetImportSynchronizationTask((ImportDriverSetup)driverSetup);
                default:
                    throw new ArgumentOutOfRangeException($"DataExchangeAsyncTaskFactory::GetSynchronizationTask  Type = {driverSetup.Info.Id.ExchangeType}");
            }
        }

        private IAsyncTask GetExportSynchronizationTask(ExportDriverSetup exportDriverSetup)
        {
            // default(TimeSpan) is TimeSpan.Zero, so export tasks get a zero duration as their
            // last argument, while import tasks get explicit second counts.
            return new ExportSyncronizationAsync(m_BizLayerFactory, exportDriverSetup.Info.Oid, exportDriverSetup.ChannelType, default(TimeSpan));
        }

        private IAsyncTask GetImportSynchronizationTask(ImportDriverSetup importDriverSetup)
        {
            switch (importDriverSetup.ChannelType)
            {
                case ImportChannelType.MsExchangeServer:
                    return new MsExchangeServerSynchronizeAsync(m_BizLayerFactory, importDriverSetup.Info.Id.ChannelNumber, TimeSpan.FromSeconds(60));
                case ImportChannelType.Conventus:
                    // Conventus and Winkas each take two durations, 90 and 30 seconds, while the
                    // MsExchangeServer, ActiveDirectory and Pronestor tasks take a single
                    // 60-second value.
                    return new ConventusSynchronizeAsync(m_BizLayerFactory, importDriverSetup.Info.Id.ChannelNumber, TimeSpan.FromSeconds(90), TimeSpan.FromSeconds(30));
                case ImportChannelType.Winkas:
                    return new WinkasSynchronizeAsync(m_BizLayerFactory, importDriverSetup.Info.Id.ChannelNumber, TimeSpan.FromSeconds(90), TimeSpan.FromSeconds(30));
                case ImportChannelType.ActiveDirectory:
                    return new ActiveDirectorySynchronizeAsync(m_BizLayerFactory, importDriverSetup.Info.Id.ChannelNumber, TimeSpan.FromSeconds(60));
                case ImportChannelType.Pronestor:
                    return new PronestorSynchronizeAsync(m_BizLayerFactory, importDriverSetup.Info.Id.ChannelNumber, TimeSpan.FromSeconds(60));
                default:
                    throw new ArgumentOutOfRangeException($"DataExchangeAsyncTaskFactory::GetImportSynchronizationTask  Type = {importDriverSetup.ChannelType}");
            }
        }
    }
}
