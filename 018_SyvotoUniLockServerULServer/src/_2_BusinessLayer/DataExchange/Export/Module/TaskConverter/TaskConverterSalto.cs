/*
 * Turns a task queue into a UniLockData folder with a Persons subfolder that holds every item
 * GenerateData returns for that queue. Unlike the Nortec converter, the result does not depend on
 * the output writer's receiver.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter
{
    public class TaskConverterSalto : TaskConverter
    {
        #region Constructor
        public TaskConverterSalto(IExportDataCreater dataCreater, IOutputWriter outputWriter)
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

            DriverSpecificFormatFolder folderPersons = new DriverSpecificFormatFolder(
                "Persons",
                DriverSpecificFormatType.Folder);

            #endregion

            // Items are added in the order GenerateData yields them, and Persons is filled
            // completely before the count check below.
            foreach (IDriverSpecificFormat driverSpecificFormat in m_DataCreater.GenerateData(tasks))
            {
                folderPersons.Add(driverSpecificFormat);
            }

            // When nothing was generated, Persons is left out, and the caller gets a UniLockData
            // folder with no children rather than one holding an empty Persons folder.
            if (folderPersons.CountTasks > 0)
                folderUniLockData.Add(folderPersons);

            return folderUniLockData;
        }
        #endregion
    }

}
