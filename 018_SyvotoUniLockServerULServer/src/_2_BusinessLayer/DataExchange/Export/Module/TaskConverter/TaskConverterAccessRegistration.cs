/*
 * Builds the export tree for access registration logs. Every item the data creater produces from
 * the task queue goes into UniLockData/Logs/AccessRegistrationLogs. Each intermediate folder is
 * attached to its parent only when its CountTasks is above zero.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter
{
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;

    internal class TaskConverterAccessRegistration : TaskConverter
    {
        public TaskConverterAccessRegistration(IExportDataCreater dataCreater, IOutputWriter outputWriter) : base(dataCreater, outputWriter)
        {
        }

        public override IDriverSpecificFormat GenerateOutput(ITaskQueue tasks)
        {
            // The root folder is returned in every case, even when nothing ends up nested in it.
            var result = new DriverSpecificFormatFolder("UniLockData", DriverSpecificFormatType.Folder);
            var logsFolder = new DriverSpecificFormatFolder("Logs", DriverSpecificFormatType.Folder);
            var accessRegistrationFolder = new DriverSpecificFormatFolder("AccessRegistrationLogs", DriverSpecificFormatType.Folder);

            // The data creater turns the queued tasks into output items. This converter only
            // places those items in folders and adds none of its own.
            foreach (var task in m_DataCreater.GenerateData(tasks))
            {
                accessRegistrationFolder.Add(task);
            }

            // The chain is built from the bottom up so that each level can check its child. For
            // example, zero generated items leave AccessRegistrationLogs at CountTasks 0, so that
            // folder is not nested into Logs.
            if (accessRegistrationFolder.CountTasks > 0)
                logsFolder.Add(accessRegistrationFolder);

            // Logs holds nothing besides the folder above, so this check rests on the result of
            // the previous one.
            if (logsFolder.CountTasks > 0)
                result.Add(logsFolder);

            return result;
        }
    }
}
