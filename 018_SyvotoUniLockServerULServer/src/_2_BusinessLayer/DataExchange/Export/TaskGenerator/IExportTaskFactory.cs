/*
 * Builds export task objects for persons, control points and logs, mostly from a dbLogEntry. A
 * person task can also come from an oid and a mode, together with either one person and its
 * original group list or an original and an updated person.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public interface IExportTaskFactory
    {
        Module.ExportTask.Objects.ExportTaskPerson GetTaskPerson(ExportTaskModeEnum mode, long personOid, LDPerson person, System.Collections.Generic.IReadOnlyDictionary<long, string> origGroupList);

        Module.ExportTask.Objects.ExportTaskPerson GetTaskPerson(long personOid, ExportTaskModeEnum mode, LDPerson originalPerson, LDPerson updatedPerson);

        Module.ExportTask.Objects.ExportTaskPerson GetTaskPerson(dbLogEntry logEntry);

        Module.ExportTask.Objects.ExportTaskControlPoint GetTaskControlpoint(dbLogEntry logEntry);

        ExportTaskControlpointLog GetTaskControlpointLog(dbLogEntry logEntry);

        /// <summary>
        /// person defaults to null, so a system log task can be built from the log entry alone.
        /// </summary>
        ExportTaskSystemLog GetTaskSystemLog(dbLogEntry logEntry, LDPerson person = null);

        ExportTaskOperatorLog GetTaskOperatorLog(dbLogEntry logEntry);
    }
}
