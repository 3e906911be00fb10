/*
 * Imports bookings from the WinKAS web service for one channel and turns them into person records
 * and shared exception periods. Execute fetches resource events for the configured booking
 * resources in the requested time window, then processes exception periods, then persons, then
 * notifications, in that order. The raw JSON response is kept in a field so that it can be written
 * to WinkasData.txt whether the run succeeds or fails. Persons that fail to save are collected as
 * notifications and sent back to WinKAS at the end of the same run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Syvoto.SharedLibrary.Objects;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
    /// <summary>
    /// Holds one lazily created web service connection for its lifetime, while the response text
    /// and notification list are reset on every Execute call.
    /// </summary>
    public class ImportWinkas : ImportBase
    {
        /// <summary>
        /// These four texts are the messages sent back to WinKAS in a failed-person notification,
        /// chosen by GetMessage from the database result code.
        /// </summary>
        private const string WinkasMessageKeycodeNotUnique = "Key not unique";
        private const string WinkasMessagePinCodeNotUnique = "PIN-code not unique";
        private const string WinkasMessagePinCodeInvalid = "PIN-code invalid";
        private const string WinkasMessageError = "Error";
        /// <summary>
        /// Name under which the raw resource-event response is handed to NotifyWriteData.
        /// </summary>
        private const string ImportDataFile = "WinkasData.txt";
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ImportDriverSetupWinkas m_ImportDriverSetup;
        private readonly JsonObjectFactory m_JsonObjectFactory;
        /// <summary>
        /// Stays null until the first InitWebServiceConnection call, then is reused by later
        /// Execute calls on this instance.
        /// </summary>
        private IWebServiceConnectionWinkas m_WebServiceConnection;
        /// <summary>
        /// Raw JSON returned by GetEvents; it is empty until the request returns, so a failure
        /// before or during the request writes empty text.
        /// </summary>
        private string m_ResponseResourceEvents;
        /// <summary>
        /// Filled by PersistPersons and drained by ProcessWinkasNotifications within one Execute
        /// run.
        /// </summary>
        private List<IWinkasNotification> m_WinkasNotifications;
        
        /// <summary>
        /// The base receives a data-storage log description of type WinkasJsonData and the data
        /// manipulation factory from the same business layer factory that is later used to load
        /// search-name setup and the integration connection.
        /// </summary>
        public ImportWinkas(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupWinkas importDriverSetup,
            dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
            : base(new LogFileObjectDescriptionDataStorage(DataStorageType.WinkasJsonData), bizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(), 
                sessionInfo, UnilockResources.DEFAULT_TEXT_ALWAYS, saveToLog, showLog)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ImportDriverSetup = importDriverSetup;
            m_JsonObjectFactory = new JsonObjectFactory();
            // Kept null here so the connection is only created when an import actually runs.
            m_WebServiceConnection = null;
        }

        public override void Execute(IImportSetup importSetup = null)
        {
            try
            {
                var setup = GetImportSetup<ImportSetupWinkas>(importSetup);
                // Only a manually invoked run starts the import source here; a scheduled run
                // starts it later in PersistPersons, and only if there are persons to store.
                if (setup.Invoked)
                {
                    ImportSourceStart(false, UnilockResources.IMPORT_MANUAL_SYNCHRONIZATION);
                }
                // Both are reset before any request so that data from a previous run is never
                // written or notified again.
                m_ResponseResourceEvents = string.Empty;
                m_WinkasNotifications = new List<IWinkasNotification>();
                InitWebServiceConnection();
                SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents;
                // When the response contains no resources, all three processing steps are skipped,
                // and the finally block still finishes the import.
                if (LoadApiResourceEvents(out jsonResourceEvents, setup.StartTime, setup.EndTime))
                {
                    ProcessSharedExceptionPeriods(jsonResourceEvents);
                    ProcessPersons(jsonResourceEvents);
                    ProcessWinkasNotifications();
                }
            }
            catch (WebException exc)
            {
                SyvotoTrace.Tracer.TraceError("ImportWinkas::Execute  WebException  {0}", exc.ToString());
                // A WebException with an HTTP response is logged as an invalid WinKAS request, and
                // one without a response as a general exception.
                ImportError(exc, GetErrorLogNumberFromWebResponse(exc.Response as HttpWebResponse));
                NotifyWriteData(ImportDataFile, m_ResponseResourceEvents);
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError("ImportWinkas::Execute  Exception  {0}", exc.ToString());
                ImportError(exc, PollingLogNumber.ExceptionOccurred);
                NotifyWriteData(ImportDataFile, m_ResponseResourceEvents);
            }
            finally
            {
                // The response is written only if some step actually started the import source.
                if (IsImportStarted())
                {
                    NotifyWriteData(ImportDataFile, m_ResponseResourceEvents);
                }
                ImportFinished();
            }
        }

        /// <summary>
        /// Builds the generator that creates person search names using the WinKAS key value
        /// together with the stored search-name field setup.
        /// </summary>
        private IPersonSearchNameGenerator GetPersonSearchNameGenerator()
        {
            return PersonSearchNameGeneratorFactory.GetGenerator(AutoGenerateSearchname.WinkasKeyValue, GetSearchNameSetup());
        }

        private List<DomPersonMasterFieldSetup> GetSearchNameSetup()
        {
            List<DomPersonMasterFieldSetup> searchNameSetup;
            // The setup is read from the database on every call, which happens once per
            // ProcessPersons run.
            m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().PersonSearchNameSetup.Load(out searchNameSetup);
            return searchNameSetup;
        }

        /// <summary>
        /// Wraps the data manipulation handler's Person.Load so that ImportEditPersonWinkasBooking
        /// can look up an existing person by a unique field without holding the handler itself.
        /// </summary>
        private LoadPersonDelegate GetLoadPersonDelegate()
        {
            return delegate(out dbPerson person, out LDPersonMasterData masterData, out List<dbNoegle> keys, out List<dbPersonDirectAccessRight> directAccessRights, out List<PersonGroupMembership> groupAccessRights, out List<dbGyldighedsPeriode> validityPeriods, PersonUniqueField identificationField, object identificationValue)
                    {
                        return m_DataManipulationHandler.Person.Load(out person, out masterData, out keys, out directAccessRights, out groupAccessRights, out validityPeriods, identificationField, identificationValue);
                    };
        }

        private void InitWebServiceConnection()
        {
            if (m_WebServiceConnection == null)
            {
                // The connection is chosen by the channel number of this driver setup, so each
                // channel talks to its own WinKAS endpoint.
                m_WebServiceConnection = m_BizLayerFactory.GetIntegrationFactory().GetWinkasWebserviceConnection(m_ImportDriverSetup.Info.Id.ChannelNumber);
            }
        }

        private bool LoadApiResourceEvents(out SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents, DateTime startTime, DateTime endTime)
        {
            jsonResourceEvents = new SortedList<int, WinkasJsonResourceEvent>();
            // Only resources configured in the driver setup are requested, and their ids are
            // passed in dictionary enumeration order.
            var resourceIds = m_ImportDriverSetup.BookingResources.Select(r => r.Value.ResourceId).ToList();
            m_ResponseResourceEvents = m_WebServiceConnection.GetEvents(resourceIds, startTime, endTime);
            // The whole response string length is passed as the size to parse.
            var resourceDocument = m_JsonObjectFactory.Get<WinkasJsonResponseResourceEvents>(m_ResponseResourceEvents, m_ResponseResourceEvents.Length);
            var count = 0;
            foreach (var resource in resourceDocument.Resources)
            {
                // Keys run 0, 1, 2, ... in the order the resources appear in the response, so the
                // SortedList keeps the response order; for three resources the keys are 0, 1 and
                // 2.
                jsonResourceEvents.Add(count++, resource);
            }
            return jsonResourceEvents.Any();
        }

        /// <summary>
        /// All affected persons are loaded or created and given access data, but only those for
        /// which ShouldUpdateCreatePerson is true are stored. PersistPersons is called even with an
        /// empty list, so a run with no persons still writes a zero-count log item.
        /// </summary>
        private void ProcessPersons(SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents)
        {
            var editPersons = new List<ImportEditPerson>();
            if (jsonResourceEvents.Any())
            {
                IImportEditPersonWinkasBooking importEditPerson = new ImportEditPersonWinkasBooking(m_ImportDriverSetup, GetPersonSearchNameGenerator(), GetLoadPersonDelegate());
                List<ImportEditPerson> updateCreateEditPersons;
                LoadCreateAffectedPersons(out updateCreateEditPersons, importEditPerson, jsonResourceEvents);
                UpdateAffectedPersons(importEditPerson, updateCreateEditPersons);
                editPersons.AddRange(GetEditPersons(updateCreateEditPersons, p => importEditPerson.ShouldUpdateCreatePerson(p)));
            }
            PersistPersons(editPersons);
        }

        private void LoadCreateAffectedPersons(out List<ImportEditPerson> editPersons, IImportEditPersonWinkasBooking importEditPerson, SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents)
        {
            // This one dictionary is passed by reference to every LoadCreate call, so entries
            // accumulate across all events and bookings, and the result holds one ImportEditPerson
            // per key.
            var updateCreateEditPersons = new Dictionary<string, ImportEditPerson>();
            foreach (var jsonResourceEvent in jsonResourceEvents.Values)
            {
                // The event id is passed as text to LoadCreate together with each booking and
                // owner.
                int resourceEventId = jsonResourceEvent.GetProperty<WinkasJsonResourceEvent, int>("Id");
                foreach (var jsonResourceCalendarBooking in jsonResourceEvent.ResourceCalendarbookings)
                {
                    var calendarBooking = jsonResourceCalendarBooking.GetProperty<WinkasJsonResourceCalendarbooking, WinkasJsonCalendarbooking>("ResourceCalendarbooking");
                    var bookingOwners = GetBookingOwners(jsonResourceCalendarBooking);
                    foreach (var bookingOwner in bookingOwners)
                    {
                        importEditPerson.LoadCreate(resourceEventId.ToString(), calendarBooking, bookingOwner, ref updateCreateEditPersons);
                    }
                }
            }
            editPersons = updateCreateEditPersons.Values.ToList();
        }

        /// <summary>
        /// Prefers the BookingOwners list; when that list is null or empty, it falls back to the
        /// single BookingOwner property; when neither yields an owner, it returns an empty list, so
        /// the booking creates no persons.
        /// </summary>
        private IEnumerable<WinkasJsonBookingOwner> GetBookingOwners(WinkasJsonResourceCalendarbooking jsonResourceCalendarBooking)
        {
            var bookingOwners = jsonResourceCalendarBooking.GetProperty<WinkasJsonResourceCalendarbooking, List<WinkasJsonBookingOwner>>("BookingOwners");
            if ((bookingOwners == null) || (!bookingOwners.Any()))
            {
                bookingOwners = new List<WinkasJsonBookingOwner>();
                WinkasJsonBookingOwner bookingOwner;
                if (ObjectUtils.GetProperty(out bookingOwner, jsonResourceCalendarBooking, "BookingOwner"))
                {
                    bookingOwners.Add(bookingOwner);
                }
            }
            return bookingOwners;
        }

        private void UpdateAffectedPersons(IImportEditPersonWinkasBooking importEditPerson, List<ImportEditPerson> editPersons)
        {
            if (editPersons.Any())
            {
                dbOIDDictionary oidDictionary;
                // Person group ids are loaded once for all persons rather than per person.
                m_DataManipulationHandler.GeneralObject.GetOidDictionary(out oidDictionary, UniLockObjectType.ObjectGroup);
                foreach (var editPerson in editPersons)
                {
                    // Each person's access data is updated against the same ObjectGroup
                    // dictionary.
                    importEditPerson.UpdatePersonAccessData(editPerson, oidDictionary);
                }
            }
        }

        private void PersistPersons(List<ImportEditPerson> updateCreateEditPersons)
        {
            try
            {
                // Counters are reset here because UpdateCreatePerson increments them, and the
                // finally block reports them even when an exception leaves the loop early.
                m_StoredObjectsCounter = 0;
                m_Errors = 0;
                m_Warnings = 0;
                if (updateCreateEditPersons.Any())
                {
                    // Starts the import source for scheduled runs; for a manual run Execute has
                    // already started it.
                    ImportSourceStart(false, "");
                    foreach (var editPerson in updateCreateEditPersons)
                    {
                        var dbResult = UpdateCreatePerson(editPerson);
                        if (!dbResult.IsOk)
                        {
                            m_WinkasNotifications.Add(new WinkasNotificationBookingOwner
                                { FirstName = editPerson.MasterData[MasterDataFieldNumber.FirstName],
                                  LastName = editPerson.MasterData[MasterDataFieldNumber.LastName],
                                  OwnerId = GetOwnerId(editPerson.MasterData[MasterDataFieldNumber.FreeField03]),
                                  Message = GetMessage(dbResult)
                                });
                        }
                    }
                }
            }
            finally
            {
                CreateLogItemBuffered(UniLockObjectType.Person, m_StoredObjectsCounter, m_Errors, m_Warnings);
            }
        }

        /// <summary>
        /// Returns 0 for any text Convert.ToInt32 rejects, such as "abc" or a value beyond the int
        /// range, instead of throwing. Null text also yields 0, because Convert.ToInt32 returns 0
        /// for null.
        /// </summary>
        private int GetOwnerId(string ownerId)
        {
            try
            {
                return Convert.ToInt32(ownerId);
            }
            catch (Exception)
            {
                // ignored
            }
            return 0;
        }

        /// <summary>
        /// Any result code other than the three mapped ones is reported with the generic "Error"
        /// text.
        /// </summary>
        private string GetMessage(UniLockDBResult dbResult)
        {
            switch (dbResult.Result)
            {
                case UniLockDBResultEnums.StatusKeycodeCommonIndexSharedByPersonAlrExists:
                    return WinkasMessageKeycodeNotUnique;
                case UniLockDBResultEnums.StatusPersonPinCodeAlrExists:
                    return WinkasMessagePinCodeNotUnique;
                case UniLockDBResultEnums.StatusPersonPINCodeInvalid:
                    return WinkasMessagePinCodeInvalid;
            }
            return WinkasMessageError;
        }

        private IEnumerable<ImportEditPerson> GetEditPersons(List<ImportEditPerson> editPersons, Func<ImportEditPerson, bool> predicate)
        {
            return editPersons.Where(predicate);
        }

        /// <summary>
        /// The stored-object counter is raised before the hash check, so unchanged persons also use
        /// up a log item number. When the hash of the current data equals the hash saved at the
        /// last import, nothing is written to the database and OK is returned.
        /// </summary>
        private UniLockDBResult UpdateCreatePerson(ImportEditPerson editPerson)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                m_StoredObjectsCounter++;
                var importHashCode = ImportHashCode.Get(editPerson.Person, editPerson.MasterData, editPerson.Keys, 
                                     editPerson.ValidityPeriods, editPerson.DirectAccessRights, editPerson.GroupAccessRights);
                if (ImportHashCode.AreEqual(editPerson.ImportHashCode, importHashCode))
                {
                    // Person hash code is equal, no need to update
                    WriteToLog(LogFileItemData.ObjectUpdateUnchanged(m_StoredObjectsCounter, DateTime.Now, 
                                 UniLockObjectType.Person, editPerson.Person.ObjectName, m_ImportTargetDescription));
                    return result;
                }
                // Set person data (includes validity period data, access rights)
                var liveDataPerson = new LDPerson(editPerson.Person, editPerson.Keys, editPerson.MasterData, 
                    editPerson.ValidityPeriods, editPerson.GroupAccessRights, editPerson.DirectAccessRights);
                result = SaveToDbPerson(liveDataPerson);
            }
            catch (Exception)
            {
                // Only exceptions thrown here raise the error count; a non-OK result returned by
                // SaveToDbPerson is passed back without counting it here.
                m_Errors++;
                result = UniLockDBResult.Error;
            }
            return result;
        }

        private void ProcessSharedExceptionPeriods(SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents)
        { 
            // The constructor arguments are passed through as given. GetValidPeriods filters the
            // events, and the base-class overload then stores the resulting periods.
            var importEditSharedExceptionPeriod = new ImportEditSharedExceptionPeriodWinkas(m_ImportDriverSetup, 50, true, false);
            var periods = importEditSharedExceptionPeriod.GetValidPeriods(jsonResourceEvents);
            ProcessSharedExceptionPeriods(importEditSharedExceptionPeriod, periods);
        }

        private void ProcessWinkasNotifications()
        {
            foreach (var winkasNotification in m_WinkasNotifications)
            {
                // A notification WinKAS does not acknowledge is only traced as a warning; it is
                // neither retried nor counted as an import error.
                if (!m_WebServiceConnection.SendNotification(winkasNotification))
                {
                    SyvotoTrace.Tracer.TraceWarning("ImportWinkas::ProcessWinkasNotifications  notification '{0}' not acknowledged by WinKAS",
                                  winkasNotification.Description);
                }
            }
        }

        /// <summary>
        /// The caller's as-cast yields null both when the exception carries no response and when
        /// the response is not an HTTP response; both cases map to ExceptionOccurred.
        /// </summary>
        private PollingLogNumber GetErrorLogNumberFromWebResponse(HttpWebResponse response)
        {
            if (response == null)
            {
                return PollingLogNumber.ExceptionOccurred;
            }
            return PollingLogNumber.WinkasRequestInvalid;
        }
    }
}
