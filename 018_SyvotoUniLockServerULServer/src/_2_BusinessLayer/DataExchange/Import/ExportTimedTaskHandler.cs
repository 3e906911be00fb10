/*
 * Keeps export timed tasks in step with the stored export driver setups. The constructor loads the
 * setups and schedules tasks for them. OnExportDriversUpdated removes every scheduled task and
 * schedules tasks for the new list.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
  public class ExportTimedTaskHandler : ExchangeTimedTaskHandler<ExportDriverSetup>, IExportTimedTaskHandler
  {
    #region ctor

    public ExportTimedTaskHandler(IBusinessLayerFactory bizLayerFactory) : base(bizLayerFactory)
    {
      List<ExportDriverSetup> exportDriverSetups;
      // If the load fails, no tasks are scheduled until the next driver update.
      if(m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.DataExport.Load(out exportDriverSetups).IsOkOrEmptyResult)
      {
        AddExchangeTimedTasks(exportDriverSetups);
      }
    }
    #endregion

    #region public

    public void OnExportDriversUpdated(List<ExportDriverSetup> exportDriverSetups)
    {
      RemoveExchangeTimedTasks();
      AddExchangeTimedTasks(exportDriverSetups);
    }

    #endregion
  }

}
