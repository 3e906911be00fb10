/*
 * Drains the task queue lazily, turning system log and control point log tasks into their Syvoto
 * export folders and dropping all other tasks. Control point logs get a fresh pair of filters,
 * both set to UseDscMasterdata. Through those filters, each nested control point carries its name
 * and an identification folder with only the id number, and no Mode or IdentificationField.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto
{
    public class ExportDataCreaterUniLockLogs : ExportDataCreater
    {
        /// <summary>
        /// Master data given once at construction and reused by the filter built for every control
        /// point log.
        /// </summary>
        private readonly IExportDriverSetupMasterData m_MasterData;

        public ExportDataCreaterUniLockLogs(IExportDriverSetupMasterData masterData)
        {
            m_MasterData = masterData;
        }

        public override IEnumerable<IDriverSpecificFormat> GenerateData(ITaskQueue tasks)
        {
            while (tasks.Count > 0)
            {
                var inputTask = tasks.Dequeue();

                if (inputTask is ExportTaskSystemLog exportTask)
                {
                    yield return new DriverSpecificFormatSystemLogSyvoto(exportTask);
                }
                else
                {
                    if (inputTask is ExportTaskControlpointLog exportTask2)
                    {
                        // A new filter set is made for each task, so no filter state is shared
                        // between exported entries.
                        var filters = new ExportFilters();
                        filters.Add(
                            new ExportFilter<IExportDriverSetupHeaderData>(ExportFilterSettings.UseDscMasterdata, null));
                        filters.Add(new ExportFilter<IExportDriverSetupMasterData>(ExportFilterSettings.UseDscMasterdata,
                            m_MasterData));
                        yield return new DriverSpecificFormatControlpointLogSyvoto(exportTask2, filters);
                    }
                }
            }
        }
    }
}
