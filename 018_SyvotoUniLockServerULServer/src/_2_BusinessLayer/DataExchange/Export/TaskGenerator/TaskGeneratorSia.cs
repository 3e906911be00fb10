/*
 * Turns activity log entries into export tasks and sends them through the poller base class. When
 * a sync is asked for on the Sia channel, it sends a link test task for the oid given at
 * construction. OnActivityLogAdded first filters entries by module licence, by null and by
 * visibility. It then routes control point, PC and operator logs to their own handlers and drops
 * every other log type.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Sia;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public class TaskGeneratorSia : TaskGeneratorPoller, ITaskGenerator, IActionInformer
    {
        private readonly long m_Oid;

        public TaskGeneratorSia(IPollerFactory pollerFactory, long oid)
            : base(pollerFactory)
        {
            m_Oid = oid;
        }

        public void OnActivityLogAdded(dbLogEntry logEntry)
        {
            // Work goes on only when the export module is purchased or demo mode is on, and either
            // flag alone is enough.
            if (!ExportModulePurchaged && !DemoMode)
            {
                return;
            }

            if (logEntry == null)
            {
                return;
            }

            // Hidden entries are dropped unless they are operator logs, which pass whatever
            // ShowLog says.
            if (!logEntry.ShowLog && logEntry.Logtype != LogType.Operator)
            {
                return;
            }

            switch (logEntry.Logtype)
            {
                case LogType.ControlPoint:
                    HandleControlPointLogs(logEntry);
                    break;
                case LogType.PC:
                    HandlePcLogs(logEntry);
                    break;
                case LogType.Operator:
                    HandleOperatorLogs(logEntry);
                    break;
                default:
                    break;
            }
        }

        public void Sync(ExportChannelType channelType)
        {
            // Sync requests for any other channel type are ignored.
            if (channelType == ExportChannelType.Sia)
            {
                CreateAndSendTasks();
            }
        }

        private void HandleControlPointLogs(dbLogEntry logEntry)
        {
            SendNewTask(ExportTaskFactory.GetTaskControlpointLog(logEntry));
        }

        private void HandlePcLogs(dbLogEntry logEntry)
        {
            // PC logs are exported only when they are marked to be saved.
            if (!logEntry.SaveLog)
            {
                return;
            }

            SendNewTask(ExportTaskFactory.GetTaskSystemLog(logEntry, null));
        }

        private void HandleOperatorLogs(dbLogEntry logEntry)
        {
            // Operator logs need both a control point oid and a lid, and without either no task is
            // built.
            if (!logEntry.ControlPointOid.HasValue || !logEntry.ControlPointLid.HasValue)
            {
                return;
            }

            SendNewTask(ExportTaskFactory.GetTaskOperatorLog(logEntry));
        }

        private void CreateAndSendTasks()
        {
            var tasks = new List<ExportTask>()
            {
                new ExportTaskSiaLinkTest(m_Oid)
            };
            SendNewTasks(tasks);
        }

    }
}
