/*
 * Repository contract that records which maintenance scripts have run, kept separately for the
 * data database and the log database. Loads return dictionaries keyed by DateTime, so two scripts
 * with the same timestamp cannot both appear in one result. Saves record one executed script per
 * call and report no status.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DatabaseMaintenance
{
    public interface IDatabaseMaintenanceRepository
    {
        void LoadAllExecutedScriptsDataDatabase(out Dictionary<DateTime, DatabaseMaintenanceScriptInfo> alreadyExecutedScripts);
        void LoadAllExecutedScriptsLogDatabase(out Dictionary<DateTime, DatabaseMaintenanceScriptInfo> alreadyExecutedScripts);

        void SaveRunScriptDataDatabase(DatabaseMaintenanceScriptInfo executedScriptInfo);
        void SaveRunScriptLogDatabase(DatabaseMaintenanceScriptInfo executedScriptInfo);
    }
}
