/*
 * Builds the export tree UniLockData/Tasks and fills Tasks only when the output writer's receiver
 * is a TCP client. For any other receiver the data creater is never called, so the queued tasks
 * are not turned into output items here.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.TCP;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter
{
    internal class TaskConverterSia : TaskConverter
    {
        public TaskConverterSia(IExportDataCreater dataCreater, IOutputWriter outputWriter) : base(dataCreater, outputWriter)
        {
        }

        public override IDriverSpecificFormat GenerateOutput(ITaskQueue tasks)
        {
            var result = new DriverSpecificFormatFolder("UniLockData", DriverSpecificFormatType.Folder);
            var tasksFolder = new DriverSpecificFormatFolder("Tasks", DriverSpecificFormatType.Folder);
            // Tasks is attached before it is filled and without any count check. Unlike the other
            // converters, it is therefore present in every result, empty or not.
            result.Add(tasksFolder);

            // The receiver type alone decides whether data is generated. For example, a non-TCP
            // receiver yields a UniLockData folder that holds only an empty Tasks folder.
            if (m_OutputWriter.Receiver is ReceiverTcpClient)
            {
                // Collecting all tasks in the 'tasksFolder' folder.
                foreach (var task in m_DataCreater.GenerateData(tasks))
                {
                    tasksFolder.Add(task);
                }
            }

            return result;
        }
    }
}
