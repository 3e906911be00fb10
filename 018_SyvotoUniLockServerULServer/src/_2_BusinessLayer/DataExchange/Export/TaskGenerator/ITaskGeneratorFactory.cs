/*
 * Manages export task generators per setup. The factory takes driver setups, license flags and an
 * action logger. It creates and removes generators and runs a sync by setup oid and channel type.
 * It receives activity log notifications as an LDLogEntryId, while each generator takes a full
 * dbLogEntry. New tasks go to an ITaskSubscriber that identifies itself by SetupOid.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public interface ITaskGeneratorFactory
    {
        void SetDrivers(List<ExportDriverSetup> exportDriverSetups);
        void SetLicense(bool isDemo, bool isExportModulePurchased);
        void SetActionLogger(IActionLogger actionLogger);

        void CreateExportTaskGenerator(ITaskSubscriber taskSubscriber);
        void RemoveExportTaskGenerator(long setupOid);
        void RemoveAll();

        /// <summary>
        /// Returns a bool, unlike ITaskGenerator.Sync, which returns nothing.
        /// </summary>
        bool Sync(long setupOid, ExportChannelType channelType);

        void OnActivityLogAdded(LDLogEntryId logEntry);
    }

    public interface ITaskGenerator : IActionInformer
    {
        bool DemoMode { get; set; }
        bool ExportModulePurchaged { get; set; }
        ITaskSubscriber TaskSubscriber { get; set; }

        void OnActivityLogAdded(dbLogEntry logEntry);

        void Sync(ExportChannelType channelType);
    }

    public interface ITaskSubscriber
    {
        long SetupOid { get; }
        /// <summary>
        /// The subscriber receives tasks as a sequence, so one call may carry several tasks.
        /// </summary>
        void OnNewTasks(IEnumerable<IExportTask> exportTasks);
    }
}
