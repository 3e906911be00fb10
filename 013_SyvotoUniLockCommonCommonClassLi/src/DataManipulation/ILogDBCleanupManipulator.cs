/*
 * Declares the log database cleanup operations: storing and loading the cleanup setup, reporting
 * size and log statistics, and counting or deleting logs by a cached period.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface ILogDBCleanupManipulator
    {

        UniLockDBResult Save(DomGeneralElement setup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Returns two elements, the stored setup and a separate executed element.
        /// </summary>
        UniLockDBResult Load(out DomGeneralElement setup, out DomGeneralElement executed);

        UniLockDBResult GetLogDbInfo(out string productName, out double databaseSizeLimit, out double databaseSize, out long logCount, out DateTime oldestLog);

        UniLockDBResult GetCleanupAffected(uint cachedPeriod, out int logsAffected);

        /// <summary>
        /// Unlike GetCleanupAffected, which only outputs a count, logsAffected is passed by ref
        /// here, so the caller supplies a starting value that the call may update.
        /// </summary>
        UniLockDBResult CleanupExecute(uint cachedPeriod, ref int logsAffected);

    }
}
