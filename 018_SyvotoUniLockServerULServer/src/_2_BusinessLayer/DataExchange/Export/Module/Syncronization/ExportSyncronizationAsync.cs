/*
 * Runs one export synchronisation as an asynchronous task. Start reports a Running progress,
 * resolves the export module through the business layer factory and syncs the stored driver OID
 * and channel type. It then reports Done or Fail through the completion notification.
 */
using System;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Syncronization
{
    public class ExportSyncronizationAsync : AsyncTaskBase
    {
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly long m_DataExportDriverOid;
        private readonly ExportChannelType m_ChannelType;

        public ExportSyncronizationAsync(IBusinessLayerFactory bizLayerFactory,
                                         long dataExportDriverOid, ExportChannelType channelType,
                                         TimeSpan timeout = default(TimeSpan)): base()
        {
            m_BizLayerFactory = bizLayerFactory;
            m_DataExportDriverOid = dataExportDriverOid;
            m_ChannelType = channelType;
            // Omitting the timeout passes a zero TimeSpan on to SetTimeout.
            SetTimeout(timeout);
        }

        public override void Start()
        {
            AsyncTaskStatus taskStatus = AsyncTaskStatus.FaultedStop;
            DataExchangeSynchronizeStatus syncStatus = DataExchangeSynchronizeStatus.Undefined;
            Exception ex = null;
            try
            {
                syncStatus = DataExchangeSynchronizeStatus.Running;
                NotifyProgress(0, string.Empty, 0, new DataExchangeSynchronizeData(syncStatus));

                syncStatus = m_BizLayerFactory.GetIntegrationFactory().GetExportModule().Sync(m_DataExportDriverOid, m_ChannelType)
                    ? DataExchangeSynchronizeStatus.Done : DataExchangeSynchronizeStatus.Fail;

                // Completed means Sync returned, not that it succeeded; a false result still
                // completes, with a Fail sync status.
                taskStatus = AsyncTaskStatus.Completed;
            }
            catch (Exception e)
            {
                // An exception leaves the task status at FaultedStop, and the exception is handed
                // to the completion notice.
                syncStatus = DataExchangeSynchronizeStatus.Fail;
                ex = e;
                SyvotoTrace.Tracer.TraceError("ExportSyncronizationAsync::Start - Exception  {0}", e.ToString());
            }
            finally
            {
                // Placed in finally so every path through Start reports completion, carrying the
                // sync status reached so far.
                NotifyCompleted(taskStatus, 0, new DataExchangeSynchronizeData(syncStatus), string.Empty, ex);
            }
        }

        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Stopped)
        {
            // Reports completion with the given status and no data; it does not interrupt a Sync
            // already running in Start.
            NotifyCompleted(status, 0, null, "");
        }
    }
}
