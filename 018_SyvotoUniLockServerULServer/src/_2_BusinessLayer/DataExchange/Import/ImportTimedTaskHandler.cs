/*
 * Manages timed tasks for import drivers. The constructor loads all stored driver setups and adds
 * their tasks when the load is ok or empty. OnImportDriversUpdated removes the existing tasks
 * before adding the new list.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public class ImportTimedTaskHandler : DataExchangeTimedTaskHandler<ImportDriverSetup>, IImportTimedTaskHandler
    {
        public ImportTimedTaskHandler(IBusinessLayerFactory bizLayerFactory) : base(bizLayerFactory)
        {
            if (BizLayerFactory.GetBusinessLayerManager().DataManipulation.DataImport.Load(out List<ImportDriverSetup> importDriverSetups).IsOkOrEmptyResult)
            {
                AddExchangeTimedTasks(importDriverSetups);
            }
        }

        public void OnImportDriversUpdated(List<ImportDriverSetup> importDriverSetups)
        {
            RemoveExchangeTimedTasks();
            AddExchangeTimedTasks(importDriverSetups);
        }
    }
}
