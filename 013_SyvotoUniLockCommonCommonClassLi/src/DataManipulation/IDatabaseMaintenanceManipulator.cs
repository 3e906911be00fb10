/*
 * Declares how executed database update scripts are recorded and listed, separately for each
 * DatabaseType.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IDatabaseMaintenanceManipulator
    {
        /// <summary>
        /// Executed updates come back keyed by DateTime, so the dictionary cannot hold two updates
        /// with the same timestamp.
        /// </summary>
        UniLockDBResult LoadAllExecutedUpdates(DatabaseType databaseType, out Dictionary<DateTime, DatabaseMaintenanceScriptInfo> executedUpdates);

        UniLockDBResult SaveExecutedUpdate(DatabaseType databaseType, DatabaseMaintenanceScriptInfo executedUpdateInfo);
    }
}
