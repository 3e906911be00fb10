/*
 * Takes the list of import driver setups whenever those drivers are updated.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public interface IImportTimedTaskHandler
    {
        void OnImportDriversUpdated(List<ImportDriverSetup> importDriverSetups);
    }
}
