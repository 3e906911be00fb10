/*
 * Builds the export tree for this converter: a UniLockData folder holding a Tasks folder, into
 * which each item the data creater produces for the queued tasks is placed. The output writer's
 * receiver decides whether anything is generated at all, since GenerateData is only called when
 * the receiver is a ReceiverSoapWebservice.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.SOAP;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter
{
    internal class TaskConverterNortec : TaskConverter
    {
        #region Constructor
        public TaskConverterNortec(IExportDataCreater dataCreater, IOutputWriter outputWriter)
            : base(dataCreater, outputWriter)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns the UniLockData root. The Tasks folder is attached before it is filled and
        /// without any CountTasks check, so a call that generates nothing still returns UniLockData
        /// holding an empty Tasks folder.
        /// </summary>
        public override IDriverSpecificFormat GenerateOutput(ITaskQueue tasks)
        {
            #region Creating the folder structure
            DriverSpecificFormatFolder folderUniLockData = new DriverSpecificFormatFolder(
                "UniLockData",
                DriverSpecificFormatType.Folder);

            DriverSpecificFormatFolder folderTasks = new DriverSpecificFormatFolder(
                "Tasks",
                DriverSpecificFormatType.Folder);

            #endregion
            // Structure should be:
            // 
            // UniLockData-Folder
            // |-Tasks-Folder
            // |--NortecTask.XML Documents


            folderUniLockData.Add(folderTasks);

            // For the moment we only handle s SOAP webservice with our Nortec Task Converter. If a different XML output is needed this has to be integrated


            if (m_OutputWriter.Receiver is ReceiverSoapWebservice)
            {
                // For any other receiver type this loop is skipped and GenerateData is never
                // called, so the task queue is not passed on and Tasks stays empty.
                foreach (IDriverSpecificFormat driverSpecificFormat in m_DataCreater.GenerateData(tasks))
                {
                    folderTasks.Add(driverSpecificFormat);
                }
            }

            return folderUniLockData;
        }
        #endregion
    }

}
