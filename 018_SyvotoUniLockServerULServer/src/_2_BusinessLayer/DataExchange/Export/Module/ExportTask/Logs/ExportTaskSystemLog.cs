/*
 * Export task for a system log entry that adds nothing to ExportTaskLog. Mode, log entry,
 * description and person are passed on unchanged, and equality and hashing come from the base.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs
{
    /// <summary>
    /// Class representing system log as ExportTask
    /// </summary>
    public class ExportTaskSystemLog : ExportTaskLog
    {

        public ExportTaskSystemLog(ExportTaskModeEnum mode, dbLogEntry logEntry, string description, ExportTaskPerson taskPerson) :
            base(mode, logEntry, description, taskPerson)
        { }
    }
}
