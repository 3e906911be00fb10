/*
 * Persists and reads control points together with their log setting, input and output settings,
 * alarm setup, forced security level settings, department and screen alarms. Save checks the
 * license count first. It then writes everything inside one transaction scope, and only after the
 * scope completes does it notify the engine, area monitoring, the event channel and connected
 * clients. Private helpers turn a failed data-layer result into a DataManipulationException. Most
 * public methods catch it and return its Result, so callers get a UniLockDBResult rather than an
 * exception. The other public methods assemble read views: alarm view rows, person and key access,
 * timetable lists and checksums.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.ControlPoint;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Control point manipulator. The only state kept in its own fields is the four collaborators
    /// in the fields region, so no per-call data survives between calls in this class.
    /// </summary>
    public class ControlPointManipulator : DataManipulatorBase, IControlpointManipulator
    {
        #region constructor

        /// <summary>
        /// All collaborators are injected except the data contracts factory, which the constructor
        /// creates itself. The business layer factory is handed on to the base class.
        /// </summary>
        public ControlPointManipulator(IBusinessLayerFactory bizLayerFactory,
            IAreaMonitoringLogic areaMonitoringLogic,
            IEffectiveAccessRightsManipulator effectiveRightsManipulator,
            IControlPointRepository controlPointRepository)
            : base(bizLayerFactory)
        {
            m_AreaMonitoringLogic = areaMonitoringLogic;
            m_EffectiveRightsManipulator = effectiveRightsManipulator;
            m_DataContractsFactory = new DataContractsFactory();
            m_ControlPointRepository = controlPointRepository;
        }

        #endregion


        #region methods

        /// <summary>
        /// Saves a control point and all its dependent settings in one transaction and returns OK
        /// or the failure result. Exceptions raised inside are turned into that result. A new
        /// object (IsNewObject) is treated as Created and logged as LogAdded; an existing one is
        /// treated as Changed and logged as LogChanged. The passed dictionaries and lists go to the
        /// data layer as they are. The only change is that the helpers below stamp the control
        /// point OID on input, output, screen alarm and forced security level entries.
        /// </summary>
        public UniLockDBResult Save(dbKPunkt controlpoint, dbLogOpsaetning logSetting,
            Dictionary<ushort, long> logSettingTimetables, Dictionary<ushort, long> logSettingConditions,
            dbAlarmSetup alarmSetup, List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings,
            dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            var result = UniLockDBResult.OK;

            try
            {
                var controlpointIsNew = controlpoint.IsNewObject();
                var eventType = controlpointIsNew ? ObjectChangedEvent.Created : ObjectChangedEvent.Changed;

                // The license check runs before anything is touched. A rejected save therefore
                // leaves the database and the passed object unchanged, including its Guid.
                if (!(result = CheckForLicenseViolation(eventType)).IsOk)
                    return result;


                // Only a new object with an empty Guid gets a generated one. It has to exist
                // before the transaction because the operator log entry, the polling log entry and
                // the event channel all carry it.
                if (controlpointIsNew && controlpoint.Guid == Guid.Empty) controlpoint.Guid = Guid.NewGuid();
                // The previous PollingAktiv value is read before the transaction, so a change can
                // be detected after the new value is written. With OID 0 there is no lookup. If
                // the lookup fails the flag stays false, and no activation or deactivation log
                // entry is written.
                var pollingActiveChanged = false;
                if (controlpoint.OID != 0)
                    if (m_ControlPointRepository.LoadIsPollingActive(controlpoint.OID, out var oldActiveFunction).IsOk)
                        pollingActiveChanged = oldActiveFunction != controlpoint.PollingAktiv;

                // Every write below runs inside this scope. Any exception skips scope.Complete, so
                // the scope is disposed without being completed and the writes are not committed.
                // The catch blocks then return the failure.
                using (var scope = TransactionScopeFactory.Get())
                {
                    long controlpointOid;
                    // Looks up the OID stored for this control point's ID number (LID).
                    // SaveBaseTypeDomObjectAndValidateOid checks the object against the found OID,
                    // and the same OID is reused for the polling log entry. A failed lookup throws
                    // at Error_Level2 and aborts the save.
                    FindControlpointOidFromLid(out controlpointOid, controlpoint);
                    // The log setting is saved before the control point because SaveLogSetting
                    // writes the new LogOpsaetning_OID into the control point. That value must be
                    // in place when the control point row is written.
                    SaveLogSetting(logSetting, logSettingTimetables, logSettingConditions, controlpoint);
                    // Raises a reserved keys count of 0 to 1 before saving, so the stored value
                    // and the key check below never work with 0.
                    SetReservedKeysCount(controlpoint);
                    DataLayerWrapped.SaveBaseTypeDomObjectAndValidateOid(controlpoint,
                        UniLockObjectType.KPunkt,
                        controlpointOid,
                        true);
                    // Runs after the control point is written, so controlpoint.OID is set even for
                    // a new object. Too many valid keys throws here, and the uncompleted scope
                    // discards the save.
                    ValidateActiveKeysCount(controlpoint);
                    // From here on every child row is keyed by controlpoint.OID, which the save
                    // above fills in for new objects.
                    DataLayerWrapped.SaveDepartment(controlpoint.Department, controlpoint.OID);
                    SaveInputSettings(controlpoint.InputSetup, controlpoint.OID);
                    SaveOutputSettings(controlpoint.OutputSetup, controlpoint.OID);
                    // Validated before SaveAlarmSetup, so out-of-range star numbers never reach
                    // the database.
                    ValidateAlarmSetup(alarmSetup);
                    DataLayerWrapped.SaveAlarmSetup(alarmSetup, controlpoint.OID);
                    SaveScreenAlarms(controlpoint);
                    SaveForcedSecurityLevelSettings(forcedSecurityLevelSettings, controlpoint.OID);
                    // Called inside the scope, so the release is committed or discarded together
                    // with the control point.
                    DataLayer.ReleaseUnusedDasGroupLocalityNumbers();
                    // The operator action is logged inside the scope as LogAdded or LogChanged.
                    // saveToLog and showLog are passed through unchanged.
                    DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(
                            controlpointIsNew ? PollingLogNumber.LogAdded : PollingLogNumber.LogChanged,
                            controlpoint.OID, controlpoint.ObjectName, controlpoint.Guid),
                        sessionInfo, saveToLog, showLog);
                    // Written only when the stored PollingAktiv differs from the new value; the
                    // new value picks the log number. Example: stored false, saved true gives
                    // ControlPointPollingActivatedChanged.
                    if (pollingActiveChanged)
                    {
                        var logEntry = new dbLogEntry(
                            controlpoint.PollingAktiv
                                ? PollingLogNumber.ControlPointPollingActivatedChanged
                                : PollingLogNumber.ControlPointPollingDeactivatedChanged, sessionInfo);
                        logEntry.AddAffectedObject(controlpoint.OID, controlpoint.Guid, controlpoint.ObjectName,
                            UniLockObjectType.KPunkt);
                        // Uses the OID found from the LID, not controlpoint.OID.
                        logEntry.ControlPointOid = controlpointOid;
                        logEntry.ControlPointLid = Convert.ToUInt32(controlpoint.IDNummer);
                        ActivityLogHandler.AddLog(logEntry);
                    }

                    // Reached only if every step above succeeded; otherwise nothing done inside
                    // the scope is committed.
                    scope.Complete();
                }

                // Everything from here runs after the scope has been completed and disposed. An
                // exception in the engine, area monitoring, event channel or client message step
                // is still caught and returned as a failure, but the database changes stay saved.
                // The engine copy is updated only when an engine is available; the other
                // notifications run in either case.
                if (IsEngineAvailable)
                    Engine.SaveControlPoint(controlpoint, alarmSetup, true);

                m_AreaMonitoringLogic.UpdateControlPoint(alarmSetup);

                //Event Channel
                SubscriptionEngine.SetupUpdated(controlpoint.Guid, controlpoint.OID, eventType);

                // Inform connected clients that the database has changed
                ServerToClientMessageHandler.SendObjectChangedMessage(controlpoint.OID, eventType);
            }
            catch (DataManipulationException dmEx)
            {
                // A DataManipulationException already carries the result built by the helper that
                // threw it. It is traced only when its severity is error or worse; lesser results
                // are returned without a trace.
                result = dmEx.Result;

                if (result.SeverityIsErrorOrWorse)
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                        dmEx.ToString()));
            }
            catch (Exception ex)
            {
                // Any other exception becomes a generic Save error tied to this control point and
                // is always traced.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Save,
                    PersistFactories.ObjectInfo.Get(controlpoint));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Fills a dictionary of control point ID numbers from the data layer. The out value starts
        /// as null. A failure comes back as the exception's Result or as a generic Load error
        /// instead of being thrown.
        /// </summary>
        public UniLockDBResult GetControlPointIdNumberDictionary(
            out Dictionary<long, int> controlPointIdDictionary)
        {
            var result = UniLockDBResult.OK;
            controlPointIdDictionary = null;

            try
            {
                DataLayerWrapped.GetControlPointIdNumberDictionary(out controlPointIdDictionary);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.KPunkt));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Resolves the ID number for one OID. On failure idNumber keeps 0 unless the data layer
        /// had already written it, and the failure is returned as the result.
        /// </summary>
        public UniLockDBResult GetControlPointIdNumberFromOid(out int idNumber, long oid)
        {
            var result = UniLockDBResult.OK;
            idNumber = 0;

            try
            {
                DataLayerWrapped.GetControlPointIdNumberFromOid(out idNumber, oid);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(oid)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads the areas that reference the given control point. On failure the out dictionary
        /// stays null unless it was already assigned.
        /// </summary>
        public UniLockDBResult GetAreasUsingControlPoint(long controlPointOid,
            out dbOIDDictionary areasUsingControlPoint)
        {
            var result = UniLockDBResult.OK;
            areasUsingControlPoint = null;

            try
            {
                DataLayerWrapped.LoadAreasUsingControlPoint(controlPointOid, out areasUsingControlPoint);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.KPunkt)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads a control point and all its dependent settings, identified by any supported unique
        /// field (OID by default). Every out value starts as a fresh empty object rather than null.
        /// Steps that already ran before a failure leave their data in the outs, and later steps
        /// are skipped.
        /// </summary>
        public UniLockDBResult Load(out dbKPunkt controlPoint, out dbLogOpsaetning logSetting,
            out Dictionary<ushort, long> logSettingTimetables, out Dictionary<ushort, long> logSettingConditions,
            out dbAlarmSetup alarmSetup, out List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings,
            object identificationField, DaoUniqueField uniqueField = DaoUniqueField.OID)
        {
            var result = UniLockDBResult.OK;
            controlPoint = new dbKPunkt();
            logSetting = new dbLogOpsaetning();
            logSettingTimetables = new Dictionary<ushort, long>();
            logSettingConditions = new Dictionary<ushort, long>();
            alarmSetup = new dbAlarmSetup();
            forcedSecurityLevelSettings = new List<dbForcedSecurityLevelSetup>();

            try
            {
                long controlpointOid;
                // The identifier is first turned into an OID. Every later lookup uses that OID or
                // the loaded object's own OID.
                DataLayerWrapped.GetBaseTypeIdObjectOid(out controlpointOid, UniLockObjectType.KPunkt,
                    identificationField, uniqueField);
                DataLayerWrapped.LoadBaseTypeDomObject(out controlPoint, UniLockObjectType.KPunkt, controlpointOid);
                // Department is passed as out directly into the loaded object. The language allows
                // that only because Department is a field, not a property.
                DataLayerWrapped.LoadDepartment(out controlPoint.Department, controlPoint.OID);
                // The log setting is found through the OID stored on the control point, not
                // through the control point's own OID.
                LoadLogSetting(out logSetting, out logSettingTimetables, out logSettingConditions,
                    controlPoint.LogOpsaetning_OID);

                List<dbInputOpsaetning> inputSettings;
                LoadInputSettings_Exe(out inputSettings, controlPoint.OID);
                controlPoint.InputSetup = inputSettings;
                List<dbOutputOpsaetning> outputSettings;
                LoadOutputSettings_Exe(out outputSettings, controlPoint.OID);
                controlPoint.OutputSetup = outputSettings;
                DataLayerWrapped.LoadAlarmSetup(out alarmSetup, controlPoint.OID);
                LoadForcedSecurityLevelSettings(out forcedSecurityLevelSettings, controlPoint.OID);
                ScreenAlarmContainer screenAlarms;
                LoadScreenAlarms_Exe(out screenAlarms, controlpointOid);
                controlPoint.ScreenAlarms = screenAlarms;
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.KPunkt)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Performs the same identifier-to-OID resolution that Load starts with, without loading
        /// the object. On failure oid stays 0 unless it was already written.
        /// </summary>
        public UniLockDBResult GetOidFromIdentifier(out long oid, object identificationField, DaoUniqueField uniquefield)
        {
            var result = UniLockDBResult.OK;
            oid = 0;
            try
            {
                DataLayerWrapped.GetBaseTypeIdObjectOid(out oid, UniLockObjectType.KPunkt, identificationField,
                    uniquefield);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.KPunkt)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads every control point with its input settings, output settings and screen alarms. It
        /// uses one bulk load per kind instead of one query per control point, then joins the
        /// results in memory by control point OID. Department, log setting, alarm setup and forced
        /// security level settings are not attached here.
        /// </summary>
        public UniLockDBResult LoadAll(out Dictionary<long, dbKPunkt> controlpoints)
        {
            controlpoints = new Dictionary<long, dbKPunkt>();
            UniLockDBResult result;

            try
            {
                List<dbBaseTypeDOM> daoList;
                // The returned result is this first load's result unless a later step throws, in
                // which case the catch blocks replace it.
                result = DataLayer.LoadAllDomObjects(out daoList, UniLockObjectType.KPunkt, null);
                if (result.IsOk)
                {
                    // Null entries are skipped. If two rows had the same OID the later one would
                    // replace the earlier, because the indexer overwrites.
                    foreach (var controlpoint in daoList.Cast<dbKPunkt>())
                        if (controlpoint != null)
                            controlpoints[controlpoint.OID] = controlpoint;

                    DataLayer.LoadAllDomObjects(out daoList, UniLockObjectType.Inputopsaetning, null);
                    var inputDictionary = new Dictionary<long, List<dbInputOpsaetning>>();
                    // Groups settings by their KPunkt_OID in load order. Example: three input rows
                    // with KPunkt_OID 7 and one with 9 give {7: [a, b, c], 9: [d]}.
                    foreach (var inputSetting in daoList.Cast<dbInputOpsaetning>())
                    {
                        if (!inputDictionary.TryGetValue(inputSetting.KPunkt_OID, out var tempList))
                            tempList = new List<dbInputOpsaetning>();
                        tempList.Add(inputSetting);
                        inputDictionary[inputSetting.KPunkt_OID] = tempList;
                    }

                    DataLayer.LoadAllDomObjects(out daoList, UniLockObjectType.Outputopsaetning, null);
                    var outputDictionary = new Dictionary<long, List<dbOutputOpsaetning>>();
                    foreach (var outputSetting in daoList.Cast<dbOutputOpsaetning>())
                    {
                        if (!outputDictionary.TryGetValue(outputSetting.KPunkt_OID, out var tempList))
                            tempList = new List<dbOutputOpsaetning>();
                        tempList.Add(outputSetting);
                        outputDictionary[outputSetting.KPunkt_OID] = tempList;
                    }

                    List<dbBaseType> screenAlarmDaos;
                    DataLayer.LoadAllBaseTypeObjects(out screenAlarmDaos, DatabaseType.Variable,
                        UniLockObjectType.ScreenAlarm, null);
                    var screenAlarms = new Dictionary<long, ScreenAlarmContainer>();
                    // Screen alarms come from the variable database as base type objects. They are
                    // gathered into one ScreenAlarmContainer per control point OID.
                    foreach (var screenAlarmDao in screenAlarmDaos.Cast<dbControlPointScreenAlarm>())
                        if (screenAlarmDao != null)
                        {
                            if (!screenAlarms.TryGetValue(screenAlarmDao.ControlPointOid, out var tmpContainer))
                                tmpContainer = new ScreenAlarmContainer();

                            tmpContainer.AddScreenAlarm(screenAlarmDao);
                            screenAlarms[screenAlarmDao.ControlPointOid] = tmpContainer;
                        }

                    // Control points without matching rows keep whatever InputSetup, OutputSetup
                    // and ScreenAlarms the bulk load gave them. Groups whose OID matches no
                    // control point are never attached.
                    foreach (var controlpoint in controlpoints.Values)
                    {
                        if (inputDictionary.TryGetValue(controlpoint.OID, out var inputList))
                            controlpoint.InputSetup = inputList;
                        if (outputDictionary.TryGetValue(controlpoint.OID, out var outputList))
                            controlpoint.OutputSetup = outputList;

                        if (screenAlarms.TryGetValue(controlpoint.OID, out var tmpScreenAlarms))
                            controlpoint.ScreenAlarms = tmpScreenAlarms;
                    }
                }
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.KPunkt)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Passes straight through to the repository with no try/catch here, so any exception the
        /// repository throws reaches the caller.
        /// </summary>
        public UniLockDBResult LoadControlPointDasGroupRelations(
            out List<ControlPointDASRelation> controlPointDasRelations)
        {
            return m_ControlPointRepository.LoadControlPointDasGroupRelations(out controlPointDasRelations);
        }

        /// <summary>
        /// Resolves the identifier to an OID, then loads the group access rights that use that
        /// control point. On failure the out list is the empty list it started as, unless it was
        /// already replaced.
        /// </summary>
        public UniLockDBResult LoadGroupsUsing(out List<dbGroupControlPointAccessRight> usedByGroups,
            object identificationField, DaoUniqueField uniqueField = DaoUniqueField.OID)
        {
            var result = UniLockDBResult.OK;
            usedByGroups = new List<dbGroupControlPointAccessRight>();

            try
            {
                long controlpointOid;
                DataLayerWrapped.GetBaseTypeIdObjectOid(out controlpointOid, UniLockObjectType.KPunkt,
                    identificationField, uniqueField);
                LoadGroupsUsed(out usedByGroups, controlpointOid);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.KPunkt)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// An empty data-layer result counts as success in LoadInputSettings_Exe. A control point
        /// with no input rows therefore returns OK.
        /// </summary>
        public UniLockDBResult LoadInputSettings(out List<dbInputOpsaetning> inputSettings, long controlpointOid)
        {
            var result = UniLockDBResult.OK;
            inputSettings = new List<dbInputOpsaetning>();

            try
            {
                LoadInputSettings_Exe(out inputSettings, controlpointOid);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Inputopsaetning)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// As with inputs, an empty data-layer result still returns OK.
        /// </summary>
        public UniLockDBResult LoadOutputSettings(out List<dbOutputOpsaetning> outputSettings, long controlpointOid)
        {
            var result = UniLockDBResult.OK;
            outputSettings = new List<dbOutputOpsaetning>();

            try
            {
                LoadOutputSettings_Exe(out outputSettings, controlpointOid);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Outputopsaetning)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Builds one row per control point, pairing it with its effective alarm setup and, for
        /// group DAS, its DAS group. All control points, alarm setups, control point alarm setups
        /// and DAS groups are loaded in full and matched in memory by FindControlpointsWithDas. A
        /// failure returns the result with an empty or partly filled list.
        /// </summary>
        public UniLockDBResult LoadForAlarmView(out List<ControlPointAndAlarmSetup> controlpointsWithDas)
        {
            var result = UniLockDBResult.OK;
            controlpointsWithDas = new List<ControlPointAndAlarmSetup>();

            try
            {
                List<dbKPunkt> controlpoints;
                DataLayerWrapped.LoadBaseTypeDomObjects(out controlpoints, UniLockObjectType.KPunkt);
                List<dbAlarmSetup> alarmSetups;
                DataLayerWrapped.LoadBaseTypeDomObjects(out alarmSetups, UniLockObjectType.AlarmSetup);
                List<dbAlarmSetup> controlpointAlarmSetups;
                DataLayerWrapped.LoadBaseTypeDomObjects(out controlpointAlarmSetups, UniLockObjectType.KPunktAlarmSetup);
                List<dbDASGroup> dasGroups;
                DataLayerWrapped.LoadBaseTypeDomObjects(out dasGroups, UniLockObjectType.DASGruppe);
                FindControlpointsWithDas(out controlpointsWithDas, controlpoints, alarmSetups,
                    controlpointAlarmSetups,
                    dasGroups);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.KPunktAlarmSetup)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Returns the persons with access to the control point and counts its keys by validity.
        /// Example: keys [valid, invalid, valid] give numberOfValidKeys 2 and numberOfInvalidKeys
        /// 1. With limitPersons set and more than 500 persons, numberOfPersons still holds the full
        /// count but personAccess comes back null. ValidateActiveKeysCount relies on the valid key
        /// count returned here.
        /// </summary>
        public UniLockDBResult GetPersonAndKeyAccessForControlPoint(long controlPointOid, bool limitPersons,
            out int numberOfPersons, out List<PersonAccess> personAccess, out int numberOfValidKeys,
            out int numberOfInvalidKeys)
        {
            var result = UniLockDBResult.OK;
            numberOfPersons = 0;
            personAccess = new List<PersonAccess>();
            numberOfValidKeys = 0;
            numberOfInvalidKeys = 0;

            try
            {
                List<KeyAccess> keyAccess;
                LoadPersonAndKeyAccess(controlPointOid, limitPersons, out numberOfPersons, out personAccess,
                    out keyAccess);
                foreach (var key in keyAccess)
                    if (key.Valid)
                        numberOfValidKeys++;
                    else
                        numberOfInvalidKeys++;
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Person)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Combines the calculated access from the effective rights manipulator with the data
        /// layer's persons access info. See LoadPersonsAccessInfo for how the two steps feed each
        /// other.
        /// </summary>
        public UniLockDBResult GetPersonsAccessInfo(long controlpointOid, bool limitOnPersons,
            out int personsAccessInfoCount, out List<dbPersonsAccessInfo> personsAccessInfo)
        {
            var result = UniLockDBResult.OK;
            personsAccessInfoCount = 0;
            personsAccessInfo = new List<dbPersonsAccessInfo>();

            try
            {
                LoadPersonsAccessInfo(controlpointOid, limitOnPersons, out personsAccessInfoCount, out personsAccessInfo);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Person)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Asks the data layer to change the key code of one control point. A failure is returned
        /// as the result rather than thrown.
        /// </summary>
        public UniLockDBResult ChangeKeycode(long controlpointOid)
        {
            var result = UniLockDBResult.OK;

            try
            {
                ChangeKeycode_Exe(controlpointOid);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Save,
                    PersistFactories.ObjectInfo.Get(controlpointOid)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// personsWithDirectAccess starts as null, not as an empty list as most outs here do.
        /// </summary>
        public UniLockDBResult GetPersonsWithDirectAccess(out List<dbPersonsAccessInfo> personsWithDirectAccess,
            long controlpointOid)
        {
            var result = UniLockDBResult.OK;
            personsWithDirectAccess = null;

            try
            {
                LoadPersonsDirectAccessInfo(out personsWithDirectAccess, controlpointOid);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.GroupMember)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Returns the objects tied to the control point's timetables, keyed by timetable OID and
        /// name and ordered by name. It also returns two checksums: one recalculated by the engine
        /// and one read from the poller's control unit. If the load itself fails, the dictionary is
        /// the empty one it started with and both checksums stay 0.
        /// </summary>
        public UniLockDBResult GetItemsWithTimetablesRelatedToControlpoint(
            out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects,
            out ushort checksumRecalculated, out ushort checksumUsedByPoller, long controlpointOid,
            DASType dasType)
        {
            var result = UniLockDBResult.OK;
            timetableRelatedObjects = new Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>>();
            checksumRecalculated = 0;
            checksumUsedByPoller = 0;

            try
            {
                LoadObjectsWithTimetablesRelatedToControlpoint(out timetableRelatedObjects,
                    out checksumRecalculated, out checksumUsedByPoller, controlpointOid, dasType);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.TidsRegel)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Returns the distinct timetable OIDs the control point uses. As a side effect, loading
        /// them also updates the too-many-timetables alarm state of its control unit (see
        /// CheckAndLogMaxTimeTablesExceeded).
        /// </summary>
        public UniLockDBResult GetListOfUsedTimetablesForKPunkt(long controlpointOid,
            out HashSet<long> timetableOids)
        {
            var result = UniLockDBResult.OK;
            timetableOids = new HashSet<long>();

            try
            {
                LoadListOfUsedTimetablesForControlpoint(controlpointOid, out timetableOids);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.TidsRegel)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Unlike the other wrappers, this returns the data layer's own result, so an empty result
        /// comes back as such rather than as OK. The container created up front is replaced by the
        /// one the data layer supplies.
        /// </summary>
        public UniLockDBResult LoadScreenAlarms(out ScreenAlarmContainer screenAlarms,
            long controlpointOid)
        {
            screenAlarms = new ScreenAlarmContainer(16);

            UniLockDBResult result;
            try
            {
                result = LoadScreenAlarms_Exe(out screenAlarms, controlpointOid);
            }
            catch (DataManipulationException dmEx)
            {
                result = dmEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2,
                    dmEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ExceptionGeneric,
                    PersistenceAction.Save,
                    PersistFactories.ObjectInfo.Get(controlpointOid)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        #endregion

        #region private helpers

        /// <summary>
        /// Turns a failed key code change into a DataManipulationException at Error_Level3, with
        /// the control point OID in its message.
        /// </summary>
        private void ChangeKeycode_Exe(long controlpointOid)
        {
            var result = DataLayer.ChangeKeycodeKPunkt(controlpointOid);

            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save,
                PersistFactories.ObjectInfo.Get(controlpointOid),
                PersistFactories.MessageInfo.Get("ChangeKeycode_Exe  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error_Level3);
        }

        /// <summary>
        /// For each control point, the DAS type of its control-point-specific setup chooses the
        /// effective alarm setup. Main: a new setup built from the control point's alarm setup,
        /// merged with the specific one. Group: a new setup built from the DAS group's alarm setup,
        /// merged the same way. Any other type: the specific setup itself. Each result goes through
        /// ValidateBaseTypeObjectNull before its row is added, and rows keep the order of the
        /// control point list.
        /// </summary>
        private void FindControlpointsWithDas(out List<ControlPointAndAlarmSetup> controlpointsWithDas,
            List<dbKPunkt> controlpoints, List<dbAlarmSetup> alarmSetups, List<dbAlarmSetup> controlpointAlarmSetups,
            List<dbDASGroup> dasGroups)
        {
            controlpointsWithDas = new List<ControlPointAndAlarmSetup>();
            foreach (var controlpoint in controlpoints)
            {
                var controlpointAlarmSetup = GetControlpointAlarmSetup(controlpoint, controlpointAlarmSetups);
                var dasGroup = GetDasGroup(controlpointAlarmSetup, dasGroups);
                dbAlarmSetup alarmSetup;
                switch (controlpointAlarmSetup.DASType)
                {
                    case DASType.Main:
                        alarmSetup = new dbAlarmSetup(GetAlarmSetup(controlpoint, alarmSetups));
                        DataLayer.MergeAlarmSetupWithKPunktAlarmSetup(alarmSetup, controlpointAlarmSetup);
                        break;

                    case DASType.Group:
                        alarmSetup = new dbAlarmSetup(GetAlarmSetup(dasGroup, alarmSetups));
                        DataLayer.MergeAlarmSetupWithKPunktAlarmSetup(alarmSetup, controlpointAlarmSetup);
                        break;

                    default:
                        alarmSetup = controlpointAlarmSetup;
                        break;
                }

                DataLayerWrapped.ValidateBaseTypeObjectNull(alarmSetup);
                controlpointsWithDas.Add(new ControlPointAndAlarmSetup(controlpoint, alarmSetup, dasGroup));
            }
        }

        /// <summary>
        /// Matches by KPunkt_OID. The first match wins, and null is returned when there is none.
        /// </summary>
        private dbAlarmSetup GetControlpointAlarmSetup(dbKPunkt controlpoint,
            IEnumerable<dbAlarmSetup> alarmSetups)
        {
            return alarmSetups.Where(a => a.KPunkt_OID == controlpoint.OID).FirstOrDefault();
        }

        /// <summary>
        /// Only a Group setup has a DAS group. A null setup or any other type gives null, and so
        /// does a DASGruppe_OID that matches no loaded group.
        /// </summary>
        private dbDASGroup GetDasGroup(dbAlarmSetup alarmSetup, IEnumerable<dbDASGroup> dasGroups)
        {
            if (alarmSetup == null || alarmSetup.DASType != DASType.Group)
                return null;
            return dasGroups.Where(d => d.OID == alarmSetup.DASGruppe_OID).FirstOrDefault();
        }

        /// <summary>
        /// Matches an alarm setup whose own OID equals the control point OID; null when none
        /// matches.
        /// </summary>
        private dbAlarmSetup GetAlarmSetup(dbKPunkt controlpoint, IEnumerable<dbAlarmSetup> alarmSetups)
        {
            return alarmSetups.Where(a => a.OID == controlpoint.OID).FirstOrDefault();
        }

        /// <summary>
        /// Follows the DAS group's AlarmSetupOID; null when none matches.
        /// </summary>
        private dbAlarmSetup GetAlarmSetup(dbDASGroup dasGroup, IEnumerable<dbAlarmSetup> alarmSetups)
        {
            return alarmSetups.Where(a => a.OID == dasGroup.AlarmSetupOID).FirstOrDefault();
        }

        /// <summary>
        /// Any nonzero value is kept as it is, even one below the number of valid keys, which
        /// ValidateActiveKeysCount then rejects.
        /// </summary>
        private void SetReservedKeysCount(dbKPunkt controlpoint)
        {
            if (controlpoint.AntalNoeglerReserveret == 0)
                controlpoint.AntalNoeglerReserveret = 1;
        }

        /// <summary>
        /// On failure, throws at Error_Level2 with the control point's ID number in the message.
        /// </summary>
        private void FindControlpointOidFromLid(out long controlpointOid, dbKPunkt controlpoint)
        {
            var resultGet = DataLayer.FindKPunktFromLID(controlpoint, out controlpointOid);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(resultGet, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(controlpoint),
                PersistFactories.MessageInfo.Get("FindControlpointOidFromLid  Controlpoint.IDNummer={0}",
                    controlpoint.IDNummer));
            DataManipulationException.ThrowConditional(!resultGet.IsOk, persistInfo, FunctionFailSeverity.Error_Level2);
        }

        /// <summary>
        /// Counts the valid keys through the public GetPersonAndKeyAccessForControlPoint, which
        /// reports failures as a result, so a failed count is rethrown here at Error_Level3. It
        /// then throws WarningTooManykeysForControlpoint when valid keys exceed the reserved count.
        /// Example: with 3 keys reserved, 3 valid keys pass and 4 throw.
        /// </summary>
        private void ValidateActiveKeysCount(dbKPunkt controlpoint)
        {
            var result = GetPersonAndKeyAccessForControlPoint(controlpoint.OID, false, out _,
                out _, out var numberOfValidKeys,
                out _);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Validate,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.Person),
                PersistFactories.MessageInfo.Get("ValidateActiveKeysCount  Controlpoint.OID={0}", controlpoint.OID));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error_Level3);
            persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.WarningTooManykeysForControlpoint,
                PersistenceAction.Validate, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person),
                PersistFactories.MessageInfo.Get("ValidateActiveKeysCount  Controlpoint.OID={0}",
                    controlpoint.OID));
            DataManipulationException.ThrowConditional(numberOfValidKeys > controlpoint.AntalNoeglerReserveret,
                persistInfo, FunctionFailSeverity.Error_Level2);
        }

        /// <summary>
        /// Both star numbers must be at most 254. Example: 254 passes, while 255 throws a
        /// ValidateError_FromSQL exception at Error_Level2. The info is built before the checks, so
        /// a null alarmSetup fails at alarmSetup.OID with a NullReferenceException, which Save
        /// reports as a generic error.
        /// </summary>
        private void ValidateAlarmSetup(dbAlarmSetup alarmSetup)
        {
            var persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.ValidateError_FromSQL,
                PersistenceAction.Validate, PersistFactories.ObjectInfo.Get(alarmSetup),
                PersistFactories.MessageInfo.Get("ValidateAlarmSetup  Alarmsetup.OID={0}", alarmSetup.OID));
            if (alarmSetup.StjernetalManuelTilkobling > 254) throw new DataManipulationException(persistInfo, FunctionFailSeverity.Error_Level2);
            if (alarmSetup.StjernetalTotalTilkobling > 254) throw new DataManipulationException(persistInfo, FunctionFailSeverity.Error_Level2);
        }

        /// <summary>
        /// A result that is neither OK nor empty throws a plain DataException, which the public
        /// callers report as a generic error rather than as a DataManipulationException. For OK or
        /// empty results the person count is taken from the list. With limitPersons set and more
        /// than 500 persons, the list is set to null. Example: 750 persons with limitPersons true
        /// gives count 750 and a null list; with limitPersons false the list of 750 is kept.
        /// </summary>
        private void LoadPersonAndKeyAccess(long controlPointOid, bool limitPersons, out int numberOfPersons,
            out List<PersonAccess> personAccess, out List<KeyAccess> keyAccess)
        {
            numberOfPersons = 0;
            var result = m_EffectiveRightsManipulator.LoadPersonAndKeyAccessForControlPoint(controlPointOid,
                out personAccess, out keyAccess);
            if (result.IsOkOrEmptyResult)
            {
                numberOfPersons = personAccess.Count;
                if (limitPersons && numberOfPersons > 500)
                    personAccess = null;
            }
            else
            {
                throw new DataException();
            }

            // Reached only for OK or empty results. It throws whenever IsOk is false.
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.Person),
                PersistFactories.MessageInfo.Get("LoadPersonsAccessInfo  ControlpointOID={0}", controlPointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error_Level3);
        }


        /// <summary>
        /// Two steps feed one list. First the effective rights manipulator produces the calculated
        /// access list. If that result is OK or empty, the data layer then receives the same list
        /// by ref together with limitOnPersons and sets the count; it may change or replace the
        /// list. Any other first result throws a plain DataException. The second step's result
        /// decides the final check.
        /// </summary>
        private void LoadPersonsAccessInfo(long controlpointOid, bool limitOnPersons,
            out int personsAccessInfoCount, out List<dbPersonsAccessInfo> personsAccessInfo)
        {
            personsAccessInfoCount = 0;
            var result = m_EffectiveRightsManipulator.LoadCalculatedPersonAccessForControlPoint(controlpointOid,
                out personsAccessInfo);
            if (result.IsOkOrEmptyResult)
                result = DataLayer.FindPersonsAccessInfoForKPunkt(controlpointOid, limitOnPersons,
                    out personsAccessInfoCount,
                    ref personsAccessInfo);
            else
                throw new DataException();

            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.Person),
                PersistFactories.MessageInfo.Get("LoadPersonsAccessInfo  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error_Level3);
        }

        /// <summary>
        /// On failure, throws at Error_Level3, tagged as a GroupMember load.
        /// </summary>
        private void LoadPersonsDirectAccessInfo(out List<dbPersonsAccessInfo> personsAccessInfo,
            long controlpointOid)
        {
            var result = DataLayer.GetPersonsWithDirectAccess(controlpointOid, out personsAccessInfo);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.GroupMember),
                PersistFactories.MessageInfo.Get("LoadPersonsDirectAccessInfo  ControlpointOID={0}",
                    controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error_Level3);
        }

        private void LoadObjectsWithTimetablesRelatedToControlpoint(
            out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects,
            out ushort checksumRecalculated, out ushort checksumUsedByPoller, long controlpointOid,
            DASType dasType)
        {
            // The dictionary must load successfully before the checksums are computed, because the
            // checksum step takes its timetable OIDs from the dictionary keys.
            var result = DataLayer.GetItemsWithTimetablesRelatedToControlpoint(controlpointOid, dasType,
                out timetableRelatedObjects);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.TidsRegel),
                PersistFactories.MessageInfo.Get("LoadObjectsWithTimetablesRelatedToControlpoint  ControlpointOID={0}",
                    controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error_Level3);
            GetTimeTableChecksums(controlpointOid, timetableRelatedObjects, out checksumRecalculated,
                out checksumUsedByPoller);
            // After the checksums, the dictionary is rebuilt ordered by the string part of each
            // key.
            timetableRelatedObjects = timetableRelatedObjects.OrderBy(n => n.Key.Value)
                .ToDictionary(n => n.Key, n => n.Value);
        }

        /// <summary>
        /// Sums the engine's access right checksum and timetable checksum, then adds the special
        /// days checksum. The result is held in 16 bits, so in the default unchecked context the
        /// sum wraps. Example: 0xFFF0 + 0x0020 gives 0x0010. Without an engine the recalculated
        /// value stays 0.
        /// </summary>
        private void GetTimeTableChecksums(long controlpointOid,
            Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects,
            out ushort checksumRecalculated, out ushort checksumUsedByPoller)
        {
            checksumRecalculated = 0;
            var timetables = timetableRelatedObjects.Keys.Select(item => item.Key).ToList();
            if (IsEngineAvailable)
            {
                Engine.CalculateChecksumForTimetableList(controlpointOid, timetables,
                    out var checksumAccessRight,
                    out var checksumTimetables);
                checksumRecalculated = (ushort)(checksumAccessRight + checksumTimetables);
                checksumRecalculated += Engine.CalculateChecksumSpecialDays();
            }

            // The poller-side value comes from the control unit. When its ChecksumTimetables is
            // not 0xFFFF, ChecksumTimetablesTotal is used; otherwise 0xFFFF itself is returned.
            // 0xFFFF is also returned when no control unit is found.
            if (PollerObjectsFinder.GetControlUnitAndLocality(controlpointOid, out var controlpoint, out var locality))
                checksumUsedByPoller = controlpoint.ChecksumTimetables != 0xFFFF
                    ? controlpoint.ChecksumTimetablesTotal
                    : controlpoint.ChecksumTimetables;
            else
                checksumUsedByPoller = 0xFFFF;
        }

        private void ShowTimeTableIndex(long controlpointOid,
            ref Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects)
        {
            var localityNumbers = PollerFactory.GetLocalityNumbers();
            var newDictionary = new Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>>();
            foreach (var item in timetableRelatedObjects)
            {
                localityNumbers.FindLS10ObjectNumber(UniLockObjectType.TidsRegel, controlpointOid, item.Key.Key,
                    out var timetableIndex);
                var rows = item.Value;
                var name = string.Format("{0:d2} - {1}", timetableIndex, item.Key.Value);
                var key = new KeyValuePair<long, string>(item.Key.Key, name);
                newDictionary[key] = rows;
            }

            timetableRelatedObjects = newDictionary;
        }

        /// <summary>
        /// On failure, throws at Error_Level3. On success, the timetable count check below runs
        /// every time the list is loaded.
        /// </summary>
        private void LoadListOfUsedTimetablesForControlpoint(long controlpointOid, out HashSet<long> timetableOids)
        {
            var result = DataLayer.GetTimetablesUsedByControlPoint(controlpointOid, out timetableOids);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.TidsRegel),
                PersistFactories.MessageInfo.Get(
                    "LoadListOfUsedTimetablesForControlpoint  controlpointOid={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error_Level3);
            CheckAndLogMaxTimeTablesExceeded(controlpointOid, timetableOids);
        }

        /// <summary>
        /// AlarmForTooManyTimeTables on the poller's control unit object is shared state, so only
        /// the first of a run of over-limit loads raises an alarm. Above 50 timetables a log entry
        /// is always added. While the flag is unset it is a saved ServeLight alarm; once the flag
        /// is set it is a non-alarm entry that is not saved. Example: loads with 51, 51, 50, 51
        /// timetables give an alarm, a quiet entry, a flag reset, then an alarm again. If no
        /// control unit is found, nothing is logged or changed.
        /// </summary>
        private void CheckAndLogMaxTimeTablesExceeded(long controlpointOid, HashSet<long> timetableOids)
        {
            if (PollerObjectsFinder.GetControlUnitAndLocality(controlpointOid, out var controlUnit, out _))
            {
                if (timetableOids.Count > 50)
                {
                    var dbLogEntry = ActivityLogPcFactory.CreatePollerLog(
                        PollingLogNumber.PcSoftwareTooManyTimetablesFound, controlUnit, null, true, false,
                        AlarmTypes.NotAlarm);

                    if (controlUnit.AlarmForTooManyTimeTables)
                        dbLogEntry.AlarmType = AlarmTypes.NotAlarm;
                    else
                        dbLogEntry.AlarmType = AlarmTypes.ServeLight;

                    // SaveLog is computed before the flag is set, so it reflects the state left by
                    // the previous load.
                    dbLogEntry.SaveLog = !controlUnit.AlarmForTooManyTimeTables;
                    controlUnit.AlarmForTooManyTimeTables = true;
                    ActivityLogHandler.AddLog(dbLogEntry);
                }
                else
                {
                    controlUnit.AlarmForTooManyTimeTables = false;
                }
            }
        }

        /// <summary>
        /// On failure, throws at Error_Level3, tagged as a GroupMember load.
        /// </summary>
        private void LoadGroupsUsed(out List<dbGroupControlPointAccessRight> usedByGroups, long controlpointOid)
        {
            var result = DataLayer.LoadGroupsUsedByKPunkt(controlpointOid, out usedByGroups);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.GroupMember),
                PersistFactories.MessageInfo.Get("LoadGroupsUsed  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error_Level3);
        }

        /// <summary>
        /// The data layer returns the log setting OID. On success it is written to both the log
        /// setting object and the control point, so the caller's objects carry the stored row's
        /// OID.
        /// </summary>
        private void SaveLogSetting(dbLogOpsaetning logSetting, Dictionary<ushort, long> logSettingTimetables,
            Dictionary<ushort, long> logSettingConditions, dbKPunkt controlpoint)
        {
            long logSettingOid;
            var result = DataLayer.SaveLogOpsaetning(logSetting, logSettingTimetables, logSettingConditions, out logSettingOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.LogOpsaetning),
                PersistFactories.MessageInfo.Get("SaveLogSetting  Controlpoint.OID={0}", controlpoint.OID));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error_Level3);
            controlpoint.LogOpsaetning_OID = logSetting.OID = logSettingOid;
        }

        /// <summary>
        /// Throws when IsOk is false; Load reports that through its catch.
        /// </summary>
        private void LoadLogSetting(out dbLogOpsaetning logSetting,
            out Dictionary<ushort, long> logSettingTimetables, out Dictionary<ushort, long> logSettingConditions,
            long logSettingOid)
        {
            var result = DataLayer.LoadLogOpsaetning(logSettingOid, out logSetting, out logSettingTimetables,
                out logSettingConditions);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.LogOpsaetning),
                PersistFactories.MessageInfo.Get("LoadLogSetting  LogSettingOID={0}", logSettingOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error_Level3);
        }

        /// <summary>
        /// The list is passed by ref to CreateMissingSettings, so the factory may add to it or
        /// replace it before saving. Each entry is then stamped with the control point OID, which
        /// also fills in the OID for new control points. The OID is set inside the Select lambda,
        /// and that happens only because ToList enumerates it immediately.
        /// </summary>
        private void SaveInputSettings(List<dbInputOpsaetning> inputSettings, long controlpointOid)
        {
            m_DataContractsFactory.CreateMissingSettings(ref inputSettings, controlpointOid,
                8, 1);
            var daoList = inputSettings.Select(inputItem =>
            {
                inputItem.KPunkt_OID = controlpointOid;
                return (dbBaseTypeDOM)inputItem;
            }).ToList();
            DataLayerWrapped.SaveBaseTypeDomObjects(daoList, UniLockObjectType.Inputopsaetning, false);
        }

        /// <summary>
        /// OK and empty results both pass, so a control point without input rows still loads
        /// successfully.
        /// </summary>
        private void LoadInputSettings_Exe(out List<dbInputOpsaetning> inputSettings, long controlpointOid)
        {
            var result = DataLayer.LoadAllInputOpsaetningerForKPunkt(controlpointOid, out inputSettings);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.Inputopsaetning),
                PersistFactories.MessageInfo.Get("LoadInputSettings_Exe  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo,
                FunctionFailSeverity.Error_Level3);
        }

        /// <summary>
        /// Same steps as SaveInputSettings but for output settings, with different arguments to
        /// CreateMissingSettings.
        /// </summary>
        private void SaveOutputSettings(List<dbOutputOpsaetning> outputSettings, long controlpointOid)
        {
            m_DataContractsFactory.CreateMissingSettings(ref outputSettings, controlpointOid,
                11, 1);
            var daoList = outputSettings.Select(outputItem =>
            {
                outputItem.KPunkt_OID = controlpointOid;
                return (dbBaseTypeDOM)outputItem;
            }).ToList();
            DataLayerWrapped.SaveBaseTypeDomObjects(daoList, UniLockObjectType.Outputopsaetning, false);
        }

        /// <summary>
        /// OK and empty results both pass, as for inputs.
        /// </summary>
        private void LoadOutputSettings_Exe(out List<dbOutputOpsaetning> outputSettings, long controlpointOid)
        {
            var result = DataLayer.LoadAllOutputOpsaetningerForKPunkt(controlpointOid, out outputSettings);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.Outputopsaetning),
                PersistFactories.MessageInfo.Get("LoadOutputSettings_Exe  ControlpointOID={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo,
                FunctionFailSeverity.Error_Level3);
        }

        /// <summary>
        /// A null container skips the save entirely and leaves stored screen alarms untouched.
        /// Otherwise each alarm is stamped with the control point OID before the container goes to
        /// the data layer.
        /// </summary>
        private void SaveScreenAlarms(dbKPunkt controlpoint)
        {
            if (controlpoint.ScreenAlarms != null)
            {
                foreach (var screenAlarm in controlpoint.ScreenAlarms.ScreenAlarms)
                    screenAlarm.ControlPointOid = controlpoint.OID;

                var result = DataLayer.SaveScreenAlarms(controlpoint.OID, controlpoint.ScreenAlarms);
                var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.ScreenAlarm),
                    PersistFactories.MessageInfo.Get("SaveScreenAlarms  ControlpointOID={0}", controlpoint.OID));
                DataManipulationException.ThrowConditional(!result.IsOk, persistInfo,
                    FunctionFailSeverity.Error_Level3);
            }
        }

        /// <summary>
        /// Returns the data layer result after the check, so both OK and empty results reach the
        /// caller.
        /// </summary>
        private UniLockDBResult LoadScreenAlarms_Exe(out ScreenAlarmContainer screenAlarms, long controlpointOid)
        {
            var result = DataLayer.LoadScreenAlarms(controlpointOid, out screenAlarms);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.ScreenAlarm),
                PersistFactories.MessageInfo.Get("LoadScreenAlarms_Exe  ControlpointOID={0}",
                    controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo,
                FunctionFailSeverity.Error_Level3);
            return result;
        }

        /// <summary>
        /// Replaces rather than merges. Every stored row for this control point is deleted first,
        /// then the completed list is saved one row at a time. Because this runs inside Save's
        /// scope, a later failure leaves the scope uncompleted, and the delete is not committed
        /// either.
        /// </summary>
        private void SaveForcedSecurityLevelSettings(List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings,
            long controlpointOid)
        {
            var sqlWhereClause = SqlCompareCondition.Equals("ControlpointOID", controlpointOid);
            DataLayerWrapped.DeleteBaseTypeObjects(DatabaseType.Variable,
                UniLockObjectType.ForcedSecurityLevelSetup, sqlWhereClause.ToString());
            m_DataContractsFactory.CreateMissingSettings(ref forcedSecurityLevelSettings, controlpointOid,
                2, 0);
            foreach (var setting in forcedSecurityLevelSettings)
            {
                setting.ControlpointOid = controlpointOid;
                DataLayerWrapped.SaveBaseTypeObject(setting, false);
            }
        }

        /// <summary>
        /// Loads the rows written by SaveForcedSecurityLevelSettings, selected by the same
        /// ControlpointOID condition.
        /// </summary>
        private void LoadForcedSecurityLevelSettings(out List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings,
            long controlpointOid)
        {
            var sqlWhereClause = SqlCompareCondition.Equals("ControlpointOID", controlpointOid);
            DataLayerWrapped.LoadBaseTypeObjects(out forcedSecurityLevelSettings, DatabaseType.Variable,
                UniLockObjectType.ForcedSecurityLevelSetup, sqlWhereClause.ToString(), "SetupId");
        }

        /// <summary>
        /// Demo licenses skip the check. Otherwise the stored control point count is compared with
        /// the PcMaxControlPoints right, taken as 0 when that right is absent. Creating fails when
        /// the count is already at the limit; changing fails only when the count is above it.
        /// Example: with a limit of 10 and 10 stored, creating is rejected and changing is allowed;
        /// with 11 stored, both are rejected. The failure is returned, not thrown, and carries the
        /// allowed number.
        /// </summary>
        private UniLockDBResult CheckForLicenseViolation(ObjectChangedEvent eventType)
        {
            if (!ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.IsDemo)
            {
                DataLayerWrapped.GetBaseTypeObjectCount(out int cpCount, UniLockObjectType.KPunkt);

                var allowed = ULLicense.Instance.CurrentRights.GetActivePermission(LicenseRight.PcMaxControlPoints)?.RightValue ?? 0;

                switch (eventType)
                {
                    case ObjectChangedEvent.Created:
                        if (cpCount >= allowed)
                            return PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.PcNotAllowedMultiControlpoints,
                                PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.KPunkt),
                                FunctionFailSeverity.Error_Level3,
                                ProgramLicense.GetModuleName(125,
                                    512u, LicenseRight.PcMaxControlPoints), allowed);
                        break;
                    case ObjectChangedEvent.Changed:
                        if (cpCount > allowed)
                            return PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.PcNotAllowedMultiControlpoints,
                                PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.KPunkt),
                                FunctionFailSeverity.Error_Level3,
                                ProgramLicense.GetModuleName(125,
                                    512u, LicenseRight.PcMaxControlPoints), allowed);
                        break;
                }
            }

            return UniLockDBResult.OK;
        }

        #endregion

        #region fields

        /// <summary>
        /// Created in the constructor, not injected. Used only to complete the input, output and
        /// forced security level lists before they are saved.
        /// </summary>
        private readonly DataContractsFactory m_DataContractsFactory;
        /// <summary>
        /// Source of person access, key access and calculated access for a control point.
        /// </summary>
        private readonly IEffectiveAccessRightsManipulator m_EffectiveRightsManipulator;
        /// <summary>
        /// Receives the saved alarm setup after each committed save.
        /// </summary>
        private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
        /// <summary>
        /// Supplies the previous PollingAktiv value in Save and the DAS group relations.
        /// </summary>
        private readonly IControlPointRepository m_ControlPointRepository;

        #endregion
    }
}
