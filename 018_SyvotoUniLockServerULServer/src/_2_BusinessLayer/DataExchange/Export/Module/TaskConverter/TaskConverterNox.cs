/*
 * Builds the export tree for person data. Every item the data creater derives from the task queue
 * is placed in UniLockData/Persons. The root is returned with or without that folder.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter
{
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;

    public class TaskConverterNox : TaskConverter
    {
        public TaskConverterNox(IExportDataCreater dataCreater, IOutputWriter outputWriter) : base(dataCreater, outputWriter)
        {
        }

        public override IDriverSpecificFormat GenerateOutput(ITaskQueue tasks)
        {
            var result = new DriverSpecificFormatFolder("UniLockData", DriverSpecificFormatType.Folder);

            // The 'Persons' folder is only added when it holds data, so that an empty
            // folder does not override data the receiver already holds.
            var folderPersons = new DriverSpecificFormatFolder("Persons", DriverSpecificFormatType.Folder);

            // Each generated item goes straight into Persons, with no further nesting.
            foreach (var task in m_DataCreater.GenerateData(tasks))
            {
                folderPersons.Add(task);
            }

            // With zero generated items, the returned root is an empty UniLockData folder that has
            // no Persons child.
            if (folderPersons.CountTasks > 0)
            {
                result.Add(folderPersons);
            }

            return result;
        }
    }
}
