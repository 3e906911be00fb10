/*
 * Export task for an operator log entry: it passes mode, log entry and description to
 * ExportTaskLog with a null person.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs
{
    public class ExportTaskOperatorLog : ExportTaskLog
    {
        public ExportTaskOperatorLog(ExportTaskModeEnum mode, dbLogEntry logEntry, string description) :
            base(mode, logEntry, description, null)
        { }
    }
}
