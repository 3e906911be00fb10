/*
 * Wraps the items the data creater produces for a task queue in a three-level tree of UniLockData,
 * Logs and TransactionLogs, and returns the root. Each level is attached to its parent only after
 * its own content is known, working from the innermost folder outward.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter
{
    internal class TaskConverterTransactionRegistration : TaskConverter
    {
        #region Constructor
        public TaskConverterTransactionRegistration(IExportDataCreater dataCreater, IOutputWriter outputWriter)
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

            DriverSpecificFormatFolder folderTransactionLogs = new DriverSpecificFormatFolder(
                "TransactionLogs",
                DriverSpecificFormatType.Folder);

            #endregion
            foreach (IDriverSpecificFormat driverSpecificFormat in m_DataCreater.GenerateData(tasks))
            {
                folderTransactionLogs.Add(driverSpecificFormat);
            }

            // The order matters here: TransactionLogs must be filled and attached to Logs before
            // the check on Logs below, because that check depends on what Logs already holds.
            if (folderTransactionLogs.CountTasks > 0)
                folderLogs.Add(folderTransactionLogs);

            // With an empty result from GenerateData, both checks fail, so the return value is a
            // bare UniLockData folder.
            if (folderLogs.CountTasks > 0)
                folderUniLockData.Add(folderLogs);

            return folderUniLockData;
        }
        #endregion
    }
}
