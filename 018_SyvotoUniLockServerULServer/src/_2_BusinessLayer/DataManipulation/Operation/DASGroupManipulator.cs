using System;
using System.Collections.Generic;
using System.Transactions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Provides operations related to DAS groups.
    /// </summary>
    public class DASGroupManipulator : DataManipulatorBase, IDASGroupManipulator
    {
        /// <summary>
        /// Kept so each saved group's alarm setup can be passed on to area monitoring after the
        /// database work is done.
        /// </summary>
        private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bizLayerFactory"></param>
        /// <param name="areaMonitoringLogic"></param>
        public DASGroupManipulator(IBusinessLayerFactory bizLayerFactory,
            IAreaMonitoringLogic areaMonitoringLogic) : base(bizLayerFactory)
        {
            m_AreaMonitoringLogic = areaMonitoringLogic;
        }

        /// <summary>
        /// Save the given DAS group. The DAS group is created if the OID is zero or updated if not.
        /// </summary>
        /// <param name="dasGroup">DAS group to save.</param>
        /// <param name="alarmSetup">Alarm setup belonging to the DAS group to save.</param>
        /// <param name="sessionInfo">Session info.</param>
        /// <param name="saveToLog">Save to log flag.</param>
        /// <param name="showLog">Show log flag.</param>
        /// <returns></returns>
        public UniLockDBResult Save(dbDASGroup dasGroup, dbAlarmSetup alarmSetup,
            dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            return Save(dasGroup, alarmSetup, null, sessionInfo, saveToLog, showLog);
        }

        /// <summary>
        /// Save the given DAS group. 
        /// The DAS group is created if the OID is zero or updated if not. 
        /// Also adds a locality number for every gateway if a group number is given.
        /// </summary>
        /// <param name="dasGroup">DAS group to save.</param>
        /// <param name="alarmSetup">Alarm setup belonging to the control to save.</param>
        /// <param name="groupNumber">Control group number. Will only be added if it has a value</param>
        /// <param name="sessionInfo">Session info.</param>
        /// <param name="saveToLog">Save to log flag.</param>
        /// <param name="showLog">Show log flag.</param>
        /// <returns>Results of save operation.</returns>
        public UniLockDBResult Save(dbDASGroup dasGroup, dbAlarmSetup alarmSetup, byte? groupNumber,
            dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            // Stays OK unless a catch block replaces it; failures are reported through the
            // returned result, never rethrown to the caller.
            UniLockDBResult uniLockDbResult = UniLockDBResult.OK;

            try
            {
                // Read before anything is saved, because saving assigns an OID and would make the
                // group look existing afterwards; the log entry and change events rely on this
                // value.
                bool isNew = dasGroup.IsNewObject();

                // Set GUID when a new DAS is created and no GUID is set
                if (isNew && dasGroup.Guid == Guid.Empty)
                {
                    // Only new groups get a fresh GUID; an existing group keeps its GUID, and a
                    // caller-supplied GUID on a new group is kept as well.
                    dasGroup.Guid = Guid.NewGuid();
                }

                // The name check runs before the transaction opens, so a duplicate name fails
                // without starting any database work.
                DataLayerWrapped.VerifyUniqueNameComplied(UniLockObjectType.Kontrolgruppe, dasGroup.OID, dasGroup.ObjectName, PersistenceInfo.PersistenceAction.Save);

                using (TransactionScope transactionScope = TransactionScopeFactory.Get())
                {
                    //Save alarmsetup
                    ValidateAlarmSetup(alarmSetup);
                    // The alarm setup is saved first because the group row stores its OID;
                    // validation runs just before so that out-of-range values never reach the
                    // database.
                    dasGroup.AlarmSetupOID = DataLayerWrapped.SaveAlarmSetup(alarmSetup, 0);

                    //Save das group object
                    DataLayerWrapped.SaveBaseTypeDomObjectAndValidateOid(dasGroup, UniLockObjectType.Kontrolgruppe, dasGroup.OID);

                    //Save department
                    DataLayerWrapped.SaveDepartment(dasGroup.Department, dasGroup.OID);

                    // Runs after the group is saved because the locality rows need the group's
                    // OID; it is inside the transaction, so a failure on any gateway rolls back
                    // the whole save.
                    AddDasGroupNumberToLocalities(dasGroup, groupNumber);

                    // The log entry is inside the transaction, so it is only kept when the group
                    // itself is committed.
                    DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(isNew 
                        ? PollingLogNumber.Data_Controlgroup_is_created_with_Name 
                        : PollingLogNumber.Data_Controlgroup_is_updated_with_Name, dasGroup.OID, dasGroup.ObjectName, dasGroup.Guid), sessionInfo, saveToLog, showLog);

                    transactionScope.Complete();
                }

                // Engine, area monitoring, subscribers and clients are told only after the commit;
                // if any of these throws, the data stays saved but the method still returns a
                // failure result.
                if (IsEngineAvailable)
                {
                    Engine.SaveDASGroup(dasGroup);
                }

                m_AreaMonitoringLogic.UpdateDasGroup(dasGroup.OID, alarmSetup);

                // Web API subscribers are keyed by GUID and WCF clients by OID, which is why both
                // notifications are sent.
                SubscriptionEngine.SetupUpdated(dasGroup.Guid, dasGroup.OID, isNew ? ObjectChangedEvent.Created : ObjectChangedEvent.Updated);

                ServerToClientMessageHandler.SendObjectChangedMessage(dasGroup.OID, isNew ? ObjectChangedEvent.Created : ObjectChangedEvent.Updated);
            }
            catch (DataManipulationException ex)
            {
                // A DataManipulationException already carries a specific result, so that result is
                // passed on rather than replaced by the generic SQL error below.
                uniLockDbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                // Any other exception is reported as InternalSQLError with FatalAlarm severity.
                uniLockDbResult = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.InternalSQLError, PersistenceInfo.PersistenceAction.Save, PersistFactories.ObjectInfo.Get(dasGroup), FunctionFailSeverity.FatalAlarm);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }
            return uniLockDbResult;
        }

        /// <summary>
        /// Load the DAS group and the dependencies based on the given OID.
        /// </summary>
        /// <param name="dasGroup">Out parameter: loaded DAS group object.</param>
        /// <param name="alarmSetup">Out parameter: loaded alarmsetup object.</param>
        /// <param name="usedByControlpoints">Out parameter: loaded controlpoints that uses this DAS group's OID.</param>
        /// <param name="primaryDas">Out parameter: loaded DAS groups that reference the DAS group OID as primary.</param>
        /// <param name="subDas">Out parameter: loaded DAS groups that reference the DAS group OID as sub.</param>
        /// <param name="oid">DAS group OID to load.</param>
        /// <returns>Loading results.</returns>
        public UniLockDBResult Load(out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, out List<dbBaseTypeName> usedByControlpoints, out List<dbBaseTypeName> primaryDas, out List<dbBaseTypeName> subDas, long oid)
        {
            UniLockDBResult uniLockDbResult;
            uniLockDbResult = UniLockDBResult.OK;
            // The out parameters are set to null before the try, so if loading fails partway,
            // callers get nulls or partial objects together with a non-OK result.
            dasGroup = null;
            alarmSetup = null;
            usedByControlpoints = null;
            primaryDas = null;
            subDas = null;

            try
            {
                // Load das group and the corresponding alarm setup
                DataLayerWrapped.LoadDasGroup(out dasGroup, out alarmSetup, oid);

                // Load department
                DataLayerWrapped.LoadDepartment(out dasGroup.Department, dasGroup.OID);

                // Load other objects that depends on DasGroup
                DataLayerWrapped.LoadControlpointsUsingDasGroup(out usedByControlpoints, dasGroup.OID);
                // Fills two lists in one call: groups that use this group as primary and groups
                // that use it as sub.
                DataLayerWrapped.LoadDasGroupsUsingDasGroup(out primaryDas, out subDas, dasGroup.OID);
            }
            catch (DataManipulationException ex)
            {
                uniLockDbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                uniLockDbResult = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.InternalSQLError, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(oid), FunctionFailSeverity.FatalAlarm);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return uniLockDbResult;
        }

        /// <summary>
        /// A null group number adds nothing. Otherwise every gateway gets a locality number that
        /// holds the same group number.
        /// </summary>
        private void AddDasGroupNumberToLocalities(dbDASGroup dasGroup, byte? groupNumber)
        {
            if (groupNumber.HasValue)
            {
                List<Gateway> gatewayLocalities;
                // With no gateways loaded, the loop saves nothing and no error is raised.
                BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Gateway.LoadAll(out gatewayLocalities);

                foreach (var locality in gatewayLocalities)
                {
                    var localityNumber = CreateLocalityNumber(dasGroup.OID, groupNumber.Value, locality);
                    SaveLocalityNumber(localityNumber);
                }
            }
        }

        /// <summary>
        /// Both star numbers must be at most 254, so 254 is accepted and 255 is rejected. Throwing
        /// here, inside the transaction scope, means nothing from this save is committed.
        /// </summary>
        private void ValidateAlarmSetup(dbAlarmSetup alarmSetup)
        {
            var persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error_In_Parameter, PersistenceInfo.PersistenceAction.ValidateData, PersistFactories.ObjectInfo.Get(alarmSetup), PersistFactories.MessageInfo.Get($"ValidateAlarmSetup  Alarmsetup.OID={alarmSetup.OID}"));

            if (alarmSetup.StjernetalManuelTilkobling > 254)
            {
                throw new DataManipulationException(persistInfo, FunctionFailSeverity.FatalAlarm);
            }

            if (alarmSetup.StjernetalTotalTilkobling > 254)
            {
                throw new DataManipulationException(persistInfo, FunctionFailSeverity.FatalAlarm);
            }
        }

        private dbLokalitetsNummer CreateLocalityNumber(long dasGroupOid, byte groupNumber, Gateway locality)
        {
            return new dbLokalitetsNummer
            {
                LokalitetOid = locality.OID,
                ObjektOid = dasGroupOid,
                ObjektNummer = groupNumber,
                Slags = UniLockObjectType.Kontrolgruppe
            };
        }

        private void SaveLocalityNumber(dbLokalitetsNummer localityNumber)
        {
            // DataLayer is used directly here, so the result is checked by hand and turned into an
            // exception; that exception makes the surrounding transaction roll back.
            var result = DataLayer.SaveLokalitetsNumre(localityNumber);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(localityNumber),
                PersistFactories.MessageInfo.Get($"SaveLocalityNumber  LocalityNumber.Lokalitet_OID={localityNumber.LokalitetOid}"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.FatalAlarm);
        }
    }
}
