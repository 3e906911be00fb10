/*
 * Stores area definitions with their boundary rows, loads them back, and keeps an area–person
 * relation snapshot together with the last processed area log id. Save works inside a transaction
 * scope: it checks the name is unique, saves the area, replaces all of its boundaries, and writes
 * an operator log entry. After that scope ends it notifies the subscription engine and the
 * clients. Every public method catches exceptions and returns a UniLockDBResult instead of
 * throwing. The private log-id helpers throw DataManipulationException, so their failures reach
 * the calling method's catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class AreaManipulator : DataManipulatorBase, IAreaManipulator
    {
        /// <summary>
        /// Receives each saved area and its boundaries, so area monitoring works from the saved
        /// configuration.
        /// </summary>
        private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;


        public AreaManipulator(IBusinessLayerFactory bizLayerFactory, IAreaMonitoringLogic areaMonitoringLogic) :
            base(bizLayerFactory)
        {
            m_AreaMonitoringLogic = areaMonitoringLogic;
        }


        #region IAreaManipulator

        public UniLockDBResult Save(dbArea area, List<dbAreaBoundary> areaBoundaries, dbSessionInfo sessionInfo, bool saveToLog = true,
          bool showLog = true)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                // Read before saving, since this flag later picks Create or Update for the log
                // number and the change notifications.
                bool olNewObject = area.IsNewObject();
                // A new area gets a fresh Guid only when none was set; an existing Guid is kept.
                if (olNewObject && area.Guid == Guid.Empty)
                    area.Guid = Guid.NewGuid();  // Areas are never created at the controller side, so we can do it here

                using (var uniLockDbTransaction = TransactionScopeFactory.Get())
                {
                    DataLayerWrapped.VerifyUniqueNameComplied(UniLockObjectType.Area,area.OID,area.ObjectName,PersistenceAction.Create);
                    // The returned oid is the one that each boundary below is linked to.
                    long areaOid = DataLayerWrapped.SaveBaseTypeDomObjectAndValidateOid(area, UniLockObjectType.Area,area.OID);

                    //Deleting all existing child objects related to this area
                    string sqlParms = "Area_OID=" + area.OID;
                    // Boundaries are replaced, not merged: all rows with the area's oid are
                    // deleted (filter e.g. "Area_OID=42") and the given list is inserted again, so
                    // an empty list leaves the area with no boundaries.
                    DataLayerWrapped.DeleteBaseTypeObjects(DatabaseType.DAS, UniLockObjectType.AreaBoundary, sqlParms);

                    // A null list throws here, before Complete is called, and the generic catch
                    // turns that into an exception result.
                    foreach (dbAreaBoundary boundary in areaBoundaries)
                    {
                        boundary.AreaOid = areaOid;
                        DataLayerWrapped.SaveBaseTypeObject(boundary);
                    }

                    // New areas log AreaCreated and existing ones AreaSaved; saveToLog and showLog
                    // are passed through unchanged.
                    DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(olNewObject ? PollingLogNumber.AreaCreated : PollingLogNumber.AreaSaved, area.OID, area.ObjectName),sessionInfo, saveToLog, showLog);
                    uniLockDbTransaction.Complete();
                    
                    // Called only after Complete, so it runs only when every database step above
                    // succeeded.
                    m_AreaMonitoringLogic.UpdateAreaConfiguration(area, areaBoundaries);
                }

                // Notifications are sent after the scope has been disposed, and they are skipped
                // whenever any earlier step throws.
                SubscriptionEngine.SetupUpdated(area.Guid, area.OID, olNewObject ? ObjectChangedEvent.Create : ObjectChangedEvent.Update);

                ServerToClientMessageHandler.SendObjectChangedMessage(area.OID, olNewObject ? ObjectChangedEvent.Create : ObjectChangedEvent.Update);

            }
            catch (DataManipulationException dmExc)
            {
                // The exception's own result is returned unchanged; here it is traced at
                // information level, while Load traces it as an error.
                result = dmExc.Result;
                SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dmExc.ToString()));
            }
            catch (Exception exc)
            {
                // Any other failure becomes a critical exception result tagged with the Create
                // action and this area's object info, even when the area was being updated.
                result = PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Exception, PersistenceAction.Create,
                    PersistFactories.ObjectInfo.Get(area), FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(object identificationValue, out dbArea area, out List<dbAreaBoundary> areaBoundaries,
          DaoUniqueField identificationField = DaoUniqueField.OID)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // The out values are set before any step can fail, so the caller gets non-null objects
            // even when the result is not OK.
            area = new dbArea();
            areaBoundaries = new List<dbAreaBoundary>();

            try
            {
                // The identification value is resolved to an oid through the chosen field (OID by
                // default) before the area itself is loaded.
                DataLayerWrapped.GetBaseTypeIdObjectOid(out long areaOid, UniLockObjectType.Area, identificationValue, identificationField);
                DataLayerWrapped.LoadBaseTypeDomObject(out area, UniLockObjectType.Area, areaOid);

                // Boundaries are selected using the OID of the area that was just loaded.
                string sqlParams = "Area_OID=" + area.OID;
                DataLayerWrapped.LoadBaseTypeObjects(out areaBoundaries,DatabaseType.DAS, UniLockObjectType.AreaBoundary, sqlParams);

            }
            catch (DataManipulationException dmExc)
            {
                result = dmExc.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dmExc.ToString()));
            }
            catch (Exception exc)
            {
                result = PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Exception, PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Area), FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Returns the relation snapshot and the log id written with it by SaveAreaPersonRelations.
        /// </summary>
        public UniLockDBResult LoadAreaPersonRelations(out long lastProcessedLogId,out List<LDAreaRelationEvent> areaPersonRelations)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            areaPersonRelations = new List<LDAreaRelationEvent>();
            lastProcessedLogId = 0;
            try
            {
                // Returns 0 when no log id has been stored yet.
                lastProcessedLogId = LoadLastProcessedLogId();
                DataLayerWrapped.LoadBaseTypeObjects(out areaPersonRelations, DatabaseType.DAS, UniLockObjectType.RDAreaPersonRelations);
            }
            catch (DataManipulationException dmExc)
            {
                result = dmExc.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dmExc.ToString()));
            }
            catch (Exception exc)
            {
                result = PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Exception, PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Area), FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }
            return result;
        }

        public UniLockDBResult SaveAreaPersonRelations(long lastProcessedLogId, List<LDAreaRelationEvent> areaPersonRelations)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                using (var uniLockDbTransaction = TransactionScopeFactory.Get())
                {
                    // Deleting the old rows, writing the new list and saving the log id all happen
                    // in one scope, so Complete is reached only if all three succeed.
                    DataLayerWrapped.DeleteBaseTypeObjects(DatabaseType.DAS, UniLockObjectType.RDAreaPersonRelations, "");

                    foreach (LDAreaRelationEvent areaPersonRelation in areaPersonRelations)
                    {
                        DataLayerWrapped.SaveBaseTypeObject(areaPersonRelation);
                    }

                    // A failure here throws DataManipulationException before Complete, and the
                    // catch below returns its result.
                    SaveLastProcessedLogId(lastProcessedLogId);
                    uniLockDbTransaction.Complete();
                }

            }
            catch (DataManipulationException dmExc)
            {
                result = dmExc.Result;
                SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dmExc.ToString()));
            }
            catch (Exception exc)
            {
                // The object info is built from the first relation; FirstOrDefault gives the
                // default value when the list is empty.
                result = PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Exception, PersistenceAction.Create,
                    PersistFactories.ObjectInfo.Get(areaPersonRelations.FirstOrDefault()), FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }

            return result;
        }

        public UniLockDBResult GetLocalDASAreaOid(out Dictionary<long, long> localDasAreaOidDictionary)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // Unlike Load, the out value stays null when the call fails.
            localDasAreaOidDictionary = null;
            try
            {
                DataLayerWrapped.GeLocalDASAreaOid(out localDasAreaOidDictionary);
            }
            catch (DataManipulationException dmExc)
            {
                result = dmExc.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dmExc.ToString()));
            }
            catch (Exception exc)
            {
                // This result gets no severity argument, unlike those in Save, Load and
                // LoadUsedBy.
                result = PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Exception, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Area));

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }
            return result;
        }

        public UniLockDBResult GetGroupDASAreaOid(out Dictionary<long, long> groupDasAreaOidDictionary)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            groupDasAreaOidDictionary = null;
            try
            {
                DataLayerWrapped.GetGroupDASAreaOid(out groupDasAreaOidDictionary);
            }
            catch (DataManipulationException dmExc)
            {
                result = dmExc.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dmExc.ToString()));
            }
            catch (Exception exc)
            {
                result = PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Exception, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Area));

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }
            return result;
        }

        public UniLockDBResult LoadUsedBy(long areaOid, out dbOIDDictionary usedByControlpoints, out dbOIDDictionary usedByDas)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            usedByControlpoints = new dbOIDDictionary();
            usedByDas = new dbOIDDictionary();

            try
            {
                // An oid of 0 skips both queries and returns OK with empty dictionaries.
                if (areaOid != 0)
                {
                    DataLayerWrapped.LoadControlpointsUsingArea(areaOid, out usedByControlpoints);
                    DataLayerWrapped.LoadDasGroupsUsingArea(areaOid, out usedByDas);
                }
            }
            catch (DataManipulationException dmExc)
            {
                result = dmExc.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dmExc.ToString()));
            }
            catch (Exception exc)
            {
                // The failure is reported with control point object info, not area object info.
                result = PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Exception, PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Controlpoint), FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }

            return result;
        }
        #endregion

        /// <summary>
        /// The log id is stored as a general element of type LastProcessedAreaLog, in its
        /// NumberValue.
        /// </summary>
        private long LoadLastProcessedLogId()
        {
            // If the stored element does not exist, 0 is returned

            var result = DataManipulation.GeneralElement.Load(out DomGeneralElement generalElement, GeneralElementType.LastProcessedAreaLog);

            // An empty result is allowed; any other non-OK result throws a critical
            // DataManipulationException.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, 
                PersistFactories.PersistInfo.Get(
                    result, 
                    PersistenceAction.Load, 
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.GeneralElement), 
                    PersistFactories.MessageInfo.Get("LoadGeneralElements")),
                FunctionFailSeverity.Critical);

            // IsOk is false only in the empty case here, since other failures have already thrown,
            // and that case returns 0.
            if (result.IsOk)
                return generalElement.NumberValue;

            return 0;
        }

        private void SaveLastProcessedLogId(long lastProcessedLogId)
        {
            // Only NumberValue is marked valid, as it is the only field that carries data.
            DomGeneralElement generalElement = new DomGeneralElement()
            {
                ElementType = GeneralElementType.LastProcessedAreaLog,
                NumberValue = lastProcessedLogId,
                ValidFields = GeneralElementValidField.NumberValue
            };

            var result = DataManipulation.GeneralElement.Save(generalElement);

            // Any non-OK save result throws, so SaveAreaPersonRelations never calls Complete when
            // the log id could not be written.
            DataManipulationException.ThrowConditional(!result.IsOk,
                PersistFactories.PersistInfo.Get(
                    result,
                    PersistenceAction.Create,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.GeneralElement),
                    PersistFactories.MessageInfo.Get("SaveGeneralElements")),
                FunctionFailSeverity.Critical);
        }
    }
}
