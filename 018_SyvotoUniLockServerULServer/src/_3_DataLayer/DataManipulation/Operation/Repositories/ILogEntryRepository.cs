using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories
{
    /// <summary>
    /// Stores and reads log entries and alarms, including alarm resets and key usage statistics.
    /// </summary>
    public interface ILogEntryRepository
    {
        /// <summary>
        /// Records the operator's oid and name along with the reset of each alarm in the list.
        /// </summary>
        UniLockDBResult ResetAlarms(List<long> logIds, long operatorOid, string operatorName);

        /// <summary>Save logs to the database.</summary>
        /// <param name="logs">List of logs to be saved.</param>
        /// <param name="maxBatchSize">The list of logs will be split into batches of a max of this size.</param>
        UniLockDBResult SaveLogs(List<ILogEntry> logs, int maxBatchSize = 100);

        /// <summary>
        /// Returns only alarms that have not been reset yet.
        /// </summary>
        UniLockDBResult LoadAlarmsNotReset(out List<dbLogEntry> logs);
        /// <summary>
        /// Reports the highest log id so far through an out value instead of a result code, so
        /// failures cannot be returned as a result.
        /// </summary>
        void GetLastLogId(out long logId);
        /// <summary>
        /// Looks up key usage per key oid, with the dates grouped under it, in the optional date
        /// range; the command timeout lets a long scan take more time.
        /// </summary>
        UniLockDBResult LoadKeyUsage(
            out ILookup<long, DateTime> rarelyUsedKeys,
            DateTime? fromDate, DateTime? toDate,
            int keyCount, int? commandTimeout);
    }
}
