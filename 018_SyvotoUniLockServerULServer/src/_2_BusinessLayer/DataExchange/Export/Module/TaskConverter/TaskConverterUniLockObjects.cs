/*
 * Produces a UniLockData folder with a Persons subfolder filled from m_DataCreater's output for a
 * task queue, the same layout the Salto converter builds. This class only arranges the generated
 * items into folders; their content comes from the data creater.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter
{
    public class TaskConverterUniLockObjects : TaskConverter
    {
        #region Constructor
        public TaskConverterUniLockObjects(IExportDataCreater dataCreater, IOutputWriter outputWriter)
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

            // Every generated item is added as a direct child of Persons, in the order
            // GenerateData yields them.
            foreach (IDriverSpecificFormat driverSpecificFormat in m_DataCreater.GenerateData(tasks))
            {
                folderPersons.Add(driverSpecificFormat);
            }

            // Persons is attached only when its CountTasks is above zero, so an empty result gives
            // a UniLockData folder with no children.
            if (folderPersons.CountTasks > 0)
                folderUniLockData.Add(folderPersons);

            return folderUniLockData;
        }
        #endregion
    }
}
