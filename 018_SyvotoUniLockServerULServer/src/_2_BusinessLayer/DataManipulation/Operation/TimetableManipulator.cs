/*
 * Persists timetables and keeps the rest of the server in step with them. Save and Delete first
 * validate the timetable or check that nothing uses it. They then write the database change and an
 * operator log entry inside one transaction. After that they evict the cached copy, raise the
 * Created/Updated/Deleted events and tell the subscription engine and clients; Save also hands the
 * change to the poller engine. Load reads through the timetable cache and, on a miss, resolves the
 * id, reads the repository and caches the result. Save, Load, Delete, LoadUsedBy and PerformSearch
 * turn thrown exceptions into GeneralError results and trace them instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Validators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
  /// <summary>
  /// Holds no timetable state of its own. Timetables live in the repository and the injected cache,
  /// and each write path evicts the affected cache entry rather than updating it, so the next Load
  /// rereads from the repository.
  /// </summary>
  public class TimetableManipulator : ITimetableManipulator, IManipulatorNotifications
  {
    /// <summary>
    /// Built here rather than injected, like the persistence factories and the validator; Get
    /// supplies the TransactionScope that groups a database write with its operator log entry.
    /// </summary>
    private readonly TransactionScopeFactory m_TransactionScopeFactory;
    /// <summary>
    /// Builds the UniLockDBResult values and object-info descriptors that the failure paths return.
    /// </summary>
    private readonly IPersistenceFactories m_PersistFactories;
    private readonly IObjectValidator<Timetable> m_TimetableValidator;
    private readonly IBusinessLayerFactory m_BizLayerFactory;
    private readonly ITimetableRepository m_TimetableRepository;
    /// <summary>
    /// TryGet matches on any DaoUniqueField; entries are added by Load and removed by primary key
    /// after Save and Delete.
    /// </summary>
    private readonly ITimetableCache m_TimetableCache;
    /// <summary>
    /// Supplies the timetable OIDs that LoadAll walks; this class only reads it.
    /// </summary>
    private readonly IObjectIdentifierCache m_ObjectIdentifierCache;

    /// <summary>
    /// The four injected collaborators must be non-null, otherwise an ArgumentNullException names
    /// the missing one.
    /// </summary>
    public TimetableManipulator(IBusinessLayerFactory bizLayerFactory, ITimetableRepository timetableRepository, ITimetableCache timetableCache, IObjectIdentifierCache objectIdentifierCache)
    {
      m_TransactionScopeFactory = new TransactionScopeFactory();
      m_PersistFactories = new PersistenceFactories(false);
      m_TimetableValidator = new TimetableValidator();
      m_TimetableRepository = timetableRepository ?? throw new ArgumentNullException(nameof(timetableRepository));
      m_BizLayerFactory = bizLayerFactory ?? throw new ArgumentNullException(nameof(bizLayerFactory));
      m_TimetableCache = timetableCache ?? throw new ArgumentNullException(nameof(timetableCache));
      m_ObjectIdentifierCache = objectIdentifierCache ?? throw new ArgumentNullException(nameof(objectIdentifierCache));
    }

    /// <summary>
    /// Raised through SendNotifications with the timetable's OID and Guid, only after the
    /// transaction has completed. Handlers run synchronously on the calling thread, and an
    /// exception from one lands in the caller's catch block.
    /// </summary>
    public event Action<long, Guid> Created;

    public event Action<long, Guid> Updated;

    public event Action<long, Guid> Deleted;

    /// <summary>
    /// Saves without a gateway index; index 0 makes SetTimetableIndexInGateways return at once.
    /// </summary>
    public UniLockDBResult Save(Timetable timetable, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
    {
      return Save(timetable, 0, sessionInfo, saveToLog, showLog);
    }

    /// <summary>
    /// Steps run in this order: name normalisation and uniqueness, validation, then dirty detection
    /// against the current copy. All of these finish before the transaction opens, so a rejected
    /// timetable never reaches the database.
    /// </summary>
    public UniLockDBResult Save(Timetable timetable, byte timetableIndex, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
    {
      UniLockDBResult result;
      try
      {
        // Changes the caller's object: ObjectName is trimmed and stripped of illegal characters
        // before the uniqueness check, so the stored name can differ from the one passed in. A
        // null ObjectName throws here and comes back as a GeneralError result.
        if ((result = VerifyUniqueNameComplied(timetable)).IsOk == false)
        {
          return result;
        }

        // Runs after normalisation, so the validator sees the cleaned name.
        if ((result = m_TimetableValidator.Validate(timetable, PersistenceAction.Save, FunctionFailSeverity.Critical)).IsOk == false)
        {
          return result;
        }

        // Both flags start true, so a new timetable sends everything to the poller engine. For an
        // existing timetable, each flag is cleared only when its matching parts are unchanged.
        bool controllerAssignmentsDirty = true;
        bool gatewayAssignmentsDirty = true;

        bool isNew = timetable.IsNewObject();

        if (isNew == false)
        {
          Timetable existingTimetable;
          // Goes through Load, so the comparison is against the cached copy when one exists and
          // otherwise against the repository row.
          Load(out existingTimetable, timetable.OID);
          
          // Positional comparison: periods [A, B] against [B, A] are unequal, so a reordering
          // alone still marks controller assignments dirty.
          if (AreEqual(existingTimetable.TimePeriods, timetable.TimePeriods))
          {
            controllerAssignmentsDirty = false;
          }

          // Gateway assignments stay clean only when the exception list, the UseSpecialDayCalendar
          // flag and the calendar OID are all unchanged; a change to any one of the three keeps
          // the flag set.
          if (AreEqual(existingTimetable.TimetableExceptions, timetable.TimetableExceptions)
            && existingTimetable.UseSpecialDayCalendar == timetable.UseSpecialDayCalendar
            && existingTimetable.SpecialDayCalendarOid == timetable.SpecialDayCalendarOid)
          {
            gatewayAssignmentsDirty = false;
          }
        }

        // Disposing the scope without Complete rolls it back, so every early return inside this
        // block undoes the timetable write and any gateway numbers already saved.
        using (TransactionScope scope = m_TransactionScopeFactory.Get())
        {
          if ((result = SaveTimetable(timetable)).IsOk == false)
          {
            return result;
          }

          // Runs in the same scope as the save, so a failure on any gateway also discards the
          // timetable write.
          if ((result = SetTimetableIndexInGateways(timetableIndex, timetable.OID)).IsOk == false)
          {
            return result;
          }

          ((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().DataManipulation).OperatorActionInternal.SaveLogInternal(new dbOperatorAction(isNew ? PollingLogNumber.C22003_Tidsskema_oprettet : PollingLogNumber.C22004_Tidsskema_aendret, timetable.OID, timetable.ObjectName, timetable.Guid), sessionInfo, saveToLog, showLog);

          // Reached only when the save and the gateway numbers succeeded and the log call did not
          // throw.
          scope.Complete();
        }

        // Evicted right after commit, so handlers of the notifications below reload the committed
        // version instead of an older cached one.
        m_TimetableCache.RemoveByPrimaryKey(timetable.OID);

        // isNew was captured before the save, so the event reflects whether the object existed
        // when Save began.
        SendNotifications(timetable.OID, timetable.Guid, isNew ? ObjectChangedEvent.Created : ObjectChangedEvent.Updated);

        // Same event kind as above, but the arguments are passed Guid first, then OID.
        SubscriptionEngine.SetupUpdated(timetable.Guid, timetable.OID, isNew ? ObjectChangedEvent.Created : ObjectChangedEvent.Updated);

        // Opdater hardware...
        m_BizLayerFactory.GetServerToClientMessageHandler().SendObjectChangedMessage(timetable.OID, isNew ? ObjectChangedEvent.Created : ObjectChangedEvent.Updated);

        // Overfør til DAS
        if (m_BizLayerFactory.GetPollerFactory().IsEngineAvailable)
          m_BizLayerFactory.GetPollerFactory().GetPollerEngine().SaveTimetable(timetable.OID, controllerAssignmentsDirty, gatewayAssignmentsDirty);
      }
      catch (Exception exception)
      {
        // Catches exceptions from validation, loading, the transaction and the notifications. When
        // a notification step throws, the transaction has already completed, so this error result
        // does not mean the save was undone.
        result = m_PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.GeneralError, PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(timetable));
        SyvotoTrace.Tracer.TraceError("TimetableManipulator::Save  Exception  {0}", exception.ToString());
      }
      finally
      {
        // Second eviction, covering the early returns and exceptions that skip the one after
        // commit.
        m_TimetableCache.RemoveByPrimaryKey(timetable.OID);
      }

      return result;
    }

    /// <summary>
    /// Tries the cache first; on a miss it resolves the id by uniqueField, loads that id and caches
    /// the result. Example: Load(out t, 42) with the default OID field misses the cache,
    /// GetTimetableId yields 42, LoadTimetable reads it, and the next call for 42 is served from
    /// the cache.
    /// </summary>
    public UniLockDBResult Load(out Timetable timetable, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.OID)
    {
      UniLockDBResult result = UniLockDBResult.OK;
      // Assigns the out parameter before anything can return; the cache lookup and the load below
      // replace it.
      timetable = new Timetable();

      try
      {
        if (m_TimetableCache.TryGet(identificationField, uniqueField, out timetable) == false)
        {
          if ((result = GetTimetableId(out long tid, identificationField, uniqueField)).IsOk == false)
          {
            return result;
          }

          if ((result = LoadTimetable(out timetable, tid)).IsOk == false)
          {
            return result;
          }

          // Only a non-null timetable is cached.
          if (timetable != null)
            m_TimetableCache.AddOrUpdate(timetable);
        }
      }
      catch (Exception exception)
      {
        // Errors name the Timetable object type rather than the requested identifier, because the
        // id may not have been resolved yet.
        result = m_PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.GeneralError, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable));
        SyvotoTrace.Tracer.TraceError("TimetableManipulator::Load  Exception  {0}", exception.ToString());
      }

      return result;
    }

    /// <summary>
    /// Walks the identifier cache rather than querying the repository, and loads each entry through
    /// Load so cached timetables are reused. An empty identifier list gives OK with an empty list.
    /// Load catches its own exceptions, so failures arrive here as results, and on failure the out
    /// list holds the timetables loaded before it.
    /// </summary>
    public UniLockDBResult LoadAll(out List<Timetable> timeTables)
    {
      UniLockDBResult result = UniLockDBResult.OK;
      timeTables = new List<Timetable>();

        foreach (ObjectIdentifiers timeTableIdentifier in m_ObjectIdentifierCache.GetObjectIdentifierList(UniLockObjectType.Timetable))
        {
          // A timetable that fails to load stops the list and its result is returned.
          if ((result = Load(out Timetable timeTable, timeTableIdentifier.Oid)).IsOk == false)
          {
            return result;
          }
            timeTables.Add(timeTable);
        }
        
      return result;
    }

    /// <summary>
    /// The steps run in order: the usage check, then the load, then the transaction. The load comes
    /// before the delete because its ObjectName and Guid are still needed for the log entry and the
    /// notifications once the row is gone.
    /// </summary>
    public UniLockDBResult Delete(long timeTableId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
    {
      UniLockDBResult result;

      try
      {
        // remember to check if the timetable is actually in use before deleting it!!
        if ((result = IsTimetableInUse(timeTableId)).IsOk == false)
        {
          return result;
        }

        // Reads the repository directly, bypassing the cache.
        LoadTimetable(out Timetable timetable, timeTableId);

        // As in Save, an early return disposes the scope without Complete and the delete is rolled
        // back.
        using (TransactionScope scope = m_TransactionScopeFactory.Get())
        {
          if ((result = DeleteTimetable(timeTableId)).IsOk == false)
          {
            return result;
          }

          ((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().DataManipulation).OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.C22005_Tidsskema_slettet, timeTableId, timetable.ObjectName), sessionInfo, saveToLog, showLog);

          scope.Complete();
        }

        // Evicted before Deleted is raised, so handlers cannot read the removed timetable back
        // from the cache; the finally block repeats this for exits that skip it.
        m_TimetableCache.RemoveByPrimaryKey(timeTableId);

        SendNotifications(timeTableId, timetable.Guid, ObjectChangedEvent.Deleted);

        SubscriptionEngine.SetupUpdated(timetable.Guid, timeTableId, ObjectChangedEvent.Deleted);

        // Opdater hardware...
        m_BizLayerFactory.GetServerToClientMessageHandler().SendObjectChangedMessage(timeTableId, ObjectChangedEvent.Deleted);
      }
      catch (Exception exception)
      {
        // Object info is built from the id alone.
        result = m_PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.GeneralError, PersistenceAction.Delete, m_PersistFactories.ObjectInfo.Get(timeTableId));
        SyvotoTrace.Tracer.TraceError("TimetableManipulator::Delete  Exception  {0}", exception.ToString());
      }
      finally
      {
        m_TimetableCache.RemoveByPrimaryKey(timeTableId);
      }

      return result;
    }

    /// <summary>
    /// Resolves the id first, so any DaoUniqueField can identify the timetable. Then six lookups
    /// run in a fixed order, each adding its OIDs to usedByObjects under its object type. An empty
    /// lookup is not an error; the first real failure stops the chain, and usedByObjects keeps what
    /// the earlier lookups added.
    /// </summary>
    public UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.OID)
    {
      usedByObjects = new UsedByObjects();
      UniLockDBResult result;

      try
      {
        if ((result = GetTimetableId(out long timetableId, identificationField, uniqueField)).IsOk == false)
        {
          return result;
        }

        if ((result = UsedByOtherTimetables(usedByObjects, timetableId)).IsOkOrEmptyResult == false)
        {
          return result;
        }

        if ((result = UsedByPersons(usedByObjects, timetableId)).IsOkOrEmptyResult == false)
        {
          return result;
        }

        if ((result = UsedByPersonGroups(usedByObjects, timetableId)).IsOkOrEmptyResult == false)
        {
          return result;
        }

        if ((result = UsedByControlPoints(usedByObjects, timetableId)).IsOkOrEmptyResult == false)
        {
          return result;
        }

        if ((result = UsedByDasGroups(usedByObjects, timetableId)).IsOkOrEmptyResult == false)
        {
          return result;
        }

        if ((result = UsedByAreas(usedByObjects, timetableId)).IsOkOrEmptyResult == false)
        {
          return result;
        }

        // Replaces whatever the last lookup returned, which may be an empty-result code, so that
        // callers such as IsTimetableInUse can test IsOk.
        result = UniLockDBResult.OK;
      }

      catch (Exception exception)
      {
        result = m_PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.GeneralError, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable));
        SyvotoTrace.Tracer.TraceError("TimetableManipulator::LoadUsedBy  Exception  {0}", exception.ToString());
      }

      return result;
    }

    /// <summary>
    /// Passes straight to the repository with the arguments reordered; there is no catch, so an
    /// exception reaches the caller.
    /// </summary>
    public UniLockDBResult UsingSharedException(long sharedExceptionId, out dbOIDDictionary usedByObjects)
    {
      return m_TimetableRepository.UsingSharedException(out usedByObjects, sharedExceptionId);
    }

    /// <summary>
    /// Same pass-through as UsingSharedException, for special-day calendars.
    /// </summary>
    public UniLockDBResult UsingSpecialDayCalendar(long specialDayCalendarId, out dbOIDDictionary usedByObjects)
    {
      return m_TimetableRepository.UsingSpecialDayCalendar(out usedByObjects, specialDayCalendarId);
    }

    public UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult)
    {
      UniLockDBResult result = UniLockDBResult.OK;
      searchResult = new dbOIDDictionary();

      try
      {
        // The repository result is copied into a new dbOIDDictionary. If the search throws,
        // searchResult keeps the empty dictionary created above and a GeneralError result is
        // returned.
        searchResult = new dbOIDDictionary(m_TimetableRepository.PerformSearch(searchParam));
      }
      catch (Exception exception)
      {
        result = m_PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.GeneralError, PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SearchPerson));
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{exception.GetType().Name} {exception}");
      }

      return result;
    }

    /// <summary>
    /// Order-sensitive equality: the counts must match and each pair at the same index must be
    /// ValueEquals. For [P1, P2] against [P1, P2'], where P2' differs in one field, it returns
    /// false at i = 1. Both lists must be non-null.
    /// </summary>
    private static bool AreEqual(List<TimetablePeriod> existingPeriods, List<TimetablePeriod> timePeriods)
    {
      if (existingPeriods.Count != timePeriods.Count)
      {
        return false;
      }

      for (int i = 0; i < existingPeriods.Count; i++)
      {
        if (existingPeriods[i].ValueEquals(timePeriods[i]) == false)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Normalises the name in place, then asks the repository whether that name is valid for this
    /// OID. A failing result is rebuilt with PersistenceAction.SaveAction and the timetable's
    /// object info; an OK result is returned unchanged.
    /// </summary>
    private UniLockDBResult VerifyUniqueNameComplied(Timetable timetable)
    {
      timetable.ObjectName = timetable.ObjectName.Trim().RemoveIllegalCharacters();

      UniLockDBResult result = m_TimetableRepository.IsNameValid(timetable.OID, timetable.ObjectName);

      if (result.IsOk == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.SaveAction, m_PersistFactories.ObjectInfo.Get(timetable));
      }

      return result;
    }

    /// <summary>
    /// Turns a failed repository save into a result tagged with PersistenceAction.Save and this
    /// timetable's info; OK passes through.
    /// </summary>
    private UniLockDBResult SaveTimetable(Timetable timetable)
    {
      UniLockDBResult result = m_TimetableRepository.Save(timetable);

      if (result.IsOk == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(timetable));
      }

      return result;
    }

    /// <summary>
    /// Same pattern for loading, with errors tagged with the requested id.
    /// </summary>
    private UniLockDBResult LoadTimetable(out Timetable timetable, long timetableId)
    {
      UniLockDBResult result = m_TimetableRepository.Load(out timetable, timetableId);

      if (result.IsOk == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(timetableId));
      }

      return result;
    }

    /// <summary>
    /// Same pattern for deletion, with errors tagged with the id.
    /// </summary>
    private UniLockDBResult DeleteTimetable(long timetableId)
    {
      UniLockDBResult result = m_TimetableRepository.Delete(timetableId);

      if (result.IsOk == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Delete, m_PersistFactories.ObjectInfo.Get(timetableId));
      }

      return result;
    }

    /// <summary>
    /// Tags failures with the object type rather than the identifier, which need not be an OID.
    /// </summary>
    private UniLockDBResult GetTimetableId(out long timetableId, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.OID)
    {
      UniLockDBResult result = m_TimetableRepository.GetObjectId(out timetableId, identificationField, uniqueField);

      if (result.IsOk == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable));
      }

      return result;
    }

    /// <summary>
    /// Same order-sensitive comparison as the period overload, for exception lists.
    /// </summary>
    private bool AreEqual(List<TimetableException> existingExceptionPeriods, List<TimetableException> exceptionPeriods)
    {
      if (existingExceptionPeriods.Count != exceptionPeriods.Count)
      {
        return false;
      }

      for (int i = 0; i < existingExceptionPeriods.Count; i++)
      {
        if (existingExceptionPeriods[i].ValueEquals(exceptionPeriods[i]) == false)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Passes the numeric id as the identification field with the default OID lookup. A LoadUsedBy
    /// failure is returned as is; any referring object gives ObjectInUse at Warning severity, which
    /// Delete returns without deleting.
    /// </summary>
    private UniLockDBResult IsTimetableInUse(long timetableId)
    {
      UniLockDBResult loadResult;

      if ((loadResult = LoadUsedBy(out UsedByObjects usedByObjects, timetableId)).IsOk == false)
      {
        return loadResult;
      }

      if (usedByObjects.Any())
      {
        return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.ObjectInUse, PersistenceAction.Delete, m_PersistFactories.ObjectInfo.Get(timetableId), FunctionFailSeverity.Warning);
      }

      return UniLockDBResult.OK;
    }

    /// <summary>
    /// An event kind outside the three cases raises nothing, and the null-conditional Invoke makes
    /// an event with no subscribers a no-op.
    /// </summary>
    private void SendNotifications(long oid, Guid guid, ObjectChangedEvent eventType)
    {
      switch (eventType)
      {
        case ObjectChangedEvent.Created:
          this.Created?.Invoke(oid, guid);
          break;

        case ObjectChangedEvent.Updated:
          this.Updated?.Invoke(oid, guid);
          break;

        case ObjectChangedEvent.Deleted:
          this.Deleted?.Invoke(oid, guid);
          break;
      }
    }

    /// <summary>
    /// Each UsedBy helper has the same shape: query, rewrap a real failure with
    /// PersistenceAction.Load and the timetable id, and otherwise add the OIDs (possibly none)
    /// under the matching type. It then returns the raw result, which may be an empty-result code.
    /// </summary>
    private UniLockDBResult UsedByOtherTimetables(UsedByObjects usedByObjects, long timetableId)
    {
      UniLockDBResult result;
      result = m_TimetableRepository.UsingOtherTimetable(out dbOIDDictionary oids, timetableId);

      if (result.IsOkOrEmptyResult == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(timetableId));
      }

      usedByObjects.AddObjects(UniLockObjectType.Timetable, oids);

      return result;
    }

    /// <summary>
    /// Persons come from the business data-manipulation factory rather than from the timetable
    /// repository; person groups below do the same.
    /// </summary>
    private UniLockDBResult UsedByPersons(UsedByObjects usedByObjects, long timetableId)
    {
      UniLockDBResult result;
      result = m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Person.LoadPersonsUsingTimeTable(timetableId, out dbOIDDictionary oids);

      if (result.IsOkOrEmptyResult == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(timetableId));
      }

      usedByObjects.AddObjects(UniLockObjectType.Person, oids);

      return result;
    }

    private UniLockDBResult UsedByPersonGroups(UsedByObjects usedByObjects, long timetableId)
    {
      UniLockDBResult result;
      result = m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().PersonGroup.LoadGroupsUsingTimeTable(timetableId, out dbOIDDictionary oids);

      if (result.IsOkOrEmptyResult == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(timetableId));
      }

      usedByObjects.AddObjects(UniLockObjectType.PersonGroup, oids);

      return result;
    }

    /// <summary>
    /// Control points, DAS groups and areas go through the data-layer manipulator's
    /// LoadTidsTabelUsers_ methods.
    /// </summary>
    private UniLockDBResult UsedByControlPoints(UsedByObjects usedByObjects, long timetableId)
    {
      UniLockDBResult result;
      result = m_BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadTidsTabelUsers_KPunkter(out dbOIDDictionary oids, timetableId);

      if (result.IsOkOrEmptyResult == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(timetableId));
      }

      usedByObjects.AddObjects(UniLockObjectType.ControlPoint, oids);

      return result;
    }

    private UniLockDBResult UsedByDasGroups(UsedByObjects usedByObjects, long timetableId)
    {
      UniLockDBResult result;
      result = m_BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadTidsTabelUsers_DASGrupper(out dbOIDDictionary oids, timetableId);

      if (result.IsOkOrEmptyResult == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(timetableId));
      }

      usedByObjects.AddObjects(UniLockObjectType.DasGroup, oids);

      return result;
    }

    private UniLockDBResult UsedByAreas(UsedByObjects usedByObjects, long timetableId)
    {
      UniLockDBResult result;
      result = m_BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadTidsTabelUsers_Area(out dbOIDDictionary oids, timetableId);

      if (result.IsOkOrEmptyResult == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(timetableId));
      }

      usedByObjects.AddObjects(UniLockObjectType.Area, oids);

      return result;
    }

    /// <summary>
    /// An index of 0 means no gateway numbering, and the method returns OK at once. Otherwise it
    /// saves one dbLokalitetsNummer per gateway, linking the gateway OID, the timetable OID and the
    /// index. Example: index 3 with gateways 10 and 11 saves (10, tid, 3) and (11, tid, 3). The
    /// first failed save stops the loop, and Save's transaction discards the records already
    /// written.
    /// </summary>
    private UniLockDBResult SetTimetableIndexInGateways(byte timetableIndex, long timetableId)
    {
      if (timetableIndex > 0)
      {
        UniLockDBResult result;

        // A failure listing the gateways is returned without rewrapping.
        if ((result = m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().GeneralObject.GetOidDictionary(out var gatewayOids, UniLockObjectType.Gateway)).IsOk == false)
        {
          return result;
        }

        foreach (long gatewayOid in gatewayOids.Elements.Keys)
        {
          dbLokalitetsNummer gatewayNumber = new dbLokalitetsNummer();
          gatewayNumber.LokalitetOid = gatewayOid;
          gatewayNumber.ObjektOid = timetableId;
          gatewayNumber.ObjektNummer = timetableIndex;
          gatewayNumber.Slags = UniLockObjectType.Timetable;

          if ((result = SaveGatewayNumber(gatewayNumber)).IsOk == false)
          {
            return result;
          }
        }
      }

      return UniLockDBResult.OK;
    }

    /// <summary>
    /// Failures are tagged with the GatewayNumber object type, not with the timetable.
    /// </summary>
    private UniLockDBResult SaveGatewayNumber(dbLokalitetsNummer gatewayNumber)
    {
      UniLockDBResult result = m_BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory().GetDataManipulator().SaveLokalitetsNumre(gatewayNumber);

      if (result.IsOk == false)
      {
        return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.GatewayNumber));
      }

      return result;
    }
  }
}
