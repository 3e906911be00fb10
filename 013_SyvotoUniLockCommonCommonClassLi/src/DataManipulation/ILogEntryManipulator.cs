using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsStatistik;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Contract for writing, querying and converting activity and alarm log entries. The list
    /// overload of Save splits work into batches of at most maxBatchSize. For example, 250 logs
    /// with the default of 100 go as 100, 100 and 50. In Load, the default maxRecordsToGet of -1 is
    /// negative, so all matching logs are fetched unless the caller passes a limit. A null
    /// commandTimeout, here and in LoadInvalidKeys and LoadRarelyUsedKeys, keeps the default
    /// timeout. For heavy searches, pass a larger value instead of changing the default.
    /// GetKeyDataFromLog needs a non-zero logEntryId and a controlpointOid above 0. Its keyData is
    /// a list of UInt32 values. LoadUnresetAlarmAndClearingLogs returns a SortedList keyed by long,
    /// so each key appears once. LoadLastNotConvertedLogBatch returns at most max entries, 100 by
    /// default. Only entries passed to SetxRefLogEntryAsConverted get the Converted flag. Any entry
    /// left out stays unconverted and can be returned again by the next batch load.
    /// </summary>
    public interface ILogEntryManipulator
    {
        /// <summary>
        /// Save the given log to the database.
        /// </summary>
        /// <param name="log">Log to be saved.</param>
        /// <returns></returns>
        UniLockDBResult Save(ILogEntry log);

        /// <summary>
        /// Save all the given logs to the database (Save in batch size no more than the given batchSize).
        /// </summary>
        /// <param name="logs">Logs to be saved.</param>
        /// <param name="maxBatchSize">Max size for a "batch".</param>
        /// <returns></returns>
        UniLockDBResult Save(List<ILogEntry> logs, int maxBatchSize = 100);

        /// <summary>
        /// Load a number of the NEWEST log entries from the database according to the given filters
        /// The maximum number of records that will be loaded is specified in maxLogs
        /// </summary>
        /// <param name="logs">List with the loaded logs</param>
        /// <param name="logSearchKind">Kind of search to perform</param>
        /// <param name="logSearchParameters">Search parameters</param>
        /// <param name="maxRecordsToGet">Maximum number of logs to get. There is no max value and if negative, all logs will be fetched without limit.</param>
        /// <param name="commandTimeout">Command timeout can be customized to operation requirements. Default value will be used if not defined</param>
        /// <returns></returns>
        UniLockDBResult Load(
            out List<dbLogEntry> logs,
            LogSearchKind logSearchKind,
            List<LogSearchSetupParameter> logSearchParameters,
            int maxRecordsToGet = -1,
            int? commandTimeout = null);

        /// <summary>
        /// Load access statistics hourly load.
        /// </summary>
        /// <param name="logEntryList"></param>
        /// <param name="sqlWhereClause">The sql where clause parameters</param>
        /// <param name="uniquePersonsPerHour"></param>
        /// <returns>The result of the operation</returns>
        UniLockDBResult LoadAccessStatisticsHourlyLoadVer1(out DateTimeDictionary logEntryList, string sqlWhereClause, bool uniquePersonsPerHour);

        /// <summary>
        /// Unlike Ver1, which takes a raw SQL where-clause string, Ver2 takes an explicit time
        /// range and a SearchParametersType. hourlyLoad is an out parameter and is set on every
        /// normal return.
        /// </summary>
        UniLockDBResult LoadAccessStatisticsHourlyLoadVer2(DateTime fromTime, DateTime toTime, out DateTimeDictionary hourlyLoad, SearchParametersType searchParameters);

        /// <summary>
        /// Per-person counterpart of the Ver2 hourly load. It uses the same range and search
        /// parameters and returns a SortedStringDictionary.
        /// </summary>
        UniLockDBResult LoadAccessStatisticsPersonLoadVer2(DateTime fromTime, DateTime toTime, out SortedStringDictionary personLoad, SearchParametersType searchParameters);

        /// <summary>
        /// Load alarms that has not been reset in the database.
        /// AND clearing logs 
        /// </summary>
        /// <param name="logs">Output containing a name-indexed list of logs entries. This output is ordered by (Log Id, Identifier, AlarmLimit).</param>
        /// <returns></returns>
        UniLockDBResult LoadUnresetAlarmAndClearingLogs(
            out SortedList<long, LDLogEntryId> logs);

        /// <summary>
        /// Load a list of alarms that has not been reset.
        /// </summary>
        /// <param name="alarmIds">Out-parameter with the alarms that has not been reset.</param>
        /// <returns></returns>
        UniLockDBResult LoadUnresetAlarmIds(out List<long> alarmIds);

        /// <summary>
        /// Reset the given alarms.
        /// </summary>
        /// <param name="alarmIds">Alarm to be reset.</param>
        /// <param name="sessionInfo"></param>
        /// <returns></returns>
        UniLockDBResult AlarmReset(
            List<long> alarmIds,
            dbSessionInfo sessionInfo);

        /// <summary>
        /// Get the id of the log added to log table most previous.
        /// </summary>
        /// <param name="logEntryId">Out parameter containing the log id.</param>
        /// <returns></returns>
        UniLockDBResult GetLastLogId(out long logEntryId);

        /// <summary>
        /// Get key data of a descendant log.
        /// The Key data is gathered by descending the sequence of logs if the given log's last action causes no key data.
        /// The sequence of logs is descended through the "ParentLogId" paramemter.
        /// The first non-zero KeyData establishes the key data. If none is found, an empty string is returned.
        /// The log that caused the key data to be produced is also returned.
        /// </summary>
        /// <param name="keyData">keyData out value reflects the first found non-zero key data.</param>
        /// <param name="logEntryId">The Id of the log to start the sequence from. This value cannot be 0.</param>
        /// <param name="controlpointOid">ID of control point. Must be greater than 0</param>
        /// <returns></returns>
        UniLockDBResult GetKeyDataFromLog(out List<UInt32> keyData, long logEntryId,
            long controlpointOid);

        /// <summary>
        /// Load a collection of extra log information containing information about invalid keys.
        /// Get all keys that at the time of event belonged to a person with a valid access right, but are invalid at the time of report generation.
        /// </summary>
        /// <param name="invalidKeys"></param>
        /// <param name="notActiveKeys"></param>
        /// <param name="outsideValidityKeys"></param>
        /// <param name="commandTimeout"></param>
        /// <returns></returns>
        UniLockDBResult LoadInvalidKeys(out List<dbLogEntry> invalidKeys, bool notActiveKeys,
            bool outsideValidityKeys, int? commandTimeout = null);

        /// <summary>
        /// Load a collection of extra log information containing information about the most rarely used keys.
        /// </summary>
        /// <param name="rarelyUsedKeys"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="keyCount"></param>
        /// <param name="commandTimeout"></param>
        /// <returns></returns>
        UniLockDBResult LoadRarelyUsedKeys(out List<dbLogEntry> rarelyUsedKeys, DateTime? fromDate, DateTime? toDate,
            int keyCount, int? commandTimeout = null);

        /// <summary>
        /// Load last log batch (Default: Max 100 log entries) that was not converted yet
        /// </summary>
        /// <param name="xRefLogs">Log cross reference table with non-converted logs.</param>
        /// <param name="max">Max batch size</param>
        /// <returns></returns>
        UniLockDBResult LoadLastNotConvertedLogBatch(out List<NewAndOldXRef> xRefLogs, int max = 100);
        
        /// <summary>
        /// Set the given log cross reference (xRef) as converted, which is defined by db table 'tblxRefLogs' column: 'Converted' to 1.
        /// This defines that the log has been converted from the old format to the new / current format.
        /// </summary>
        /// <param name="xRefLog">Log cross reference object, which we need to set as converted</param>
        /// <returns></returns>
        UniLockDBResult SetxRefLogEntryAsConverted(List<NewAndOldXRef> xRefLog);

    }
}
