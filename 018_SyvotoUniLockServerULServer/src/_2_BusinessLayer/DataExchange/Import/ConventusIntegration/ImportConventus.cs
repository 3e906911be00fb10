/*
 * Runs one Conventus webhook import. Execute reads the queued events, exposing all of them first
 * and polling on a full synchronization. It keeps only accessor, booking and sub-booking events,
 * then updates persons and after that shared exception periods. Events load or create edit persons
 * through ImportEditPersonConventus, their access data is updated, and they are sorted into delete
 * and update/create lists before persisting. On a full synchronization, persons prepared for
 * deletion that no event touched are deleted as well. m_ResponseEvents holds the raw response of
 * the current run for NotifyWriteData, and cache refreshes send the computer data there too.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    using Common;
    using Factory;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.Types.LogFile;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
    using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
    using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
    using Syvoto.UniLock.Common.Types.LiveDataTypes;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Json;
    using Syvoto.UniLock.Common.UnilockCommonResources;

    public class ImportConventus : ImportBase
    {
        // - 1 - Постоянные

        private const int LOAD_WEBHOOK_DATA_DELAY = 5000;   // Задержка между пуллингом данных из Webhook в мс 
        /// <summary>
        /// Maximum polling rounds after exposing; with the 5000 ms delay, a full synchronization
        /// sleeps at least 5 s and up to about 50 s.
        /// </summary>
        private const int LOAD_WEBHOOK_DATA_TRIALS = 10;   
        /// <summary>
        /// File names handed to NotifyWriteData for the raw events response and for the computer
        /// data.
        /// </summary>
        private const string IMPORT_EVENTS_DATA_FILE = "ConventusEventsData.txt";
        private const string IMPORT_COMPUTER_DATA_FILE = "ConventusComputerData.txt";

        // - 2 - Intern variables

        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ImportDriverSetupConventus m_ImportDriverSetup;
        private readonly IWebServiceHandlerConventus m_WebServiceHandler;
        private readonly IDataCacheConventus m_DataCache;
        private readonly JsonObjectFactory m_JsonObjectFactory;

        // - 3 - Конструктор, инициализация

        private string m_ResponseEvents;

        public ImportConventus(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupConventus importDriverSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
            : base(new LogFileObjectDescriptionDataStorage(DataStorageType.Undefined), bizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(), sessionInfo, UnilockResources.DEFAULT_TEXT_ALWAYS, saveToLog, showLog)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ImportDriverSetup = importDriverSetup;
            // The handler and the cache are both chosen by the driver setup's channel number.
            m_WebServiceHandler = m_BizLayerFactory.GetIntegrationFactory().GetConventusWebserviceHandler(importDriverSetup.Info.Id.ChannelNumber);
            m_DataCache = m_BizLayerFactory.GetIntegrationFactory().GetConventusDataCache(importDriverSetup.Info.Id.ChannelNumber);

            // Every cache refresh passes its computer JSON to OnDataCacheRefreshed.
            m_DataCache.Refreshed += OnDataCacheRefreshed;

            m_JsonObjectFactory = new JsonObjectFactory();
        }

        /// <summary>
        /// Reads the webhook events (all of them after exposing, on a full synchronization), then
        /// brings the persons and the shared exception periods up to date from them.
        /// </summary>
        public override void Execute(IImportSetup importSetup = null)
        {
            // Reset so the finally block writes only this run's response, or an empty string if
            // loading never happened.
            m_ResponseEvents = string.Empty;
            try
            {
                var importSetupConventus = GetImportSetup<ImportSetupConventus>(importSetup);
                // Only a manually invoked run starts the import source here; otherwise
                // PersistPersons starts it, and only when something will change.
                if (importSetupConventus.Invoked)
                    ImportSourceStart(false, UnilockResources.IMPORT_MANUAL_SYNCHRONIZATION);

                // When no response parses, both processing steps are skipped without an error.
                if (LoadWebHookEvents(out ConventusJsonEvents jsonEvents, importSetupConventus.FullSynchronization, importSetupConventus.ImportIndex))
                {
                    var events = jsonEvents.FindEvents(ConventusWebHookEventType.Accessor, ConventusWebHookEventType.Booking, ConventusWebHookEventType.SubBooking);
                    ProcessPersons(importSetupConventus, events);
                    ProcessSharedExceptionPeriods(importSetupConventus, events);
                }
            }
            catch (System.Net.WebException ex)
            {
                SyvotoTrace.Tracer.TraceError("ImportConventus::Execute  WebException  {0}", ex.ToString());
                // ex.Response is null when no HTTP response arrived, and
                // GetErrorLogNumberFromWebResponse maps that to T11031.
                ImportError(ex, GetErrorLogNumberFromWebResponse(ex.Response as System.Net.HttpWebResponse));
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ImportConventus::Execute  Exception  {0}", ex.ToString());
                ImportError(ex, PollingLogNumber.ConventusImportError);
            }
            finally
            {
                // The raw response is written only if the import was started, while ImportFinished
                // runs on every path.
                if (IsImportStarted())
                    NotifyWriteData(IMPORT_EVENTS_DATA_FILE, m_ResponseEvents);

                ImportFinished();
            }
        }

        // - 4 - Big methods

        private static void LoadCreateAffectedPersons(ref Dictionary<string, ImportEditPerson> editPersons, IImportEditPersonConventus importEditPerson, List<ConventusJsonEventBase> jsonEvents)
        {
            // The dictionary passes by ref through every event, so the editor can add or reuse
            // persons keyed by string as events accumulate.
            foreach (var jsonEvent in jsonEvents)
            {
                importEditPerson.LoadCreate(jsonEvent, ref editPersons);
            }
        }

        /**************************************************************************************************************************************************/
        // - 5 - my private methods

        private static List<DomPersonMasterFieldSetup> GetSearchNameSetup()
        {
            return new List<DomPersonMasterFieldSetup>
            {
                new DomPersonMasterFieldSetup
                {
                    // Search name setup puts the last name first (field 0), then the first name
                    // with a leading space separator.
                    FieldNumber = 0,
                    MasterDataFieldNumber = MasterDataFieldNumber.LastName1,
                },
                new DomPersonMasterFieldSetup
                {
                    FieldNumber = 1,
                    MasterDataFieldNumber = MasterDataFieldNumber.FirstName1,
                    LeadingSeparator = " ",
                }
            };
        }

        private static IEnumerable<ImportEditPerson> GetEditPersons(Dictionary<string, ImportEditPerson> editPersons, Func<ImportEditPerson, bool> predicate)
        {
            // Lazily filtered; the predicate runs when AddRange enumerates the result.
            return editPersons.Values.Where(predicate);
        }

        private static PollingLogNumber GetErrorLogNumberFromWebResponse(System.Net.HttpWebResponse response)
        {
            // A null response, or any status other than 400, maps to T11031; only 400 Bad Request
            // maps to T11032.
            if (response == null)
            {
                return PollingLogNumber.T11031StatusInvalidRequest;
            }

            if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                return PollingLogNumber.T11032StatusWebResponseEmptyReceived;
            }

            return PollingLogNumber.T11031StatusInvalidRequest;
        }

        // - 7 - Calls to the business layer

        private IPersonSearchNameGenerator GetPersonSearchNameGenerator()
        {
            return PersonSearchNameGeneratorFactory.GetGenerator(AutoGenerateSearchname.FirstLast, GetSearchNameSetup());
        }

        private Common.LoadPersonDelegate GetLoadPersonDelegate()
        {
            // These method group conversions let the person editor load persons through
            // m_DataManipulationHandler via delegates.
            return LoadPersonByUniqueValue;
        }

        private Common.LoadPersonOidsDelegate GetLoadPersonOidsDelegate()
        {
            return LoadPersonOidsByGroupAccessRightValidityPeriod;
        }

        // - 9 - global logic methods

        private bool LoadWebHookEvents(out ConventusJsonEvents jsonEvents, bool fullSynchronization, int importIndex)
        {
            // Assigned up front so the method can return false whenever nothing parses.
            jsonEvents = null;

            if (fullSynchronization == true)
            {
                // On a full synchronization the service is asked to expose events, and the
                // returned token is then awaited in the polled responses.
                string responseJsonExpose = m_WebServiceHandler.ExposeEvents();
                var exposeToken = m_JsonObjectFactory.Get<ConventusJsonExposeToken>(responseJsonExpose, responseJsonExpose.Length);
                // Declared outside the loop so the trace below can report how many rounds ran.
                int trial = 0;
                if (exposeToken != null)
                {
                    // The sleep comes before each fetch, so the first GetEvents waits 5 s. If the
                    // token never shows up, jsonEvents keeps the last parsed response, which is
                    // still processed.
                    do
                    {
                        Thread.Sleep(LOAD_WEBHOOK_DATA_DELAY);

                        m_ResponseEvents = m_WebServiceHandler.GetEvents();
                        jsonEvents = m_JsonObjectFactory.Get<ConventusJsonEvents>(m_ResponseEvents, m_ResponseEvents.Length);

                        // exposeToken is non-null here because of the guard around the loop.
                        bool receivedExposeToken = jsonEvents != null && jsonEvents.ContainsEvent<ConventusJsonExposeToken>((e) => e.Token == exposeToken.Token);
                        if (receivedExposeToken == true)
                        {
                            break;
                        }
                    }
                    while (++trial < LOAD_WEBHOOK_DATA_TRIALS);

                    // ClearEvents runs only when the response carries a marker; it also runs when
                    // the token never arrived.
                    if (jsonEvents != null && jsonEvents.Marker.HasValue)
                    {
                        m_WebServiceHandler.ClearEvents(jsonEvents.Marker.Value);
                    }
                }

                // Reached when the token failed to parse (jsonEvents stays null) or the response
                // held no unread events; the trace records whether a token existed and the trial
                // count.
                if (jsonEvents == null || jsonEvents.UnreadEvents.Any() == false)
                {
                    SyvotoTrace.Tracer.TraceError("ImportConventus::LoadWebhookEvents  ExposeEvents without any events received!!  exposeToken={0}  trial={1}", exposeToken != null, trial);
                }
            }
            else
            {
                // On an incremental run there is a single fetch with no delay.
                m_ResponseEvents = m_WebServiceHandler.GetEvents();
                jsonEvents = m_JsonObjectFactory.Get<ConventusJsonEvents>(m_ResponseEvents, m_ResponseEvents.Length);

                if (jsonEvents != null && jsonEvents.Marker.HasValue)
                {
                    m_WebServiceHandler.ClearEvents(jsonEvents.Marker.Value);
                }
            }

            // True whenever a response parsed, even one without events.
            return jsonEvents != null;
        }

        private void ProcessPersons(ImportSetupConventus importSetupConventus, List<ConventusJsonEventBase> jsonEvents)
        {
            // The lists start empty so PersistPersons still runs and logs zero counts when no
            // events came.
            List<ImportEditPerson> deleteEditPersons = new List<ImportEditPerson>();
            List<ImportEditPerson> updateCreateEditPersons = new List<ImportEditPerson>();
            Dictionary<long, dbPerson> deletePersons = new Dictionary<long, dbPerson>();

            // Without events the editor is not built and deletePersons stays empty, so a full
            // synchronization with no relevant events deletes nobody.
            if (jsonEvents.Any())
            {
                var importEditPerson = new ImportEditPersonConventus(m_ImportDriverSetup, m_DataCache, GetPersonSearchNameGenerator(), GetLoadPersonDelegate(), GetLoadPersonOidsDelegate());

                Dictionary<string, ImportEditPerson> editPersons = new Dictionary<string, ImportEditPerson>();
                if (importSetupConventus.FullSynchronization)
                {
                    // Loads deletion candidates first; UpdateAffectedPersons then removes every
                    // existing person the events touched, so the remainder is deleted.
                    deletePersons = PreparePersonDeleting(importEditPerson);
                }

                LoadCreateAffectedPersons(ref editPersons, importEditPerson, jsonEvents);
                UpdateAffectedPersons(importEditPerson, editPersons, deletePersons);

                deleteEditPersons.AddRange(GetEditPersons(editPersons, (p) => importEditPerson.ShouldDeletePerson(p)));
                updateCreateEditPersons.AddRange(GetEditPersons(editPersons, (p) => importEditPerson.ShouldUpdateCreatePerson(p)));
            }

            PersistPersons(importSetupConventus, deleteEditPersons, updateCreateEditPersons, deletePersons);
        }

        private void PersistPersons(ImportSetupConventus importSetupConventus, List<ImportEditPerson> deleteEditPersons, List<ImportEditPerson> updateCreateEditPersons, Dictionary<long, dbPerson> deletePersons)
        {
            try
            {
                // Counters are reset for this pass, and the finally block logs them even if an
                // exception escapes.
                m_StoredObjectsCounter = 0;
                m_Errors   = 0;
                m_Warnings = 0;

                if (deleteEditPersons.Any() || updateCreateEditPersons.Any() || deletePersons.Any())
                {
                    ImportSourceStart(false, string.Empty);

                    // Deletions come first, then updates and creations, then on a full
                    // synchronization the remaining candidates. DeletePerson has no catch, so an
                    // exception there ends the pass and reaches Execute.
                    foreach (ImportEditPerson editPerson in deleteEditPersons)
                    {
                        DeletePerson(editPerson);
                    }

                    foreach (ImportEditPerson editPerson in updateCreateEditPersons)
                    {
                        UpdateCreatePerson(editPerson);
                    }

                    if (importSetupConventus.FullSynchronization == true)
                    {
                        ProcessPersonDeleting(deletePersons);
                    }
                }
            }
            finally
            {
                CreateLogItemBuffered(UniLockObjectType.Person, m_StoredObjectsCounter, m_Errors, m_Warnings);
            }
        }

        private void DeletePerson(ImportEditPerson editPerson)
        {
            // Counted before the delete call, so the item number advances even if the delete
            // fails.
            m_StoredObjectsCounter++;

            LDPerson livePerson = new LDPerson
                (
                editPerson.Person,
                editPerson.Keys,
                editPerson.MasterData,
                editPerson.ValidityPeriods,
                editPerson.GroupAccessRights,
                editPerson.DirectAccessRights
                );

            DeleteFromDbPerson(livePerson);
        }

        private void UpdateCreatePerson(ImportEditPerson editPerson)
        {
            try
            {
                string warningText;
                // This runs before hashing because it can set keys inactive, and the hash includes
                // the keys.
                CheckKeysForUsage(editPerson, out warningText);

                m_StoredObjectsCounter++;

                var hashCode = ImportHashCode.Get(editPerson.Person, editPerson.MasterData, editPerson.Keys, editPerson.ValidityPeriods, editPerson.DirectAccessRights, editPerson.GroupAccessRights);
                // An unchanged hash means only an "unchanged" log entry is written, with no save.
                if (ImportHashCode.AreEqual(editPerson.ImportHashCode, hashCode))
                {
                    WriteToLog(LogFileItemData.ObjectUpdateUnchanged(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person, editPerson.Person.ObjectName, m_ImportTargetDescription));
                }
                else
                {
                    LDPerson livePerson = new LDPerson
                        (
                        editPerson.Person,
                        editPerson.Keys,
                        editPerson.MasterData,
                        editPerson.ValidityPeriods,
                        editPerson.GroupAccessRights,
                        editPerson.DirectAccessRights
                        );

                    SaveToDbPerson(livePerson, warningText);
                }
            }
            catch
            {
                m_Errors++;
            }
        }

        private void CheckKeysForUsage(ImportEditPerson editPerson, out string warningText)
        {
            warningText = string.Empty;
            Dictionary<int, long> deactivatedKeyNumbers;
            // If the check fails, warningText stays empty and the keys are left as they are.
            var result = m_DataManipulationHandler.Person.CheckKeysForUsage(editPerson.Person.OID, editPerson.Keys, out deactivatedKeyNumbers);
            if (result.IsOk == true)
            {
                foreach (dbNoegle key in editPerson.Keys)
                {
                    // Keys whose number appears among the deactivated key numbers are marked
                    // inactive on the edit person.
                    if (deactivatedKeyNumbers.ContainsKey(key.NoegleNummer) == true)
                    {
                        key.Aktiv = false;
                    }
                }

                if (deactivatedKeyNumbers.Any())
                {
                    warningText = CreateWarningTextDeactivatedKeys(deactivatedKeyNumbers.Values);
                }
            }
        }

        private Dictionary<long, dbPerson> PreparePersonDeleting(IImportEditPersonConventus importEditPerson)
        {
            Dictionary<long, dbPerson> deletePersons;
            try
            {
                WriteToLog(LogFileItemData.ObjectDeletionPrepareStart(DateTime.Now, UniLockObjectType.Person));

                // Candidates are limited to persons created by the Conventus integration program
                // and by the operator creator derived from the cached computer.
                base.PreparePersonDeleting(out deletePersons, ProgramCreator.ConventusIntegration, new List<long> { importEditPerson.GetOperatorCreator(m_DataCache.GetComputer()) });

                WriteToLog(LogFileItemData.ObjectDeletionPrepareEnd(DateTime.Now, UniLockObjectType.Person));
            }
            catch (System.Exception ex)
            {
                WriteToLog(LogFileItemData.ObjectDeletionPrepareEndError(DateTime.Now, UniLockObjectType.Person, ex.Message));
                // After logging, the exception is rethrown so Execute's catch reports it and
                // processing stops.
                throw;
            }

            return deletePersons;
        }

        private void UpdateAffectedPersons(IImportEditPersonConventus importEditPerson, Dictionary<string, ImportEditPerson> editPersons, Dictionary<long, dbPerson> deletePersons)
        {
            if (editPersons.Any())
            {
                dbOIDDictionary oidDictionary;
                // The object group oid dictionary is loaded once for all edit persons, and only
                // when there are any.
                m_DataManipulationHandler.GeneralObject.GetOidDictionary(out oidDictionary, UniLockObjectType.ObjectGroup);

                foreach (ImportEditPerson editPerson in editPersons.Values)
                {
                    importEditPerson.UpdatePersonAccessData(editPerson, oidDictionary);

                    // New persons have no stored OID to spare, so only existing persons are taken
                    // off the deletion list.
                    if (editPerson.Person.IsNewObject() == false)
                    {
                        deletePersons.Remove(editPerson.Person.OID);
                    }
                }
            }
        }

        private void ProcessSharedExceptionPeriods(ImportSetupConventus importSetupConventus, List<ConventusJsonEventBase> jsonEvents)
        {
            // At most 50 periods, only valid ones. preserveExistingPeriods is true only on
            // incremental runs.
            const int maxNumberOfPeriods = 50;
            const bool onlyValidPeriods = true;

            var importEditSharedExceptionPeriod = new ImportEditSharedExceptionPeriodConventus
                (
                    m_ImportDriverSetup, 
                    m_DataCache, 
                    maxNumberOfPeriods, 
                    onlyValidPeriods, 
                    !importSetupConventus.FullSynchronization
                );

            // Period data goes from the events through the Conventus editor, then to the base
            // processing.
            Dictionary<long, List<ImportEditException>> validPeriodsAndEditExceptions = importEditSharedExceptionPeriod.GetValidPeriods(jsonEvents);

            base.ProcessSharedExceptionPeriods(importEditSharedExceptionPeriod, validPeriodsAndEditExceptions);
        }

        /**************************************************************************************************************************************************/
        // - 10 - variables & methods for the business layer

        private UniLockDBResult LoadPersonByUniqueValue(out dbPerson person, out LDPersonMasterData masterData, out List<dbNoegle> keys, out List<dbPersonDirectAccessRight> directAccessRights, out List<PersonGroupMembership> groupAccessRights, out List<dbGyldighedsPeriode> validityPeriods, PersonUniqueField identificationField, object identificationValue)
        {
            return m_DataManipulationHandler.Person.Load(out person, out masterData, out keys, out directAccessRights, out groupAccessRights, out validityPeriods, identificationField, identificationValue);
        }

        private UniLockDBResult LoadPersonOidsByGroupAccessRightValidityPeriod(out List<long> personOids, long operatorCreator, string exceptionIdentification)
        {
            return m_DataManipulationHandler.Person.LoadPersonOidsFromGroupAccessRightValidityPeriods(out personOids, operatorCreator, exceptionIdentification);
        }

        private void OnDataCacheRefreshed(string responseJsonComputer)
        {
            // Writes each refreshed computer response to its own file.
            NotifyWriteData(IMPORT_COMPUTER_DATA_FILE, responseJsonComputer);
        }
    }
}
