/*
 * Keeps the export timed tasks in step with the stored export driver setups. The constructor loads
 * the setups through the business layer manager and registers tasks for them. A later driver
 * update first removes the tasks the base class holds and then registers tasks for the new list.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TimedTaskCommands;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export
{
    public class ExportTimedTaskHandler : DataExchangeTimedTaskHandler<ExportDriverSetup>, IExportTimedTaskHandler
    {
        public ExportTimedTaskHandler(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {

            List<ExportDriverSetup> exportDriverSetups;
            // Tasks are added only when the load reports OK or an empty result, so any other
            // outcome leaves the handler with no tasks.
            if (BizLayerFactory.GetBusinessLayerManager().DataManipulation.DataExport.Load(out exportDriverSetups).IsOkOrEmptyResult)
            {
                AddExchangeTimedTasks(exportDriverSetups);
            }
        }

        public void OnExportDriversUpdated(List<ExportDriverSetup> exportDriverSetups)
        {
            RemoveExchangeTimedTasks();
            AddExchangeTimedTasks(exportDriverSetups);

        }


    }
}
