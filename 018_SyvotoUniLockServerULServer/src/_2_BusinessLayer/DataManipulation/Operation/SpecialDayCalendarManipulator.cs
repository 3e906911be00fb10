/*
 * Coordinates creating, updating, loading, deleting and searching special day calendars, sitting
 * between callers and the calendar repository. Writes first run license, name and period-type
 * checks. They then persist the calendar and an operator log entry inside one transaction scope.
 * After commit they evict the cached calendar, raise the Created, Updated or Deleted event, send
 * an object-changed message to clients and, when the poller engine is available, pass it the
 * calendar count from before and after the change. Reads try the calendar cache first and fall
 * back to the repository, caching what they load; deletion is refused while any timetable or
 * security-level timetable still references the calendar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.CommonClassLib.SpecialDayCalendars;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
	public class SpecialDayCalendarManipulator : ISpecialDayCalendarManipulator, IManipulatorNotifications
	{
		/// <summary>
		/// Raised by SendNotifications with the calendar's OID and Guid, only after the transaction
		/// has completed and the cache entry has been evicted.
		/// </summary>
		public event Action<long, Guid> Created;
		public event Action<long, Guid> Updated;
		public event Action<long, Guid> Deleted;

		/// <summary>
		/// Creates the transaction scope that groups the calendar write and its operator log entry,
		/// so both commit together or neither does.
		/// </summary>
		private readonly TransactionScopeFactory m_TransactionScopeFactory;
		/// <summary>
		/// Builds the UniLockDBResult and object-info values used to wrap repository failures and
		/// caught exceptions.
		/// </summary>
		private readonly IPersistenceFactories m_PersistFactories;
		private readonly IBusinessLayerFactory m_BizLayerFactory;
		private readonly ISpecialDayCalendarRepository m_SpecialDayCalendarRepository;
		/// <summary>
		/// Holds loaded calendars keyed for lookup by any DaoUniqueField; every write path evicts
		/// the affected entry instead of updating it.
		/// </summary>
		private readonly ISpecialDayCalendarCache m_SpecialDayCalendarCache;
		/// <summary>
		/// Supplies the list of known calendar OIDs that LoadAll iterates.
		/// </summary>
		private readonly IObjectIdentifierCache m_ObjectIdentifierCache;

		public SpecialDayCalendarManipulator(
				IBusinessLayerFactory bizLayerFactory, 
				ISpecialDayCalendarRepository specialDayCalendarRepository, 
				ISpecialDayCalendarCache specialDayCalendarCache,
				IObjectIdentifierCache objectIdentifierCache)
		{
			m_BizLayerFactory = bizLayerFactory ?? throw new ArgumentNullException(nameof(bizLayerFactory));
			m_SpecialDayCalendarRepository = specialDayCalendarRepository ?? throw new ArgumentNullException(nameof(specialDayCalendarRepository));
			m_SpecialDayCalendarCache = specialDayCalendarCache ?? throw new ArgumentNullException(nameof(specialDayCalendarCache));
			m_ObjectIdentifierCache = objectIdentifierCache ?? throw new ArgumentNullException(nameof(objectIdentifierCache));
			m_TransactionScopeFactory = new TransactionScopeFactory();			
			m_PersistFactories = new PersistenceFactories(false);
		}

		public UniLockDBResult Save(SpecialDayCalendar specialDayCalendar, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
		{
			UniLockDBResult result;

			try
			{
				// The count before the write is captured here so the poller engine can be told
				// both the old and the new number of calendars.
				LoadNumberOfCalendars(out int oldCount);

				// Whether this is a create or an update decides the license rule, the log number
				// and which event is raised.
				var isNew = specialDayCalendar.IsNewObject();
				ObjectChangedEvent eventType = isNew ? ObjectChangedEvent.Created : ObjectChangedEvent.Updated;

				// Checks run in order license, name, period types, and each returns its own result
				// on failure before anything is written.
				if (!((result = CheckForLicenseViolation(eventType))).IsOk)
				{
					return result;
				}

				if (!((result = VerifyUniqueNameComplied(specialDayCalendar))).IsOk)
				{
					return result;
				}

				if (!((result = VerifyPeriodTypeNamesValid(specialDayCalendar.PeriodTypes))).IsOk)
				{
					return result;
				}

				// The calendar save and the operator log entry share this scope; returning early
				// without Complete rolls back the calendar write.
				using (var scope = m_TransactionScopeFactory.Get())
				{
					if (!((result = SaveCalendar(specialDayCalendar))).IsOk)
					{
						return result;
					}

					var log = new dbOperatorAction(isNew ? PollingLogNumber.SpecialDayCalendarCreated : PollingLogNumber.SpecialDayCalendarChanged, 
						specialDayCalendar.OID, specialDayCalendar.ObjectName);
					((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().DataManipulation).OperatorActionInternal.SaveLogInternal(log, sessionInfo, saveToLog, showLog);

					// Committing here means that everything below runs only after the data is
					// persisted.
					scope.Complete();
				}

				LoadNumberOfCalendars(out int newCount);

				// Evicting before notifying means event handlers and clients that reload the
				// calendar read it from the repository, not a stale cache entry.
				m_SpecialDayCalendarCache.RemoveByPrimaryKey(specialDayCalendar.OID);
				SendNotifications(specialDayCalendar.OID, specialDayCalendar.Guid, eventType);

                m_BizLayerFactory.GetServerToClientMessageHandler().SendObjectChangedMessage(specialDayCalendar.OID, eventType);

				// The poller is only informed when its engine is available; otherwise the change
				// still stands and only this step is skipped.
				if (m_BizLayerFactory.GetPollerFactory().IsEngineAvailable)
				{
					m_BizLayerFactory.GetPollerFactory().GetPollerEngine().SaveSpecialDayCalendar(specialDayCalendar, oldCount, newCount);
				}
			}
			catch (Exception e)
			{
				// Any exception, including one thrown after commit, is reported as a soft
				// ERR_EXCEPTION result instead of being rethrown.
				result = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.ERR_EXCEPTION, PersistenceInfo.PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(specialDayCalendar),
					FunctionFailSeverity.SOFT_ERROR);

				SyvotoTrace.Tracer.TraceError("SpecialDayCalendarManipulator::Save  Exception  {0}", e.ToString());
			}
			finally
			{
				// Runs on every exit path, including early returns from failed checks, so the
				// cache never keeps a calendar that may differ from the database.
				m_SpecialDayCalendarCache.RemoveByPrimaryKey(specialDayCalendar.OID);
			}

			return result;
		}

		/// <summary>
		/// Looks the calendar up in the cache by the given field first; on a miss it resolves the
		/// field to an id, loads by id and caches the result. A failure at either step returns that
		/// step's result.
		/// </summary>
		public UniLockDBResult Load(out SpecialDayCalendar specialDayCalendar, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.OID)
		{
			var result = UniLockDBResult.OK;
			specialDayCalendar = new SpecialDayCalendar();

			try
			{
				// TryGet overwrites the out parameter, so the empty calendar created above only
				// matters if an exception is thrown first.
				if (!m_SpecialDayCalendarCache.TryGet(identificationField, uniqueField, out specialDayCalendar))
				{
					if (!((result = GetCalendarId(out var specialDayCalendarId, identificationField, uniqueField))).IsOk)
					{
						return result;
					}

					if (!((result = LoadCalendar(out specialDayCalendar, specialDayCalendarId))).IsOk)
					{
						return result;
					}

					// Only a non-null calendar is added, so a load that returns no object does not
					// leave a cache entry.
					if (specialDayCalendar != null)
					{
						m_SpecialDayCalendarCache.AddOrUpdate(specialDayCalendar);
					}
				}
			}
			catch (Exception e)
			{
				result = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.ERR_EXCEPTION, PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SpecialDayCalendar),
					FunctionFailSeverity.SOFT_ERROR);

				SyvotoTrace.Tracer.TraceError("SpecialDayCalendarManipulator::Load  Exception  {0}", e.ToString());
			}

			return result;
		}

		/// <summary>
		/// Returns OK regardless of what the repository reports; callers only use the out count.
		/// </summary>
		public UniLockDBResult LoadNumberOfCalendars(out int calendarCount)
		{
			var result = UniLockDBResult.OK;
			calendarCount = 0;

			m_SpecialDayCalendarRepository.GetObjectCount(out calendarCount);

			return result;
		}

		/// <summary>
		/// Loads each calendar listed by the object identifier cache through Load, so cached
		/// entries are reused. Calendars that fail to load are left out silently and the method
		/// still returns OK, so an empty list can mean none exist or none loaded.
		/// </summary>
		public UniLockDBResult LoadAll(out List<SpecialDayCalendar> specialDayCalendars)
		{
			var result = UniLockDBResult.OK;

			specialDayCalendars = new List<SpecialDayCalendar>();

			foreach (var calendar in m_ObjectIdentifierCache.GetObjectIdentifierList(UniLockObjectType.SpecialDayCalendar))
			{
				if (Load(out SpecialDayCalendar cal, calendar.Oid, DaoUniqueField.OID).IsOk)
				{
					specialDayCalendars.Add(cal);
				}
			}

			return result;
		}

		/// <summary>
		/// Refuses to delete a calendar that is still referenced, then deletes it and logs the
		/// removal in one transaction. The poller engine is given null as the calendar together
		/// with the counts from before and after.
		/// </summary>
		public UniLockDBResult Delete(long specialDayCalendarId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
		{
			UniLockDBResult result;

			try
			{
				// A constraint conflict or any other failure from the in-use check stops the delete.
				if (!(result = IsCalendarInUse(specialDayCalendarId)).IsOk)
				{
					return result;
				}

				LoadNumberOfCalendars(out int oldCount);
				// The calendar is loaded before deletion because its name is needed for the log
				// entry and its Guid for the Deleted event once the row is gone.
				LoadCalendar(out SpecialDayCalendar specialDayCalendar, specialDayCalendarId);

				using (var scope = m_TransactionScopeFactory.Get())
				{
					if (!((result = DeleteCalendar(specialDayCalendarId))).IsOk)
					{
						return result;
					}

					var log = new dbOperatorAction(PollingLogNumber.SpecialDayCalendarRemoved, specialDayCalendarId, specialDayCalendar.ObjectName);
					((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().DataManipulation).OperatorActionInternal.SaveLogInternal(log, sessionInfo, saveToLog, showLog);

					scope.Complete();
				}

				LoadNumberOfCalendars(out int newCount);

				m_SpecialDayCalendarCache.RemoveByPrimaryKey(specialDayCalendarId);

				if (m_BizLayerFactory.GetPollerFactory().IsEngineAvailable)
				{
					m_BizLayerFactory.GetPollerFactory().GetPollerEngine().SaveSpecialDayCalendar(null, oldCount, newCount);
				}

				// Unlike Save, the poller engine is informed before events and client messages are
				// sent.
				SendNotifications(specialDayCalendarId, specialDayCalendar.Guid, ObjectChangedEvent.Deleted);

                m_BizLayerFactory.GetServerToClientMessageHandler().SendObjectChangedMessage(specialDayCalendarId, ObjectChangedEvent.Deleted);
			}
			catch (Exception e)
			{
				result = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.ERR_EXCEPTION, PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SpecialDayCalendar),
					FunctionFailSeverity.SOFT_ERROR);

				SyvotoTrace.Tracer.TraceError("SpecialDayCalendarManipulator::Delete  Exception  {0}", e.ToString());
			}
			finally
			{
				// Evicts the cached calendar on every exit, matching Save.
				m_SpecialDayCalendarCache.RemoveByPrimaryKey(specialDayCalendarId);
			}

			return result;
		}

		/// <summary>
		/// Any failure, such as an unknown id, is reported as EmptyResultSet with an empty list
		/// rather than the underlying error.
		/// </summary>
		public UniLockDBResult LoadPeriodTypes(long specialDayCalendarId, out List<SpecialDayCalendarPeriodType> periodTypes)
		{
			var result = Load(out SpecialDayCalendar specialDayCalendar, specialDayCalendarId);

			if (result.IsOk)
			{
				// This is the list held by the loaded calendar, which may be the cached instance.
				periodTypes = specialDayCalendar.PeriodTypes;
			}
			else
			{
				periodTypes = new List<SpecialDayCalendarPeriodType>();
				result = UniLockDBResult.EmptyResultSet;
			}

			return result;
		}

		/// <summary>
		/// Collects the timetables and security-level timetables that reference the calendar into
		/// usedByObjects. An empty result from either lookup is accepted, and the final result is
		/// OK when both lookups succeed.
		/// </summary>
		public UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.OID)
		{
			usedByObjects = new UsedByObjects();
			UniLockDBResult result;

			try
			{
				if (!((result = GetCalendarId(out var specialDayCalendarId, identificationField, uniqueField))).IsOk)
				{
					return result;
				}

				if (!((result = UsedByTimetables(usedByObjects, specialDayCalendarId))).IsOkOrEmptyResult)
				{
					return result;
				}

				if (!((result = UsedBySecurityTimetables(usedByObjects, specialDayCalendarId))).IsOkOrEmptyResult)
				{
					return result;
				}

				result = UniLockDBResult.OK;
			}
			catch (Exception e)
			{
				result = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.ERR_EXCEPTION, PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SpecialDayCalendar),
					FunctionFailSeverity.SOFT_ERROR);

				SyvotoTrace.Tracer.TraceError("SpecialDayCalendarManipulator::LoadUsedBy  Exception  {0}", e.ToString());
			}

			return result;
		}

		public UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult)
		{
			var result = UniLockDBResult.OK;
			searchResult = new dbOIDDictionary();

			try
			{
				// The repository's matches for searchParam are wrapped in a dbOIDDictionary; on an
				// exception the empty dictionary created above is returned.
				searchResult = new dbOIDDictionary(m_SpecialDayCalendarRepository.PerformSearch(searchParam));
			}
			catch (Exception e)
			{
				result = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.ERR_EXCEPTION, PersistenceInfo.PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SpecialDayCalendarSearch),
					FunctionFailSeverity.SOFT_ERROR);

				SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("{0} {1}", e.GetType().Name, e));
			}

			return result;
		}

		/// <summary>
		/// Normalizes the name in place, trimming it and removing illegal characters, before the
		/// uniqueness check; the caller's object therefore keeps the cleaned name, and that is the
		/// name that gets saved.
		/// </summary>
		private UniLockDBResult VerifyUniqueNameComplied(SpecialDayCalendar specialDayCalendar)
		{
			specialDayCalendar.ObjectName = specialDayCalendar.ObjectName.Trim().RemoveIllegalCharacters();

			// The calendar's own OID is passed along with the name.
			var result = m_SpecialDayCalendarRepository.IsNameValid(specialDayCalendar.OID, specialDayCalendar.ObjectName);

			if (!result.IsOk)
			{
				return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceInfo.PersistenceAction.Validation,
					m_PersistFactories.ObjectInfo.Get(specialDayCalendar), FunctionFailSeverity.SOFT_ERROR);
			}

			return result;
		}

		/// <summary>
		/// Wraps a repository failure as a soft Save error with the calendar's object info.
		/// </summary>
		private UniLockDBResult SaveCalendar(SpecialDayCalendar specialDayCalendar)
		{
			var result = m_SpecialDayCalendarRepository.Save(specialDayCalendar);

			if (!result.IsOk)
			{
				return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceInfo.PersistenceAction.Save,
					m_PersistFactories.ObjectInfo.Get(specialDayCalendar), FunctionFailSeverity.SOFT_ERROR);
			}

			return result;
		}

		/// <summary>
		/// On failure a Load-action soft error is returned; the out calendar is whatever the
		/// repository set.
		/// </summary>
		private UniLockDBResult LoadCalendar(out SpecialDayCalendar specialDayCalendar, long specialDayCalendarId)
		{
			var result = m_SpecialDayCalendarRepository.Load(out specialDayCalendar, specialDayCalendarId);

			if (!result.IsOk)
			{
				return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceInfo.PersistenceAction.Load,
					m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SpecialDayCalendar), FunctionFailSeverity.SOFT_ERROR);
			}

			return result;
		}

		private UniLockDBResult DeleteCalendar(long specialDayCalendarId)
		{
			var result = m_SpecialDayCalendarRepository.Delete(specialDayCalendarId);

			if (!result.IsOk)
			{
				return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceInfo.PersistenceAction.Delete,
					m_PersistFactories.ObjectInfo.Get(specialDayCalendarId), FunctionFailSeverity.SOFT_ERROR);
			}

			return result;
		}

		/// <summary>
		/// Resolves an OID or other unique field to the calendar's numeric id, which LoadCalendar
		/// and the used-by lookups need.
		/// </summary>
		private UniLockDBResult GetCalendarId(out long specialDayCalendarId, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.OID)
		{
			var result = m_SpecialDayCalendarRepository.GetObjectId(out specialDayCalendarId, identificationField, uniqueField);
			
			if (!result.IsOk)
			{
				return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceInfo.PersistenceAction.Load,
					m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SpecialDayCalendar), FunctionFailSeverity.SOFT_ERROR);
			}

			return result;
		}

		/// <summary>
		/// Adds the timetables that use the calendar under TimetableSlv; an OK or empty result from
		/// the timetable lookup is passed through unchanged.
		/// </summary>
		private UniLockDBResult UsedByTimetables(UsedByObjects usedByObjects, long specialDayCalendarId)
		{
			UniLockDBResult result;
			var result2 = m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Timetable.UsingSpecialDayCalendar(specialDayCalendarId, out dbOIDDictionary tmDict);

			if (!result2.IsOkOrEmptyResult)
			{
				return m_PersistFactories.UniLockDbResult.Get(result2.Result, PersistenceInfo.PersistenceAction.Load,
					m_PersistFactories.ObjectInfo.Get(specialDayCalendarId), FunctionFailSeverity.SOFT_ERROR);
			}
			else
			{
				result = result2;
			}

			// Runs for both OK and empty results, so the timetable dictionary is added even when
			// it has no entries.
			usedByObjects.AddObjects(UniLockObjectType.TimetableSlv, tmDict);

			return result;
		}

		/// <summary>
		/// Same pattern as UsedByTimetables, filed under SecLevelTimetable.
		/// </summary>
		private UniLockDBResult UsedBySecurityTimetables(UsedByObjects usedByObjects, long specialDayCalendarId)
		{
			UniLockDBResult result;
			var result2 = m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().SecurityLevelTimetable.UsingSpecialDayCalendar(specialDayCalendarId, out dbOIDDictionary slTmDict);

			if (!result2.IsOkOrEmptyResult)
			{
				return m_PersistFactories.UniLockDbResult.Get(result2.Result, PersistenceInfo.PersistenceAction.Load,
					m_PersistFactories.ObjectInfo.Get(specialDayCalendarId), FunctionFailSeverity.SOFT_ERROR);
			}
			else
			{
				result = result2;
			}

			usedByObjects.AddObjects(UniLockObjectType.SecLevelTimetable, slTmDict);

			return result;
		}

		/// <summary>
		/// Stops at the first period type with a null or empty name and reports it with the
		/// NAME_IS_NOT_UNIQUE code, using the period type's description as object info. An empty
		/// sequence passes.
		/// </summary>
		private UniLockDBResult VerifyPeriodTypeNamesValid(IEnumerable<SpecialDayCalendarPeriodType> periodTypes)
		{
			foreach (var periodType in periodTypes)
			{
				if (string.IsNullOrEmpty(periodType.ObjectName))
				{
					return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.NAME_IS_NOT_UNIQUE, PersistenceInfo.PersistenceAction.Save, 
						m_PersistFactories.ObjectInfo.Get(periodType.PeriodType.GetPeriodTypeDescription()), FunctionFailSeverity.SOFT_ERROR);
				}
			}
			
			return UniLockDBResult.OK;
		}

		/// <summary>
		/// Returns OK only when the used-by lookup succeeds and finds no references. Any reference
		/// yields a minor DATABASE_DELETE_CONSTRAINT_CONFLICT.
		/// </summary>
		private UniLockDBResult IsCalendarInUse(long specialDayCalendarId)
		{
			UniLockDBResult result;

			if (!((result = LoadUsedBy(out UsedByObjects uo, specialDayCalendarId))).IsOk)
			{
				return result;
			}

			if (uo.Any())
			{
				var infoObj = m_PersistFactories.ObjectInfo.Get(specialDayCalendarId);

				return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.DATABASE_DELETE_CONSTRAINT_CONFLICT, PersistenceInfo.PersistenceAction.Delete, 
					infoObj, FunctionFailSeverity.MINOR_ERROR);
			}

			return UniLockDBResult.OK;
		}

		/// <summary>
		/// Event values other than Created, Updated and Deleted raise nothing.
		/// </summary>
		private void SendNotifications(long oid, Guid guid, ObjectChangedEvent eventType)
		{
			switch (eventType)
			{
				case ObjectChangedEvent.Created:
					Created?.Invoke(oid, guid);
					break;
				case ObjectChangedEvent.Updated:
					Updated?.Invoke(oid, guid);
					break;
				case ObjectChangedEvent.Deleted:
					Deleted?.Invoke(oid, guid);
					break;
			}
		}

		/// <summary>
		/// Applies only when the license lacks the MAX_SPECIAL_DAY_CALENDARS right; the existing
		/// count then limits the write. For example, with a count of 1 a create is rejected (1
		/// &gt;= 1) and an update is allowed (1 &gt; 1 is false); with a count of 2 an update is
		/// rejected too.
		/// </summary>
		private UniLockDBResult CheckForLicenseViolation(ObjectChangedEvent eventType)
		{
			UniLockDBResult result = UniLockDBResult.OK;

			if (!ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.MAX_SPECIAL_DAY_CALENDARS, false))
			{
				m_SpecialDayCalendarRepository.GetObjectCount(out int count);

				if ((eventType == ObjectChangedEvent.Created && count >= 1) || (eventType == ObjectChangedEvent.Updated && count > 1))
				{
					// The result carries the module name for the right and the value 1 alongside
					// the soft LICENSE_NO_ESSENTIAL_RIGHT error.
					result = m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.LICENSE_NO_ESSENTIAL_RIGHT, PersistenceInfo.PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SpecialDayCalendar),
						FunctionFailSeverity.SOFT_ERROR, ProgramLicense.GetModuleName(125, 512, LicenseRight.MAX_SPECIAL_DAY_CALENDARS), 1);
				}
			}

			return result;
		}
	}
}
