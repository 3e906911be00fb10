/*
 * Persists and queries log entries for the business layer, and every public method except
 * LoadInvalidKeys, LoadRarelyUsedKeys and the two pass-throughs converts failures into a
 * UniLockDBResult. Those wrappers call a private worker, a loader or a repository: a
 * DataManipulationException yields its own Result, any other exception becomes an
 * ExceptionException result, and both are traced. Saving first fills in Guid references for each
 * entry's object ids through the lazy identifier cache, then writes only entries flagged for
 * saving while the log database is attached. The unreset-alarm methods combine open alarms with
 * the clearing logs that follow them.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Linq;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsStatistik;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.Types.UniqueIndex;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Person;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Most public methods share one shape: a private worker or loader throws
    /// DataManipulationException on a bad result, and the public wrapper turns that exception, or
    /// any other, into a returned UniLockDBResult.
    /// </summary>
    public class LogEntryManipulator : DataManipulatorBase, ILogEntryManipulator
    {
        #region fields and constructor

        /// <summary>
        /// Supplies persons created up to a date; only LoadRarelyUsedKeys reads it.
        /// </summary>
        private readonly IPersonRepository m_PersonRepository;

        /// <summary>
        /// Resolved only when AddGuidForOidElementValue first needs a lookup, so building the
        /// manipulator does not build the cache. Unlike the two repositories, it is stored without
        /// a null check.
        /// </summary>
        private readonly Lazy<IObjectIdentifierCache> m_ObjectIdentifierCache;
        /// <summary>
        /// Backs saving, last-id lookup, key usage, loading of unreset alarms and alarm resetting.
        /// </summary>
        private readonly ILogEntryRepository m_LogEntryRepository;

        /// <summary>
        /// Created per instance; turns each alarm's PcDateTime into the id part of an LDLogEntryId.
        /// </summary>
        private readonly UniqueIdFactory m_UniqueIdFactory;

        /// <summary>
        /// Both repositories are required and rejected with ArgumentNullException when null; the
        /// business layer factory goes to the base class, which supplies the DatabaseFactory,
        /// DataLayer and BizLayerFactory members used below.
        /// </summary>
        public LogEntryManipulator(IBusinessLayerFactory bizLayerFactory, ILogEntryRepository logEntryRepository,
            IPersonRepository personRepository,
            Lazy<IObjectIdentifierCache> objectIdentifierCache) : base(bizLayerFactory)
        {
            // ReSharper disable once ArrangeThisQualifier (false positive)
            if (logEntryRepository == null)
            {
                throw new ArgumentNullException(nameof(logEntryRepository));
            }

            // ReSharper disable once ArrangeThisQualifier (false positive)
            if (personRepository == null)
            {
                throw new ArgumentNullException(nameof(personRepository));
            }

            m_LogEntryRepository = logEntryRepository;
            m_UniqueIdFactory = new UniqueIdFactory();
            m_PersonRepository = personRepository;
            m_ObjectIdentifierCache = objectIdentifierCache;
        }

        #endregion

        #region interface implementation - ILogEntryManipulator

        /// <summary>
        /// Wraps the single entry in a list so it follows the batch path with the default batch
        /// size of 100.
        /// </summary>
        public UniLockDBResult Save(ILogEntry log)
        {
            var logEntries = new List<ILogEntry> {log};
            return Save(logEntries);
        }

        /// <summary>
        /// Catches every exception: a DataManipulationException from SaveInternal returns its
        /// Result, and any other exception becomes an ExceptionException result for a Save of Log
        /// objects. Entries not flagged SaveLog, or a detached log database, still give OK.
        /// </summary>
        public UniLockDBResult Save(List<ILogEntry> logs, int maxBatchSize = 100)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                SaveInternal(logs, maxBatchSize);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                // columns missing in the database will throw exceptions in the persistent process
                if (ServerController.State == PollerModuleState.Maintenance)
                {
                    // The DataManipulationException is traced only in Maintenance state; in every
                    // other state the failure reaches the caller solely through the returned
                    // result.
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"DataManipulationException  {ex}");
                }
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionException,
                    PersistenceAction.Save,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Log));

                SyvotoTrace.Tracer.TraceError($"Exception  {ex}".GetMethodInfo());
            }

            return result;
        }


        /// <summary>
        /// logs is set to an empty list first, so a caller gets an empty list with the failing
        /// result when an exception occurs before the loader returns. maxRecordsToGet and
        /// commandTimeout go to the loader unchanged.
        /// </summary>
        public UniLockDBResult Load(out List<dbLogEntry> logs, LogSearchKind logSearchKind,
            List<LogSearchSetupParameter> logSearchParameters,
            int maxRecordsToGet = -1, int? commandTimeout = null)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            logs = new List<dbLogEntry>();

            try
            {
                LogEntryLoader logLoader;

                // Operator and poller log tables use different loader subclasses; any other
                // LogSearchKind throws ArgumentException, which the general catch below turns into
                // an ExceptionException result.
                switch (logSearchKind)
                {
                    case LogSearchKind.LogTableSearch:
                        logLoader = new LogEntryLoaderOperator(DatabaseFactory);
                        break;
                    case LogSearchKind.PollerLogTableSearch:
                        logLoader = new LogEntryLoaderPoller(DatabaseFactory);
                        break;
                    default:
                        throw new ArgumentException($"LogSearchKind '{logSearchKind}' is illegal");
                }

                // Search parameters must be set on the loader before LoadLogs runs.
                logLoader.SearchParams = logSearchParameters;
                logs = logLoader.LoadLogs(maxRecordsToGet, commandTimeout);
            }
            catch (ThreadAbortException)
            {
                // A thread abort is rethrown rather than turned into a result code, so an aborting
                // thread is not reported as a failed load.
                throw;
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;

                SyvotoTrace.Tracer.TraceError($"DataManipulationException  {ex}".GetMethodInfo());
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionException,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Log));

                SyvotoTrace.Tracer.TraceError($"Exception  {ex}".GetMethodInfo());
            }

            return result;
        }

        public UniLockDBResult LoadAccessStatisticsHourlyLoadVer1(out DateTimeDictionary logs, string sqlWhereClause,
            bool uniquePersonsPerHour)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            logs = new DateTimeDictionary();
            return result;
        }


        /// <summary>
        /// hourlyLoad holds an empty dictionary if the worker fails; the worker itself converts
        /// only EntityException, so any other loader exception lands in the general catch here.
        /// </summary>
        public UniLockDBResult LoadAccessStatisticsHourlyLoadVer2(DateTime fromTime, DateTime toTime,
            out DateTimeDictionary hourlyLoad,
            SearchParametersType searchParameters)
        {
            var result = UniLockDBResult.OK;
            hourlyLoad = new DateTimeDictionary();
            try
            {
                LoadAccessStatisticsHourlyLoad(fromTime, toTime, out hourlyLoad, searchParameters);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError($"DataManipulationException  {ex}".GetMethodInfo());
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionException,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Log));

                SyvotoTrace.Tracer.TraceError($"Exception  {ex}".GetMethodInfo());
            }

            return result;
        }


        /// <summary>
        /// Same shape as the hourly version, but collects counts per person into a
        /// SortedStringDictionary through LoadAccessStatisticspersonLoad.
        /// </summary>
        public UniLockDBResult LoadAccessStatisticsPersonLoadVer2(DateTime fromTime, DateTime toTime,
            out SortedStringDictionary personLoad, SearchParametersType searchParameters)
        {
            var result = UniLockDBResult.OK;
            personLoad = new SortedStringDictionary();
            try
            {
                LoadAccessStatisticspersonLoad(fromTime, toTime, out personLoad, searchParameters);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError($"DataManipulationException  {ex}".GetMethodInfo());
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionException,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Log));

                SyvotoTrace.Tracer.TraceError($"Exception  {ex}".GetMethodInfo());
            }

            return result;
        }

        /// <summary>
        /// Returns alarms not yet reset together with the clearing logs loaded from the oldest of
        /// them, keyed and sorted by log Oid. When no alarm is open, no clearing-log query runs and
        /// logs stays empty with an OK result.
        /// </summary>
        public UniLockDBResult LoadUnresetAlarmAndClearingLogs(
            out SortedList<long, LDLogEntryId> logs)
        {
            var operationResult = UniLockDBResult.OK;
            logs = new SortedList<long, LDLogEntryId>();

            try
            {
                LoadUnresetAlarmLogs_Exe(out var alarms);

                if (alarms.Any())
                {
                    foreach (var alarm in alarms)
                    {
                        // SortedList.Add throws ArgumentException on a duplicate Oid; the general
                        // catch then reports ExceptionException, and logs keeps the entries added
                        // before that point.
                        logs.Add(alarm.Oid,
                            new LDLogEntryId(m_UniqueIdFactory.Get(alarm.PcDateTime), alarm));
                    }

                    // Clearing logs are loaded from the smallest alarm Oid so the search starts at
                    // the oldest open alarm. Example: alarms with Oids 130, 95 and 120 give
                    // startLogId 95.
                    LoadClearingLogs(out var clearingLogs, alarms.Min(a => a.Oid));
                    foreach (var alarm in clearingLogs)
                    {
                        logs.Add(alarm.Oid,
                            new LDLogEntryId(m_UniqueIdFactory.Get(alarm.PcDateTime), alarm));
                    }
                }
            }
            catch (DataManipulationException ex)
            {
                operationResult = ex.Result;
                SyvotoTrace.Tracer.TraceError($"DataManipulationException  {ex}".GetMethodInfo());
            }
            catch (Exception ex)
            {
                operationResult = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionException,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Log));

                SyvotoTrace.Tracer.TraceError($"Exception  {ex}".GetMethodInfo());
            }

            return operationResult;
        }

        /// <summary>
        /// Reuses the unreset-alarm query and keeps only each alarm's Oid; if the query fails,
        /// nothing is added and alarmIds stays empty.
        /// </summary>
        public UniLockDBResult LoadUnresetAlarmIds(out List<long> alarmIds)
        {
            var operationResult = UniLockDBResult.OK;

            alarmIds = new List<long>();

            try
            {
                LoadUnresetAlarmIds_Exe(ref alarmIds);
            }
            catch (DataManipulationException ex)
            {
                operationResult = ex.Result;
                SyvotoTrace.Tracer.TraceError($"DataManipulationException  {ex}".GetMethodInfo());
            }
            catch (Exception ex)
            {
                operationResult = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionException,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.LogEntry));

                SyvotoTrace.Tracer.TraceError($"Exception  {ex}".GetMethodInfo());
            }

            return operationResult;
        }

        /// <summary>
        /// Passes the ids and the session's operator OID and name to the repository; failures are
        /// reported as a Save of LogEntry objects.
        /// </summary>
        public UniLockDBResult AlarmReset(List<long> alarmIds, dbSessionInfo sessionInfo)
        {
            var operationResult = UniLockDBResult.OK;

            try
            {
                AlarmReset_Exe(alarmIds, sessionInfo);
            }
            catch (DataManipulationException ex)
            {
                operationResult = ex.Result;
                SyvotoTrace.Tracer.TraceError($"DataManipulationException  {ex}".GetMethodInfo());
            }
            catch (Exception ex)
            {
                operationResult = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionException,
                    PersistenceAction.Save,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.LogEntry));

                SyvotoTrace.Tracer.TraceError($"Exception  {ex}".GetMethodInfo());
            }

            return operationResult;
        }

        /// <summary>
        /// logEntryId starts at 0 and is then assigned by the repository's out parameter.
        /// </summary>
        public UniLockDBResult GetLastLogId(out long logEntryId)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            logEntryId = 0;

            try
            {
                m_LogEntryRepository.GetLastLogId(out logEntryId);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError($"DataManipulationException  {ex}".GetMethodInfo());
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionException,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Log));

                SyvotoTrace.Tracer.TraceError($"Exception  {ex}".GetMethodInfo());
            }

            return result;
        }

        /// <summary>
        /// Builds a loader for each call that reads the newest key code for the given log entry and
        /// control point into keyData, which starts empty.
        /// </summary>
        public UniLockDBResult GetKeyDataFromLog(out List<uint> keyData, long logEntryId, long controlpointOid)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            keyData = new List<uint>();

            try
            {
                LogEntryLoaderNewestKeyCode loader = new LogEntryLoaderNewestKeyCode(DatabaseFactory);
                loader.GetNewestKeyCode(logEntryId, controlpointOid, out keyData);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError($"DataManipulationException  {ex}".GetMethodInfo());
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionException,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Log));

                SyvotoTrace.Tracer.TraceError($"Exception  {ex}".GetMethodInfo());
            }

            return result;
        }

        /// <summary>
        /// Has no try/catch, so exceptions from the loader reach the caller; the returned result
        /// comes straight from the loader.
        /// </summary>
        public UniLockDBResult LoadInvalidKeys(out List<dbLogEntry> invalidKeys, bool notActiveKeys,
            bool outsideValidityKeys, int? commandTimeout = null)
        {
            var loader = new LogEntryLoaderInvalidKeys(DatabaseFactory);
            return loader.LoadInvalidKeys(notActiveKeys, outsideValidityKeys, out invalidKeys);
        }

        /// <summary>
        /// Reports persons whose key was used at most keyCount times. Persons load only when key
        /// usage loaded OK; if either load fails, the key-usage result is returned with an empty
        /// list.
        /// </summary>
        public UniLockDBResult LoadRarelyUsedKeys(out List<dbLogEntry> rarelyUsedKeys, DateTime? fromDate, DateTime? toDate,
            int keyCount, int? commandTimeout = null)
        {
            rarelyUsedKeys = new List<dbLogEntry>();

            var result = m_LogEntryRepository.LoadKeyUsage(out var keyUsage, fromDate, toDate, keyCount, commandTimeout);

            if (result == UniLockDBResult.OK &&
                m_PersonRepository.LoadPersonsByCreatedTime(toDate, out var persons) == UniLockDBResult.OK)
            {
                foreach (var grp in keyUsage)
                {
                    // Persons above the threshold are dropped. Example: with keyCount 3, a person
                    // with 5 usages is removed and one with 2 usages stays.
                    if (grp.Count() > keyCount)
                    {
                        persons.Elements.Remove(grp.Key);
                    }
                }

                foreach (var person in persons.Elements)
                {
                    var rareKey = new dbLogEntry() { PersonOid = person.Key, PersonName = person.Value };
                    // Sorted newest first, so ControlPointDateTime gets the latest usage and
                    // RarelyUsedKeyTimes the count; an empty list gives default(DateTime) and 0.
                    List<DateTime> times = keyUsage[person.Key].OrderByDescending(d => d).ToList();
                    rareKey.ControlPointDateTime = times.FirstOrDefault();
                    rareKey.RarelyUsedKeyTimes = times.Count;

                    rarelyUsedKeys.Add(rareKey);
                }
            }

            return result;
        }

        /// <summary>
        /// Passes straight to the data layer with max unchanged and returns its result.
        /// </summary>
        public UniLockDBResult LoadLastNotConvertedLogBatch(out List<NewAndOldXRef> xRefLogs, int max)
        {
            return DataLayer.LoadLastNotConvertedLogBatch(out xRefLogs, max);
        }

        /// <summary>
        /// Passes the cross-reference entries straight to the data layer and returns its result.
        /// </summary>
        public UniLockDBResult SetxRefLogEntryAsConverted(List<NewAndOldXRef> xRefLog)
        {
            return DataLayer.SetxRefLogEntryAsConverted(xRefLog);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Throws DataManipulationException on failure instead of returning a result; Save converts
        /// it. Guid references are added to every entry passed in, including entries that are then
        /// not saved.
        /// </summary>
        private void SaveInternal(List<ILogEntry> logs, int maxBatchSize = 100)
        {
            DataLayerWrapped.ValidateBaseTypeObjectNull(logs);

            AddGuidReferences(ref logs);
            List<ILogEntry> logsToSave = logs.Where(l => l.SaveLog).ToList();
            // Only entries flagged SaveLog are written, and only while the log database is
            // attached. In any other state nothing is saved and no error is raised.
            if (logsToSave.Any() && BizLayerFactory.GetBusinessLayerManager().SystemTest.SystemStatus.Info.LogDBAttachment ==
                SystemInfoItemStatus.OK)
            {
                // see if there is any logs to save
                var result = m_LogEntryRepository.SaveLogs(logsToSave, maxBatchSize);
                // Before throwing, the database and log table are verified, and the message lists
                // the Oids of all entries passed in, not only those sent to the repository.
                if (!result.IsOk)
                {
                    DataLayerWrapped.VerifyDatabase(DatabaseType.UnilockDb, true);
                    DataLayerWrapped.VerifyTable(DatabaseType.UnilockDb, UniLockObjectType.Log, true);

                    DataManipulationException.Throw(PersistFactories.PersistInfo.Get(
                            result,
                            PersistenceAction.Save,
                            PersistFactories.ObjectInfo.Get(UniLockObjectType.Log),
                            PersistFactories.MessageInfo.Get($"SaveLogEntry  Log.ObjectIDs={string.Join(",", logs.Select(l => l.Oid))}")),
                        FunctionFailSeverity.Severity_High);
                }
            }

        }

        /// <summary>
        /// Fills the Guid counterpart of each of the eleven Oid-valued elements, changing every
        /// entry in place.
        /// </summary>
        private void AddGuidReferences(ref List<ILogEntry> logsToSave)
        {
            foreach (var logEntry in logsToSave)
            {
                AddGuidForOidElementValue(logEntry, ElementOidValues.Person,
                    ElementGuidValues.Person);
                AddGuidForOidElementValue(logEntry, ElementOidValues.Operator,
                    ElementGuidValues.Operator);
                AddGuidForOidElementValue(logEntry, ElementOidValues.AskingOperator,
                    ElementGuidValues.AskingOperator);
                AddGuidForOidElementValue(logEntry, ElementOidValues.SecondaryOperator,
                    ElementGuidValues.SecondaryOperator);
                AddGuidForOidElementValue(logEntry, ElementOidValues.Controlpoint,
                    ElementGuidValues.Controlpoint);
                AddGuidForOidElementValue(logEntry, ElementOidValues.Department,
                    ElementGuidValues.Department);
                AddGuidForOidElementValue(logEntry, ElementOidValues.RoomGroup,
                    ElementGuidValues.RoomGroup);

                AddGuidForOidElementValue(logEntry, ElementOidValues.Building,
                    ElementGuidValues.Building);
                AddGuidForOidElementValue(logEntry, ElementOidValues.Udi,
                    ElementGuidValues.Udi);
                AddGuidForOidElementValue(logEntry, ElementOidValues.CodeList,
                    ElementGuidValues.CodeList);
                AddGuidForOidElementValue(logEntry, ElementOidValues.Individual,
                    ElementGuidValues.Individual);
            }
        }

        /// <summary>
        /// Lookup order: skip a null or zero Oid, keep a Guid already set, try the cache under the
        /// type encoded in the Oid, then fall back to in-memory objects for two operator-group
        /// types. Any other type missing from the cache is left without a Guid.
        /// </summary>
        private void AddGuidForOidElementValue(ILogEntry logEntry, ElementOidValues elementOidValue, ElementGuidValues elementGuidValue)
        {
            long oidValue = logEntry.GetOidValue(elementOidValue) ?? 0L;
            if (oidValue == 0L)
            {
                return;
            }

            if (logEntry.GetGuidValue(elementGuidValue) != null) { return; } // there is already a GuidValue so no need for lookup

            // The type comes from the Oid itself, so the cache is searched under that type.
            UniLockObjectType objectType = UniLockOID.GetTypeFromOID(oidValue);
            if (m_ObjectIdentifierCache.Value.TryGetById(objectType, oidValue, out ObjectIdentifiers objectIdentifiers))
            {
                logEntry.SetGuidValue(elementGuidValue, objectIdentifiers.Guid, objectType);
                return;
            }

            switch (objectType)
            {
                // Only Oids recognised as UniLock operators get a Guid here; other sub-project
                // operator groups stay without one.
                case UniLockObjectType.SubProjectOperatorGroup:
                    if (UniLockOperator.IsUniLockOperator(oidValue))
                    {
                        logEntry.SetGuidValue(elementGuidValue, (Guid?)UniLockOperator.GetUniLockOperator(oidValue).Guid,
                            objectType);
                    }
                    break;
                case UniLockObjectType.BuiltInOperatorGroup:
                    // Only the built-in group instance's own OID is matched.
                    if (BuiltInOperatorGroup.Instance.OID == oidValue)
                    {
                        logEntry.SetGuidValue(elementGuidValue, (Guid?)BuiltInOperatorGroup.Instance.Guid,
                            objectType);
                    }

                    break;
            }
        }


        /// <summary>
        /// Only EntityException is caught here and turned into Error; any other exception from the
        /// loader propagates to LoadAccessStatisticsHourlyLoadVer2. When the loader returns
        /// normally, operationResult stays OK and nothing is verified or thrown.
        /// </summary>
        private void LoadAccessStatisticsHourlyLoad(DateTime fromTime, DateTime toTime,
            out DateTimeDictionary hourlyLoad, SearchParametersType searchParameters)
        {
            var operationResult = UniLockDBResult.OK;
            hourlyLoad = new DateTimeDictionary();

            try
            {
                var logLoader = new LogEntryLoaderAccessStatistics(DatabaseFactory);
                hourlyLoad = logLoader.GetHourlyLoad(fromTime, toTime, searchParameters);

            }
            catch (EntityException ex)
            {
                SyvotoTrace.Tracer.TraceError($"Exception: {ex.Message}".GetMethodInfo());
                operationResult = UniLockDBResult.Error;
            }

            if (!operationResult.IsOkOrEmptyResult)
            { // Error--

                // First verify that the logs has been added correctly
                DataLayerWrapped.VerifyDatabase(DatabaseType.UnilockDb, true);
                DataLayerWrapped.VerifyTable(DatabaseType.UnilockDb, UniLockObjectType.Log, true);

                // Throw exception to one above that can log the error
                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(
                        operationResult,
                        PersistenceAction.Load,
                        PersistFactories.ObjectInfo.Get(UniLockObjectType.Log),
                        PersistFactories.MessageInfo.Get("LoadAccessStatisticsLogEntries")),
                    FunctionFailSeverity.Severity_High);
            }
        }

        /// <summary>
        /// Mirrors LoadAccessStatisticsHourlyLoad but asks the loader for per-person counts; its
        /// error path verifies the same database and table before throwing.
        /// </summary>
        private void LoadAccessStatisticspersonLoad(DateTime fromTime, DateTime toTime,
            out SortedStringDictionary personLoad, SearchParametersType searchParameters)
        {
            var operationResult = UniLockDBResult.OK;
            personLoad = new SortedStringDictionary();

            try
            {
                var logLoader = new LogEntryLoaderAccessStatistics(DatabaseFactory);
                personLoad = logLoader.GetPersonLoad(fromTime, toTime, searchParameters);

            }
            catch (EntityException ex)
            {
                SyvotoTrace.Tracer.TraceError($"Exception: {ex.Message}".GetMethodInfo());
                operationResult = UniLockDBResult.Error;
            }

            if (!operationResult.IsOkOrEmptyResult)
            {
                // Error--

                // First verify that the logs has been added correctly
                DataLayerWrapped.VerifyDatabase(DatabaseType.UnilockDb, true);
                DataLayerWrapped.VerifyTable(DatabaseType.UnilockDb, UniLockObjectType.Log, true);

                // Throw exception to one above that can log the error
                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(
                        operationResult,
                        PersistenceAction.Load,
                        PersistFactories.ObjectInfo.Get(UniLockObjectType.Log),
                        PersistFactories.MessageInfo.Get("LoadAccessStatisticspersonLoad")),
                    FunctionFailSeverity.Severity_High);
            }
        }
        #endregion

        #region private methods - unreset alarms

        /// <summary>
        /// Throws unless the repository result is OK or an empty result, so an empty alarm list is
        /// a normal outcome for callers.
        /// </summary>
        private void LoadUnresetAlarmLogs_Exe(out List<dbLogEntry> alarms)
        {
            var result = m_LogEntryRepository.LoadAlarmsNotReset(out alarms);

            var persistInfo = PersistFactories.PersistInfo.Get(result,
                PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.LogEntry),
                PersistFactories.MessageInfo.Get("LoadUnresetAlarms_Exe"));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo,
                FunctionFailSeverity.Severity_High);
        }

        /// <summary>
        /// Shares the alarm query with LoadUnresetAlarmAndClearingLogs, and appends to the caller's
        /// list rather than replacing it.
        /// </summary>
        private void LoadUnresetAlarmIds_Exe(ref List<long> alarmIds)
        {
            LoadUnresetAlarmLogs_Exe(out var alarms);
            alarmIds.AddRange(alarms.Select(alarm => alarm.Oid));
        }

        /// <summary>
        /// Uses the database factory from ServerController's components rather than the inherited
        /// DatabaseFactory, and passes the log kinds from ClearableAlarmLogs.GetClearingLogs along
        /// with startLogId.
        /// </summary>
        private void LoadClearingLogs(out List<dbLogEntry> clearingLogs, long startLogId)
        {
            var resetService =
                new LogEntryLoaderClearingLogs(ServerController.ServerComponents.BizLayerFactory.GetDatabaseFactory());

            var result =
                resetService.LoadLogs(ClearableAlarmLogs.GetClearingLogs(), startLogId, out clearingLogs);

            var persistInfo = PersistFactories.PersistInfo.Get(result,
                PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.LogEntry),
                PersistFactories.MessageInfo.Get("LoadClearingLogs"));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo,
                FunctionFailSeverity.Severity_High);

            // A null list from the loader is replaced with an empty one so the caller can iterate
            // it.
            if (clearingLogs == null)
            {
                clearingLogs = new List<dbLogEntry>();
            }
        }


        /// <summary>
        /// Uses the stricter IsOk check, so an empty result from the repository counts as a failure
        /// here, unlike in the load workers.
        /// </summary>
        private void AlarmReset_Exe(List<long> alarmIds, dbSessionInfo sessionInfo)
        {
            var result = m_LogEntryRepository.ResetAlarms(alarmIds,
                sessionInfo.OperatorOID, sessionInfo.OperatorName);

            var persistInfo = PersistFactories.PersistInfo.Get(result,
                PersistenceAction.Save,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.LogEntry),
                PersistFactories.MessageInfo.Get("AlarmReset_Exe"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Severity_High);
        }
        #endregion

    }
}
