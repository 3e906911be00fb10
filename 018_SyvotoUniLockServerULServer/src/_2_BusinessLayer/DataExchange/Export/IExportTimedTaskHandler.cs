/*
 * Receives the full list of export driver setups when they are updated.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export
{
    public interface IExportTimedTaskHandler
    {
        void OnExportDriversUpdated(List<ExportDriverSetup> exportDriverSetups);
    }
}
