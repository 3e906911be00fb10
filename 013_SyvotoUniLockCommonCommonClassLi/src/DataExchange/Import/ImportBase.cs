/*
 * Shared machinery for importers that read UniLock objects from a file source and store them
 * through a data manipulation handler. A subclass implements Execute and calls the protected
 * helpers in order. ImportSourceStart or ImportStarted mark the first real activity and raise
 * Started. Each SaveToDb and DeleteFromDb helper persists one object, counts errors and warnings,
 * keeps a per-type OID-to-name cache in step and writes one log entry, while CreateLogItemBuffered
 * queues per-type summaries. ImportFinished comes last: it flushes those summaries, writes the end
 * entry, raises Finished with the totals and clears the started flag. All log output leaves
 * through the WriteLog event, so without a handler nothing is written.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;

using Syvoto.UniLock.Common.Interfaces;

using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.LogFile;

using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

#endregion Using Directives


namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    /// <summary>
    /// Base for concrete importers. It holds no import logic of its own: Execute is abstract. The
    /// instance carries mutable per-run state (counters, caches, the log buffer, the started flag),
    /// so one instance serves one run at a time, and ImportFinished is what resets the started flag
    /// for the next run.
    /// </summary>
    public abstract class ImportBase : IUniLockImporter
    {
        #region Constants

        /// <summary>Hyphen string for object type and name uses</summary>
        protected const string HyphenStr = "-";
        /// <summary>Underscore string for object type and name uses</summary>
        protected const string UnderscoreStr = "_";
        /// <summary>Object type and name</summary>
        protected const string ObjectTypeAndName = "{0}  '{1}'";
        /// <summary>Objects with additional object</summary>
        protected const string AdditionalObject = ",  {0}";

        #endregion Constants

        #region Member Variables

        /// <summary>
        /// Created in the constructor and exposed to subclasses for building data contract objects;
        /// nothing in this class reads it.
        /// </summary>
        protected readonly DataContractsFactory m_DataContractsFactory;
        /// <summary>
        /// Describes where the imported data comes from; it is passed to every import start, error
        /// and end log entry.
        /// </summary>
        protected readonly LogFileObjectDescriptionDataStorage m_ImportSourceDescription;
        /// <summary>
        /// Fixed in the constructor to the description of a file data storage, and passed as the
        /// target to every create, update and delete log entry.
        /// </summary>
        protected readonly string m_ImportTargetDescription;
        /// <summary>
        /// Gateway to every database operation used here. The constructor rejects null, so every
        /// helper can call it without a check.
        /// </summary>
        protected readonly IDataManipulationHandler m_DataManipulationHandler;
        /// <summary>
        /// Special object name that GetOidFromName resolves to OID 1 without any lookup, matched
        /// ignoring case.
        /// </summary>
        protected readonly string m_AlwaysString;
        /// <summary>
        /// Builds the object description that PersistenceMessageFactory turns into a readable
        /// database error message.
        /// </summary>
        protected readonly IPersistenceObjectInfoFactory m_PersistenceObjectInfoFactory;
        /// <summary>
        /// Case-insensitive comparer under the current culture. GetOidFromName uses it when
        /// matching names loaded from the database.
        /// </summary>
        protected readonly StringComparer m_StringCompareIgnoreCase;
        /// <summary>
        /// Created in the constructor for subclasses; nothing in this class uses it.
        /// </summary>
        protected readonly PersonKey m_PersonKey;

        /// <summary>
        /// Per-type summary entries queued by CreateLogItemBuffered. They are written out only by
        /// ImportFinished and summed by GetImportSummary, so they appear after the per-object
        /// entries in the log.
        /// </summary>
        protected List<LogFileItemData> m_LogItemBuffer = new List<LogFileItemData>();
        /// <summary>
        /// Each of these caches maps OID to object name for one object type. The save helpers add
        /// or overwrite an entry after a successful save, the delete helpers remove it after a
        /// successful delete, and GetOidFromName fills them from the database when a name is not
        /// yet cached.
        /// </summary>
        protected Dictionary<long, string> m_SecurityLevelTimetableAndOid = new Dictionary<long, string>();
        protected Dictionary<long, string> m_SharedExceptionPeriodAndOid = new Dictionary<long, string>();
        protected Dictionary<long, string> m_SpecialDayCalendarAndOid = new Dictionary<long, string>();
        protected Dictionary<long, string> m_ControlPointAndOid = new Dictionary<long, string>();
        protected Dictionary<long, string> m_TimeTableAndOid = new Dictionary<long, string>();
        protected Dictionary<long, string> m_GatewayAndOid = new Dictionary<long, string>();
        protected Dictionary<long, string> m_PersonAndOid = new Dictionary<long, string>();
        protected Dictionary<long, string> m_GroupAndOid = new Dictionary<long, string>();
        /// <summary>
        /// Besides the usual name cache role, SaveToDbDasGroup reads this map in its second mode to
        /// find the OID of a group by exact name.
        /// </summary>
        protected Dictionary<long, string> m_DasAndOid = new Dictionary<long, string>();

       /// <summary>
       /// Filled by LoadPersonSearchNameSetup, which replaces its contents on each successful load.
       /// </summary>
       protected List<DomPersonMasterFieldSetup> m_PersonSearchNameSetups = new List<DomPersonMasterFieldSetup>();

        /// <summary>
        /// Starts as "-" and is only set by subclasses.
        /// </summary>
        protected string m_FilePath;
        /// <summary>
        /// Running sequence number that goes into every per-object log entry. Callers increment it
        /// before each save or delete, so with a start value of 0 the first logged object gets
        /// number 1. CreateLogItemBuffered and ProcessSharedExceptionPeriods also use it as the
        /// object count of a summary.
        /// </summary>
        protected int m_StoredObjectsCounter;
        /// <summary>
        /// Incremented by every save and delete helper on a failed result, and by the delete loops
        /// when a delete throws.
        /// </summary>
        protected uint m_Errors;
        /// <summary>
        /// Incremented only when a save succeeds but the caller passed a non-empty warning text.
        /// </summary>
        protected uint m_Warnings;
        /// <summary>
        /// Filled through the out parameter of LoadSettings.
        /// </summary>
        protected dbIndstillingsOmgivelse m_Settings;

        /// <summary>
        /// Passed unchanged to every handler save or delete call, together with m_ShowLog.
        /// </summary>
        private readonly bool m_SaveToLog;
        private readonly bool m_ShowLog;
        /// <summary>
        /// True between the first ImportStarted call and ImportFinished. It keeps Started and the
        /// import start log entry from being raised more than once per run.
        /// </summary>
        private bool m_ImportStarted;

        #endregion Member Variables

        #region Events

        /// <summary>
        /// Raised once per run with the session and the info text given to ImportStarted.
        /// </summary>
        public event Action<dbSessionInfo, string> Started;
        /// <summary>
        /// Raised by ImportFinished with the object, warning and error totals, in that order,
        /// summed from the buffered summaries.
        /// </summary>
        public event Action<uint, uint, uint> Finished;
        /// <summary>
        /// Raised by ImportError after the error has been logged.
        /// </summary>
        public event Action<Exception, PollingLogNumber> Error;
        /// <summary>
        /// Receives every log entry. Its return value becomes the result of WriteToLog; with
        /// several handlers attached, only the last handler's result is returned, as with any
        /// multicast delegate that returns a value.
        /// </summary>
        public event Func<LogFileItemData, bool> WriteLog;
        /// <summary>
        /// Receives a file name and a stream positioned at its start, produced by NotifyWriteData.
        /// </summary>
        public event Action<string, MemoryStream> WriteData;

        #endregion Events

        #region Properties

        /// <summary>
        /// Set to true by the constructor; subclasses read and change it.
        /// </summary>
        public bool Running
        { get; set; }
        /// <summary>
        /// Session passed to Started and to every save and delete call; it is set only in the
        /// constructor.
        /// </summary>
        public dbSessionInfo SessionInfo
        { get; }

        #endregion Properties

        #region IUniLockImporter Members

        /// <summary>
        /// Runs the whole import in a subclass. importSetup may be null; GetImportSetup turns null
        /// or a setup of the wrong type into a default instance.
        /// </summary>
        public abstract void Execute(IImportSetup importSetup = null);

        /// <summary>
        /// Totals come only from the buffered summaries, not from m_Errors or m_Warnings directly.
        /// Example: buffered entries with objects 3 and 2, warnings 1 and 0, errors 0 and 1 give
        /// totals 5, 1 and 1. An empty buffer gives three zeros.
        /// </summary>
        public void GetImportSummary(out uint totalObjects, out uint totalWarnings, out uint totalErrors)
        {
            totalObjects = 0;
            totalWarnings = 0;
            totalErrors = 0;
            foreach (LogFileItemData logFileItemData in m_LogItemBuffer)
            {
                totalObjects += logFileItemData.ObjectCount;
                totalWarnings += logFileItemData.WarningCount;
                totalErrors += logFileItemData.ErrorCount;
            }
        }

        #endregion IUniLockImporter Members

        #region Protected Members - Start Of Import

        /// <summary>
        /// Only dataManipulationHandler is checked for null, and it throws ArgumentNullException.
        /// Every other argument is stored as given. The target description, factories, comparer and
        /// the Running and started flags get fixed start values here.
        /// </summary>
        protected ImportBase(LogFileObjectDescriptionDataStorage importSourceDescription, IDataManipulationHandler dataManipulationHandler,
            dbSessionInfo sessionInfo, string alwaysString, bool saveToLog, bool showLog)
        {
            m_DataContractsFactory = new DataContractsFactory();
            m_ImportSourceDescription = importSourceDescription;
            m_ImportTargetDescription = LogFileFormattingUtils.GetDataStorageDescription(DataStorageType.File);
            m_DataManipulationHandler = dataManipulationHandler ?? throw new ArgumentNullException(nameof(dataManipulationHandler));
            SessionInfo = sessionInfo;
            m_AlwaysString = alwaysString;
            m_PersistenceObjectInfoFactory = new PersistenceObjectInfoFactory();
            m_StringCompareIgnoreCase = StringComparer.Create(System.Globalization.CultureInfo.CurrentCulture, true);
            m_PersonKey = new PersonKey();

            m_FilePath = "-";
            Running = true;
            m_SaveToLog = saveToLog;
            m_ShowLog = showLog;
            m_ImportStarted = false;
        }

        /// <summary>
        /// Lets subclasses test the run state without changing it, unlike ImportStarted.
        /// </summary>
        protected bool IsImportStarted()
        {
            return m_ImportStarted;
        }

        /// <summary>
        /// Returns true only on the call that moves the run from not started to started, and raises
        /// Started on that call alone. Later calls return false and do nothing until ImportFinished
        /// clears the flag.
        /// </summary>
        protected bool ImportStarted(string info = "")
        {
            if (m_ImportStarted)
            {
                // Already started
                return false;
            }

            m_ImportStarted = true;
            NotifyStarted(info);

            // Started NOW
            return true;
        }

        /// <summary>
        /// Writes the import start log entry the first time any activity happens in a run.
        /// forceLogSourceStart writes it again on later calls, for example when a new source begins
        /// within the same run. On a forced call the run is still marked started first if it was
        /// not already.
        /// </summary>
        protected void ImportSourceStart(bool forceLogSourceStart = false, string info = "")
        {
            if (ImportStarted(info) || forceLogSourceStart)
            {
                WriteToLog(LogFileItemData.ImportStart(DateTime.Now, m_ImportSourceDescription));
            }
        }

        /// <summary>
        /// A null exception is ignored. Otherwise ImportSourceStart runs first, so the log has a
        /// start entry before the error entry even if the error came before any object was stored;
        /// then the message is logged and Error is raised.
        /// </summary>
        protected void ImportError(Exception exception, PollingLogNumber logNumber)
        {
            if (exception != null)
            {
                ImportSourceStart();
                WriteToLog(LogFileItemData.ImportError(DateTime.Now, m_ImportSourceDescription, exception.Message));
                NotifyError(exception, logNumber);
            }
        }

        /// <summary>
        /// Returns false and writes nothing if the run never started. Otherwise the order is:
        /// buffered summaries, then the end entry, then Finished. The try/finally clears the
        /// started flag even if a WriteLog or Finished handler throws, so the next run can raise
        /// Started again.
        /// </summary>
        protected bool ImportFinished()
        {
            if (!m_ImportStarted)
            {
                // Not yet started
                return false;
            }

            try
            {
                foreach (LogFileItemData logFileItemData in m_LogItemBuffer)
                {
                    WriteToLog(logFileItemData);
                }

                WriteToLog(LogFileItemData.ImportEnd(DateTime.Now, m_ImportSourceDescription));

                uint totalObjects;
                uint totalWarnings;
                uint totalErrors;
                // The totals are summed from the same buffer that was just written out, so they
                // match the summary lines in the log.
                GetImportSummary(out totalObjects, out totalWarnings, out totalErrors);
                NotifyFinished(totalObjects, totalWarnings, totalErrors);
            }
            finally
            {
                m_ImportStarted = false;
            }
            return true;
        }

        /// <summary>
        /// A null entry returns false without raising the event. This lets SaveToDbDasGroup pass a
        /// null entry when it has nothing to log.
        /// </summary>
        protected bool WriteToLog(LogFileItemData logData)
        {
            return (logData != null) ? NotifyWriteLog(logData) : false;
        }

        /// <summary>
        /// Null or empty data is dropped, so no handler ever receives an empty stream. The stream
        /// is created only when there is a handler, because the null-conditional call skips
        /// evaluating its arguments.
        /// </summary>
        protected void NotifyWriteData(string fileName, string data)
        {
            if (string.IsNullOrEmpty(data)) return;

            WriteData?.Invoke(fileName, GetMemoryStream(data));
        }

        /// <summary>
        /// Each pair becomes the object type's singular name with an indefinite article, followed
        /// by the object name in quotes after two spaces, as set by ObjectTypeAndName. The list is
        /// joined by CreateWarningText and placed in a resource message.
        /// </summary>
        protected string CreateWarningTextMissingObjects(IEnumerable<KeyValuePair<UniLockObjectType, string>> missingObjects)
        {
            IEnumerable<string> missingObjectListStrings = missingObjects.Select(o => string.Format(ObjectTypeAndName, UniLockFormatUtils.ObjectNameFromType(o.Key, GrammarNouns.Singular, GrammarArticle.Indefinite), o.Value));
            return string.Format(UnilockResources.LOG_SUB_RESULT_MISSING_OBJECTS, CreateWarningText(missingObjectListStrings));
        }

        /// <summary>
        /// Each key code is written as at least eight uppercase hex digits. For example, 255
        /// becomes 000000FF and 3735928559 becomes DEADBEEF.
        /// </summary>
        protected string CreateWarningTextDeactivatedKeys(IEnumerable<long> deactivatedKeyCodes)
        {
            IEnumerable<string> deactivatedKeyListStrings = deactivatedKeyCodes.Select(k => $"{k:X8}");
            return string.Format(UnilockResources.LOG_SUB_RESULT_DEACTIVATED_KEYS, CreateWarningText(deactivatedKeyListStrings));
        }

        /// <summary>
        /// The first text is added as is; each later one is preceded by a comma and two spaces. For
        /// example, A, B, C becomes "A,  B,  C", and an empty sequence gives an empty string. The
        /// check is on the builder's length, so an empty first text leaves it empty and the next
        /// text is also added without the separator.
        /// </summary>
        protected string CreateWarningText(IEnumerable<string> texts)
        {
            StringBuilder warningTextStringBuilder = new StringBuilder();
            foreach (string text in texts)
            {
                if (warningTextStringBuilder.Length == 0)
                {
                    warningTextStringBuilder.Append(text);
                }
                else
                {
                    warningTextStringBuilder.AppendFormat(AdditionalObject, text);
                }
            }

            return warningTextStringBuilder.ToString();
        }

        /// <summary>
        /// The int and the two uints add up as a long, so the test cannot wrap. Example: 3 objects
        /// with 0 errors and 0 warnings queue a summary with 3 objects. 0, 0, 0 queues a
        /// persistence warning for the type instead. When the sum is positive, objectCount is cast
        /// unchecked to uint, so the summary carries its bit pattern as is.
        /// </summary>
        protected void CreateLogItemBuffered(UniLockObjectType type, int objectCount, uint errorCount, uint warningCount)
        {
            if ((objectCount + errorCount + warningCount) > 0)
            {
                m_LogItemBuffer.Add(LogFileItemData.ObjectPersistenceSummary(DateTime.Now, type, unchecked((uint)objectCount), errorCount, warningCount));
            }
            else
            {
                if(objectCount == 0)
                    m_LogItemBuffer.Add(LogFileItemData.ObjectPersistenceWarning(DateTime.Now, type));
            }
        }

        /// <summary>
        /// Resolution order: the special always name gives OID 1 at once. Otherwise the cache is
        /// searched with an exact, case-sensitive match. Only on a miss is the full OID dictionary
        /// for the type loaded and matched ignoring case. A null dictionary passed by ref is
        /// replaced with a new one that the caller then holds. oid is changed only when a match is
        /// found, and the result tells whether it was.
        /// </summary>
        protected bool GetOidFromName(UniLockObjectType objectType, ref Dictionary<long, string> objectDictionary, string objectName, ref long oid)
        {
            bool foundOriginalID = false;
            if (string.Equals(objectName, m_AlwaysString, StringComparison.OrdinalIgnoreCase))
            {
                oid = 1;
                return true;
            }

            if (objectDictionary == null)
            {
                objectDictionary = new Dictionary<long, string>();
            }
            // Linear scan by value, because the cache is keyed by OID and not by name.
            foreach (KeyValuePair<long, string> item in objectDictionary)
            {
                if (item.Value == objectName)
                {
                    oid = item.Key;
                    foundOriginalID = true;
                    break;
                }
            }

            if (!foundOriginalID)
            {
                dbOIDDictionary dictionary;
                // Loaded again on every cache miss; a failed load leaves oid untouched and returns
                // false.
                UniLockDBResult dBResult = m_DataManipulationHandler.GeneralObject.GetOidDictionary(out dictionary, objectType);
                if (dBResult == UniLockDBResult.OK)
                {
                    // Loaded entries are copied into the cache one by one, but the loop stops at
                    // the first match. Entries after the match are therefore not cached by this
                    // call and may be loaded again by a later miss.
                    foreach (KeyValuePair<long, string> item in dictionary.Elements)
                    {
                        objectDictionary[item.Key] = item.Value;
                        if (m_StringCompareIgnoreCase.Compare(item.Value, objectName) == 0)
                        {
                            oid = item.Key;
                            foundOriginalID = true;
                            break;
                        }
                    }
                }
            }

            return foundOriginalID;
        }

        /// <summary>
        /// Projects each item to its ObjectName, keeping order and duplicates.
        /// </summary>
        protected List<string> GetObjectNames<T>(List<T> items) where T : dbBaseTypeName
        {
            return items.Select(i => i.ObjectName).ToList();
        }

        /// <summary>
        /// True when the environment setup loads or the result set is empty; in both cases
        /// m_Settings receives whatever the handler put in the out parameter.
        /// </summary>
        protected bool LoadSettings()
        {
            if (m_DataManipulationHandler == null)
            {
                return false;
            }
            else
            {
                return m_DataManipulationHandler.EnvironmentSetup.Load(out m_Settings).IsOkOrEmptyResult;
            }
        }

        /// <summary>
        /// An empty result set counts as success. The list is then refilled from the loaded setups,
        /// replacing what an earlier call stored. Any other failing result returns false and keeps
        /// the old contents.
        /// </summary>
        protected bool LoadPersonSearchNameSetup()
        {
            if (m_DataManipulationHandler == null)
            {
                return false;
            }
            else
            {
                List<DomPersonMasterFieldSetup> personPersonMasterFieldSetups;
                UniLockDBResult dBResult = m_DataManipulationHandler.PersonSearchNameSetup.Load(out personPersonMasterFieldSetups);
                if (dBResult != UniLockDBResult.OK &&
                    dBResult != UniLockDBResult.EmptyResultSet)
                {
                    return false;
                }

                m_PersonSearchNameSetups.Clear();
                foreach (DomPersonMasterFieldSetup domPersonMasterFieldSetup in personPersonMasterFieldSetups)
                {
                    m_PersonSearchNameSetups.Add(domPersonMasterFieldSetup);
                }

            }

            return true;
        }

        /// <summary>
        /// Asks the license singleton whether the current rights include the PollInvSaldo right.
        /// Nothing in this class calls it, so subclasses decide when to check.
        /// </summary>
        protected bool CheckLicenseForImport()
        {
            return (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.PollInvSaldo, false));
        }

        /// <summary>
        /// Gets the import setup to use based on the given input
        /// </summary>
        protected TImportSetup GetImportSetup<TImportSetup>(IImportSetup importSetup) where TImportSetup : class, new()
        {
            // Using as instead of a cast means a setup of another type does not throw; it is
            // treated like null and replaced with a new default TImportSetup.
            TImportSetup tImportSetup = importSetup as TImportSetup;
            tImportSetup = tImportSetup != null ? tImportSetup : new TImportSetup();
            return tImportSetup;
        }

        #endregion Protected Members - Common Tasks

        #region Protected Members - Common Tasks

        /// <summary>
        /// The out dictionary is always created, so callers get an empty one when loading the
        /// persons made by the given creators fails. Persons are keyed by OID and the first one per
        /// OID is kept, which makes repeated rows harmless.
        /// </summary>
        protected void PreparePersonDeleting(out Dictionary<long, dbPerson> deletePersons, ProgramCreator programCreator, List<long> operatorCreators)
        {
            deletePersons = new Dictionary<long, dbPerson>();
            List<dbPerson> persons;
            if (m_DataManipulationHandler.Person.LoadFromCreator(out persons, programCreator, operatorCreators).IsOk)
            {
                foreach (dbPerson person in persons)
                {
                    if (!deletePersons.ContainsKey(person.OID))
                    {
                        deletePersons.Add(person.OID, person);
                    }
                }
            }
        }

        /// <summary>
        /// Logs a start entry with the planned count, then deletes each person. DeleteFromDbPerson
        /// logs failed results itself. An exception is caught here, counted in m_Errors, logged
        /// with the current sequence number and traced, and the loop goes on with the next person.
        /// The end entry is always written after the loop.
        /// </summary>
        protected void ProcessPersonDeleting(Dictionary<long, dbPerson> deletePersons)
        {
            WriteToLog(LogFileItemData.ObjectDeletionExecuteStart(DateTime.Now, UniLockObjectType.Person, m_ImportTargetDescription, deletePersons.Count));
            foreach (dbPerson person in deletePersons.Values)
            {
                try
                {
                    // Incremented before the delete so the delete log entry and any error entry
                    // carry this person's sequence number.
                    m_StoredObjectsCounter++;
                    DeleteFromDbPerson(person.OID, person.ObjectName);            
                }
                catch (Exception exception)
                {
                    m_Errors++;
                    WriteToLog(LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person, person.ObjectName, m_ImportTargetDescription, exception.Message));
                    SyvotoTrace.Tracer.TraceError("ImportBase::ProcessPersonDeleting  Exception  {0}  Id={1}  Errors={2}", exception.ToString(), m_StoredObjectsCounter, m_Errors);
                }
            }

            WriteToLog(LogFileItemData.ObjectDeletionExecuteEnd(DateTime.Now, UniLockObjectType.Person));
        }

        /// <summary>
        /// Same flow as the overload above, but for lite persons: the dictionary key is used as the
        /// OID and the entry's Name as the name.
        /// </summary>
        protected void ProcessPersonDeleting(Dictionary<long, dbLitePerson> deletePersons)
        {
            WriteToLog(LogFileItemData.ObjectDeletionExecuteStart(DateTime.Now, UniLockObjectType.Person, m_ImportTargetDescription, deletePersons.Count));
            foreach (KeyValuePair<long, dbLitePerson> deletePerson in deletePersons)
            {
                try
                {
                    m_StoredObjectsCounter++;
                    DeleteFromDbPerson(deletePerson.Key, deletePerson.Value.Name);
                }
                catch (Exception exception)
                {
                    m_Errors++;
                    WriteToLog(LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person, deletePerson.Value.Name, m_ImportTargetDescription, exception.Message));
                    SyvotoTrace.Tracer.TraceError("ImportBase::ProcessPersonDeleting  Exception  {0}  Id={1}  Errors={2}", exception.ToString(), m_StoredObjectsCounter, m_Errors);
                }
            }

            WriteToLog(LogFileItemData.ObjectDeletionExecuteEnd(DateTime.Now, UniLockObjectType.Person));
        }

        /// <summary>
        /// Operator counterpart of the person delete loop: one start entry, a numbered delete per
        /// operator, exceptions counted and logged without stopping the loop, then one end entry.
        /// </summary>
        protected void ProcessOperatorDeleting(List<DomOperator> deleteOperators)
        {
            WriteToLog(LogFileItemData.ObjectDeletionExecuteStart(DateTime.Now, UniLockObjectType.Operator, m_ImportTargetDescription, deleteOperators.Count));
            foreach (DomOperator deleteOperator in deleteOperators)
            {
                try
                {
                    m_StoredObjectsCounter++;
                    DeleteFromDbOperator(deleteOperator);
                }
                catch (Exception exception)
                {
                    m_Errors++;
                    WriteToLog(LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Operator, deleteOperator.ObjectName, m_ImportTargetDescription, exception.Message));
                    SyvotoTrace.Tracer.TraceError("ImportBase::ProcessOperatorDeleting  Exception  {0}  Id={1}  Errors={2}", exception.ToString(), m_StoredObjectsCounter, m_Errors);
                }
            }

            WriteToLog(LogFileItemData.ObjectDeletionExecuteEnd(DateTime.Now, UniLockObjectType.Operator));
        }

        /// <summary>
        /// Merges imported exception entries into existing shared exception periods, matched by OID
        /// key. Keys with no loaded period are skipped, so this method never creates periods. If
        /// loading fails, nothing happens, not even the summary. A summary for the type is buffered
        /// from the run's counters after the loop.
        /// </summary>
        protected void ProcessSharedExceptionPeriods(IImportEditSharedExceptionPeriod editor, Dictionary<long, List<ImportEditException>> validPeriods)
        {
            Dictionary<long, dbSharedExceptionPeriod> sharedExceptionPeriods;
            if (m_DataManipulationHandler.SharedExceptionPeriod.LoadAll(out sharedExceptionPeriods).IsOkOrEmptyResult)
            {
                foreach (KeyValuePair<long, List<ImportEditException>> item in validPeriods)
                {
                    dbSharedExceptionPeriod sharedExceptionPeriod;
                    if (sharedExceptionPeriods.TryGetValue(item.Key, out sharedExceptionPeriod))
                    {
                        // The container reference held before the update is compared with the one
                        // the period holds after it. A save happens only when they differ, so
                        // unchanged periods cost no database write and no log entry.
                        ExceptionPeriodsContainer exceptionPeriodsContainer = sharedExceptionPeriod.ExceptionContainer;/// Store for later compare
                        /// Add all validPeriods in container
                        editor.UpdateExceptionContainer(sharedExceptionPeriod, item);
                        /// Only if there are any changes, store them to db
                        if (!exceptionPeriodsContainer.Equals(sharedExceptionPeriod.ExceptionContainer))
                        {
                            // The import start entry is written lazily, just before the first real
                            // change, so a run where nothing changes logs no start.
                            ImportSourceStart();
                            m_StoredObjectsCounter++;
                            SaveToDbSharedExceptionPeriod(sharedExceptionPeriod);
                        }
                    }
                }
                // The summary uses the run-wide counters, so objects and errors counted by other
                // steps of the same run are included.
                CreateLogItemBuffered(UniLockObjectType.SharedExceptionPeriod, m_StoredObjectsCounter, m_Errors, m_Warnings);
            }
        }

        /// <summary>
        /// Three saves in a fixed order: environment setup, then person search name setups, then
        /// master field names. Each later save runs only if the previous one succeeded, so the
        /// returned result is that of the first failure. Exactly one log entry is written, under
        /// the environment setup's name.
        /// </summary>
        protected UniLockDBResult SaveToDbSettings(dbIndstillingsOmgivelse environmentSetup, List<DomPersonMasterFieldNaming> personFieldNames,  List<DomPersonMasterFieldSetup> personSearchNameSetups)
        {
            string environmentSetupName = UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.EnvironmentSetup, GrammarNouns.Singular, GrammarArticle.Indefinite);
            // Read before the save, so the log tells a creation from an update by the state the
            // object had when passed in; the same pattern is used by the other save helpers.
            bool isNewEnvironmentSetup = environmentSetup.IsNewObject();

            dbSessionInfo sessionInfo = SessionInfo;
            UniLockDBResult dBResult = m_DataManipulationHandler.EnvironmentSetup.Save(environmentSetup, sessionInfo, m_SaveToLog, m_ShowLog);

            if (dBResult.IsOk)
                dBResult = m_DataManipulationHandler.PersonSearchNameSetup.Save(personSearchNameSetups, sessionInfo, m_SaveToLog, m_ShowLog);
            if (dBResult.IsOk)
                dBResult = m_DataManipulationHandler.PersonMasterFieldNaming.Save(personFieldNames, sessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                logFileItem = isNewEnvironmentSetup ?
                    LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.EnvironmentSetup, environmentSetupName, m_ImportTargetDescription) :
                    LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.EnvironmentSetup, environmentSetupName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                // On any failure the message is built from the environment setup's object info,
                // even when a later save in the chain was the one that failed.
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, dBResult, m_PersistenceObjectInfoFactory.Get(environmentSetup));
                logFileItem = isNewEnvironmentSetup ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.EnvironmentSetup, environmentSetupName, m_ImportTargetDescription, databaseMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.EnvironmentSetup, environmentSetupName, m_ImportTargetDescription, databaseMessage);
            }

            WriteToLog(logFileItem);
            return dBResult;
        }

        /// <summary>
        /// Stores the time of the last database change as a general element of the poller data
        /// change type, with only its date-time value marked valid. Success is always logged as an
        /// update, and a failure uses the result's own persistence message.
        /// </summary>
        protected UniLockDBResult SaveToDbPollerDataChanged(DateTime lastDatabaseChange)
        {
            string lastDatabaseChangeName = UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.LastDatabaseChange, GrammarNouns.Singular, GrammarArticle.Indefinite);
            DomGeneralElement genElem = new DomGeneralElement
            {
                DateTimeValue = lastDatabaseChange,
                ElementType = GeneralElementType.PollerDataChange,
                ValidFields = GeneralElementValidField.ValueDateTime,
            };

            LogFileItemData logFileItem;
            UniLockDBResult dBResult = m_DataManipulationHandler.GeneralElement.Save(genElem);

            /// Log information
            if (dBResult.IsOk)
            {
                logFileItem = LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.LastDatabaseChange, lastDatabaseChangeName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                logFileItem = LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.LastDatabaseChange, lastDatabaseChangeName, m_ImportTargetDescription, dBResult.PersistenceMessage);
            }

            WriteToLog(logFileItem);
            return dBResult;
        }

        /// <summary>
        /// On success the calendar's OID and name go into the cache, so later name lookups by
        /// GetOidFromName find it without a database load.
        /// </summary>
        protected UniLockDBResult SaveToDbSpecialDayCalendar(SpecialDayCalendar specialDayCalendar)
        {
            string specialDayCalendarName = specialDayCalendar.ObjectName;
            bool isNewSpecialDayCalendar = specialDayCalendar.IsNewObject();
            UniLockDBResult dBResult = m_DataManipulationHandler.SpecialDayCalendar.Save(specialDayCalendar, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                logFileItem = isNewSpecialDayCalendar ?
                    LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SpecialDayCalendar, specialDayCalendarName, m_ImportTargetDescription) :
                    LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SpecialDayCalendar, specialDayCalendarName, m_ImportTargetDescription);
                m_SpecialDayCalendarAndOid[specialDayCalendar.OID] = specialDayCalendar.ObjectName;
            }
            else
            {
                ++m_Errors;
               string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, dBResult, m_PersistenceObjectInfoFactory.Get(specialDayCalendar));
                logFileItem = isNewSpecialDayCalendar ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SpecialDayCalendar, specialDayCalendarName, m_ImportTargetDescription, databaseMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SpecialDayCalendar, specialDayCalendarName, m_ImportTargetDescription, databaseMessage);
            }

            WriteToLog(logFileItem);
            return dBResult;
        }

        /// <summary>
        /// On success the OID is dropped from the timetable cache; removing a missing key just
        /// returns false and leaves the map unchanged.
        /// </summary>
        protected UniLockDBResult DeleteFromDbTimetable(Timetable timetable)
        {
            string timetableName = timetable.ObjectName;
            UniLockDBResult dBResult = m_DataManipulationHandler.Timetable.Delete(timetable.OID, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                m_TimeTableAndOid.Remove(timetable.OID);
                logFileItem = LogFileItemData.ObjectDeleteOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, timetableName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, dBResult, m_PersistenceObjectInfoFactory.Get(timetable));
                logFileItem = LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, timetableName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// The index is cast to byte, so it must be in the range 0 to 255; the cast is unchecked by
        /// default, so 256 would be stored as 0. A non-empty warningText turns a successful save
        /// into a warning entry and counts a warning instead of logging plain success.
        /// </summary>
        protected UniLockDBResult SaveToDbTimetable(Timetable timetable, int timetableIndex, string warningText = null)
        {
            string timetableName = timetable.ObjectName;

            bool isNewTimetable = timetable.IsNewObject();
            UniLockDBResult dBResult = m_DataManipulationHandler.Timetable.Save(timetable, (byte)timetableIndex, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                if (string.IsNullOrEmpty(warningText))
                {
                    logFileItem = isNewTimetable ?
                        LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, timetableName, m_ImportTargetDescription) :
                        LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, timetableName, m_ImportTargetDescription);
                }
                else
                {
                    ++m_Warnings;
                    logFileItem = isNewTimetable ?
                        LogFileItemData.ObjectCreateWarning(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, timetableName, m_ImportTargetDescription, warningText) :
                        LogFileItemData.ObjectUpdateWarning(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, timetableName, m_ImportTargetDescription, warningText);
                }
                // Updated on every successful save, with or without a warning, so the cache also
                // reflects renamed timetables.
                m_TimeTableAndOid[timetable.OID] = timetable.ObjectName;
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, dBResult, m_PersistenceObjectInfoFactory.Get(timetable));
                logFileItem = isNewTimetable ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, timetableName, m_ImportTargetDescription, databaseMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, timetableName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// Same flow as DeleteFromDbTimetable, but through the security level timetable handler and
        /// cache.
        /// </summary>
        protected UniLockDBResult DeleteFromDbSecurityTimetable(SecurityTimetable securityTimetable)
        {
            string securityTimetableName = securityTimetable.ObjectName;
            UniLockDBResult dBResult = m_DataManipulationHandler.SecurityLevelTimetable.Delete(securityTimetable.OID, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                m_SecurityLevelTimetableAndOid.Remove(securityTimetable.OID);
                logFileItem = LogFileItemData.ObjectDeleteOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SecurityTimetable, securityTimetableName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, dBResult, m_PersistenceObjectInfoFactory.Get(securityTimetable));
                logFileItem = LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SecurityTimetable, securityTimetableName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// Saves through the security level timetable handler; only the object, session and log
        /// flags are passed to it. On success the cache is updated before the log entry is chosen,
        /// and a non-empty warning text is logged as a warning and counted.
        /// </summary>
        protected UniLockDBResult SaveToDbSecurityTimetable(SecurityTimetable securityTimetable, int tableNumber, string warningText = null)
        {
            string securityTimetableName = securityTimetable.ObjectName;
            bool isNewSecurityTimetable = securityTimetable.IsNewObject();
            UniLockDBResult dBResult = m_DataManipulationHandler.SecurityLevelTimetable.Save(securityTimetable, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                m_SecurityLevelTimetableAndOid[securityTimetable.OID] = securityTimetable.ObjectName;
                if (string.IsNullOrEmpty(warningText))
                {
                    logFileItem = isNewSecurityTimetable ?
                        LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SecurityTimetable, securityTimetableName, m_ImportTargetDescription) :
                        LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SecurityTimetable, securityTimetableName, m_ImportTargetDescription);
                }
                else
                {
                    ++m_Warnings;
                    logFileItem = isNewSecurityTimetable ?
                        LogFileItemData.ObjectCreateWarning(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SecurityTimetable, securityTimetableName, m_ImportTargetDescription, warningText) :
                        LogFileItemData.ObjectUpdateWarning(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SecurityTimetable, securityTimetableName, m_ImportTargetDescription, warningText);
                }
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, dBResult, m_PersistenceObjectInfoFactory.Get(securityTimetable));
                logFileItem = isNewSecurityTimetable ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SecurityTimetable, securityTimetableName, m_ImportTargetDescription, databaseMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SecurityTimetable, securityTimetableName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// On success the period leaves the shared exception period cache. On failure an error is
        /// counted and the message is built from the period's object info.
        /// </summary>
        protected UniLockDBResult DeleteFromDbSharedExceptionPeriod(dbSharedExceptionPeriod exceptionPeriod)
        {
            const UniLockObjectType objectType = UniLockObjectType.SharedExceptionPeriod;
            string sharedExceptionPeriodName = exceptionPeriod.ObjectName;
            UniLockDBResult dBResult = m_DataManipulationHandler.SharedExceptionPeriod.Delete(exceptionPeriod.OID, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                m_SharedExceptionPeriodAndOid.Remove(exceptionPeriod.OID);
                logFileItem = LogFileItemData.ObjectDeleteOk(m_StoredObjectsCounter, DateTime.Now, objectType, sharedExceptionPeriodName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, dBResult, m_PersistenceObjectInfoFactory.Get(exceptionPeriod));
                logFileItem = LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, objectType, sharedExceptionPeriodName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// The helper ProcessSharedExceptionPeriods calls for each changed period; on success the
        /// cache keeps the period's OID and current name.
        /// </summary>
        protected UniLockDBResult SaveToDbSharedExceptionPeriod(dbSharedExceptionPeriod exceptionPeriod)
        {
            const UniLockObjectType objectType = UniLockObjectType.SharedExceptionPeriod;
            string sharedExceptionPeriodName = exceptionPeriod.ObjectName;
            bool isNewSharedExceptionPeriod = exceptionPeriod.IsNewObject();
            UniLockDBResult dBResult = m_DataManipulationHandler.SharedExceptionPeriod.Save(exceptionPeriod, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                m_SharedExceptionPeriodAndOid[exceptionPeriod.OID] = exceptionPeriod.ObjectName;
                logFileItem = isNewSharedExceptionPeriod ?
                    LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, objectType, sharedExceptionPeriodName, m_ImportTargetDescription) :
                    LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, objectType, sharedExceptionPeriodName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, dBResult, m_PersistenceObjectInfoFactory.Get(exceptionPeriod));
                logFileItem = isNewSharedExceptionPeriod ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, objectType, sharedExceptionPeriodName, m_ImportTargetDescription, databaseMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, objectType, sharedExceptionPeriodName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// Two modes. With storeNameAndOid true, the group is saved without a group number, cached
        /// on success and logged like the other save helpers. With it false, the group's OID is
        /// taken from the cache entry whose name matches exactly, and the group is saved with
        /// groupNumber. This second mode writes no log entry and counts no error.
        /// </summary>
        protected UniLockDBResult SaveToDbDasGroup(dbDASGroup dasGroup, dbAlarmSetup alarmSetup, bool storeNameAndOid, byte? groupNumber)
        {
            const UniLockObjectType objectType = UniLockObjectType.DASGroup;
            string dasGroupName = dasGroup.ObjectName;
            bool isNewDasGroup = dasGroup.IsNewObject();
            // Stays None when the second mode finds no cached name match, so the caller can tell
            // that no save was attempted.
            UniLockDBResult dBResult = UniLockDBResult.None;
            LogFileItemData logFileItem = null;
            if (storeNameAndOid)
            {
                dBResult = m_DataManipulationHandler.DasGroup.Save(dasGroup, alarmSetup, null, SessionInfo, m_SaveToLog, m_ShowLog);
                if (dBResult.IsOk)
                {
                    m_DasAndOid[dasGroup.OID] = dasGroup.ObjectName;
                }
            }
            else
            {
                // Example: with cache {7: "North"} and a group named "North", the OID is set to 7
                // and saved; a group named "north" finds no match and is not saved.
                if (m_DasAndOid.Count > 0)
                    foreach (var item in m_DasAndOid)
                    {
                        if (item.Value == dasGroup.ObjectName)
                        {
                            dasGroup.OID = item.Key;
                            dBResult = m_DataManipulationHandler.DasGroup.Save(dasGroup, alarmSetup, groupNumber, SessionInfo, m_SaveToLog, m_ShowLog);
                            break;
                        }
                    }
            }
            /// Log result
            if (dBResult.IsOk && storeNameAndOid)
            {
                logFileItem = isNewDasGroup ?
                    LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, objectType, dasGroupName, m_ImportTargetDescription) :
                    LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, objectType, dasGroupName, m_ImportTargetDescription);
            }
            else if (storeNameAndOid)
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, dBResult, m_PersistenceObjectInfoFactory.Get(dasGroup));
                logFileItem = isNewDasGroup ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, objectType, dasGroupName, m_ImportTargetDescription, databaseMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, objectType, dasGroupName, m_ImportTargetDescription, databaseMessage);
            }
            // logFileItem is still null in the second mode, and WriteToLog skips null, so nothing
            // is logged there.
            WriteToLog(logFileItem);
            return dBResult;
        }

        /// <summary>
        /// Saves the gateway together with its connector, modem setup and encryption access code in
        /// one handler call, then caches the name under the OID on success.
        /// </summary>
        protected UniLockDBResult SaveToDbGateway(Gateway gateway, GatewayConnector gatewayConnector, ModemSetup modemSettings, DomainEncryptionAccessCode encryptionAccessCode)
        {
            string gatewayName = gateway.ObjectName;
            bool isNewGateway = gateway.IsNewObject();
            UniLockDBResult dBResult = m_DataManipulationHandler.Gateway.Save(gateway, gatewayConnector, modemSettings, encryptionAccessCode, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                m_GatewayAndOid[gateway.OID] = gateway.ObjectName;
                logFileItem = isNewGateway ?
                    LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Gateway, gatewayName, m_ImportTargetDescription) :
                    LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Gateway, gatewayName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, dBResult, m_PersistenceObjectInfoFactory.Get(gateway));
                logFileItem = isNewGateway ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Gateway, gatewayName, m_ImportTargetDescription, databaseMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Gateway, gatewayName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// Deleted through the generic object handler rather than a control point handler. The
        /// ContainsKey test makes the removal conditional, although Remove alone would also be
        /// harmless for a missing key.
        /// </summary>
        protected UniLockDBResult DeleteFromDbControlPoint(dbKPunkt controlPoint)
        {
            const UniLockObjectType objectType = UniLockObjectType.Controlpoint;
            string controlPointName = controlPoint.ObjectName;
            UniLockDBResult dBResult = m_DataManipulationHandler.ULObject.Delete(controlPoint, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                if (m_ControlPointAndOid.ContainsKey(controlPoint.OID))
                    m_ControlPointAndOid.Remove(controlPoint.OID);
                logFileItem = LogFileItemData.ObjectDeleteOk(m_StoredObjectsCounter, DateTime.Now, objectType, controlPointName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, dBResult, m_PersistenceObjectInfoFactory.Get(controlPoint));
                logFileItem = LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, objectType, controlPointName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// All related settings (log setup, its timetables and conditions, DAS alarm setup, forced
        /// security levels) go to one save call. The cache is updated only on success.
        /// </summary>
        protected UniLockDBResult SaveToDbControlPoint(dbKPunkt controlPoint, dbLogOpsaetning logSetting, Dictionary<ushort, long> logSettingTimetables,
            Dictionary<ushort, long> logSettingConditions, dbAlarmSetup alarmSetupDas, List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings)
        {
            const UniLockObjectType objectType = UniLockObjectType.Controlpoint;
            string controlPointName = controlPoint.ObjectName;
            bool isNewControlPoint = controlPoint.IsNewObject();
            UniLockDBResult dBResult = m_DataManipulationHandler.Controlpoint.Save(controlPoint, logSetting, logSettingTimetables, logSettingConditions, alarmSetupDas, forcedSecurityLevelSettings, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                m_ControlPointAndOid[controlPoint.OID] = controlPoint.ObjectName;
                logFileItem = isNewControlPoint ?
                    LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, objectType, controlPointName, m_ImportTargetDescription) :
                    LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, objectType, controlPointName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, dBResult, m_PersistenceObjectInfoFactory.Get(controlPoint));
                logFileItem = isNewControlPoint ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, objectType, controlPointName, m_ImportTargetDescription, databaseMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, objectType, controlPointName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
       }

        /// <summary>
        /// Deleted through the generic object handler; on success the group's OID is removed from
        /// the group cache.
        /// </summary>
        protected UniLockDBResult DeleteFromDbPersonGroup(dbPersonGruppe personGroup)
        {
            const UniLockObjectType objectType = UniLockObjectType.Group;
            string personGroupName = personGroup.ObjectName;
            UniLockDBResult dBResult = m_DataManipulationHandler.ULObject.Delete(personGroup, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                m_GroupAndOid.Remove(personGroup.OID);
                logFileItem = LogFileItemData.ObjectDeleteOk(m_StoredObjectsCounter, DateTime.Now, objectType, personGroupName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, dBResult, m_PersistenceObjectInfoFactory.Get(personGroup));
                logFileItem = LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, objectType, personGroupName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// The person OIDs and control point access rights are saved with the group in one call. A
        /// warning text behaves as in the timetable helpers, and a failure logs the result's own
        /// persistence message.
        /// </summary>
        protected UniLockDBResult SaveToDbPersonGroup(dbPersonGruppe personGroup, List<long> personList, List<dbGroupControlPointAccessRight> accessRightsList, string warningText)
        {
            const UniLockObjectType objectType = UniLockObjectType.Group;
            string personGroupName = personGroup.ObjectName;
            bool isNewPersonGroup = personGroup.IsNewObject();
            UniLockDBResult dBResult = m_DataManipulationHandler.PersonGroup.Save(personGroup, personList, accessRightsList, SessionInfo, m_SaveToLog, m_ShowLog, false);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                m_GroupAndOid[personGroup.OID] = personGroup.ObjectName;
                if (string.IsNullOrEmpty(warningText))
                {
                    logFileItem = isNewPersonGroup ?
                        LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, objectType, personGroupName, m_ImportTargetDescription) :
                        LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, objectType, personGroupName, m_ImportTargetDescription);
                }
                else
                {
                    ++m_Warnings;
                    logFileItem = isNewPersonGroup ?
                        LogFileItemData.ObjectCreateWarning(m_StoredObjectsCounter, DateTime.Now, objectType, personGroupName, m_ImportTargetDescription, warningText) :
                        LogFileItemData.ObjectUpdateWarning(m_StoredObjectsCounter, DateTime.Now, objectType, personGroupName, m_ImportTargetDescription, warningText);
                }
            }
            else
            {
                ++m_Errors;
                logFileItem = isNewPersonGroup ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, objectType, personGroupName, m_ImportTargetDescription, dBResult.PersistenceMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, objectType, personGroupName, m_ImportTargetDescription, dBResult.PersistenceMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// Deletes by OID alone, so the name is used only for the log and the error message. On
        /// success the OID leaves the person cache.
        /// </summary>
        protected UniLockDBResult DeleteFromDbPerson(long oid, string name)
        {
            const UniLockObjectType objectType = UniLockObjectType.Person;
            UniLockDBResult dBResult = m_DataManipulationHandler.ULObject.Delete(oid, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                m_PersonAndOid.Remove(oid);
                logFileItem = LogFileItemData.ObjectDeleteOk(m_StoredObjectsCounter, DateTime.Now, objectType, name, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                // A NotSupported result for OID 0 means the person was never resolved to a stored
                // object. It is reported with a NotFound message instead. For example, deleting a
                // person whose OID lookup failed yields a not-found error in the log rather than a
                // not-supported one.
                if (oid == 0 && dBResult == UniLockDBResult.NotSupported)
                {
                    /// Wrong OID
                    string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(objectType, name));
                    logFileItem = LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, objectType, name, m_ImportTargetDescription, databaseMessage);
                }
                else
                {
                    string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, dBResult, m_PersistenceObjectInfoFactory.Get(objectType, name));
                    logFileItem = LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, objectType, name, m_ImportTargetDescription, databaseMessage);
                }
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// Convenience overload that takes the OID and name from the live person object.
        /// </summary>
        protected UniLockDBResult DeleteFromDbPerson(LDPerson person)
        {
            return DeleteFromDbPerson(person.OID, person.Name);
        }

        /// <summary>
        /// Whether the person is new is read from its database form before the save. On success the
        /// person cache gets the OID and name, and a warning text is handled as in the other save
        /// helpers.
        /// </summary>
        protected UniLockDBResult SaveToDbPerson(LDPerson person, string warningText = null)
        {
            const UniLockObjectType objectType = UniLockObjectType.Person;
            string personName = person.Name;
            bool isNewPerson = person.GetdbPerson().IsNewObject();
            UniLockDBResult dBResult = m_DataManipulationHandler.Person.Save(person, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log result
            if (dBResult.IsOk)
            {
                m_PersonAndOid[person.OID] = person.Name;
                if (string.IsNullOrEmpty(warningText))
                {
                    logFileItem = isNewPerson ?
                        LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, objectType, personName, m_ImportTargetDescription) :
                        LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, objectType, personName, m_ImportTargetDescription);
                }
                else
                {
                    ++m_Warnings;
                    logFileItem = isNewPerson ?
                        LogFileItemData.ObjectCreateWarning(m_StoredObjectsCounter, DateTime.Now, objectType, personName, m_ImportTargetDescription, warningText) :
                        LogFileItemData.ObjectUpdateWarning(m_StoredObjectsCounter, DateTime.Now, objectType, personName, m_ImportTargetDescription, warningText);
                }
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, dBResult, m_PersistenceObjectInfoFactory.Get(person.GetdbPerson()));
                logFileItem = isNewPerson ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, objectType, personName, m_ImportTargetDescription, databaseMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, objectType, personName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// Attaches the rights to the group (when the group is not null) before saving, then
        /// returns the handler's result and the new group id. Unlike the other helpers it writes no
        /// log entry and touches no counter or cache.
        /// </summary>
        protected UniLockDBResult SaveToDbOperatorGroup(out long operatorGroupId, DomOperatorGroup operatorGroup, List<DomOperatorRight> rights)
        {
            if (operatorGroup != null)
            {
                operatorGroup.OperatorRights = rights;
            }
            return m_DataManipulationHandler.OperatorGroup.Save(out operatorGroupId, operatorGroup, SessionInfo, m_SaveToLog, m_ShowLog);
        }

        /// <summary>
        /// Same flow as DeleteFromDbPerson, including the OID 0 and NotSupported rule, but through
        /// the operator handler. There is no operator cache to update.
        /// </summary>
        protected UniLockDBResult DeleteFromDbOperator(long oid, string name)
        {
            const UniLockObjectType objectType = UniLockObjectType.Operator;

            UniLockDBResult dBResult = m_DataManipulationHandler.Operator.Delete(oid, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log information
            if (dBResult.IsOk)
            {
                logFileItem = LogFileItemData.ObjectDeleteOk(m_StoredObjectsCounter, DateTime.Now, objectType, name, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                if (oid == 0 && dBResult == UniLockDBResult.NotSupported)
                {
                    /// Wrong OID
                    string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(objectType, name));
                    logFileItem = LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, objectType, name, m_ImportTargetDescription, databaseMessage);
                }
                else
                {
                    string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, dBResult, m_PersistenceObjectInfoFactory.Get(objectType, name));
                    logFileItem = LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, objectType, name, m_ImportTargetDescription, databaseMessage);
                }
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        /// <summary>
        /// Convenience overload taking OID and name from the operator object;
        /// ProcessOperatorDeleting calls this one.
        /// </summary>
        protected UniLockDBResult DeleteFromDbOperator(DomOperator domOperator)
        {
            return DeleteFromDbOperator(domOperator.OID, domOperator.ObjectName);
        }

        /// <summary>
        /// Saves the operator and logs creation, update or error like the other save helpers. No
        /// cache is updated here.
        /// </summary>
        protected UniLockDBResult SaveToDbOperator(DomOperator Operator)
        {
            const UniLockObjectType objectType = UniLockObjectType.Operator;
            bool isNewOperator = Operator.IsNewObject();
            string operatorName = Operator.ObjectName;
            long operatorId;
            UniLockDBResult dBResult = m_DataManipulationHandler.Operator.Save(out operatorId, Operator, SessionInfo, m_SaveToLog, m_ShowLog);

            LogFileItemData logFileItem;
            /// Log result
            if (dBResult.IsOk)
            {
                logFileItem = isNewOperator ?
                    LogFileItemData.ObjectCreateOk(m_StoredObjectsCounter, DateTime.Now, objectType, operatorName, m_ImportTargetDescription) :
                    LogFileItemData.ObjectUpdateOk(m_StoredObjectsCounter, DateTime.Now, objectType, operatorName, m_ImportTargetDescription);
            }
            else
            {
                ++m_Errors;
                string databaseMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, dBResult, m_PersistenceObjectInfoFactory.Get(Operator));
                logFileItem = isNewOperator ?
                    LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, objectType, operatorName, m_ImportTargetDescription, databaseMessage) :
                    LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, objectType, operatorName, m_ImportTargetDescription, databaseMessage);
            }
            WriteToLog(logFileItem);

            return dBResult;
        }

        #endregion Protected Members - Common Tasks

        #region Private Members - Notifiers

        /// <summary>
        /// These notifiers use null-conditional invocation, so raising an event with no handlers
        /// does nothing.
        /// </summary>
        private void NotifyStarted(string info)
        {
            Started?.Invoke(SessionInfo, info);
        }

        private void NotifyFinished(uint totalObjects, uint totalWarnings, uint totalErrors)
        {
            Finished?.Invoke(totalObjects, totalWarnings, totalErrors);
        }

        private void NotifyError(Exception exception, PollingLogNumber logNumber)
        {
            Error?.Invoke(exception, logNumber);
        }

        /// <summary>
        /// Returns false when nobody listens, so callers of WriteToLog cannot tell an absent
        /// handler from a handler that refused the entry.
        /// </summary>
        private bool NotifyWriteLog(LogFileItemData logData)
        {
            return (WriteLog != null) ? WriteLog(logData) : false;
        }

        /// <summary>
        /// The text is written with the StreamWriter default encoding, UTF-8 without a byte order
        /// mark. The writer is flushed but not disposed, because disposing it would also close the
        /// memory stream. Position is reset to 0 so the receiver reads from the start.
        /// </summary>
        private MemoryStream GetMemoryStream(string data)
        {
            MemoryStream memoryStream = new MemoryStream();
            StreamWriter writer = new StreamWriter(memoryStream);
            writer.Write(data);
            writer.Flush();
            memoryStream.Position = 0;
            return memoryStream;
        }

        #endregion Private Members - Notifiers
    }
}
