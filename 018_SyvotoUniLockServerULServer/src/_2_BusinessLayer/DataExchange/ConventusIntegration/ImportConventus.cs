/*
 * Imports persons from Conventus webhook events into the database and logs what it stored, skipped
 * or failed. A full synchronization fires an expose request and polls the event queue until the
 * reply carrying the same token arrives. An incremental run reads the queue once. Both clear the
 * queue up to the returned marker. ProcessPersons uses a list of events to load or create edit
 * persons, updates their access data and sorts them into deletions and updates. PersistPersons
 * then writes deletions first, updates second and, in a full synchronization, removes persons no
 * event touched. The inherited counters are reset on every persist and logged in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class ImportConventus : ImportBase
    {
        // Consts
        private const int LOAD_WEBHOOK_DATA_DELAY = 5000;
        private const int LOAD_WEBHOOK_DATA_TRIALS = 10; // max. 50 seconds
        private const string IMPORT_EVENTS_DATA_FILE = "ConventusEventsData.txt";
        private const string IMPORT_COMPUTER_DATA_FILE = "ConventusComputerData.txt";

        // Fields
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ImportDriverSetupConventus m_ImportDriverSetup;
        private readonly IWebServiceHandlerConventus m_WebServiceHandler;
        private readonly IDataCacheConventus m_DataCache;
        private readonly JsonObjectFactory m_JsonObjectFactory;

        /// <summary>
        /// Raw text of the most recent GetEvents reply; each fetch overwrites it.
        /// </summary>
        private string m_ResponseEvents;

        // Constructors
        public ImportConventus(IBusinessLayerFactory bizLayerFactory,
                               ImportDriverSetupConventus importDriverSetup,
                               long operatorOid,
                               string operatorName,
                               bool saveToLog,
                               bool showLog)
            : base(ImportSource.Conventus,
                   bizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(),
                   operatorOid,
                   operatorName,
                   UnilockResources.DEFAULT_TEXT_ALWAYS,
                   saveToLog,
                   showLog)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ImportDriverSetup = importDriverSetup;
            // The web service handler and the data cache are both chosen by the driver's channel
            // number, so each channel has its own pair.
            m_WebServiceHandler = m_BizLayerFactory.GetIntegrationFactory().GetConventusWebserviceHandler(importDriverSetup.ChannelNumber);
            m_DataCache = m_BizLayerFactory.GetIntegrationFactory().GetConventusDataCache(importDriverSetup.ChannelNumber);
            // Each cache refresh hands the raw computer JSON to OnDataCacheRefreshed, which writes
            // it to the computer data file.
            m_DataCache.Refreshed += OnDataCacheRefreshed;

            m_JsonObjectFactory = new JsonObjectFactory();
        }

        private IPersonSearchNameGenerator GetPersonSearchNameGenerator()
        {
            return PersonSearchNameGeneratorFactory.GetGenerator(AutoGenerateSearchname.ForeNameLastName,
                                                                 GetSearchNameSetup(),
                                                                 false);
        }

        /// <summary>
        /// Builds search names as field 0 holding the forename, followed by field 1 holding the
        /// last name with a single leading space, e.g. "forename lastname".
        /// </summary>
        private List<dbNavnefeltUdfyldning> GetSearchNameSetup()
        {
            return new List<dbNavnefeltUdfyldning>()
            {
                new dbNavnefeltUdfyldning()
                {
                    FeltNr = 0,
                    StamdataFeltNr = (int) StamdataFieldNumber.ForeName
                },
                new dbNavnefeltUdfyldning()
                {
                    FeltNr = 1,
                    StamdataFeltNr = (int) StamdataFieldNumber.LastName,
                    LeadingSeparator = " "
                },
            };
        }

        /// <summary>
        /// Wraps the data handler's person loader in a delegate, so the Conventus person editor can
        /// load persons without holding the handler itself.
        /// </summary>
        private LoadPersonDelegate GetLoadPersonDelegate()
        {
            return delegate (out dbPerson person,
                             out LDPersonMasterData masterData,
                             out List<dbNoegle> keys,
                             out List<dbPersonDirectAccessRight> directAccessRights,
                             out List<dbPersonGruppe> groupAccessRights,
                             out List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods,
                             out List<dbGyldighedsPeriode> validityPeriods,
                             PersonUniqueField identificationField,
                             object identificationValue)
            {
                return m_DataManipulationHandler.Person.Load(out person,
                                                             out masterData,
                                                             out keys,
                                                             out directAccessRights,
                                                             out groupAccessRights,
                                                             out groupAccessRightsValidityPeriods,
                                                             out validityPeriods,
                                                             identificationField,
                                                             identificationValue);
            };
        }

        /// <summary>
        /// Same pattern as above, for finding the OIDs of persons whose group access right validity
        /// periods carry the given creator and exception identification.
        /// </summary>
        private LoadPersonOidsDelegate GetLoadPersonOidsDelegate()
        {
            return delegate (out List<long> personOids, long operatorCreator, string exceptionIdentification)
            {
                return m_DataManipulationHandler.Person.LoadPersonOidsFromGroupAccessRightValdityPeriods(out personOids, operatorCreator, exceptionIdentification);
            };
        }

        #region Imports
        /// <summary>
        /// Returns true whenever some events object was parsed, even if it holds no unread events.
        /// It returns false only when no reply could be parsed, e.g. a full synchronization with no
        /// expose token.
        /// </summary>
        private bool LoadWebhookEvents(out ConventusJsonEvents jsonEvents, bool fullSynchronization, int importIndex)
        {
            jsonEvents = null;

            if (fullSynchronization)
            {   // we want to synchronize all, we fire an ExposeEvent which the Conventus system use to send all information and we do not remove any left-over events

                // fire the ExposeEvent and then try to fetch the events, the Conventus system might not immediately respond with all data and an ExposeToken, therefor we
                // try until we have the data or 10 times with 5 second interval
                ConventusJsonExposeToken jsonExposeToken = m_JsonObjectFactory.Get<ConventusJsonExposeToken>(
                                m_WebServiceHandler.ExposeEvents(),
                                2097152);
                // After the loop, trial holds the index of the successful poll, or 10 if the token
                // never arrived.
                int trial = 0;
                if (jsonExposeToken != null)
                {
                    // The loop sleeps before each fetch, so the first poll already waits five
                    // seconds. If no poll ever shows the token, the last parsed reply is still
                    // used as it is.
                    do
                    {
                        Thread.Sleep(LOAD_WEBHOOK_DATA_DELAY);

                        m_ResponseEvents = m_WebServiceHandler.GetEvents();
                        // Unlike the fixed size used for the token and for incremental fetches,
                        // this call passes the reply's own length, or 0 for a null reply.
                        jsonEvents = m_JsonObjectFactory.Get<ConventusJsonEvents>(m_ResponseEvents, m_ResponseEvents?.Length ?? 0);
                        // Only an expose token event with the same Token as the one returned by
                        // ExposeEvents counts as the reply to this request; older expose events
                        // are ignored.
                        bool containsToken = jsonEvents != null && jsonEvents.ContainsEvent<ConventusJsonExposeToken>(e => e.Token == jsonExposeToken.Token);
                        if (containsToken)
                            break;
                    } while (++trial < LOAD_WEBHOOK_DATA_TRIALS);

                    // Clearing happens once, after polling ends, and only when the reply carries a
                    // marker; with a null token nothing is fetched or cleared.
                    if (jsonEvents != null && jsonEvents.Marker.HasValue)
                        m_WebServiceHandler.ClearEvents(jsonEvents.Marker.Value);
                }

                // A failure here is only traced and does not stop the import.
                if (jsonEvents == null || !jsonEvents.UnreadEvents.Any())
                {   // we did not get any data
                    SyvotoTrace.Tracer.TraceError($"ImportConventus::LoadWebhookEvents " +
                                                  $" ExposeEvents without any events received!! " + 
                                                  $" exposeToken={jsonExposeToken != null} " +
                                                  $" trial={trial}");
                }
            }
            else
            {   // we only want new changes, just fetch the events and clear them afterwards
                // Incremental mode makes a single fetch with no delay or retry.
                m_ResponseEvents = m_WebServiceHandler.GetEvents();
                jsonEvents = m_JsonObjectFactory.Get<ConventusJsonEvents>(m_ResponseEvents, 2097152);
                if (jsonEvents != null && jsonEvents.Marker.HasValue)
                    m_WebServiceHandler.ClearEvents(jsonEvents.Marker.Value);
            }

            return jsonEvents != null;
        }

        /// <summary>
        /// The persist step always runs, even with no events, so a log item with zero counts is
        /// still written.
        /// </summary>
        private void ProcessPersons(ImportSetupConventus importSetupConventus, List<ConventusJsonEventBase> jsonEvents)
        {
            var updateCreateEditPersons = new List<ImportEditPerson>();
            var deleteEditPersons = new List<ImportEditPerson>();
            var deletePersons = new Dictionary<long, dbPerson>();
            // PreparePersonDeleting sits inside this branch, so a full synchronization with no
            // events leaves deletePersons empty and deletes nobody.
            if (jsonEvents.Any())
            {
                IImportEditPersonConventus importEditPerson = new ImportEditPersonConventus(
                    m_ImportDriverSetup, 
                    m_DataCache, 
                    GetPersonSearchNameGenerator(), 
                    GetLoadPersonDelegate(),
                    GetLoadPersonOidsDelegate());

                Dictionary<string, ImportEditPerson> editPersons = new Dictionary<string, ImportEditPerson>();
                // In a full synchronization, every person the Konventus program created for this
                // operator creator starts out as a deletion candidate.
                if (importSetupConventus.FullSynchronization)
                    deletePersons = PreparePersonDeleting(importEditPerson);

                // LoadCreate fills editPersons by reference, keyed by a string, so several events
                // for one person build up a single edit person.
                LoadCreateAffectedPersons(ref editPersons, importEditPerson, jsonEvents);
                // This step must run before the filters below, because it updates access data and
                // removes touched persons from the deletion candidates.
                UpdateAffectedPersons(importEditPerson, editPersons, deletePersons);

                // Both filters check every edit person, so the order of the two lists only matters
                // later, when PersistPersons writes them.
                deleteEditPersons.AddRange(GetEditPersons(editPersons, p => importEditPerson.ShouldDeletePerson(p)));
                updateCreateEditPersons.AddRange(GetEditPersons(editPersons, p => importEditPerson.ShouldUpdateCreatePerson(p)));
            }

            PersistPersons(importSetupConventus, deleteEditPersons, updateCreateEditPersons, deletePersons);
        }

        /// <summary>
        /// Logging starts only when there is work to do, but the finally block writes the person
        /// log item on every call, even if a deletion throws.
        /// </summary>
        private void PersistPersons(ImportSetupConventus importSetupConventus, List<ImportEditPerson> deleteEditPersons, List<ImportEditPerson> updateCreateEditPersons, Dictionary<long, dbPerson> deletePersons)
        {
            try
            {
                // The counters are shared with the inherited logging and are reset here, so each
                // call logs only its own counts.
                m_StoredObjectsCounter = 0;
                m_Errors = 0u;
                m_Warnings = 0u;
                if (deleteEditPersons.Any() ||
                    updateCreateEditPersons.Any() ||
                    deletePersons.Any())
                {   // if we have any persons to manipulate then start the logging
                    ImportSourceStart();
                    // Deletions run before updates and creations; leftover full-sync candidates
                    // are removed last.
                    foreach (ImportEditPerson deleteEditPerson in deleteEditPersons)
                    {
                        DeletePerson(deleteEditPerson);
                    }
                    foreach (ImportEditPerson updateCreateEditPerson in updateCreateEditPersons)
                    {
                        UpdateCreatePerson(updateCreateEditPerson);
                    }

                    if (importSetupConventus.FullSynchronization)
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

        private IEnumerable<ImportEditPerson> GetEditPersons(Dictionary<string, ImportEditPerson> editPersons, Func<ImportEditPerson, bool> predicate)
        {
            return editPersons.Values.Where(predicate);
        }

        /// <summary>
        /// This method has no catch of its own, so an exception ends the whole persist loop, though
        /// the finally block in PersistPersons still logs the counts.
        /// </summary>
        private void DeletePerson(ImportEditPerson editPerson)
        {
            m_StoredObjectsCounter++;
            var ldPerson = new LDPerson(editPerson.Person,
                                        editPerson.Keys,
                                        editPerson.MasterData,
                                        true,
                                        editPerson.ValidityPeriods,
                                        editPerson.GroupAccessRights,
                                        editPerson.GroupAccessRightsValidityPeriods,
                                        editPerson.DirectAccessRights);
            DeleteFromDbPerson(ldPerson);
        }

        /// <summary>
        /// Counts the person before any check, so skipped and failed persons are included in the
        /// stored objects counter.
        /// </summary>
        private void UpdateCreatePerson(ImportEditPerson editPerson)
        {
            try
            {
                m_StoredObjectsCounter++;
                
                // Hashes the person's current data and compares it with the hash held on the edit
                // person to find out whether anything changed.
                Syvoto.SharedLibrary.HashCodeCalculation.HashCode hashCodeNew = new Syvoto.SharedLibrary.HashCodeCalculation.HashCode();
                try
                {
                    hashCodeNew.Add(editPerson.Person);
                    hashCodeNew.Add(editPerson.DirectAccessRights);
                    hashCodeNew.Add(editPerson.MasterData);
                    hashCodeNew.Add(editPerson.Keys);
                    hashCodeNew.Add(editPerson.ValidityPeriods);
                    // Group access rights are hashed through their object names rather than the
                    // records themselves.
                    hashCodeNew.Add(GetObjectNames(editPerson.GroupAccessRights));
                    hashCodeNew.Add(editPerson.GroupAccessRightsValidityPeriods);
                }
                catch(Exception exc)
                {
                    // If hashing throws, the partial hash is still compared below; the person is
                    // skipped only if it still matches.
                    SyvotoTrace.Tracer.TraceError($"ImportConventus::UpdateCreatePerson " +
                                                  $" Exception " +
                                                  $" {exc.ToString()} " + 
                                                  $" Post-edit hash-code");
                }

                // An unchanged person is logged as skipped with the import target description and
                // is not saved.
                if (editPerson.HashCode == hashCodeNew)
                {
                    LogFileItemData logItem = new LogFileItemData(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person, editPerson.Person.Navn, LogFileItemFunction.Update, LogFileItemResult.OperationSkipped);
                    logItem.FunctionArgs = new object[] { m_ImportTargetDescription };
                    logItem.ResultArgs = new object[] { UnilockResources.IMPORT_MESSAGE_UNCHANGED_OBJECT };
                    WriteToLog(logItem);
                    return;
                }

                var ldPerson = new LDPerson(editPerson.Person,
                                            editPerson.Keys,
                                            editPerson.MasterData,
                                            true,
                                            editPerson.ValidityPeriods,
                                            editPerson.GroupAccessRights,
                                            editPerson.GroupAccessRightsValidityPeriods,
                                            editPerson.DirectAccessRights);
                SaveToDbPerson(ldPerson);
            }
            catch
            {
                // Any failure, including in SaveToDbPerson, only raises the error count, so the
                // other persons are still processed.
                m_Errors++;
            }
        }

        private Dictionary<long, dbPerson> PreparePersonDeleting(IImportEditPersonConventus importEditPerson)
        {
            Dictionary<long, dbPerson> deletePersons;

            // The candidates are limited to persons from the Konventus program and to the one
            // operator creator derived from the cached computer.
            PreparePersonDeleting(out deletePersons, ProgramCreator.Konventus, new List<long>() { importEditPerson.GetOperatorCreator(m_DataCache.GetComputer()) });

            return deletePersons;
        }

        private void LoadCreateAffectedPersons(ref Dictionary<string, ImportEditPerson> editPersons, IImportEditPersonConventus importEditPerson, List<ConventusJsonEventBase> jsonEvents)
        {
            foreach (var jsonEvent in jsonEvents)
            {
                importEditPerson.LoadCreate(jsonEvent, ref editPersons);
            }
        }

        /// <summary>
        /// Persons that already exist in the database and were touched by an event are removed from
        /// the deletion candidates; new persons have no stored OID to remove.
        /// </summary>
        private void UpdateAffectedPersons(IImportEditPersonConventus importEditPerson, Dictionary<string, ImportEditPerson> editPersons, Dictionary<long, dbPerson> deletePersons)
        {
            if (editPersons.Any())
            {
                // The user type OID dictionary is loaded once and shared by all edit persons, and
                // only when there is at least one.
                m_DataManipulationHandler.ULObject.GetOIDDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType.UserType);
                foreach (var editPerson in editPersons.Values)
                {
                    importEditPerson.UpdatePersonAccessData(editPerson, oidDictionary);
                    if (!editPerson.Person.IsNewObject())
                    {
                        deletePersons.Remove(editPerson.Person.OID);
                    }
                }
            }
        }
        #endregion // Imports

        #region Process Functionals
        /// <summary>
        /// Collects the valid shared exception periods from the events and passes them to the
        /// inherited overload, which applies them.
        /// </summary>
        private void ProcessSharedExceptionPeriods(List<ConventusJsonEventBase> jsonEvents)
        {
            ImportEditSharedExceptionPeriodConventus importEditSharedExceptionPeriod = new ImportEditSharedExceptionPeriodConventus(m_ImportDriverSetup, m_DataCache, 50, true, true);
            var validExceptionsFromConventus = importEditSharedExceptionPeriod.GetValidPeriods(jsonEvents);
            ProcessSharedExceptionPeriods(importEditSharedExceptionPeriod, validExceptionsFromConventus);
        }

        #endregion // Process

        #region Private Functionals
        /// <summary>
        /// Maps a failed web response to a polling log number. Only HTTP 400 gives
        /// Invalid_Access_Data_Received; a null response or any other status, such as 500, gives
        /// No_Access_Data_Received.
        /// </summary>
        private PollingLogNumber GetErrorLogNumberFromWebresponse(HttpWebResponse response)
        {
            if (response == null)
            {
                return PollingLogNumber.No_Access_Data_Received;
            }

            HttpStatusCode statusCode = response.StatusCode;
            if (statusCode == HttpStatusCode.BadRequest)
            {
                return PollingLogNumber.Invalid_Access_Data_Received;
            }

            return PollingLogNumber.No_Access_Data_Received;
        }

        /// <summary>
        /// Called on every cache refresh; the JSON is written as received.
        /// </summary>
        private void OnDataCacheRefreshed(string responseJsonComputer)
        {
            NotifyWriteData(IMPORT_COMPUTER_DATA_FILE, responseJsonComputer);
        }
        #endregion // Private Functionals
    }
}
