/*
 * Stores and retrieves control points (dbKPunkt) along with their log setting, input and output
 * settings, alarm setup, department, locality, screen alarms and forced security level settings.
 * It also answers access and timetable queries about one control point. Each public method sets
 * its out values to defaults and calls a private helper or the data layer. It turns a
 * DataManipulationException into the result that exception carries, and any other exception into
 * an ExceptionThrown result, tracing both. The private helpers check every data layer result and
 * throw DataManipulationException, so one failing step ends the whole call. Save runs its database
 * steps inside one transaction scope, and only after that scope closes does it notify the engine,
 * area monitoring, subscriptions and connected clients.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Validators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Manipulator for controlunit domain objects
    /// </summary>
    public class ControlpointManipulator : DataManipulatorBase, IControlpointManipulator
    {
        /// <summary>
        /// The area monitoring logic
        /// </summary>
        readonly IAreaMonitoringLogic m_AreaMonitoringLogic;

        /// <summary>
        /// The rights manipulator
        /// </summary>
        readonly IEffectiveAccessRightsManipulator m_EffectiveRightsManipulator;

        /// <summary>
        /// The data contracts factory
        /// </summary>
        readonly DataContractsFactory m_DataContractsFactory;

        #region Public functions

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlpointManipulator" /> class.
        /// </summary>
        /// <param name="bizLayerFactory">The biz layer factory.</param>
        /// <param name="areaMonitoringLogic">The area monitoring logic.</param>
        /// <param name="effectiveRightsManipulator">The effective rights manipulator.</param>
        public ControlpointManipulator(IBusinessLayerFactory bizLayerFactory,
            IAreaMonitoringLogic areaMonitoringLogic,
            IEffectiveAccessRightsManipulator effectiveRightsManipulator)
            : base(bizLayerFactory)
        {
            // Both collaborators are kept for the life of the instance. Save notifies
            // m_AreaMonitoringLogic after the commit, and the person and key access queries go
            // through m_EffectiveRightsManipulator.
            m_AreaMonitoringLogic = areaMonitoringLogic;
            m_EffectiveRightsManipulator = effectiveRightsManipulator;

            // One factory per manipulator, used by SaveInputSettings, SaveOutputSettings and
            // SaveForcedSecurityLevelSettings to call CreateMissingSettings before their lists are
            // written.
            m_DataContractsFactory = new DataContractsFactory();
        }

        /// <summary>
        /// Saves the specified controlpoint.
        /// </summary>
        /// <param name="controlpoint">The controlpoint.</param>
        /// <param name="logSetting">The log setting.</param>
        /// <param name="logSettingTimetables">The log setting timetables.</param>
        /// <param name="logSettingConditions">The log setting conditions.</param>
        /// <param name="alarmSetup">The alarm setup.</param>
        /// <param name="forcedSecurityLevelSettings">The forced security level settings.</param>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="saveToLog">if set to <c>true</c> [save to log].</param>
        /// <param name="showLog">if set to <c>true</c> [show log].</param>
        /// <returns>UniLockDBResult.</returns>
        /// <exception cref="DataManipulationException"></exception>
        public UniLockDBResult Save(dbKPunkt controlpoint, 
            dbLogOpsaetning logSetting, 
            Dictionary<ushort, long> logSettingTimetables, 
            Dictionary<ushort, long> logSettingConditions,
            dbAlarmSetup alarmSetup,
            List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings,
            dbSessionInfo sessionInfo,
            bool saveToLog,
            bool showLog)
        {
            // Stays OK unless a catch block below replaces it; nothing in the try body assigns it.
            var result = UniLockDBResult.OK;

            try
            {
                // Read before anything is saved, so the operator log number, the subscription
                // event and the client message all reflect the state the caller passed in, not the
                // state after the save.
                var isNew = controlpoint.IsNewObject();

                // Every database step up to Complete shares this scope. If any helper throws, the
                // scope is disposed without Complete and the partial work is not committed,
                // including the deletions done by SaveForcedSecurityLevelSettings.
                using (var transaction = TransactionScopeFactory.Get())
                {
                    long controlpointOid;
                    // Resolves the stored OID that matches this control point's identity; the
                    // helper throws if the lookup fails. The OID found here is handed to
                    // SaveBaseTypeDomObjectAndValidateOid a few steps later.
                    FindControlpointOidFromLid(out controlpointOid, controlpoint);

                    // NOTE: This must be done before attempting to save the controlpoint since the 'LogOpsaetning_OID' could be changed in the method and it is needed in controlpoint equals
                    SaveLogSetting(logSetting, logSettingTimetables, logSettingConditions, controlpoint);

                    // A reserved key count of 0 is raised to 1 before saving, so
                    // ValidateActiveKeysCount compares against at least 1 for an object that
                    // arrived with 0.
                    SetReservedKeysCount(controlpoint);

                    // This step has to come before everything that uses controlpoint.OID, because
                    // the department, settings, locality move, alarm setup, screen alarms and
                    // forced settings are all keyed on the OID as it stands after this call.
                    DataLayerWrapped.SaveBaseTypeDomObjectAndValidateOid(controlpoint, UniLockObjectType.Controlpoint, controlpointOid, true);
                    // Runs after the base save and inside the transaction. If the control point
                    // now has more valid keys than AntalNoeglerReserveret, a TooManyKeysActive
                    // exception aborts the save.
                    ValidateActiveKeysCount(controlpoint);

                    // Department rows are written against the OID produced by the base save.
                    DataLayerWrapped.SaveDepartment(controlpoint.Department, controlpoint.OID);
                    // Inputs and outputs are padded by CreateMissingSettings and stamped with this
                    // control point's OID before being written.
                    SaveInputSettings(controlpoint.InputSetup, controlpoint.OID);
                    SaveOutputSettings(controlpoint.OutputSetup, controlpoint.OID);
                    // Uses controlpoint.LocalityOID as supplied by the caller; Load fills that
                    // field through SetLocalityOidForControlpoint, so a load followed by a save
                    // keeps the locality.
                    MoveControlpointToLocality(controlpoint);
                    // Validation comes before SaveAlarmSetup so an out-of-range alarm setup is
                    // never written. A null alarmSetup fails inside the validator and lands in the
                    // general catch.
                    ValidateAlarmSetup(alarmSetup);
                    // NOTE: This must be done after SaveBaseTypeDomObject since the alarmsetup is a kpunkt 1-x object and will be 
                    //       deleted and added again on a save.
                    DataLayerWrapped.SaveAlarmSetup(alarmSetup, controlpoint.OID);
                    // A null ScreenAlarms container is skipped by the helper, leaving stored
                    // screen alarms untouched.
                    SaveScreenAlarms(controlpoint);
                    // Existing forced security level rows for this OID are deleted and the padded
                    // list is re-inserted.
                    SaveForcedSecurityLevelSettings(forcedSecurityLevelSettings, controlpoint.OID);

                    // Called on every save, inside the same transaction as the control point
                    // changes.
                    DataLayer.ReleaseUnusedDasGroupLocalityNumbers();

                    // Writes an operator action with _22003 for a new control point and _22004 for
                    // an existing one. saveToLog and showLog are passed through unchanged.
                    DataManipulation.OperatorActionInternal.SaveLogInternal(
                        new dbOperatorAction(isNew ? PollingLogNumber._22003 : PollingLogNumber._22004, controlpoint.OID, controlpoint.Navn),
                        sessionInfo, saveToLog, showLog);

                    // Marks the scope for commit; without this call none of the steps above would
                    // persist.
                    transaction.Complete();
                }

                // NOTE: Must supply alarmsetup as entity has been saved in transaction above
                if (IsEngineAvailable)
                {
                    // The alarm setup object supplied by the caller is handed to the engine here,
                    // because the saved entity is not reloaded after the transaction.
                    Engine.SaveKPunkt(controlpoint, alarmSetup, true);
                }

                // These three notifications run only when every transactional step succeeded. If
                // one of them throws, the catch blocks still report a failure even though the
                // database changes are already committed.
                m_AreaMonitoringLogic.UpdateControlPoint(alarmSetup);
                SubscriptionEngine.SetupUpdated(controlpoint.Guid, controlpoint.OID, isNew? ObjectChangedEvent.Create : ObjectChangedEvent.Update);
                ServerToClientMessageHandler.SendObjectChangedMessage(controlpoint.OID, isNew ? ObjectChangedEvent.Create : ObjectChangedEvent.Update);
            }
            catch (DataManipulationException ex)
            {
                // DataManipulationException carries its own UniLockDBResult, built by the throwing
                // helper, and that result is returned unchanged.
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                // Any other exception, such as a NullReferenceException or one from the
                // transaction scope, becomes an ExceptionThrown result describing this control
                // point.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Create, PersistFactories.ObjectInfo.Get(controlpoint));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Gets the control point identifier dictionary.
        /// </summary>
        /// <param name="controlPointIdDictionary">The control point identifier dictionary.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary)
        {
            var result = UniLockDBResult.OK;

            // Set to null rather than to an empty dictionary, so a failed call leaves the caller
            // with null, and callers must check the result before using it.
            controlPointIdDictionary = null;

            try
            {
                // The dictionary comes straight from the data layer wrapper; this method adds only
                // the exception-to-result mapping.
                DataLayerWrapped.GetControlPointIdNumberDictionary(out controlPointIdDictionary);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Controlpoint));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Gets the control point identifier number from oid.
        /// </summary>
        /// <param name="idNumber">The identifier number.</param>
        /// <param name="oid">The oid.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult GetControlPointIdNumberFromOid(out int idNumber, long oid)
        {
            var result = UniLockDBResult.OK;

            // A failed lookup leaves idNumber at 0, so 0 cannot tell an error apart from a real id
            // number without checking the result.
            idNumber = 0;

            try
            {
                DataLayerWrapped.GetControlPointIdNumberFromOid(out idNumber, oid);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(oid));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Gets the areas using control point.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="areasUsingControlPoint">The areas using control point.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult GetAreasUsingControlPoint(long controlPointOid, out dbOIDDictionary areasUsingControlPoint)
        {
            var result = UniLockDBResult.OK;
            // Null on failure, as in GetControlPointIdNumberDictionary.
            areasUsingControlPoint = null;

            try
            {
                // Loads the areas that reference the given control point OID; no check is made
                // here that the OID exists.
                DataLayerWrapped.LoadAreasUsingControlPoint(controlPointOid, out areasUsingControlPoint);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Controlpoint));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads the specified controlpoint.
        /// </summary>
        /// <param name="controlpoint">The controlpoint.</param>
        /// <param name="logSetting">The log setting.</param>
        /// <param name="logSettingTimetables">The log setting timetables.</param>
        /// <param name="logSettingConditions">The log setting conditions.</param>
        /// <param name="alarmSetup">The alarm setup.</param>
        /// <param name="forcedSecurityLevelSettings">The forced security level settings.</param>
        /// <param name="identificationField">The identification field.</param>
        /// <param name="uniqueField">The unique field.</param>
        /// <returns>UniLockDBResult.</returns>
        /// <exception cref="DataManipulationException"></exception>
        public UniLockDBResult Load(out dbKPunkt controlpoint, out dbLogOpsaetning logSetting, out Dictionary<ushort, long> logSettingTimetables, out Dictionary<ushort, long> logSettingConditions, out dbAlarmSetup alarmSetup, out List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.NONE)
        {
            var result = UniLockDBResult.OK;

            // The out values start as empty objects. On failure they may hold whatever the steps
            // before the failing one had assigned, or these empty defaults for steps not reached.
            controlpoint = new dbKPunkt();
            logSetting = new dbLogOpsaetning();
            logSettingTimetables = new Dictionary<ushort, long>();
            logSettingConditions = new Dictionary<ushort, long>();
            alarmSetup = new dbAlarmSetup();
            forcedSecurityLevelSettings = new List<dbForcedSecurityLevelSetup>();

            try
            {
                long controlpointOid;
                // identificationField is interpreted according to uniqueField. With the default
                // NONE the wrapper decides how to match it. This lookup must succeed before
                // anything else is loaded.
                DataLayerWrapped.GetBaseTypeIdObjectOid(out controlpointOid, UniLockObjectType.Controlpoint, identificationField, uniqueField);

                DataLayerWrapped.LoadBaseTypeDomObject(out controlpoint, UniLockObjectType.Controlpoint, controlpointOid);

                // Department and locality are filled into the loaded control point itself rather
                // than returned separately.
                DataLayerWrapped.LoadDepartment(out controlpoint.Department, controlpoint.OID);
                SetLocalityOidForControlpoint(controlpoint);

                // Must follow LoadBaseTypeDomObject, because the log setting is found through the
                // LogOpsaetning_OID stored on the loaded control point.
                LoadLogSetting(out logSetting, out logSettingTimetables, out logSettingConditions, controlpoint.LogOpsaetning_OID);

                List<dbInputOpsaetning> inputSettings;
                // Uses the throwing helper directly, so an empty input list is accepted while any
                // other non-OK result aborts the load.
                LoadInputSettings_Exe(out inputSettings, controlpoint.OID);
                controlpoint.InputSetup = inputSettings;

                List<dbOutputOpsaetning> outputSettings;
                LoadOutputSettings_Exe(out outputSettings, controlpoint.OID);
                controlpoint.OutputSetup = outputSettings;

                // Loads the alarm setup tied to this control point OID into a separate out value;
                // it is not attached to the control point object.
                DataLayerWrapped.LoadAlarmSetup(out alarmSetup, controlpoint.OID);
                LoadForcedSecurityLevelSettings(out forcedSecurityLevelSettings, controlpoint.OID);

                ScreenAlarmContainer screenAlarms;
                // The screen alarm helper's result is ignored here; only an exception from it
                // changes the outcome of Load.
                LoadScreenAlarms_Exe(out screenAlarms, controlpointOid);
                controlpoint.ScreenAlarms = screenAlarms;
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Controlpoint));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Gets the oid from identifier.
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="identificationField">The identification field.</param>
        /// <param name="uniquefield">The uniquefield.</param>
        /// <returns>UniLockDBResult.</returns>
        /// <exception cref="DataManipulationException"></exception>
        public UniLockDBResult GetOidFromIdentifier(out long oid, object identificationField, DaoUniqueField uniquefield)
        {
            var result = UniLockDBResult.OK;

            // Left at 0 when the lookup fails.
            oid = 0;

            try
            {
               // Same lookup that Load and LoadGroupsUsing use to turn an identifier into an OID,
               // exposed on its own.
               DataLayerWrapped.GetBaseTypeIdObjectOid(out oid, UniLockObjectType.Controlpoint, identificationField, uniquefield);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Controlpoint));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads all.
        /// </summary>
        /// <param name="controlpoints">The controlpoints.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult LoadAll(out Dictionary<long, dbKPunkt> controlpoints)
        {
            // Empty when the first load fails, so callers get an empty dictionary and the failing
            // result rather than null.
            controlpoints = new Dictionary<long, dbKPunkt>();

            UniLockDBResult result;

            try
            {
                List<dbBaseTypeDOM> baseTypeDomObjects;

                // Only this first load decides the returned result; the later LoadAllDomObjects
                // and LoadAllBaseTypeObjects calls in this block do not change result.
                result = DataLayer.LoadAllDomObjects(out baseTypeDomObjects, UniLockObjectType.Controlpoint);

                if (result.IsOk)
                {
                    // The foreach casts each base object to dbKPunkt; an element of another type
                    // would throw InvalidCastException and end in the general catch.
                    foreach (dbKPunkt controlpoint in baseTypeDomObjects)
                    {
                        if (controlpoint != null)
                        {
                            // Indexer assignment means a duplicate OID does not throw; the later
                            // object replaces the earlier one.
                            controlpoints[controlpoint.OID] = controlpoint;
                        }
                    }

                    // All input settings of every control point are loaded in one call and grouped
                    // by KPunkt_OID below, rather than queried once per control point.
                    DataLayer.LoadAllDomObjects(out baseTypeDomObjects, UniLockObjectType.IndstillingIndgang);

                    Dictionary<long, List<dbInputOpsaetning>> inputOpsaetningerByKPunkt = new Dictionary<long, List<dbInputOpsaetning>>();
                    foreach (dbInputOpsaetning inputOpsaetning in baseTypeDomObjects)
                    {
                        List<dbInputOpsaetning> inputListing;
                        // A missing key yields a new list, and the assignment below stores it, so
                        // the first setting for a control point creates its list and later ones
                        // append to it.
                        if (!inputOpsaetningerByKPunkt.TryGetValue(inputOpsaetning.KPunkt_OID, out inputListing))
                        {
                            inputListing = new List<dbInputOpsaetning>();
                        }

                        inputListing.Add(inputOpsaetning);
                        inputOpsaetningerByKPunkt[inputOpsaetning.KPunkt_OID] = inputListing;
                    }

                    // Output settings are grouped the same way as the inputs above.
                    DataLayer.LoadAllDomObjects(out baseTypeDomObjects, UniLockObjectType.IndstillingUdgang);

                    Dictionary<long, List<dbOutputOpsaetning>> outputOpsaetningerByKPunkt = new Dictionary<long, List<dbOutputOpsaetning>>();
                    foreach (dbOutputOpsaetning outputOpsaetning in baseTypeDomObjects)
                    {
                        List<dbOutputOpsaetning> outputListing;
                        if (!outputOpsaetningerByKPunkt.TryGetValue(outputOpsaetning.KPunkt_OID, out outputListing))
                        {
                            outputListing = new List<dbOutputOpsaetning>();
                        }

                        outputListing.Add(outputOpsaetning);
                        outputOpsaetningerByKPunkt[outputOpsaetning.KPunkt_OID] = outputListing;
                    }

                    List<dbBaseType> baseTypeObjects;
                    // Screen alarms are read as plain base type objects from the Instance database
                    // and grouped into one ScreenAlarmContainer per ControlPointOid.
                    DataLayer.LoadAllBaseTypeObjects(out baseTypeObjects, DatabaseType.Instance, UniLockObjectType.ScreenAlarm);

                    Dictionary<long, ScreenAlarmContainer> screenAlarmsByKPunkt = new Dictionary<long, ScreenAlarmContainer>();
                    foreach (dbControlPointScreenAlarm screenAlarm in baseTypeObjects)
                    {
                        // Null entries are skipped here, as they are for control points above.
                        if (screenAlarm != null)
                        {
                            ScreenAlarmContainer screenAlarmContainer;
                            if (!screenAlarmsByKPunkt.TryGetValue(screenAlarm.ControlPointOid, out screenAlarmContainer))
                            {
                                screenAlarmContainer = new ScreenAlarmContainer();
                            }

                            screenAlarmContainer.AddScreenAlarm(screenAlarm);
                            screenAlarmsByKPunkt[screenAlarm.ControlPointOid] = screenAlarmContainer;
                        }
                    }

                    // Attaches the grouped data only when a group exists. A control point with no
                    // inputs, outputs or screen alarms keeps whatever value those properties had
                    // after loading.
                    foreach (dbKPunkt controlpoint in controlpoints.Values)
                    {
                        List<dbInputOpsaetning> inputOpsaetninger;
                        // Settings whose KPunkt_OID matches no loaded control point stay in the
                        // lookup and are never attached.
                        if (inputOpsaetningerByKPunkt.TryGetValue(controlpoint.OID, out inputOpsaetninger))
                        {
                            controlpoint.InputSetup = inputOpsaetninger;
                        }
                        List<dbOutputOpsaetning> outputOpsaetninger;
                        if (outputOpsaetningerByKPunkt.TryGetValue(controlpoint.OID, out outputOpsaetninger))
                        {
                            controlpoint.OutputSetup = outputOpsaetninger;
                        }
                        ScreenAlarmContainer screenAlarmContainer;
                        if (screenAlarmsByKPunkt.TryGetValue(controlpoint.OID, out screenAlarmContainer))
                        {
                            controlpoint.ScreenAlarms = screenAlarmContainer;
                        }
                    }
                }
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Controlpoint));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads the groups using controlpoint.
        /// </summary>
        /// <param name="usedByGroups">The used by groups.</param>
        /// <param name="identificationField">The identification field.</param>
        /// <param name="uniqueField">The unique field.</param>
        /// <returns>UniLockDBResult.</returns>
        /// <exception cref="DataManipulationException"></exception>
        public UniLockDBResult LoadGroupsUsing(out List<dbGroupControlPointAccessRight> usedByGroups, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.NONE)
        {
            var result = UniLockDBResult.OK;

            // Empty list when the OID lookup fails before LoadGroupsUsed runs.
            usedByGroups = new List<dbGroupControlPointAccessRight>();

            try
            {
                long controlpointOid;
                // Resolves the identifier first, so a bad identifier fails before the group query
                // is made.
                DataLayerWrapped.GetBaseTypeIdObjectOid(out controlpointOid, UniLockObjectType.Controlpoint, identificationField, uniqueField);

                LoadGroupsUsed(out usedByGroups, controlpointOid);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Controlpoint));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }


            return result;
        }

        /// <summary>
        /// Loads the input settings.
        /// </summary>
        /// <param name="inputSettings">The input settings.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult LoadInputSettings(out List<dbInputOpsaetning> inputSettings, long controlpointOid)
        {
            var result = UniLockDBResult.OK;
            // On success this list is replaced by the helper's list, and an empty result from the
            // data layer still returns OK, because the helper's result is not passed on.
            inputSettings = new List<dbInputOpsaetning>();

            try
            {
                LoadInputSettings_Exe(out inputSettings, controlpointOid);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.IndstillingIndgang));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads the output settings.
        /// </summary>
        /// <param name="outputSettings">The output settings.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult LoadOutputSettings(out List<dbOutputOpsaetning> outputSettings, long controlpointOid)
        {
            var result = UniLockDBResult.OK;
            // Same pattern as LoadInputSettings, for output settings.
            outputSettings = new List<dbOutputOpsaetning>();

            try
            {
                LoadOutputSettings_Exe(out outputSettings, controlpointOid);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.IndstillingUdgang));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads for alarm view.
        /// </summary>
        /// <param name="controlpointsWithDas">The controlpoints with das.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult LoadForAlarmView(out List<ControlPointAndAlarmSetup> controlpointsWithDas)
        {
            var result = UniLockDBResult.OK;
            controlpointsWithDas = new List<ControlPointAndAlarmSetup>();

            try
            {
                List<dbKPunkt> controlpoints;
                // Loads every control point, every alarm setup, every control-point-specific alarm
                // setup and every DAS group in full, then joins them in memory in
                // FindControlpointsWithDas.
                DataLayerWrapped.LoadBaseTypeDomObjects(out controlpoints, UniLockObjectType.Controlpoint);

                List<dbAlarmSetup> alarmSetups;
                DataLayerWrapped.LoadBaseTypeDomObjects(out alarmSetups, UniLockObjectType.AlarmSetup);

                // NOTE: Load the controlpoint specific alarm setups (alarmsetups with KPunkt_OID != 0)
                List<dbAlarmSetup> controlpointAlarmSetups;
                DataLayerWrapped.LoadBaseTypeDomObjects(out controlpointAlarmSetups, UniLockObjectType.ControlpointAlarmSetup);

                List<dbDASGroup> dasGroups;
                DataLayerWrapped.LoadBaseTypeDomObjects(out dasGroups, UniLockObjectType.DasGroup);

                // A failure for any one control point, such as one without a specific alarm setup,
                // ends up in a catch block and returns a failing result with the list as it stood
                // at that point.
                FindControlpointsWithDas(out controlpointsWithDas, controlpoints, alarmSetups, controlpointAlarmSetups, dasGroups);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.ControlpointAlarmSetup));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }


            return result;
        }

        /// <summary>
        /// Gets the person and key access for control point.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="limitPersons">if set to <c>true</c> [limit persons].</param>
        /// <param name="numberOfPersons">The number of persons.</param>
        /// <param name="personAccess">The person access.</param>
        /// <param name="numberOfValidKeys">The number of valid keys.</param>
        /// <param name="numberOfInvalidKeys">The number of invalid keys.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult GetPersonAndKeyAccessForControlPoint(long controlPointOid, bool limitPersons, out int numberOfPersons, out List<PersonAccess> personAccess, out int numberOfValidKeys, out int numberOfInvalidKeys)
        {
            var result = UniLockDBResult.OK;
            numberOfPersons = 0;
            // personAccess starts as an empty list, but the helper may set it to null when
            // limitPersons is true and more than 500 persons are found.
            personAccess = new List<PersonAccess>();
            numberOfValidKeys = 0;
            numberOfInvalidKeys = 0;

            try
            {
                List<KeyAccess> keyAccess;
                // Key counts below are taken from keyAccess, which the person limit never
                // shortens.
                LoadPersonAndKeyAccess(controlPointOid, limitPersons, out numberOfPersons, out personAccess, out keyAccess);
                // Each key counts as valid or invalid by its Valid flag. For example, keys flagged
                // true, true and false give numberOfValidKeys 2 and numberOfInvalidKeys 1.
                foreach (KeyAccess key in keyAccess)
                {
                    if (key.Valid)
                    {
                        numberOfValidKeys++;
                    }
                    else
                    {
                        numberOfInvalidKeys++;
                    }
                }
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Gets the persons access information.
        /// </summary>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <param name="limitOnPersons">if set to <c>true</c> [limit on persons].</param>
        /// <param name="personsAccessInfoCount">The persons access information count.</param>
        /// <param name="personsAccessInfo">The persons access information.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult GetPersonsAccessInfo(long controlpointOid, bool limitOnPersons, out int personsAccessInfoCount, out List<dbPersonsAccessInfo> personsAccessInfo)
        {
            var result = UniLockDBResult.OK;
            personsAccessInfoCount = 0;
            personsAccessInfo = new List<dbPersonsAccessInfo>();

            try
            {
                // The count and the list come from two sources: the effective rights manipulator
                // first, then the data layer with limitOnPersons.
                LoadPersonsAccessInfo(controlpointOid, limitOnPersons, out personsAccessInfoCount, out personsAccessInfo);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Changes the keycode.
        /// </summary>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult ChangeKeycode(long controlpointOid)
        {
            var result = UniLockDBResult.OK;

            try
            {
                // The work is a single data layer call; a non-OK result is rethrown by the helper
                // and returned here as that exception's result.
                ChangeKeycode_Exe(controlpointOid);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Create, PersistFactories.ObjectInfo.Get(controlpointOid));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Gets the persons with direct access.
        /// </summary>
        /// <param name="personsWithDirectAccess">The persons with direct access.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult GetPersonsWithDirectAccess(out List<dbPersonsAccessInfo> personsWithDirectAccess, long controlpointOid)
        {
            var result = UniLockDBResult.OK;
            // Null on failure, unlike most other list outputs in this class, which default to
            // empty lists.
            personsWithDirectAccess = null;

            try
            {
                LoadPersonsDirectAccessInfo(out personsWithDirectAccess, controlpointOid);

            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonName));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Gets the items with timetables related to controlpoint.
        /// </summary>
        /// <param name="timetableRelatedObjects">The values.</param>
        /// <param name="checksumRecalculated">The checksum recalculated.</param>
        /// <param name="checksumUsedByPoller">The checksum used by poller.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <param name="dasType">Type of the das.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult GetItemsWithTimetablesRelatedToControlpoint(out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects, out ushort checksumRecalculated, out ushort checksumUsedByPoller, long controlpointOid, DASType dasType)
        {
            var result = UniLockDBResult.OK;

            timetableRelatedObjects = new Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>>();
            checksumRecalculated = 0;
            checksumUsedByPoller = 0;

            try
            {
                // Loads the timetable-related objects, computes two checksums, renames the keys
                // with their timetable index and sorts them, all in the helper.
                LoadObjectsWithTimetablesRelatedToControlpoint(out timetableRelatedObjects, out checksumRecalculated, out checksumUsedByPoller, controlpointOid, dasType);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeTable));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;

        }

        /// <summary>
        /// Gets the list of used timetables for kpunkt.
        /// </summary>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <param name="timetableOids">The timetable oids.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult GetListOfUsedTimetablesForKPunkt(long controlpointOid, out HashSet<long> timetableOids)
        {
            var result = UniLockDBResult.OK;

            timetableOids = new HashSet<long>();

            try
            {
                // Besides loading the set, the helper raises or clears the too-many-timetables
                // alarm flag on the live control unit, so this read has side effects.
                LoadListOfUsedTimetablesForControlpoint(controlpointOid, out timetableOids);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeTable));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads the screen alarms.
        /// </summary>
        /// <param name="screenAlarms">The screen alarms.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <returns>UniLockDBResult.</returns>
        public UniLockDBResult LoadScreenAlarms(out ScreenAlarmContainer screenAlarms, long controlpointOid)
        {
            // The container created here is replaced by the one the data layer returns, so its
            // initial capacity of 16 matters only if the call throws before assigning.
            screenAlarms = new ScreenAlarmContainer(16);

            UniLockDBResult result;
            try
            {
                // The helper's result is returned as is, so a caller can receive the data layer's
                // empty-result status rather than OK when no screen alarms exist.
                result = LoadScreenAlarms_Exe(out screenAlarms, controlpointOid);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionThrown, PersistenceAction.Create, PersistFactories.ObjectInfo.Get(controlpointOid));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        #endregion Public functions

        #region Validation and private functions

        /// <summary>
        /// Changes the keycode exe.
        /// </summary>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        private void ChangeKeycode_Exe(long controlpointOid)
        {
            // The result is wrapped with PersistenceAction.Create and the control point OID; a
            // non-OK result throws.
            var result = DataLayer.ChangeKeycodeKPunkt(controlpointOid);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Create, PersistFactories.ObjectInfo.Get(controlpointOid), PersistFactories.MessageInfo.Get("ChangeKeycode_Exe  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Finds the controlpoints with das.
        /// </summary>
        /// <param name="controlpointsWithDas">The controlpoints with das.</param>
        /// <param name="controlpoints">The controlpoints.</param>
        /// <param name="alarmSetups">The alarm setups.</param>
        /// <param name="controlpointAlarmSetups">The controlpoint alarm setups.</param>
        /// <param name="dasGroups">The das groups.</param>
        private void FindControlpointsWithDas(out List<ControlPointAndAlarmSetup> controlpointsWithDas, 
            List<dbKPunkt> controlpoints, 
            List<dbAlarmSetup> alarmSetups,
            List<dbAlarmSetup> controlpointAlarmSetups,
            List<dbDASGroup> dasGroups)
        {
            // One entry is produced per control point, in the order of the controlpoints list,
            // each pairing the control point with its chosen alarm setup and DAS group.
            controlpointsWithDas = new List<ControlPointAndAlarmSetup>();

            foreach (var controlpoint in controlpoints)
            {
                // The setup whose KPunkt_OID equals this control point's OID. Its DASType decides
                // which setup is used below.
                var controlpointAlarmSetup = GetControlpointAlarmSetup(controlpoint, controlpointAlarmSetups);
                // Non-null only when the specific setup is Local and a DAS group with a matching
                // OID exists.
                var dasGroup = GetDasGroup(controlpointAlarmSetup, dasGroups);

                dbAlarmSetup alarmSetup;
                // If no specific setup was found, controlpointAlarmSetup is null and reading
                // DASType throws, which LoadForAlarmView turns into a failing result.
                switch (controlpointAlarmSetup.DASType)
                {
                    case DASType.Controlpoint:
                        // Builds a new dbAlarmSetup from the general setup whose OID equals the
                        // control point's OID, then merges the control-point-specific setup into
                        // that new object.
                        alarmSetup = new dbAlarmSetup(GetAlarmSetup(controlpoint, alarmSetups));
                        DataLayer.MergeAlarmSetupWithKPunktAlarmSetup(alarmSetup, controlpointAlarmSetup);
                        break;
                    case DASType.Local:
                        // Takes the DAS group's alarm setup. This path relies on GetDasGroup
                        // having found a group, because GetAlarmSetup reads
                        // dasGroup.AlarmSetupOID.
                        alarmSetup = new dbAlarmSetup(GetAlarmSetup(dasGroup, alarmSetups));
                        DataLayer.MergeAlarmSetupWithKPunktAlarmSetup(alarmSetup, controlpointAlarmSetup);
                        break;
                    default:
                        // For any other DAS type, the control-point-specific setup is used
                        // directly, with no merge.
                        alarmSetup = controlpointAlarmSetup;
                        break;
                }

                // The chosen setup passes through ValidateBaseTypeObjectNull before it is paired
                // with the control point.
                DataLayerWrapped.ValidateBaseTypeObjectNull(alarmSetup);

                controlpointsWithDas.Add(new ControlPointAndAlarmSetup(controlpoint, alarmSetup, dasGroup));
            }
        }

        /// <summary>
        /// Gets the controlpoint alarm setup.
        /// </summary>
        /// <param name="controlpoint">The controlpoint.</param>
        /// <param name="alarmSetups">The alarm setups.</param>
        /// <returns>dbAlarmSetup.</returns>
        private dbAlarmSetup GetControlpointAlarmSetup(dbKPunkt controlpoint, IEnumerable<dbAlarmSetup> alarmSetups)
        {
            // NOTE: Load the controlpoint specific alarm setup
            var alarmSetup = alarmSetups.Where(a => a.KPunkt_OID == controlpoint.OID).FirstOrDefault();
            // Null when no setup has KPunkt_OID equal to the control point's OID; with several
            // matches, the first in list order is returned.
            return alarmSetup;
        }

        /// <summary>
        /// Gets the das group.
        /// </summary>
        /// <param name="alarmSetup">The alarm setup.</param>
        /// <param name="dasGroups">The das groups.</param>
        /// <returns>dbDASGroup.</returns>
        private dbDASGroup GetDasGroup(dbAlarmSetup alarmSetup, IEnumerable<dbDASGroup> dasGroups)
        {
            // Only Local setups have a DAS group; a null or non-Local setup returns null without
            // searching.
            if (alarmSetup == null || alarmSetup.DASType != DASType.Local)
            {
                return null;
            }

            // NOTE: Load the DAS group for local DAS settings
            return dasGroups.Where(d => d.OID == alarmSetup.DASGruppe_OID).FirstOrDefault();
        }

        /// <summary>
        /// Gets the alarm setup.
        /// </summary>
        /// <param name="controlpoint">The controlpoint.</param>
        /// <param name="alarmSetups">The alarm setups.</param>
        /// <returns>dbAlarmSetup.</returns>
        private dbAlarmSetup GetAlarmSetup(dbKPunkt controlpoint, IEnumerable<dbAlarmSetup> alarmSetups)
        {
            // NOTE: Load the controlpoint specific alarm setup
            var alarmSetup = alarmSetups.Where(a => a.OID == controlpoint.OID).FirstOrDefault();
            // Matches on the setup's own OID against the control point's OID and returns null when
            // none matches.
            return alarmSetup;
        }

        /// <summary>
        /// Gets the alarm setup.
        /// </summary>
        /// <param name="dasGroup">The das group.</param>
        /// <param name="alarmSetups">The alarm setups.</param>
        /// <returns>dbAlarmSetup.</returns>
        private dbAlarmSetup GetAlarmSetup(dbDASGroup dasGroup, IEnumerable<dbAlarmSetup> alarmSetups)
        {
            // NOTE: Load the local DAS setup
            var alarmSetup = alarmSetups.Where(a => a.OID == dasGroup.AlarmSetupOID).FirstOrDefault();
            // Matches the setup whose OID equals the DAS group's AlarmSetupOID; null when none
            // matches.
            return alarmSetup;
        }

        /// <summary>
        /// Sets the reserved keys count.
        /// </summary>
        /// <param name="controlpoint">The controlpoint.</param>
        void SetReservedKeysCount(dbKPunkt controlpoint)
        {
            // Only the value 0 is changed; any other value is left as the caller set it.
            if (controlpoint.AntalNoeglerReserveret == 0)
            {
                controlpoint.AntalNoeglerReserveret = 1;
            }
        }

        /// <summary>
        /// Finds the controlpoint oid from lid.
        /// </summary>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <param name="controlpoint">The controlpoint.</param>
        void FindControlpointOidFromLid(out long controlpointOid, dbKPunkt controlpoint)
        {
            // The found OID is returned through the out parameter. The error message records
            // IDNummer, because an OID may not exist yet for a new control point.
            var result = DataLayer.FindKPunktFromLID(controlpoint, out controlpointOid);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(controlpoint), PersistFactories.MessageInfo.Get("FindControlpointOidFromLid  Controlpoint.IDNummer={0}", controlpoint.IDNummer));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Validates the active keys count.
        /// </summary>
        /// <param name="controlpoint">The controlpoint.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        void ValidateActiveKeysCount(dbKPunkt controlpoint)
        {
            int numberOfPersons;
            List<PersonAccess> personAccess;
            int numberOfInvalidKeys;
            int numberOfValidKeys;
            // Goes through the public method with limitPersons false, so the person list is never
            // dropped here. Any error comes back as a result, which the next lines turn back into
            // an exception tagged as a validation.
            var result = GetPersonAndKeyAccessForControlPoint(controlpoint.OID, false, out numberOfPersons, out personAccess, out numberOfValidKeys, out numberOfInvalidKeys);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Validate, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person), PersistFactories.MessageInfo.Get("ValidateActiveKeysCount  Controlpoint.OID={0}", controlpoint.OID));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);

            //  NUMBER OF VALID KEYS <= NUMBER OF RESERVED KEYS
            persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.TooManyKeysActive, PersistenceAction.Validate, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person), PersistFactories.MessageInfo.Get("ValidateActiveKeysCount  Controlpoint.OID={0}", controlpoint.OID));
            // Only valid keys count. For example, with AntalNoeglerReserveret 3, four valid keys
            // throw TooManyKeysActive, while three valid keys and ten invalid ones pass.
            DataManipulationException.ThrowConditional((numberOfValidKeys > controlpoint.AntalNoeglerReserveret), persistInfo);
        }

        /// <summary>
        /// Validates the alarm setup.
        /// </summary>
        /// <param name="alarmSetup">The alarm setup.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        void ValidateAlarmSetup(dbAlarmSetup alarmSetup)
        {
            // alarmSetup.OID is read while building the error info, so a null setup throws
            // NullReferenceException before either range check runs.
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.InvalidData, PersistenceAction.Validate, PersistFactories.ObjectInfo.Get(alarmSetup), PersistFactories.MessageInfo.Get("ValidateAlarmSetup  Alarmsetup.OID={0}", alarmSetup.OID));
            // Values up to 254 are accepted and 255 or more is rejected. Both fields share the
            // same InvalidData error.
            if (alarmSetup.StjernetalManuelTilkobling > 254)
            {
                throw new DataManipulationException(persistInfo);
            }
            if (alarmSetup.StjernetalTotalTilkobling > 254)
            {
                throw new DataManipulationException(persistInfo);
            }
        }

        /// <summary>
        /// Moves the controlpoint to locality.
        /// </summary>
        /// <param name="controlpoint">The controlpoint.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        void MoveControlpointToLocality(dbKPunkt controlpoint)
        {
            // Moves the control point to the locality given by its LocalityOID field; a non-OK
            // result throws with PersistenceAction.Create.
            var result = DataLayer.MoveKPunktToLokalitet(controlpoint.OID, controlpoint.LocalityOID);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Create, PersistFactories.ObjectInfo.Get(controlpoint), PersistFactories.MessageInfo.Get("MoveControlpointToLocality  Controlpoint.OID={0}  Controlpoint.LocalityOID={1}", controlpoint.OID, controlpoint.LocalityOID));
            if (!result.IsOk)
            {
                throw new DataManipulationException(persistInfo);
            }
        }

        /// <summary>
        /// Gets the Locality oid.
        /// </summary>
        /// <param name="localityOid">The Locality oid.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        void GetLocalityOidForControlpoint(out long localityOid, long controlpointOid)
        {
            // Reads the locality OID currently linked to the control point; a non-OK result
            // throws.
            var result = DataLayer.FindLokalitetsOIDForKPunkt(controlpointOid, out localityOid);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Locality), PersistFactories.MessageInfo.Get("GetLocalityOidForControlpoint  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Sets the Locality oid for kpunkt.
        /// </summary>
        /// <param name="controlpoint">The controlpoint.</param>
        void SetLocalityOidForControlpoint(dbKPunkt controlpoint)
        {
            long localityOid;
            // Load uses this to fill controlpoint.LocalityOID, the field
            // MoveControlpointToLocality reads during Save.
            GetLocalityOidForControlpoint(out localityOid, controlpoint.OID);
            controlpoint.LocalityOID = localityOid;
        }

        /// <summary>
        /// Loads the person and key access.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="limitPersons">if set to <c>true</c> [limit persons].</param>
        /// <param name="numberOfPersons">The number of persons.</param>
        /// <param name="personAccess">The person access.</param>
        /// <param name="keyAccess">The key access.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        /// <exception cref="DataException"></exception>
        void LoadPersonAndKeyAccess(long controlPointOid, bool limitPersons, out int numberOfPersons, out List<PersonAccess> personAccess, out List <KeyAccess> keyAccess)
        {
            numberOfPersons = 0;

            // Both the person list and the key list come from the effective access rights
            // manipulator, not from the data layer.
            var result = m_EffectiveRightsManipulator.LoadPersonAndKeyAccessForControlPoint(controlPointOid, out personAccess, out keyAccess);
            if (result.IsOkOrEmptyResult)
            {
                numberOfPersons = personAccess.Count;
                // With limitPersons true and, say, 501 persons, numberOfPersons stays 501 while
                // personAccess becomes null, so callers still learn the total without receiving
                // the list. Exactly 500 keeps the list.
                if (limitPersons && (numberOfPersons > 500))
                {
                    personAccess = null;
                }
            }
            else
            {
                // This throws System.Data.DataException rather than DataManipulationException, so
                // the public caller reports it through its general catch as an ExceptionThrown
                // result.
                throw new DataException();
            }

            // The result is checked a second time, now with IsOk rather than IsOkOrEmptyResult, so
            // a result that passed the first test can still raise DataManipulationException here
            // if it is not IsOk. The message text names LoadPersonsAccessInfo.
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person), PersistFactories.MessageInfo.Get("LoadPersonsAccessInfo  ControlpointOID={0}", controlPointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Loads the persons access information.
        /// </summary>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <param name="limitOnPersons">if set to <c>true</c> [limit on persons].</param>
        /// <param name="personsAccessInfoCount">The persons access information count.</param>
        /// <param name="personsAccessInfo">The persons access information.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        /// <exception cref="DataException"></exception>
        void LoadPersonsAccessInfo(long controlpointOid, bool limitOnPersons, out int personsAccessInfoCount, out List<dbPersonsAccessInfo> personsAccessInfo)
        {
            personsAccessInfoCount = 0;

            // The calculated access list from the rights manipulator is the starting point for the
            // data layer call below.
            var result = m_EffectiveRightsManipulator.LoadCalculatedPersonAccessForControlPoint(controlpointOid, out personsAccessInfo);
            if (result.IsOkOrEmptyResult)
            {
                // The list is passed by ref, so the data layer may replace it, and its result
                // replaces the rights manipulator's result for the final check.
                result = DataLayer.FindPersonsAccessInfoForKPunkt(controlpointOid, limitOnPersons, out personsAccessInfoCount, ref personsAccessInfo);
            }
            else
            {
                throw new DataException();
            }

            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person), PersistFactories.MessageInfo.Get("LoadPersonsAccessInfo  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Loads the persons direct access information.
        /// </summary>
        /// <param name="personsAccessInfo">The persons access information.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        void LoadPersonsDirectAccessInfo(out List<dbPersonsAccessInfo> personsAccessInfo, long controlpointOid)
        {
            // Direct access is read from the data layer alone, without the effective rights
            // manipulator.
            var result = DataLayer.GetPersonsWithDirectAccess(controlpointOid, out personsAccessInfo);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonName), PersistFactories.MessageInfo.Get("LoadPersonsDirectAccessInfo  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Loads the objects with timetables related to controlpoint.
        /// </summary>
        /// <param name="timetableRelatedObjects">The values.</param>
        /// <param name="checksumRecalculated">The checksum recalculated.</param>
        /// <param name="checksumUsedByPoller">The checksum used by poller.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <param name="dasType">Type of the das.</param>
        /// <exception cref="DataManipulationException"></exception>
        void LoadObjectsWithTimetablesRelatedToControlpoint(out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects, out ushort checksumRecalculated, out ushort checksumUsedByPoller, long controlpointOid, DASType dasType)
        {
            // The returned dictionary is keyed by pairs of timetable OID and display name.
            var result = DataLayer.GetItemsWithTimetablesRelatedToControlpoint(controlpointOid, dasType, out timetableRelatedObjects);

            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeTable), PersistFactories.MessageInfo.Get("LoadObjectsWithTimetablesRelatedToControlpoint  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);

            // Must run before ShowTimeTableIndex, because it reads the timetable OIDs from the
            // keys while the list is still in its loaded form.
            GetTimeTableChecksums(controlpointOid, timetableRelatedObjects, out checksumRecalculated, out checksumUsedByPoller);

            // Replaces each key's name with an index-prefixed one; the line that follows then
            // reorders the entries by that new name, so a two-digit prefix such as 03 sorts before
            // 12.
            ShowTimeTableIndex(controlpointOid, ref timetableRelatedObjects);

            // NOTE: The dictionary is dependent on object hash from the datacontract key, so we need to reload i.e. rebuild the dictionary.
            timetableRelatedObjects = timetableRelatedObjects.OrderBy(n=>n.Key.Value).ToDictionary(n => n.Key, n => n.Value);
        }

        /// <summary>
        /// Gets the time table checksums.
        /// </summary>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <param name="timetableRelatedObjects">The timetable related objects.</param>
        /// <param name="checksumRecalculated">The checksum recalculated.</param>
        /// <param name="checksumUsedByPoller">The checksum used by poller.</param>
        private void GetTimeTableChecksums(long controlpointOid, Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects, out ushort checksumRecalculated, out ushort checksumUsedByPoller)
        {
            checksumRecalculated = 0;
            // Only the OID half of each key is passed to the engine; the names play no part in the
            // checksum.
            var timetableOids = timetableRelatedObjects.Keys.Select(item => item.Key).ToList();
            if (IsEngineAvailable)
            {
                ushort languageChecksum, checksum;
                // Passes null as the second argument; only the two out checksums are used.
                Engine.CalculateChecksumForTimetableList(controlpointOid, null, timetableOids, out languageChecksum, out checksum);
                // The sum is computed as int and cast back, so it wraps modulo 65536. For example,
                // 40000 + 30000 = 70000 becomes 4464.
                checksumRecalculated = (ushort)(languageChecksum + checksum);
                // The special days checksum is added with the same wrapping. When the engine is
                // unavailable, checksumRecalculated stays 0.
                checksumRecalculated = (ushort)(checksumRecalculated + Engine.CalculateChecksumSpecialdays());
            }

            ILocality controlUnitLocality;
            LDKPunkt controlunit;
            // Reads the live in-memory control unit, not the database, so this reflects what the
            // poller side currently holds.
            if (PollerObjectsFinder.GetControlUnitAndLocality(controlpointOid, out controlunit, out controlUnitLocality))
            {
                // When ChecksumTimetables is not 65535 the total checksum is reported; when it is
                // 65535 that 65535 is passed through unchanged.
                checksumUsedByPoller =  controlunit.ChecksumTimetables != ushort.MaxValue ? controlunit.ChecksumTimetablesTotal : controlunit.ChecksumTimetables; // Calulate total checksum if timetables in controlpoint
            }
            else
            {
                // A control unit that cannot be found reports 65535, the same value as the
                // pass-through case above.
                checksumUsedByPoller = ushort.MaxValue;
            }
        }

        /// <summary>
        /// Shows the time table index.
        /// </summary>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <param name="timetableRelatedObjects">The timetable related objects.</param>
        private void ShowTimeTableIndex(long controlpointOid, ref Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects)
        {
            // Supplies the per-locality object numbers used to look up each timetable's index for
            // this control point.
            var poller = PollerFactory.GetLocalityNumbers();
            var timetableDictionary = new Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>>();
            foreach (var item in timetableRelatedObjects)
            {
                byte timetableIndex;
                // The boolean return of FindLS10ObjectNumber is not checked; whatever value ends
                // up in timetableIndex is used for the name.
                poller.FindLS10ObjectNumber(UniLockObjectType.TimeTable, controlpointOid, item.Key.Key, out timetableIndex);
                var timetableRelatedObject = item.Value;
                // Index 3 with name Office gives "03 - Office"; d2 pads to at least two digits, so
                // 12 gives "12 - ...".
                var name = string.Format("{0:d2} - {1}", timetableIndex, item.Key.Value);
                var timetableRelatedKey = new KeyValuePair<long, string>(item.Key.Key, name);
                timetableDictionary[timetableRelatedKey] = timetableRelatedObject;
            }
            // A new dictionary is built rather than editing keys in place, and the ref parameter
            // hands it back to the caller.
            timetableRelatedObjects = timetableDictionary;
        }

        /// <summary>
        /// Loads the list of used timetables for controlpoint.
        /// </summary>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <param name="timetableOids">The timetable oids.</param>
        /// <exception cref="DataManipulationException"></exception>
        void LoadListOfUsedTimetablesForControlpoint(long controlpointOid, out HashSet<long> timetableOids)
        {
            // The set of timetable OIDs used by this control point; a non-OK result throws before
            // the alarm check runs.
            var result = DataLayer.GetTimetablesUsedByControlPoint(controlpointOid, out timetableOids);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeTable), PersistFactories.MessageInfo.Get("LoadListOfUsedTimetablesForControlpoint  controlpointOid={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);

            // Runs on every successful load, so reading the list also updates the live control
            // unit's alarm flag.
            CheckAndLogMaxTimeTablesExceeded(controlpointOid, timetableOids);
        }

        /// <summary>
        /// Checks the and log maximum timetables exceeded.
        /// </summary>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <param name="timetableOids">The timetable oids.</param>
        private void CheckAndLogMaxTimeTablesExceeded(long controlpointOid, HashSet<long> timetableOids)
        {
            ILocality controlUnitLocality;
            LDKPunkt controlunit;
            // Does nothing when the control unit is not found in live data, leaving any earlier
            // flag as it was.
            if (PollerObjectsFinder.GetControlUnitAndLocality(controlpointOid, out controlunit, out controlUnitLocality))
            {
                // More than 50 triggers the log. With 51 and the flag false, the log is raised as
                // a new alarm and saved. A second call with 52 adds the log again with AlarmType
                // None and SaveLog false. A call with 40 clears the flag.
                if (timetableOids.Count > 50)
                {
                    var log = ActivityLogPcFactory.CreatePollerLog(PollingLogNumber._10010, controlunit, null, true, false, AlarmTypes.None);
                    // The flag records whether this condition was already reported, so only the
                    // first call after crossing the limit raises a new, saved alarm.
                    if (controlunit.AlarmForTooManyTimeTables)
                    {
                        log.AlarmType = AlarmTypes.None;
                    }
                    else
                    {
                        log.AlarmType = AlarmTypes.New;
                    }
                    log.SaveLog = !controlunit.AlarmForTooManyTimeTables;
                    // Set after the log is configured, because the two lines above read the
                    // previous value.
                    controlunit.AlarmForTooManyTimeTables = true;
                    ActivityLogHandler.AddLog(log);
                }
                else
                {
                    // Resets the flag at 50 or fewer, so a later excess is reported as new again.
                    controlunit.AlarmForTooManyTimeTables = false;
                }
            }
        }

        /// <summary>
        /// Loads the groups used by kpunkt.
        /// </summary>
        /// <param name="usedByGroups">The used by groups.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <exception cref="DataManipulationException"></exception>
        void LoadGroupsUsed(out List<dbGroupControlPointAccessRight> usedByGroups, long controlpointOid)
        {
            // Loads the group access rights that reference this control point; a non-OK result
            // throws.
            var result = DataLayer.LoadGroupsUsedByKPunkt(controlpointOid, out usedByGroups);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonName), PersistFactories.MessageInfo.Get("LoadGroupsUsed  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Saves the log setting.
        /// </summary>
        /// <param name="logSetting">The log setting.</param>
        /// <param name="logSettingTimetables">The Log setting timetables.</param>
        /// <param name="logSettingConditions">The log setting conditions.</param>
        /// <param name="controlpoint">The controlpoint.</param>
        void SaveLogSetting(dbLogOpsaetning logSetting, Dictionary<ushort, long> logSettingTimetables, Dictionary<ushort, long> logSettingConditions, dbKPunkt controlpoint)
        {
            long logSettingOid;
            // The data layer returns the OID the log setting was stored under, which can differ
            // from the OID the caller passed in.
            UniLockDBResult result = DataLayer.SaveLogOpsaetning(logSetting, logSettingTimetables, logSettingConditions, out logSettingOid);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Create, PersistFactories.ObjectInfo.Get(UniLockObjectType.LogOpsaetning), PersistFactories.MessageInfo.Get("SaveLogSetting  Controlpoint.OID={0}", controlpoint.OID));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);

            // Both the log setting and the control point take the returned OID, so the base save
            // that follows stores the current link.
            controlpoint.LogOpsaetning_OID = logSetting.OID = logSettingOid;
        }

        /// <summary>
        /// Loads the log setting.
        /// </summary>
        /// <param name="logSetting">The log setting.</param>
        /// <param name="logSettingTimetables">The log setting timetables.</param>
        /// <param name="logSettingConditions">The log setting conditions.</param>
        /// <param name="logSettingOid">The log setting oid.</param>
        void LoadLogSetting(out dbLogOpsaetning logSetting, out Dictionary<ushort, long> logSettingTimetables, out Dictionary<ushort, long> logSettingConditions, long logSettingOid)
        {
            // Keyed by the log setting OID, not by the control point, so Load has to read
            // LogOpsaetning_OID from the loaded control point first.
            UniLockDBResult result = DataLayer.LoadLogOpsaetning(logSettingOid, out logSetting, out logSettingTimetables, out logSettingConditions);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.LogOpsaetning), PersistFactories.MessageInfo.Get("LoadLogSetting  LogSettingOID={0}", logSettingOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Saves the input settings.
        /// </summary>
        /// <param name="inputSettings">The input settings.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        void SaveInputSettings(List<dbInputOpsaetning> inputSettings, long controlpointOid)
        {
            // CreateMissingSettings receives the list by ref with the arguments 8 and 1. If it
            // replaces the list, the replacement is used here but is not written back to
            // controlpoint.InputSetup, because inputSettings is a parameter.
            m_DataContractsFactory.CreateMissingSettings(ref inputSettings, controlpointOid, 8, 1);
            List<dbBaseTypeDOM> inputs = new List<dbBaseTypeDOM>();
            // Every setting is stamped with the OID from the base save, so settings from another
            // or a new control point are attached to this one before they are written.
            foreach(var input in inputSettings)
            {
                input.KPunkt_OID = controlpointOid;
                inputs.Add(input);
            }
            // The list was built as dbBaseTypeDOM because SaveBaseTypeDomObjects takes that
            // element type.
            DataLayerWrapped.SaveBaseTypeDomObjects(inputs, UniLockObjectType.IndstillingIndgang, false);
        }

        /// <summary>
        /// Loads the input settings exe.
        /// </summary>
        /// <param name="inputSettings">The input settings.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        void LoadInputSettings_Exe(out List<dbInputOpsaetning> inputSettings, long controlpointOid)
        {
            var result = DataLayer.LoadAllInputOpsaetningerForKPunkt(controlpointOid, out inputSettings);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.IndstillingIndgang), PersistFactories.MessageInfo.Get("LoadInputSettings_Exe  ControlpointOID={0}", controlpointOid));
            // An empty result is accepted, so a control point without input settings loads with an
            // empty list rather than failing.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Saves the output settings.
        /// </summary>
        /// <param name="outputSettings">The output settings.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        void SaveOutputSettings(List<dbOutputOpsaetning> outputSettings, long controlpointOid)
        {
            // Same steps as SaveInputSettings, with the arguments 11 and 1 to
            // CreateMissingSettings.
            m_DataContractsFactory.CreateMissingSettings(ref outputSettings, controlpointOid, 11, 1);
            List<dbBaseTypeDOM> outputs = new List<dbBaseTypeDOM>();
            foreach (var output in outputSettings)
            {
                output.KPunkt_OID = controlpointOid;
                outputs.Add(output);
            }
            DataLayerWrapped.SaveBaseTypeDomObjects(outputs, UniLockObjectType.IndstillingUdgang, false);
        }

        /// <summary>
        /// Loads the output settings exe.
        /// </summary>
        /// <param name="outputSettings">The output settings.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        void LoadOutputSettings_Exe(out List<dbOutputOpsaetning> outputSettings, long controlpointOid)
        {
            var result = DataLayer.LoadAllOutputOpsaetningerForKPunkt(controlpointOid, out outputSettings);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.IndstillingUdgang), PersistFactories.MessageInfo.Get("LoadOutputSettings_Exe  ControlpointOID={0}", controlpointOid));
            // Like the input loader, an empty result is accepted and only other non-OK results
            // throw.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Saves the screen alarms.
        /// </summary>
        /// <param name="controlpoint">The controlpoint.</param>
        /// <exception cref="Exceptions.DataManipulationException"></exception>
        void SaveScreenAlarms(dbKPunkt controlpoint)
        {
            // A null container means screen alarms are not touched at all, so stored ones remain.
            if (controlpoint.ScreenAlarms != null)
            {
                // Each alarm is given the saved control point's OID before the whole container is
                // written.
                foreach (var item in controlpoint.ScreenAlarms.ScreenAlarms)
                {
                    item.ControlPointOid = controlpoint.OID;
                }

                // The data layer receives the OID and the container together; a non-OK result
                // throws and aborts Save's transaction.
                var result = DataLayer.SaveScreenAlarms(controlpoint.OID, controlpoint.ScreenAlarms);
                IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Create, PersistFactories.ObjectInfo.Get(UniLockObjectType.ScreenAlarm), PersistFactories.MessageInfo.Get("SaveScreenAlarms  ControlpointOID={0}", controlpoint.OID));
                DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            }
        }

        /// <summary>
        /// Loads the screen alarms exe.
        /// </summary>
        /// <param name="screenAlarms">The screen alarms.</param>
        /// <param name="controlpointOid">The controlpoint oid.</param>
        /// <returns>UniLockDBResult.</returns>
        UniLockDBResult LoadScreenAlarms_Exe(out ScreenAlarmContainer screenAlarms, long controlpointOid)
        {            
            // The container is produced by the data layer and replaces whatever the caller passed
            // in.
            var result = DataLayer.LoadScreenAlarms(controlpointOid, out screenAlarms);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.ScreenAlarm), PersistFactories.MessageInfo.Get("LoadScreenAlarms_Exe  ControlpointOID={0}", controlpointOid));
            // Empty results are let through, which is why this helper returns the result instead
            // of discarding it.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
            // Returning the result lets LoadScreenAlarms pass the empty-result status on to its
            // callers.
            return result;
        }

        /// <summary>
        /// Saves the forced security Level Settings.
        /// </summary>
        /// <param name="forcedSecurityLevelSettings">The forced security level settings.</param>
        /// <param name="controlpointOid">The controlpointoid.</param>
        void SaveForcedSecurityLevelSettings(List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings, long controlpointOid)
        {
            // The condition is used as a string filter on the ControlpointOID column and is shared
            // by both the delete and the load helpers.
            ISqlCondition condition = SqlCompareCondition.Equals("ControlpointOID", controlpointOid);

            // Removes every existing row for this control point first, so the insert below fully
            // replaces them; this is safe only because Save wraps it in the transaction.
            DataLayerWrapped.DeleteBaseTypeObjects(DatabaseType.Instance, UniLockObjectType.ForcedSecurityLevelSetup, condition.ToString());

            // CreateMissingSettings is called with the arguments 2 and 0 before the rows are
            // inserted.
            m_DataContractsFactory.CreateMissingSettings(ref forcedSecurityLevelSettings, controlpointOid, 2, 0);
            foreach (var item in forcedSecurityLevelSettings)
            {
                item.ControlpointOid = controlpointOid;
                // Each item is stamped with the control point OID and saved on its own, so one
                // failing item throws and leaves Save to discard the transaction.
                DataLayerWrapped.SaveBaseTypeObject(item, false);
            }
        }

        /// <summary>
        /// Loads the forced security Level Settings.
        /// </summary>
        /// <param name="forcedSecurityLevelSettings">The forced security level settings.</param>
        /// <param name="controlpointOid">The controlpointoid.</param>
        void LoadForcedSecurityLevelSettings(out List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings, long controlpointOid)
        {
            ISqlCondition condition = SqlCompareCondition.Equals("ControlpointOID", controlpointOid);
            // Filtered with the same ControlpointOID condition used when saving, with "SetupId"
            // passed as the last argument.
            DataLayerWrapped.LoadBaseTypeObjects(out forcedSecurityLevelSettings, DatabaseType.Instance, UniLockObjectType.ForcedSecurityLevelSetup, condition.ToString(), "SetupId");
        }

        #endregion Validation and private functions
    }
}
