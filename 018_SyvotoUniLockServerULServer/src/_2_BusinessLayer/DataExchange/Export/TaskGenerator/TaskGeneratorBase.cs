/*
 * Shared base for export task generators. It holds the flags and the subscriber, maps log numbers
 * to export modes and forwards new tasks. Tasks reach the outside only through SendNewTask or
 * SendNewTasks, which hand them to TaskSubscriber; with no subscriber set they are dropped
 * silently. GetMode uses the same mapping as ExportTaskFactory: only the person created, deleted
 * and modified numbers lead to anything other than Create.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public abstract class TaskGeneratorBase
    {
        private readonly HashSet<PollingLogNumber> m_StarInputs = new HashSet<PollingLogNumber>
                                                                   {
                                                                       PollingLogNumber.StarInput124,
                                                                       PollingLogNumber.StarInput125
                                                                   };

        #region Dci
        public bool DemoMode { get; set; }

        public bool ExportModulePurchaged { get; set; }
        #endregion

        public ITaskSubscriber TaskSubscriber { get; set; }

        protected ExportTaskModeEnum GetMode(PollingLogNumber logNumber)
        {
            ExportTaskModeEnum mode;
            switch (logNumber)
            {
                case PollingLogNumber.PersonCreated:
                    mode = ExportTaskModeEnum.Create;
                    break;
                case PollingLogNumber.PersonDeleted:
                    mode = ExportTaskModeEnum.Delete;
                    break;
                case PollingLogNumber.PersonModified:
                    mode = ExportTaskModeEnum.Update;
                    break;
                default:
                    mode = ExportTaskModeEnum.Create;
                    break;
            }
            return mode;
        }

        protected bool IsTransactionLog(dbLogEntry logEntry)
        {
            // True only for transaction log entries whose number is StarInput124 or StarInput125;
            // every other transaction number, and every other log type, gives false.
            var isStarInput = (logEntry.Logtype == LogType.TransactionLog) && m_StarInputs.Contains(logEntry.LogNumber);
            return isStarInput;
        }

        protected void SendNewTask(IExportTask exportTask)
        {
            // A single task is wrapped in a one-element list, so subscribers always receive tasks
            // through the same collection call.
            var list = new List<IExportTask> { exportTask };
            SendNewTasks(list);
        }

        protected void SendNewTasks(IEnumerable<IExportTask> exportTasks)
        {
            TaskSubscriber?.OnNewTasks(exportTasks);
        }
    }
}
