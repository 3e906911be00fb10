/*
 * Places every item the data creater generates for a task queue directly into a Logs folder under
 * UniLockData and returns the UniLockData root. It uses the same layout as the transaction
 * registration converter but stops at two levels, with no TransactionLogs folder.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter
{
    public class TaskConverterUniLockLogs : TaskConverter
    {
        #region Constructor
        public TaskConverterUniLockLogs(IExportDataCreater dataCreater, IOutputWriter outputWriter)
            : base(dataCreater, outputWriter)
        {

        }
        #endregion
        #region Methods
        public override IDriverSpecificFormat GenerateOutput(ITaskQueue tasks)
        {
            #region Creating the folder structure
            DriverSpecificFormatFolder folderUniLockData = new DriverSpecificFormatFolder(
                    "UniLockData",
                    DriverSpecificFormatType.Folder);

            DriverSpecificFormatFolder folderLogs = new DriverSpecificFormatFolder(
                    "Logs",
                    DriverSpecificFormatType.Folder);

            #endregion
            // GenerateData is enumerated once, and each item goes straight into Logs with no
            // filtering by receiver or by item type.
            foreach (IDriverSpecificFormat driverSpecificFormat in m_DataCreater.GenerateData(tasks))
            {
                folderLogs.Add(driverSpecificFormat);
            }

            // An empty result leaves Logs unattached, so the returned UniLockData folder has no
            // children.
            if (folderLogs.CountTasks > 0)
                folderUniLockData.Add(folderLogs);

            return folderUniLockData;
        }
        #endregion
    }
}
