/*
 * Pulls booking events for the configured resources from a remote booking web service and turns
 * them into shared exception periods, person records and error notifications sent back to that
 * service. Execute drives one run: it resets per-run state, opens the connection on first use,
 * loads the events, then processes exception periods, then persons, then notifications. Persons
 * are loaded or created per booking owner, given access data, and saved only when a hash of their
 * data differs from the one taken at load. Failed saves become notifications, so
 * ProcessWinkasNotifications must run after ProcessPersons. The three small classes at the end
 * each start one base-class operation with a timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Syvoto.SharedLibrary.Objects;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration.Api;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.WinkasIntegration
{
	public class ImportWinkas : ImportBase
	{
		/// <summary>
		/// Texts sent back as the message of a booking-owner notification; GetMessage maps database
		/// results onto them.
		/// </summary>
		private const string WINKAS_MESSAGE_KEYCODE_NOT_UNIQUE  = "Key not unique";
		private const string WINKAS_MESSAGE_PINCODE_NOT_UNIQUE  = "PIN-code not unique";
		private const string WINKAS_MESSAGE_PINCODE_INVALID     = "PIN-code invalid";
		private const string WINKAS_MESSAGE_ERROR               = "Error";

		// Working files in importfolder
		private const string IMPORT_DATA_FILE = "WinkasData.txt";

		private readonly IBusinessLayerFactory                      m_BizLayerFactory;
		private readonly ImportDriverSetupWinkas                    m_ImportDriverSetup;
		private readonly JsonObjectFactory                          m_JsonObjectFactory;

		/// <summary>
		/// Raw response text of the last events request; it is written to the import data file
		/// after the run, and stays empty if the request never returned.
		/// </summary>
		private string										                        m_ResponseResourceEvents; 
		/// <summary>
		/// Filled by PersistPersons with one entry per failed save and sent by
		/// ProcessWinkasNotifications; Execute recreates it each run.
		/// </summary>
		private List<IWinkasNotification>				            m_WinkasNotifications;
		/// <summary>
		/// Created lazily by InitWebServiceConnection and then reused by later Execute calls on the
		/// same instance.
		/// </summary>
		private IWebServiceConnectionWinkas			            m_WebServiceConnection;



		//-------------------------------------------------------------------------------------
		// Constructor
		//-------------------------------------------------------------------------------------
		public ImportWinkas(
			IBusinessLayerFactory bizLayerFactory,
			ImportDriverSetupWinkas importDriverSetup,
			long operatorOid, 
			string operatorName, 
			bool saveToLog, 
			bool showLog) : 
			base(ImportSource.Winkas, 
				 bizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(),
				 operatorOid, 
				 operatorName,
				 UnilockResources.DEFAULT_TEXT_ALWAYS,
				 saveToLog, 
				 showLog)
		{
			m_BizLayerFactory          = bizLayerFactory;
			m_ImportDriverSetup        = importDriverSetup;
			m_JsonObjectFactory        = new JsonObjectFactory();
			// No connection exists until the first Execute.
			m_WebServiceConnection     = null;
		}
		//-------------------------------------------------------------------------------------
		// End of constructor
		//-------------------------------------------------------------------------------------



		//-----------------------------------------------------------
		// Public methods
		//-----------------------------------------------------------
		public override void Execute(IImportSetup importSetup = null)
		{
			try
			{
				// A manually invoked import gets its own start entry; a scheduled run starts
				// logging only in PersistPersons once there are persons to save.
				var setup = base.GetImportSetup<ImportSetupWinkas>(importSetup);
				if (setup.Invoked)
					ImportSourceStart(false, UnilockResources.IMPORT_MANUAL_SYNCHRONIZATION);

				// Reset per run so neither the data file nor the notification list carries content
				// from an earlier run.
				m_ResponseResourceEvents        = String.Empty; 
				m_WinkasNotifications           = new List<IWinkasNotification>();

				InitWebServiceConnection();

				SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents;

				// False when the response holds no resources; then no periods, persons or
				// notifications are processed, though the finally block still finishes the import.
				if (LoadApiResourceEvents(out jsonResourceEvents, setup.StartTime, setup.EndTime))
				{
					// Process shared exceptions, persons and notifications
					ProcessSharedExceptionPeriods(jsonResourceEvents);
					// Persons follow the exception periods, and notifications come last because
					// PersistPersons fills the notification list.
					ProcessPersons(jsonResourceEvents);
					ProcessWinkasNotifications();
				}
			}
			catch (WebException wex)
			{
				SyvotoTrace.Tracer.TraceError("ImportWinkas::Execute  WebException  {0}", wex.ToString());
				// The HTTP response, when there is one, decides which log number the error gets.
				ImportError(wex, GetErrorLogNumberFromWebresponse(wex.Response as HttpWebResponse));
				NotifyWriteData(IMPORT_DATA_FILE, m_ResponseResourceEvents);
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError("ImportWinkas::Execute  Exception  {0}", ex.ToString());
				ImportError(ex, PollingLogNumber.ExchangeUnknownError);
				NotifyWriteData(IMPORT_DATA_FILE, m_ResponseResourceEvents);
			}
			finally
			{
				// Writes the raw response whenever the import was started, error or not.
				if (IsImportStarted()) 
					NotifyWriteData(IMPORT_DATA_FILE, m_ResponseResourceEvents);

				ImportFinished();
			}
		}
		//-----------------------------------------------------------
		// Ond of public methods
		//-----------------------------------------------------------



		//-----------------------------------------------------------
		// Private methods
		//-----------------------------------------------------------
		private IPersonSearchNameGenerator GetPersonSearchNameGenerator()
		{
			return PersonSearchNameGeneratorFactory.GetGenerator(
				AutoGenerateSearchname.Inactive,
				GetSearchNameSetup(),
				sharedExceptionGenerator: true);
		}
		/// <summary>
		/// Read from the database on every call, so each person edit helper sees the current
		/// search-name setup.
		/// </summary>
		private List<dbNavnefeltUdfyldning> GetSearchNameSetup()
		{
			List<dbNavnefeltUdfyldning> setup;
			m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().SearchNameSetup.Load(out setup);
			return setup;
		}
		/// <summary>
		/// The method group converts to the delegate, letting the edit helper load existing persons
		/// through this importer's data handler.
		/// </summary>
		private LoadPersonDelegate GetLoadPersonDelegate()
		{
			return LoadPerson;
		}


		private void InitWebServiceConnection()
		{
			if (m_WebServiceConnection == null)
				m_WebServiceConnection = m_BizLayerFactory.GetIntegrationFactory().GetWinkasWebserviceConnection(m_ImportDriverSetup.ChannelNumber);
		}
		private Boolean LoadApiResourceEvents(out SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents, DateTime startTime, DateTime endTime)
		{
			jsonResourceEvents = new SortedList<int, WinkasJsonResourceEvent>();

			// Only the resource ids of the configured booking resources are sent in the request.
			List<String> resources = (from r in m_ImportDriverSetup.BookingResources
									select r.Value.ResourceId).ToList();

			// Http request to Winkas rest api
			m_ResponseResourceEvents = m_WebServiceConnection.GetEvents(resources, startTime, endTime); 

			// The stored raw text is deserialised whole; its full length is passed as the size to
			// read.
			WinkasJsonResponseResourceEvents jsonResponseResourceEvents = m_JsonObjectFactory.Get<WinkasJsonResponseResourceEvents>(m_ResponseResourceEvents,
																																	m_ResponseResourceEvents.Length);
			// Keys run 0 to n-1 in response order, so the sorted list keeps the order the service
			// returned.
			Int32 counter = 0;
			foreach (WinkasJsonResourceEvent jsonResourceEvent in jsonResponseResourceEvents.Resources)
				jsonResourceEvents.Add(counter++, jsonResourceEvent);

			return jsonResourceEvents.Any();
		}


		private void ProcessPersons(SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents)
		{
			List<ImportEditPerson> updateCreateEditPersons = new List<ImportEditPerson>();

			if (jsonResourceEvents.Any())
			{
				// One helper instance serves all events so its setup, search-name generator and
				// load delegate are shared by every owner.
				IImportEditPersonWinkasBooking importEditPerson = new ImportEditPersonWinkasBooking(m_ImportDriverSetup, 
																		 GetPersonSearchNameGenerator(),
																		 GetLoadPersonDelegate());
				List<ImportEditPerson> editPersons;

				// Build load|create list
				LoadCreateAffectedPersons(out editPersons, importEditPerson, jsonResourceEvents);
				UpdateAffectedPersons(importEditPerson, editPersons);

				// Where is deferred and runs when AddRange enumerates, which is after
				// UpdateAffectedPersons, so the filter sees the updated persons.
				updateCreateEditPersons.AddRange(GetEditPersons(editPersons, importEditPerson.ShouldUpdateCreatePerson));
			}

			// Called even with an empty list so the counters are reset and a person log item is
			// still written.
			PersistPersons(updateCreateEditPersons);
		}
		private void LoadCreateAffectedPersons(out List<ImportEditPerson> editPersons, 
											   IImportEditPersonWinkasBooking importEditPerson, 
											   SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents)
		{
			// One dictionary spans all events and owners and is passed by ref to LoadCreate, which
			// chooses the key; its values become the edit list.
			var editPersonDict = new Dictionary<string, ImportEditPerson>();
			foreach (var jsonResourceEvent in jsonResourceEvents.Values)
			{
				// The event Id is read by property name and passed on as a string.
				Int32 id = ObjectUtils.GetProperty<WinkasJsonResourceEvent, Int32>(jsonResourceEvent, "Id");

				foreach (var resourceCalendarbooking in jsonResourceEvent.ResourceCalendarbookings)
				{
					var calendarbooking				 = ObjectUtils.GetProperty<WinkasJsonResourceCalendarbooking, WinkasJsonCalendarbooking>(resourceCalendarbooking, "ResourceCalendarbooking");
					List<WinkasJsonBookingOwner> owns = GetBookingOwners(resourceCalendarbooking);

					foreach (var owner in owns)
						importEditPerson.LoadCreate(id.ToString(), calendarbooking, owner, ref editPersonDict);
				}
			}
			editPersons = editPersonDict.Values.ToList();
		}
		/// <summary>
		/// Prefers the owner list; if it is null or empty, falls back to the single owner property
		/// and returns an empty list when that is absent too.
		/// </summary>
		private List<WinkasJsonBookingOwner> GetBookingOwners(WinkasJsonResourceCalendarbooking jsonResourceCalendarbooking)
		{
			var owners = ObjectUtils.GetProperty<WinkasJsonResourceCalendarbooking, List<WinkasJsonBookingOwner>>(jsonResourceCalendarbooking, "BookingOwners");
			if ((owners == null) || (!owners.Any()))
			{
				owners = new List<WinkasJsonBookingOwner>();
				WinkasJsonBookingOwner owner;
				if (ObjectUtils.GetProperty<WinkasJsonResourceCalendarbooking, WinkasJsonBookingOwner>(out owner, jsonResourceCalendarbooking, "BookingOwner"))
					owners.Add(owner);
			}
			return owners;
		}
		private void UpdateAffectedPersons(IImportEditPersonWinkasBooking importEditPerson, List<ImportEditPerson> editPersons)
		{
			if (editPersons.Any())
			{
				dbOIDDictionary oidDictionary;
                // The access-group OID dictionary is loaded once and shared by every person
                // update; it is skipped when there are no persons.
                m_DataManipulationHandler.ULObject.GetOIDDictionary(out oidDictionary, UniLockObjectType.AccessGroup);

				foreach (var editPerson in editPersons)
                    importEditPerson.UpdatePersonAccessData(editPerson, oidDictionary);
			}
		}


		private void PersistPersons(List<ImportEditPerson> updateCreateEditPersons)
		{
			try
			{
				// Counters are per-run totals reported by the finally block; UpdateCreatePerson
				// and SaveToDbPerson add to them.
				m_StoredObjectsCounter = 0;
				m_Errors = 0;
				m_Warnings = 0;

				if (updateCreateEditPersons.Any())
				{
					// Starter nu til logging af person import
					base.ImportSourceStart(false, "");
					foreach (var editPerson in updateCreateEditPersons)
					{
						var result = UpdateCreatePerson(editPerson);
						if (!result.IsOk)
						{
							// A failed save becomes a notification naming the owner from master
							// data, so the service can report it against the booking.
							m_WinkasNotifications.Add(
								new WinkasNotificationBookingOwner
								{
									FirstName   = editPerson.MasterData[StamdataFieldNumber.StamdataFirstname],
									LastName    = editPerson.MasterData[StamdataFieldNumber.StamdataLastname],
									OwnerId     = GetOwnerId(editPerson.MasterData[StamdataFieldNumber.StamdataEmployeeNumber]),
									Message	    = GetMessage(result)
								});
						}
					}
				}
			}
			finally
			{
				// Runs even when a save throws, so the log item gets the counts reached so far.
				base.CreateLogItemBuffered(UniLockObjectType.Person, m_StoredObjectsCounter, m_Errors, m_Warnings);
			}
		}
		/// <summary>
		/// A non-numeric employee number gives 0; "123" gives 123, "A12" gives 0, and a null string
		/// also gives 0.
		/// </summary>
		private Int32 GetOwnerId(String ownerId)
		{
			try { return Convert.ToInt32(ownerId); }
			catch (Exception) { }
			return 0;
		}
		/// <summary>
		/// Results other than the three listed, including a plain error, all map to the generic
		/// message.
		/// </summary>
		private String GetMessage(UniLockDBResult dbResult)
		{
			switch (dbResult.Result)
			{
				case UniLockDBResultEnums.KeycodeNotUnique:     return WINKAS_MESSAGE_KEYCODE_NOT_UNIQUE; 
				case UniLockDBResultEnums.PincodeNotUnique:     return WINKAS_MESSAGE_PINCODE_NOT_UNIQUE;
				case UniLockDBResultEnums.PincodeInvalid:       return WINKAS_MESSAGE_PINCODE_INVALID;
			}
			return WINKAS_MESSAGE_ERROR;
		}
		private IEnumerable<ImportEditPerson> GetEditPersons(IEnumerable<ImportEditPerson> editPersons, Func<ImportEditPerson, Boolean> predicate)
		{
			return editPersons.Where(predicate);
		}
		/// <summary>
		/// Returns OK for unchanged persons, the save result otherwise, and Error if anything
		/// throws, which also counts one error.
		/// </summary>
		private UniLockDBResult UpdateCreatePerson(ImportEditPerson editPerson)
		{
			var result = UniLockDBResult.OK;
			try
			{
				// Also serves as the sequence number of this person's log entry.
				m_StoredObjectsCounter++;

				// Check if HashCode has been edited since load (edits made in UpdateData_* method can be expected) ...
				var postHashCode = new HashCode();
				// If hashing throws, the partly built hash will not equal the loaded one, so the
				// person is saved rather than skipped.
				try
				{
					postHashCode.Add(editPerson.Person);
					postHashCode.Add(editPerson.DirectAccessRights);
					postHashCode.Add(editPerson.MasterData);
					postHashCode.Add(editPerson.Keys);
					postHashCode.Add(editPerson.ValidityPeriods);
					postHashCode.Add(GetObjectNames(editPerson.GroupAccessRights));
					postHashCode.Add(editPerson.GroupAccessRightsValidityPeriods);
				}
				catch (Exception ex)
				{
					SyvotoTrace.Tracer.TraceError("ImportWinkas::UpdateCreatePerson  Exception  {0}  Post-edit hash-code", ex.ToString());
				}

				// Equal hashes mean no step since load changed the person; it is logged as
				// unchanged and not written to the database.
				if (editPerson.HashCode == postHashCode)
				{
					// Nothing changed
					var logItemData = new LogFileItemData(m_StoredObjectsCounter, DateTime.Now, 
														  UniLockObjectType.Person, 
														  editPerson.Person.Navn, 
														  LogFileItemFunction.ImportSource, 
														  LogFileItemResult.NotChanged)
					{
						FunctionArgs = new object[] { m_ImportTargetDescription },
						ResultArgs   = new object[] { UnilockResources.IMPORT_MESSAGE_UNCHANGED_OBJECT }
					};
					WriteToLog(logItemData);
				}
				else
				{
					var liveDataPerson = new LDPerson(
						editPerson.Person, 
						editPerson.Keys, 
						editPerson.MasterData, 
						true, 
						editPerson.ValidityPeriods, 
						editPerson.GroupAccessRights, 
						editPerson.GroupAccessRightsValidityPeriods,
						editPerson.DirectAccessRights);

					result = base.SaveToDbPerson(liveDataPerson);
				}
			}
			catch
			{
				m_Errors++;
                result = UniLockDBResult.Error;
            }
			return result;
		}
		

		/// <summary>
		/// Valid periods are grouped by a 64-bit key, and the base class then creates or updates
		/// the shared exception periods from them.
		/// </summary>
		private void ProcessSharedExceptionPeriods(SortedList<int, WinkasJsonResourceEvent> jsonResourceEvents)
		{
			var importEditSharedExceptionPeriod = new ImportEditSharedExceptionPeriodWinkas(m_ImportDriverSetup, 50, true, false);

			Dictionary<Int64, List<ImportEditException>> validPeriods = importEditSharedExceptionPeriod.GetValidPeriods(jsonResourceEvents);

			base.ProcessSharedExceptionPeriods(importEditSharedExceptionPeriod, validPeriods);
		}


		/// <summary>
		/// A notification the service does not acknowledge is only traced as a warning; the rest
		/// are still sent.
		/// </summary>
		private void ProcessWinkasNotifications()
		{
			foreach (var notification in m_WinkasNotifications)
			{
				// Process each notification ...
				if (!m_WebServiceConnection.SendNotification(notification))
					SyvotoTrace.Tracer.TraceWarning("ImportWinkas::ProcessWinkasNotifications  notification '{0}' not acknowledged by WinKAS", 
                        notification.Description);
			}
		}

		private PollingLogNumber GetErrorLogNumberFromWebresponse(HttpWebResponse response)
		{
			// A null response, such as a non-HTTP one or none at all, maps to the unknown-error
			// number.
			if (response == null)
				return PollingLogNumber.ExchangeUnknownError;

			switch (response.StatusCode)
			{
			}
			// Any HTTP response, whatever its status code, maps to the version-error number.
			return PollingLogNumber.ExchangeWebserviceVersionError;
		}



		/// <summary>
		/// Matches the load delegate handed to the person edit helper and forwards every output and
		/// the identification field and value unchanged.
		/// </summary>
		private UniLockDBResult LoadPerson(out dbPerson person, out LDPersonMasterData masterData, out List<dbNoegle> keys, out List<dbPersonDirectAccessRight> directAccessRights, out List<dbPersonGruppe> groupAccessRights, out List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods, out List<dbGyldighedsPeriode> validityPeriods, PersonUniqueField identificationField, object identificationValue)
		{
			return m_DataManipulationHandler.Person.Load(out person, out masterData, out keys, out directAccessRights, out groupAccessRights, out groupAccessRightsValidityPeriods, out validityPeriods, identificationField, identificationValue);
		}
        }
}

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.WinkasIntegration
{
	/// <summary>
	/// Runs the base class resource fetch with the timeout given at construction.
	/// </summary>
	public class WinkasResourcesAsync : WinkasAsyncBase
	{
		public WinkasResourcesAsync(
			IBusinessLayerFactory bizLayerFactory,
			DataExchangeChannelNumber channelNumber,
			TimeSpan timeout)
			: base(bizLayerFactory, channelNumber)
		{
			SetTimeout(timeout);
		}

		#region Overrides
		public override void Start()
		{
			GetResources();
		}
		#endregion
	}
}

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.WinkasIntegration
{
	/// <summary>
	/// Runs the base class event synchronisation with separate import and cleanup timeouts.
	/// </summary>
	public class WinkasSynchronizeAsync : WinkasAsyncBase
	{
		private readonly TimeSpan	m_ImportTimeout;
		private readonly TimeSpan	m_CleanupTimeout;

		public WinkasSynchronizeAsync(
			IBusinessLayerFactory bizLayerFactory,
			DataExchangeChannelNumber channelNumber,
			TimeSpan importTimeout,
			TimeSpan cleanupTimeout)
			: base(bizLayerFactory, channelNumber)
		{
			m_ImportTimeout    = importTimeout;
			m_CleanupTimeout   = cleanupTimeout;
		}

		#region Overrides

		public override TimeSpan Timeout
		{
			get
			{
				// The overall timeout is the sum of both phases; 10 minutes of import plus 5 of
				// cleanup gives 15 minutes.
				return m_ImportTimeout + m_CleanupTimeout;
			}
		}


		public override void Start()
		{
			SynchronizeEvents(m_ImportTimeout, m_CleanupTimeout);
		}
		#endregion
	}
}

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.WinkasIntegration
{
	/// <summary>
	/// Runs the base class login check with the timeout given at construction.
	/// </summary>
	public class WinkasValidateConnectionAsync : WinkasAsyncBase
	{
		public WinkasValidateConnectionAsync(
			IBusinessLayerFactory bizLayerFactory,
			DataExchangeChannelNumber channelNumber,
			TimeSpan timeout)
			: base(bizLayerFactory, channelNumber)
		{
			SetTimeout(timeout);
		}

		#region Overrides
		public override void Start()
		{
			ValidateLogin();
		}
		#endregion
	}
}
