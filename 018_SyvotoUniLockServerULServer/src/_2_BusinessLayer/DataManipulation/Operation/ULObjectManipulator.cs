/*
 * Handles generic server-side operations on stored objects of any type: looking up ids, names and
 * counts, loading, searching, deleting, and emptying the whole database. Every public method
 * except Search and AdvancedSearch turns exceptions into a UniLockDBResult instead of throwing. A
 * DataManipulationException supplies its own result, and any other exception is wrapped as a
 * DBException. Deletion goes through Delete_Exe, which picks a type-specific helper that checks
 * dependencies and removes child rows inside one transaction, then writes the operator log. Only
 * after commit does it inform the poller engine, subscriptions, the Deleted event and clients.
 * EmptyDatabase truncates, shrinks and restarts the engine, then recreates the default operator
 * and field naming and, on request, further default objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Common.CommonClassLib.SpecialDayCalendars;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Diagnostics;
using Unity;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class ULObjectManipulator : DataManipulatorBase, IULObjectManipulatorServer
    {

        #region   Membervariable members

        /// <summary>
        /// Used only to load a person's group memberships when rebuilding the person's original
        /// data before deletion.
        /// </summary>
        private readonly IPersonGroupMembershipManipulator m_PersonGroupMembershipManipulator;
        /// <summary>
        /// Operator and operator group manipulators serve Search for their two object types, and
        /// the constructor requires both.
        /// </summary>
        private readonly IOperatorManipulator m_OperatorManipulator;
        private readonly IOperatorGroupManipulator m_OperatorGroupManipulator;

        /// <summary>
        /// Wrapped in Lazy so that each manipulator is resolved only the first time Search is asked
        /// for its object type.
        /// </summary>
        private readonly Lazy<ITimetableManipulator> m_TimetableManipulator;
        private readonly Lazy<ISecurityLevelTimetableManipulator> m_SecurityLevelTimetableManipulator;
        private readonly Lazy<ISpecialDayCalendarManipulator> m_SpecialDayCalendarManipulator;
        /// <summary>
        /// May stay null. Search then treats Gateway like any other type and falls back to the data
        /// layer.
        /// </summary>
        private readonly IGatewayManipulator m_GatewayManipulator;
         
        #endregion


        #region   Constructor members

        /// <summary>
        /// Every dependency except gatewayManipulator must be non-null, or ArgumentNullException is
        /// thrown naming that parameter. A null gateway manipulator is accepted and leaves the
        /// field null.
        /// </summary>
        public ULObjectManipulator(IBusinessLayerFactory bizLayerFactory, 

            IPersonGroupMembershipManipulator personGroupMembershipManipulator,
            IOperatorManipulator operatorManipulator, IOperatorGroupManipulator operatorGroupManipulator,

            Lazy<ITimetableManipulator> timetableManipulator, 
            Lazy<ISecurityLevelTimetableManipulator> securityLevelTimetableManipulator, 
            Lazy<ISpecialDayCalendarManipulator> specialDayCalendarManipulator, IGatewayManipulator gatewayManipulator) : base(bizLayerFactory)
        {
            m_PersonGroupMembershipManipulator = personGroupMembershipManipulator ?? throw new ArgumentNullException(nameof(personGroupMembershipManipulator));
            m_OperatorManipulator = operatorManipulator ?? throw new ArgumentNullException(nameof(operatorManipulator));
            m_OperatorGroupManipulator = operatorGroupManipulator ?? throw new ArgumentNullException(nameof(operatorGroupManipulator));
            m_TimetableManipulator = timetableManipulator ?? throw new ArgumentNullException(nameof(timetableManipulator));
            m_SecurityLevelTimetableManipulator = securityLevelTimetableManipulator ?? throw new ArgumentNullException(nameof(securityLevelTimetableManipulator));
            m_SpecialDayCalendarManipulator = specialDayCalendarManipulator ?? throw new ArgumentNullException(nameof(specialDayCalendarManipulator));

            if (gatewayManipulator != null)
                m_GatewayManipulator = gatewayManipulator;
        }

        #endregion




        /// <summary>
        /// Raised by Delete_Exe with UniLockDBResult.OK and the deleted OID, after the transaction
        /// committed and the engine and subscriptions were informed. A failed deletion does not
        /// raise it.
        /// </summary>
        public event Action<UniLockDBResult, long> Deleted;



        #region   Properties

        /// <summary>
        /// Fetched from PollerFactory on every access rather than cached, so each use gets whatever
        /// instance the factory currently returns.
        /// </summary>
        private IPollerObjectsUpdater PollerObjetsUpdater => PollerFactory.GetPollerObjectsUpdater();

        #endregion



        /// <summary>
        /// Fills oidDictionary with the objects of objectType through the wrapped data layer. A
        /// DataManipulationException returns its own result. Any other exception becomes a
        /// DBException result tagged as Loading for objectType. Both are traced. On failure the out
        /// value is whatever the data layer left in it, starting from null.
        /// </summary>
        public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType)
        {
            var dbResult = UniLockDBResult.OK;
            oidDictionary = null;
            
            try
            {
                DataLayerWrapped.GetBaseTypeIdObjectOids(out oidDictionary, objectType);
            }
            catch (DataManipulationException ex)
            {
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                dbResult = 
                    PersistFactories.UniLockDbResult.Get(ex, 
                        UniLockDBResultEnums.DBException, 
                        PersistenceAction.Loading,
                        PersistFactories.ObjectInfo.Get(objectType),
                        FunctionFailSeverity.Error);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            return dbResult;
        }


        /// <summary>
        /// Uses the same error handling as GetOidDictionary, but the result maps each object's Guid
        /// to a string for the given type.
        /// </summary>
        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType)
        {
            var dbResult = UniLockDBResult.OK;
            guidDictionary = null;

            try
            {
                DataLayerWrapped.GetBaseTypeIdObjectGuids(out guidDictionary, objectType);
            }
            catch (DataManipulationException ex)
            {
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                dbResult =
                    PersistFactories.UniLockDbResult.Get(ex,
                        UniLockDBResultEnums.DBException,
                        PersistenceAction.Loading,
                        PersistFactories.ObjectInfo.Get(objectType),
                        FunctionFailSeverity.Error);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            return dbResult;
        }


        /// <summary>
        /// Loads identifier records for all objects of objectType. On error the failure is returned
        /// as a result, not thrown, and identifierList keeps whatever was written before the
        /// failure, starting from null.
        /// </summary>
        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType)
        {
            var dbResult = UniLockDBResult.OK;
            identifierList = null;

            try
            {
                DataLayerWrapped.GetBaseTypeIdObjectIdentifiers(out identifierList, objectType);
            }
            catch (DataManipulationException ex)
            {
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                dbResult =
                    PersistFactories.UniLockDbResult.Get(ex,
                        UniLockDBResultEnums.DBException,
                        PersistenceAction.Loading,
                        PersistFactories.ObjectInfo.Get(objectType),
                        FunctionFailSeverity.Error);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            return dbResult;
        }


        /// <summary>
        /// Looks up one object's name from its OID alone. An unexpected exception is reported with
        /// object info built from objectId rather than from a type.
        /// </summary>
        public UniLockDBResult GetName(out string objectName, long objectId)
        {
            var dbResult = UniLockDBResult.OK;
            objectName = null;

            try
            {
                DataLayerWrapped.GetBaseTypeIdObjectNameFromOid(out objectName, objectId);
            }
            catch (DataManipulationException ex)
            {
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                dbResult =
                    PersistFactories.UniLockDbResult.Get(ex,
                        UniLockDBResultEnums.DBException,
                        PersistenceAction.Loading,
                        PersistFactories.ObjectInfo.Get(objectId),
                        FunctionFailSeverity.Error);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));

            }

            return dbResult;
        }


        /// <summary>
        /// objectCount is preset to 0, so a caller that ignores a failed result reads zero unless
        /// the data layer wrote a count first.
        /// </summary>
        public UniLockDBResult GetObjectCount(out int objectCount, UniLockObjectType objectType)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            objectCount = 0;

            try
            {
                DataLayerWrapped.GetBaseTypeObjectCount(out objectCount, objectType);
            }
            catch (DataManipulationException ex)
            {
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError("ULObjectManipulator::GetObjectCount  DataManipulationException  {0}", ex.ToString());
            }
            catch (Exception ex)
            {
                dbResult =
                    PersistFactories.UniLockDbResult.Get(ex, 
                        UniLockDBResultEnums.DBException, 
                        PersistenceAction.Loading,
                        PersistFactories.ObjectInfo.Get(objectType),
                        FunctionFailSeverity.Error);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            return dbResult;
        }


        /// <summary>
        /// The object type is derived from objectId itself, so the data layer receives both type
        /// and OID. domObject starts as an empty dbBaseTypeDOM, not null, until the data layer
        /// overwrites it.
        /// </summary>
        public UniLockDBResult Load(out dbBaseTypeDOM domObject, long objectId)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            domObject = new dbBaseTypeDOM();

            try
            {
                DataLayerWrapped.LoadBaseTypeDomObject(out domObject, UniLockOID.GetTypeFromOID(objectId), objectId);
            }
            catch (DataManipulationException ex)
            {
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                dbResult =
                    PersistFactories.UniLockDbResult.Get(ex,
                        UniLockDBResultEnums.DBException,
                        PersistenceAction.Loading,
                        PersistFactories.ObjectInfo.Get(objectId),
                        FunctionFailSeverity.Error);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));

            }

            return dbResult;
        }


        /// <summary>
        /// Loads all objects of objectType into a list. The list is preset to an empty one, so a
        /// caller gets an empty list rather than null if the data layer throws before writing it.
        /// </summary>
        public UniLockDBResult LoadAll(out List<dbBaseTypeDOM> domObjects, UniLockObjectType objectType)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            domObjects = new List<dbBaseTypeDOM>();

            try
            {
                DataLayerWrapped.LoadBaseTypeDomObjects(out domObjects, objectType);
            }
            catch (DataManipulationException ex)
            {
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                dbResult =
                    PersistFactories.UniLockDbResult.Get(ex,
                        UniLockDBResultEnums.DBException,
                        PersistenceAction.Loading,
                        PersistFactories.ObjectInfo.Get(objectType),
                        FunctionFailSeverity.Error);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            return dbResult;
        }


        /// <summary>
        /// Wraps Delete_Exe so that every failure comes back as a result. Warning-severity
        /// failures, such as the dependency checks that refuse a delete, are returned without
        /// tracing. Only Error severity and unexpected exceptions are traced. The ArgumentException
        /// Delete_Exe throws for types that need their own manipulator ends up here as a
        /// DBException result with the Deleting action.
        /// </summary>
        public UniLockDBResult Delete(long objectId, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;

            try
            {
                Delete_Exe(objectId, sessionInfo, saveToLog, showLog);
            }
            catch (DataManipulationException ex)
            {
                dbResult = ex.Result;

                if (dbResult.FailSeverity == FunctionFailSeverity.Error)
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"DataManipulationException  {ex}"));
            }
            catch (Exception ex)
            {
                dbResult = PersistFactories.UniLockDbResult.Get(ex,
                    UniLockDBResultEnums.DBException,
                    PersistenceAction.Deleting,
                    PersistFactories.ObjectInfo.Get(),
                    FunctionFailSeverity.Error);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {ex}"));
            }
            finally
            {
                // On any failed result, poller messages queued during the attempt are removed,
                // provided the engine is available. The success path in Delete_Exe marks them
                // complete instead.
                if (!dbResult.IsOk)
                {
                    if (IsEngineAvailable)
                        PollerMessageHandler.RemoveUncompletedMessages();  
                }
            }

            return dbResult;
        }

        /// <summary>
        /// Deletes by the object's OID. A null Object throws here, before the try block of the
        /// other overload is reached.
        /// </summary>
        public UniLockDBResult Delete(dbBaseTypeDOM Object, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            return Delete(Object.OID, sessionInfo, saveToLog, showLog);
        }


        /// <summary>
        /// Dispatches by objectType to the matching manipulator's PerformSearch, or, for every
        /// other type, to the data layer. searchResult is preset to an empty dictionary until the
        /// callee overwrites it. No exception is caught here, so failures propagate to the caller.
        /// </summary>
        public UniLockDBResult Search(UniLockObjectType objectType, string searchParam, out dbOIDDictionary searchResult)
        {
            SyvotoTrace.Tracer.TraceInformationWithMethodInfo("Start");

            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            searchResult = new dbOIDDictionary();

            try
            {
                switch (objectType)
                {
                    case UniLockObjectType.Operator:
                        return m_OperatorManipulator.PerformSearch(searchParam, out searchResult);

                    case UniLockObjectType.OperatorGroup:
                        return m_OperatorGroupManipulator.PerformSearch(searchParam, out searchResult);

                    case UniLockObjectType.TimeTable:
                        return m_TimetableManipulator.Value.PerformSearch(searchParam, out searchResult);

                    case UniLockObjectType.SecurityLevelTimeTable:
                        return m_SecurityLevelTimetableManipulator.Value.PerformSearch(searchParam, out searchResult);

                    case UniLockObjectType.SpecialDayCalendar:
                        return m_SpecialDayCalendarManipulator.Value.PerformSearch(searchParam, out searchResult);

                    case UniLockObjectType.Gateway:
                        // Without an injected gateway manipulator, gateways are searched by the
                        // data layer like the types under default.
                        if (m_GatewayManipulator == null)
                            goto default;
                        return m_GatewayManipulator.PerformSearch(searchParam, out searchResult);

                    // Person, Persongruppe, DAS belonging to gang or dør, are handled by these searches:
                    default:
                        return DataLayer.SearchPersistedULObject(objectType, searchParam, out searchResult);
                }
            }
            finally
            {
                // Runs after the return as well, so elapsed seconds are traced even when the
                // callee throws.
                SyvotoTrace.Tracer.TraceInformationWithMethodInfo($"End  Elapsed: {stopwatch.Elapsed.TotalSeconds}");
            }
        }

        /// <summary>
        /// Goes straight to the data layer with no tracing or exception handling, unlike most other
        /// public methods.
        /// </summary>
        public UniLockDBResult AdvancedSearch(Dictionary<long, string> searchParam, Dictionary<UniLockObjectType, long> searchObjects, out dbOIDDictionary searchResult)
        {
            return DataLayer.SearchPersistedULObjectAdvanced(searchParam, searchObjects, out searchResult);
        }

        /// <summary>
        /// The engine is stopped or put into maintenance before any table is emptied. With
        /// createDefaultObjects true it is stopped entirely; otherwise it only switches to
        /// maintenance. After both databases are shrunk, the engine restarts on the new database
        /// and the emptying is logged under the caller's session. Defaults are recreated last, so
        /// they land in the emptied tables. Any failure yields a result tagged as Saving.
        /// </summary>
        public UniLockDBResult EmptyDatabase(dbSessionInfo sessionInfo, bool createDefaultObjects)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;

            try
            {
                if (IsEngineAvailable)
                {
                    if (createDefaultObjects)
                        Engine.Stop();
                    else 
                        Engine.SetPollingState(PollingStatusEnum.Maintenance);
                }


                // Resolved from the Unity container. The null-conditional call below skips the
                // progress message when the handler is null.
                var msgHandler = UnityConfiguration.Container.Resolve<IServerToClientMessageHandler>();

                // Trunkering på historik må ikke ske samtidigt med eventloop i poller
                EmptyAllTables();  

                msgHandler?.SendDatabaseMiaintenanceProgress(new DatabaseMaintenanceProgress("Komprimerer databaser"));


                ShrinkDatabases();

                // Restarted only after both the data and log databases have been shrunk.
                if (IsEngineAvailable)
                    Engine.StartWithNewDatabase();
  
                this.DataManipulation.OperatorActionInternal.SaveLogInternal(
                    new dbOperatorAction(PollingLogNumber.DB_Empty, UniLockObjectType.ToemDatabasen), 
                    sessionInfo, true, true);

                // Runs after the engine restart and the log entry. The operator and field naming
                // are always recreated; the other defaults only when createDefaultObjects is true.
                CreateDefaultObjects(createDefaultObjects);
            }
            catch (DataManipulationException ex)
            {
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                dbResult =
                    PersistFactories.UniLockDbResult.Get(ex,
                        UniLockDBResultEnums.DBException,
                        PersistenceAction.Saving,
                        PersistFactories.ObjectInfo.Get(),
                        FunctionFailSeverity.Error);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            return dbResult;
        }




        #region   Helper methods

        /// <summary>
        /// The object is loaded and checked for null first, so an unknown OID fails before any
        /// transaction opens. For Person_RA, the original person is built beforehand so the log
        /// entry can carry data that the deletion removes. All row deletions and the log entry
        /// share one TransactionScope. Outside notifications follow only after Complete.
        /// </summary>
        private void Delete_Exe(long objectId, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockObjectType objType = UniLockOID.GetTypeFromOID(objectId);
            DataLayerWrapped.LoadBaseTypeDomObject(out dbBaseTypeDOM domObject, objType, objectId);
            DataLayerWrapped.ValidateBaseTypeObjectNull(domObject, objType);

            // Load before delete:
            LDBaseType mastData = null;
            if (objType == UniLockObjectType.Person_RA)
                GetOriginalPerson(out mastData, domObject);

            Guid? guid;

            using (TransactionScope scope = TransactionScopeFactory.Get())
            {
                switch (objType)
                {
                    case UniLockObjectType.TimeTable:
                    case UniLockObjectType.Reservation:
                    case UniLockObjectType.SecurityLevelTimeTable:
                    case UniLockObjectType.Operator:
                    case UniLockObjectType.OperatorGroup:
                        // These types must be deleted through their own manipulators. The
                        // exception rolls back the still-empty transaction and reaches Delete's
                        // generic catch.
                        throw new ArgumentException($"Operation not possible for object type {objType}. Please use the manipulator", nameof(objectId));

                    // Effective access rights are loaded and sent to the poller before any rows
                    // go. If that load does not return OK, the poller is not told, but the
                    // deletion still proceeds.
                    case UniLockObjectType.Person_RA:
                        // Fremsend informationer om persondata og nøgler til poller inden der slettes i historikdatabase
                        if (DataLayer.LoadCalculatedEffectiveAccessRightsForPerson(objectId, out var effectiveAccessRightsForPerson) == UniLockDBResult.OK)
                            PollerObjetsUpdater.DeletePerson(objectId, effectiveAccessRightsForPerson);

                        DeletePerson(domObject);
                        break;

                    case UniLockObjectType.PersonGroup:
                        DeletePersonGroup(domObject);
                        break;
                        
                    case UniLockObjectType.ControlPoint:
                        DeleteControlpoint(domObject);
                        break;
                         
                    case UniLockObjectType.DASGroup:
                        DeleteDasGroup(domObject);
                        break;

                    case UniLockObjectType.IDCardDesign:
                        DeleteIdCardDesign(domObject);
                        break;

                    case UniLockObjectType.Area:
                        {
                            DeleteArea(domObject);
                            break;
                        }

                    // Any type not listed is deleted as a single row by OID, with no dependency
                    // check and no child-row removal.
                    default:
                        DataLayerWrapped.DeleteBaseTypeIdObject(objectId);
                        break;
                }

                // Reads a public property named Guid by reflection from the object's runtime type.
                // Types without it yield null, and the log entry is then written without a Guid,
                // taking the name through a cast to dbBaseTypeName.
                guid = (Guid?)domObject?.GetType().GetProperty(@"Guid")?.GetValue(domObject);
                if (guid != null && guid != Guid.Empty)
                    this.DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.DB_Delete, objectId, domObject.ObjectName, guid.Value), mastData, null, sessionInfo, saveToLog, showLog);
                else
                    this.DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.DB_Delete, objectId, ((dbBaseTypeName)domObject)?.ObjectName), mastData, null, sessionInfo, saveToLog, showLog);

                // Without Complete, disposing the scope rolls back every deletion and the log
                // entry together.
                scope.Complete();
            }

            // Informer Poller
            if (IsEngineAvailable)
                Engine.ObjectDeleted(objectId);

            // When the object has no usable Guid, subscribers receive Guid.Empty and can match the
            // change by objectId only.
            if (guid != null && guid != Guid.Empty)
                SubscriptionEngine.SetupUpdated((Guid)guid, objectId, ObjectChangedEvent.Deleted);
            else
                SubscriptionEngine.SetupUpdated(Guid.Empty, objectId, ObjectChangedEvent.Deleted);

            NotifyDeleted(UniLockDBResult.OK, objectId);

            // Informer clienter (opsætnings-maskiner)
            ServerToClientMessageHandler.SendObjectChangedMessage(objectId, ObjectChangedEvent.Deleted);

            // markér noter som afsendt
            if(IsEngineAvailable)
            PollerMessageHandler.CompleteAllMessages();    
        }


        /// <summary>
        /// Invokes Deleted only when at least one handler is attached.
        /// </summary>
        private void NotifyDeleted(UniLockDBResult dbRes, long objectId)
        {
             Deleted?.Invoke(dbRes, objectId);
        }

        /*     Extraction of master data from object as it has been before synch.
        *     Ellers er alle felter null ved slettet person i tilfældet "fjern nøgle"     */
        private void GetOriginalPerson(out LDBaseType originalPerson, dbBaseTypeDOM person)
        {
            // Master data, keys including their history, and group memberships are loaded by the
            // person's OID while the rows still exist.
            DataLayerWrapped.LoadMasterDataForPerson(out LDPersonMasterData stamdata, person.OID);
            DataLayerWrapped.LoadKeysForPerson(out List<dbNoegle> keysWithHistory, person.OID);
            m_PersonGroupMembershipManipulator.Load(out var personGroupMembershipList, person.OID);

            // Validity periods are passed as an empty list. The person object comes from an
            // as-cast to dbPerson.
            originalPerson = new LDPerson(person as dbPerson, keysWithHistory, stamdata, new List<dbGyldighedsPeriode>(), personGroupMembershipList, null);

            // While the engine runs, the export drivers give a number field. If the person's
            // master data includes that user number, the result is replaced by an LDNortecPerson
            // built from it and that field number.
            if (IsEngineAvailable)
            {
                var nortecPersonNumber = ExportDriverSetupNortec.GetNumberField(Engine.DataExportDrivers);
                if (LDNortecPerson.IsUserNumberIncluded(((LDPerson) originalPerson).StamData, nortecPersonNumber))
                    originalPerson = new LDNortecPerson((LDPerson) originalPerson, nortecPersonNumber);
            }
        }

        /*     Ellers er personernes datoer IKKE opdateret til null, 
        *     ved slettet person i tilfældet "fjern nøgle"     */
        private void DeletePerson(dbBaseTypeDOM person)
        {
            // Child rows are removed by the column holding the person OID (Person_OID, Tabel_OID,
            // OwnerOid, NoegleEjer_OID), and the person row itself goes last.
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.PersonValidityPeriod, "Person_OID",      person.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.PersonMembershipLog, "Person_OID",       person.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.PersonDateAndTimes,  "Tabel_OID",        person.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.KeyHandlingLog,      "OwnerOid",         person.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.KeyOwner,            "NoegleEjer_OID",   person.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.Stamdata,            "Person_OID",       person.OID);

            DataLayerWrapped.DeleteBaseTypeIdObject(person.OID);
        }




        private void DeletePersonGroup(dbBaseTypeDOM personGroup)
        {
            // The dependency check runs first and throws Warning-severity exceptions, so a group
            // still in use leaves nothing changed.
            CheckPersonGroupDependencies(personGroup);

            // Fjerner personers/medlemmers rettigheder i takt med at gruppens rettigheder fjernes
            DeleteDomPersonGroupAccessRights(personGroup.OID);
            DataLayerWrapped.DeleteBaseTypeIdObject(personGroup.OID);
        }




        /*     Hvis denne funktion kaster, og en original-persongruppe forbliver slettet, 
        *     vil medlemmerne SKULLE gennemløbes i senere slet_op-kommando for personerne,
        *     især for at få personernes opdaterede nøgletilstand og til påmindelses-nøgle-bestemmelse.        */
        private void DeleteDomPersonGroupAccessRights(long personGroupOid)
        {
            // Any non-OK result from the data layer becomes an Error-severity
            // DataManipulationException tagged with PersonGroupMember and the group OID. Inside
            // Delete_Exe, that rolls back the whole transaction.
            UniLockDBResult dbRes = DataLayer.DeleteAdgangsrettighederForGroup(personGroupOid);
            IPersistenceInfo persistInfo =
                PersistFactories.PersistInfo.Get(dbRes,
                    PersistenceAction.Deleting,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonGroupMember),
                    PersistFactories.MessageInfo.Get("DeletePersonGroupAccessRights  PersonGroupOID={0}", personGroupOid));

            DataManipulationException.ThrowConditional(!dbRes.IsOk, persistInfo, FunctionFailSeverity.Error);
        }

        private void CheckPersonGroupDependencies(dbBaseTypeDOM personGroup)
        { 
            // One PersistInfo carrying ERROR_FM_SlettetStyring is built up front and reused for
            // both the export and the import check.
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(
                    UniLockDBResultEnums.ERROR_FM_SlettetStyring, 
                    PersistenceAction.Deleting, 
                    PersistFactories.ObjectInfo.Get(personGroup), 
                    PersistFactories.MessageInfo.Get("CheckPersonGroupDependencies  personGroup.OID={0}", personGroup.OID));

            // Any export data exchange that references the group blocks deletion. Import exchanges
            // are checked next, with the same result code.
            DataLayerWrapped.LoadDataExchangesUsingPersonGroup(out var dataExchanges, personGroup.OID, DataExchangeType.Export);

            DataManipulationException.ThrowConditional(dataExchanges.Elements.Any(), persistInfo, FunctionFailSeverity.Warning);

            DataLayerWrapped.LoadDataExchangesUsingPersonGroup(out dataExchanges, personGroup.OID, DataExchangeType.Import);

            DataManipulationException.ThrowConditional(dataExchanges.Elements.Any(), persistInfo, FunctionFailSeverity.Warning);


            // Deletion is refused with ERROR_FM_PersonGroupHasMembers while persons remain in the
            // group. It is also refused when loading them returns neither OK nor an empty result,
            // so an unreadable membership list counts as in use.
            if (!BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().PersonGroup.LoadPersonsInGroup(personGroup.OID, out var personsInMembershipLogWithThisGroup).IsOkOrEmptyResult || personsInMembershipLogWithThisGroup.Any())
            {
                persistInfo = new PersistenceInfo(UniLockDBResultEnums.ERROR_FM_PersonGroupHasMembers, PersistenceAction.Deleting, PersistFactories.ObjectInfo.Get(personGroup), PersistFactories.MessageInfo.Get($"CheckPersonGroupDependencies  personGroup.OID={personGroup.OID}"));
                throw new DataManipulationException(persistInfo, FunctionFailSeverity.Warning);
            }

            /*     Obs: Persongruppens historik ændres ikke         */
        }

        private void DeleteControlpoint(dbBaseTypeDOM controlpoint)
        {
            // Membership logs and key logs referring to the control point by KPunkt_OID go first.
            // Then the key code setting is checked, then setup, data exchange source, personal key
            // and operator rows, and finally the control point row.
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.PersonMembershipLog, "KPunkt_OID", controlpoint.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.KeyLog,             "KPunkt_OID", controlpoint.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.KeyLog_UnknownKey,  "KPunkt_OID", controlpoint.OID); 
            ChangeKeycodeControlpoint(controlpoint.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.ControlPointSetup,  "KPunkt_OID", controlpoint.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.DataExchangeSource, "OID", controlpoint.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.KeyPersonal,        "ControlPointOid", controlpoint.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.OperatorPersonal,   "ControlpointOID", controlpoint.OID);
            DataLayerWrapped.DeleteBaseTypeIdObject(controlpoint.OID);

            // Log settings are removed by the LogOpsaetning_OID held on the loaded dbKPunkt, after
            // its row is gone. Afterwards, DAS group locality numbers no longer in use are
            // released.
            DeleteLogSettings(controlpoint as dbKPunkt);
            DataLayer.ReleaseUnusedDasGroupLocalityNumbers();
        }

        private void ChangeKeycodeControlpoint(long controlpointOid)
        {
            // A failed environment setup load aborts the delete with an Error-severity exception,
            // rolling back the control point deletions done so far.
            UniLockDBResult dbResult = DataLayerWrapped.LoadEnvironmentSetup(out var envSetup);
            
            if (!dbResult.IsOk)
                DataManipulationException.Throw(
                    PersistFactories.PersistInfo.Get(dbResult, 
                        PersistenceAction.Loading, 
                        PersistFactories.ObjectInfo.Get(UniLockObjectType.EnvironmentSetup), 
                        PersistFactories.MessageInfo.Get("LoadEnvironmentSetup")),
                    FunctionFailSeverity.Error);

            // The setting is reset only when the environment setup names this control point as the
            // source of key codes. A null setup leaves it alone.
            if (envSetup != null && envSetup.GetKeyCodeFromControlPointOid == controlpointOid)
                ResetKeycodeControlpoint();
        }

        private void ResetKeycodeControlpoint()
        {
            // Writes 0 as the key code control point. A failed result becomes an Error-severity
            // exception tagged as Editing the environment setup.
            UniLockDBResult dbResult = DataLayer.ChangeKeycodeKPunkt(0);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(dbResult, 
                                                PersistenceAction.Editing, 
                                                PersistFactories.ObjectInfo.Get(UniLockObjectType.EnvironmentSetup), 
                                                PersistFactories.MessageInfo.Get("ResetKeycodeControlpoint"));

            DataManipulationException.ThrowConditional(!dbResult.IsOk, persistInfo, FunctionFailSeverity.Error);
        }

        private void DeleteLogSettings(dbKPunkt controlpoint)
        {
            // Deletes the log setup row whose OID is stored on the control point, and throws at
            // Error severity on any non-OK result.
            UniLockDBResult dbRes = DataLayer.DeleteLogOpsaetning(controlpoint.LogOpsaetning_OID);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(dbRes, 
                PersistenceAction.Deleting, 
                PersistFactories.ObjectInfo.Get(UniLockObjectType.LogSetup), 
                PersistFactories.MessageInfo.Get("DeleteLogSettings  Controlpoint.OID={0}  Controlpoint.LogOpsaetning_OID={1}", controlpoint.OID, controlpoint.LogOpsaetning_OID));
            
            DataManipulationException.ThrowConditional(!dbRes.IsOk, persistInfo, FunctionFailSeverity.Error);
        }


        /*   Slet (Indsæt i Remark på gruppe) hvis DAS-gruppen er i brug
         *       Der er dependencies til denne:
         *          - Placeret som dør og derfor tildelt lokalitetsnr.
         *          - Placeret som gang-pair, forharende dør, projekteret eller individuel alarm     */
        private void DeleteDasGroup(dbBaseTypeDOM dasGroup)
        {
            // The dependency check comes first. Then the group's alarm setup row is deleted by the
            // OID read from the group, and the group row last.
            CheckDasGroupDependencies(dasGroup);

            // Slet alarmindstillinger for dasgruppen
            LoadDasGroupAlarmSetup(out var alarmSetupOid, dasGroup.OID);
            DataLayerWrapped.DeleteBaseTypeIdObject(alarmSetupOid);


            DataLayerWrapped.DeleteBaseTypeIdObject(dasGroup.OID);
        }

        private void LoadDasGroupAlarmSetup(out long alarmSetupOid, long dasGroupOid)
        {
            // Of the loaded group and alarm setup, only the group's AlarmSetupOID is passed back.
            DataLayerWrapped.LoadDasGroup(out dbDASGroup dbDasGroup, out dbAlarmSetup dbAlarmSetup, dasGroupOid);
            alarmSetupOid = dbDasGroup.AlarmSetupOID;
        }

        private void CheckDasGroupDependencies(dbBaseTypeDOM dasGroup)
        {
            // Deletion is refused at Warning severity if any control point uses the DAS group, or
            // if another DAS group or alarm group refers to it.
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(
                    UniLockDBResultEnums.ERROR_FM_SlettetStyring,
                    PersistenceAction.Deleting,
                    PersistFactories.ObjectInfo.Get(dasGroup),
                    PersistFactories.MessageInfo.Get("CheckDasGroupDependencies  dasGroup.OID={0}", dasGroup.OID));


            DataLayerWrapped.LoadControlpointsUsingDasGroup(out var controlpoints, dasGroup.OID);

            DataManipulationException.ThrowConditional(controlpoints.Any(), persistInfo, FunctionFailSeverity.Warning);


            DataLayerWrapped.LoadDasGroupsUsingDasGroup(out var dasgroups, out var alarmgroups, dasGroup.OID);

            DataManipulationException.ThrowConditional(dasgroups.Any() || alarmgroups.Any(), persistInfo, FunctionFailSeverity.Warning);
        }

        private void DeleteIdCardDesign(dbBaseTypeDOM idCard)
        {
            // Graphics, picture and text rows keyed by the design's OID are removed before the
            // design row.
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.IDCardGraphics, "OID", idCard.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.IDCardPicture, "OID", idCard.OID);
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.IDCardText, "OID", idCard.OID);

            DataLayerWrapped.DeleteBaseTypeIdObject(idCard.OID);
        }

        private void DeleteArea(dbBaseTypeDOM area)
        {
            // Throws at Warning severity before anything is deleted if the area is still in use.
            CheckAreaDependencies(area);
            DataLayerWrapped.DeleteBaseTypeIdObject(area.OID);
        }

        private void CheckAreaDependencies(dbBaseTypeDOM area)
        {
            // Refuses deletion while any control point or DAS group still uses the area. Both
            // checks share one PersistInfo.
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(
                    UniLockDBResultEnums.ERROR_FM_SlettetStyring,
                    PersistenceAction.Deleting,
                    PersistFactories.ObjectInfo.Get(area),
                    PersistFactories.MessageInfo.Get("CheckSecurityTimetableDependencies  timetable.OID={0}", area.OID));


            DataLayerWrapped.LoadControlpointsUsingArea(area.OID, out var controlpoints);
            DataManipulationException.ThrowConditional(controlpoints.Elements.Any(), persistInfo, FunctionFailSeverity.Warning);


            DataLayerWrapped.LoadDasGroupsUsingArea(area.OID, out var dasGroups);
            DataManipulationException.ThrowConditional(dasGroups.Elements.Any(), persistInfo, FunctionFailSeverity.Warning);
        }

        
        private void EmptyAllTables()
        {
            // The table lists come from UTDatabase. Data tables are either truncated or emptied
            // row by row, according to their list, and then the same is done for the log database.
            foreach (string fullName in UTDatabase.GenerateTruncateFilesList())
                DataLayer.TruncateDataDbTable(fullName);

            foreach (string fullName in UTDatabase.GenerateDeleteFilesList())
                DataLayer.EmptyDataDbTable(fullName);

            foreach (string fullName in UTDatabase.GenerateTruncateLogFilesList())
                DataLayer.TruncateLogDbTable(fullName);

            foreach (string fullName in UTDatabase.GenerateDeleteLogFilesList())
                DataLayer.EmptyLogDbTable(fullName);

            // The global cache is cleared after all tables are emptied, so cached objects do not
            // outlive their rows.
            GlobalCacheHandle.ClearCache();
        }

        private void ShrinkDatabases()
        {
            // Both the data and the log database are shrunk, with free space made available for
            // reuse.
            UTDatabase.Instance.ShrinkDatabase(DatabaseType.Data, DatabaseShrinkMode.FreeSpaceAvailableForReuse);
            UTDatabase.Instance.ShrinkDatabase(DatabaseType.Log, DatabaseShrinkMode.FreeSpaceAvailableForReuse);
        }

        private void CreateDefaultObjects(bool createDefaultObjects)
        {
            // Defaults are saved under a session for the built-in system operator and operator
            // group rather than the caller's, and with logging switched off.
            dbSessionInfo sessionInfo = new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.UniLock_Firmaplan);
            CreateDefaultPersonMasterFieldNaming(sessionInfo, false, false);
            CreateDefaultOperatorAndGroup(sessionInfo, false, false);
            // Locality, special day calendar, shared exception period and environment setup are
            // created only with createDefaultObjects. Field naming and the admin operator are
            // created either way.
            if (createDefaultObjects)
            {
                CreateDefaultLocality(sessionInfo, false, false);
                CreateDefaultSpecialDayCalendar(sessionInfo, false, false);
                CreateDefaultSharedExceptionPeriod(sessionInfo, false, false);
                CreateDefaultEnvironmentSetup(sessionInfo, false, false);
            }
        }

        /// <summary>
        /// Create default operator and it's group
        /// </summary>
        private void CreateDefaultOperatorAndGroup(dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            string operatorName = UnilockResources.UniLockOperatorName_Admin;
            string operatorGroupName = UnilockResources.UniLockOperatorGroupName_Admin;

            var operatorGrp = new DomOperatorGroup
            {
                Guid = Guid.NewGuid(),
                ObjectName = operatorGroupName,
                GroupType = OperatorGroupType.ManipulateGroup,
                OperatorRights = new List<DomOperatorRight>(),
                Members = new List<long>(),
                Note = string.Empty
            };

            // The group is saved first because the operator's Memberships needs the group's new
            // OID. For example, if the group gets OID 42, the operator is saved with Memberships
            // {42}. A failed save throws at Error severity, which stops CreateDefaultObjects.
            var groupResult = this.DataManipulation.OperatorGroup.Save(out long operatorGroupOid, operatorGrp, sessionInfo, saveToLog, showLog);
            if (!groupResult.IsOk)
                DataManipulationException.Throw(
                    PersistFactories.PersistInfo.Get(groupResult,
                        PersistenceAction.Saving,
                        PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorGroup),
                        PersistFactories.MessageInfo.Get("CreateDefaultOperatorAndGroup")),
                    FunctionFailSeverity.Error);

            // The admin login starts with an empty password and with auto logout disabled,
            // although its delay is set to 15.
            var operat = new DomOperator
            {
                Guid = Guid.NewGuid(),
                ObjectName = operatorName,
                LoginName = @"Admin",
                OperatorType = OperatorType.SuperOperator,
                OperatorCreator = 0,
                ProgramCreator = 0,
                Password = string.Empty,
                AutoLogoutDelay = 15,
                AutoLogoutEnabled = false,
                Memberships = new List<long> { operatorGroupOid },
                Note = string.Empty
            };

            var operatorResult = this.DataManipulation.Operator.Save(out long operatorOid, operat, sessionInfo, saveToLog, showLog);
            if (!operatorResult.IsOk)
                DataManipulationException.Throw(
                    PersistFactories.PersistInfo.Get(operatorResult,
                        PersistenceAction.Saving,
                        PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator),
                        PersistFactories.MessageInfo.Get("CreateDefaultOperatorAndGroup")),
                    FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Create master data field naming objects.
        /// </summary> 
        private void CreateDefaultPersonMasterFieldNaming(dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            var fieldNamings = new List<DomPersonMasterFieldNaming>();

            // The first pass leaves Culture at its default. Navn1 and Navn2 get fixed names and
            // every other field a numbered one; for example, field number 5 gives "Brugerdefineret
            // 5".
            foreach (MasterDataFieldNumber fieldNumber in MasterDataFieldNumberUtils.Defaults())
            {
                var fieldNaming = new DomPersonMasterFieldNaming {FieldNumber = fieldNumber};
                if (fieldNumber == MasterDataFieldNumber.Navn1)
                {
                    fieldNaming.FieldName = @"Fornavn";
                }
                else if (fieldNumber == MasterDataFieldNumber.Navn2)
                {
                    fieldNaming.FieldName = @"Efternavn";
                }
                else
                {
                    fieldNaming.FieldName = $"Brugerdefineret {(int) fieldNumber}";
                }

                fieldNamings.Add(fieldNaming);
            }

            // The second pass repeats the same field numbers with Culture EN_US; for example,
            // field 5 gives "User defined 5". The list therefore holds two entries per default
            // field.
            foreach (MasterDataFieldNumber fieldNumber in MasterDataFieldNumberUtils.Defaults())
            {
                var fieldNaming = new DomPersonMasterFieldNaming {FieldNumber = fieldNumber};
                fieldNaming.Culture = FieldNameCulture.EN_US;
                if (fieldNumber == MasterDataFieldNumber.Navn1)
                {
                    fieldNaming.FieldName = @"First name";
                }
                else if (fieldNumber == MasterDataFieldNumber.Navn2)
                {
                    fieldNaming.FieldName = @"Last name";
                }
                else
                {
                    fieldNaming.FieldName = $"User defined {(int) fieldNumber}";
                }

                fieldNamings.Add(fieldNaming);
            }

            // All namings for both cultures are saved in a single call.
            this.DataManipulation.PersonMasterFieldNaming.Save(fieldNamings, sessionInfo, saveToLog, showLog);
        }

        private void CreateDefaultLocality(dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            // The default gateway is named "Lokal" and has no connection method. The remaining
            // Save arguments are passed as null.
            Gateway netLoc = new Gateway {ObjectName = "Lokal"};
            GatewayConnector conn = new GatewayConnector { ConnectionMethod = LocalityConnectionType.None };
         
            this.DataManipulation.Gateway.Save(netLoc, conn, null, null, sessionInfo, saveToLog, showLog);
        }

        /// <summary>
        /// Create a default SpecialDayCalendar. NOTE this emthod cannot be used by upgrade: it refers to SpecialDays and is therefore too new.
        /// </summary>
        private void CreateDefaultSpecialDayCalendar(dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            // The calendar comes ready-made from SpecialDayCalendarsUtils and is saved unchanged.
            SpecialDayCalendar specialDayCalendar = SpecialDayCalendarsUtils.GetFirstSpecialDayCalendar();
            this.DataManipulation.SpecialDayCalendar.Save(specialDayCalendar, sessionInfo, saveToLog, showLog);
        }

        private void CreateDefaultSharedExceptionPeriod(dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            // Two example periods start from the current time. At 10:00 they run from 10:00 to
            // 10:45 and from 11:00 to 11:45, leaving a 15-minute gap.
            var sharedExceptionPeriod = new dbSharedExceptionPeriod(50) { ObjectName = "Ferie" };
            var now = DateTime.Now;
            sharedExceptionPeriod.ExceptionContainer.Add(new dbException(now, now.AddMinutes(45), "1. periode"));
            sharedExceptionPeriod.ExceptionContainer.Add(new dbException(now.AddMinutes(60), now.AddMinutes(105), "2. periode"));
            this.DataManipulation.SharedExceptionPeriod.Save(sharedExceptionPeriod, sessionInfo, saveToLog, showLog);
        }

        private void CreateDefaultEnvironmentSetup(dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            // The defaults include four-digit PIN codes, with PINs visible to operators and not
            // required to be unique.
            var environmentSetup = new dbIndstillingsOmgivelse
            {
                ObjectName = "Global",
                HidePinCodeFromOperator = false,
                UniquePinCodes = false,
                IndividualPinOnLevel0And1 = false,
                NumberOfPinCodeDigits = 4,
                BrugAlleCifreTilBeregningAfNoeglekode = true,
                NoeglekodeVisKonverteringsMetode = 1,
                AutoUdfyldPersonnavn = 2,
                HentOperatoernavnFraWindowsVedLogin = false  // Valgfri funktion
            };
            this.DataManipulation.EnvironmentSetup.Save(environmentSetup, sessionInfo, saveToLog, showLog);
        }

        #endregion

    }
}
