/*
 * Drains the task queue lazily and exports each person task with one filter set shared across all
 * of them. Tasks of other types are dequeued and dropped.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto
{
    public class ExportDataCreaterUniLockObjects : ExportDataCreater
    {
        private readonly ExportFilters m_Filters;

        public ExportDataCreaterUniLockObjects(ExportFilters filters = null)
        {
            // A null argument becomes an empty filter set, and that same instance is handed to
            // every person folder created.
            m_Filters = filters ?? new ExportFilters();
        }

        public override IEnumerable<IDriverSpecificFormat> GenerateData(ITaskQueue tasks)
        {
            while (tasks.Count > 0)
            {
                if (tasks.Dequeue() is ExportTaskPerson exportTask)
                {
                    yield return new DriverSpecificFormatPersonSyvoto(exportTask, m_Filters);
                }
            }
        }
    }
}
