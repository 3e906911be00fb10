/*
 * Saves, deletes and loads a gateway together with its connector, modem setting and SecurityV2
 * record, and reports every outcome as a UniLockDBResult instead of letting caught exceptions
 * escape. A save first runs the license and name checks, then does all writes inside one
 * transaction scope. Those writes are the modem setup, the connector, the gateway, security,
 * department, removal of orphaned objects and the activity log. Only after the scope completes are
 * the engine, the subscription engine and connected clients told about the change. Delete follows
 * the same pattern: a usage check, the delete, orphan cleanup and logging inside the scope, then
 * notifications. ChangeCV72Version reuses the full Load and Save paths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Transactions;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Crypto.SecurityGenerator;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Gateways;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Validation helpers signal failure by throwing DataManipulationException, and each public
    /// method turns that exception into the result it returns.
    /// </summary>
    public class GatewayManipulator : DataManipulatorBase, IGatewayManipulator
    {
        private readonly IGatewayRepository                 m_GatewayRepository;
        private readonly IGatewayConnectorManipulatorInternal   m_GatewayConnectorManipulator;
        private readonly ISecurityV2Manipulator               m_SecurityManipulator;
        private readonly IModemSettingManipulator              m_ModemManipulator;
        /// <summary>
        /// Only name validation and search use this private factory set; all other methods use the
        /// inherited PersistFactories.
        /// </summary>
        private readonly IPersistenceFactories                 m_PersistFactories;

        #region Constructors

        public GatewayManipulator(IBusinessLayerFactory bizLayerFactory, IGatewayRepository gatewayRepository, IGatewayConnectorManipulatorInternal gatewayConnectorManipulator, ISecurityV2Manipulator securityManipulator, IModemSettingManipulator modemManipulator) : base(bizLayerFactory)
        {
            m_GatewayRepository = gatewayRepository;
            m_GatewayConnectorManipulator = gatewayConnectorManipulator;
            m_SecurityManipulator = securityManipulator;
            m_ModemManipulator = modemManipulator;
            m_PersistFactories = new PersistenceFactories(false);
        }

        #endregion Constructors

        #region IGatewayManipulator implementation

        /// <summary>
        /// Returns early with a non-OK result when the license or name check fails. After that, a
        /// validation failure inside the transaction throws and reaches the catch blocks before
        /// Complete runs, so none of that scope's writes are committed and no notification is sent.
        /// </summary>
        public UniLockDBResult Save(Gateway gateway, GatewayConnector gatewayConnector, ModemSetup modemSetting, DomainEncryptionAccessCode encryptionAccessCode, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
         {
            UniLockDBResult result;

            try
            {
                bool gatewayIsNew = gateway.IsNewObject();
                // The same event type selects the license rule, the log number and the
                // notifications sent after commit.
                ObjectChangedEvent eventType = gatewayIsNew ? ObjectChangedEvent.OBJECT_ADDED : ObjectChangedEvent.OBJECT_CHANGED;

                // Runs before any writes. For example, without the multiple-panels right and with
                // one gateway already stored, adding a second gateway stops here.
                result = CheckForLicenseViolation(eventType);
                if (!result.IsOk)
                    return result;

                // This check also trims trailing whitespace from gateway.ObjectName, and the
                // trimmed name is the one stored later.
                result = VerifyUniqueNameComplied(gateway);
                if (!result.IsOk)
                    return result;

                // Create new Guid
                if (gatewayIsNew && gateway.Guid == Guid.Empty)
                    gateway.Guid = Guid.NewGuid();

                // Save state of PollingActive
                bool pollingActiveIsChanged = false;
                // An OID of 0 means the gateway has no stored row to compare against. If the load
                // fails, the flag stays false and no polling log entry is written.
                if (gateway.OID != 0)
                {
                    if (m_GatewayRepository.LoadIsPollingActive(gateway.OID, out var pollingActive).IsOk)
                    {
                        pollingActiveIsChanged = (pollingActive != gateway.PollingActive);
                    }
                }

                DomainSecurityV2 securityV2;
                using (var trx = TransactionScopeFactory.Get())
                {
                    // Looks for a security record keyed by the gateway OID first, then by the
                    // connector OID.
                    LoadSecurity(gateway, gatewayConnector, out securityV2);

                    // When no stored record is found, fresh random NetID and EncryptionKey values
                    // are generated. Its OID is assigned only later, when it is saved under its
                    // owner.
                    if (!IsSecurityValid(securityV2))
                    {
                        securityV2 = new DomainSecurityV2();
                        CreateSecurityV2(securityV2);
                    }

                    // ParentType decides which owner OID the record is saved under. For a freshly
                    // generated record, this is the only place in this method that sets it.
                    if (encryptionAccessCode != null)
                    {
                        securityV2.ParentType = encryptionAccessCode.ParentType;
                        securityV2.AccessCode = encryptionAccessCode.AccessCode;
                    }

                    // Throws once the number of continuously polled TCP/IP gateways would exceed
                    // the limit. Because it runs inside the scope, nothing is committed.
                    VerifyContinuousIpLocalitiesLimitComplied(gateway, gatewayConnector);

                    // With direct polling, the connector's PollingActive flag mirrors the
                    // gateway's flag.
                    if (gatewayConnector.PollingMethod == PollingMethod.DIRECT)
                    {
                        gatewayConnector.PollingActive = gateway.PollingActive;
                    }

                    // Throws only for modem connectors whose remote access code is not empty and
                    // is not 1 to 10 letters or digits.
                    ValidateRemoteModemAccessCode(gateway, gatewayConnector);

                    m_ModemManipulator.Save(modemSetting, gatewayConnector);



                    // The connector is saved before the gateway so that the returned connector OID
                    // can be stored on the gateway row.
                    gateway.ConnectionOid = m_GatewayConnectorManipulator.SaveInternal(gatewayConnector);

                    // GUID for gateway needs to be set before updating Engine
                    ObjectUpdaterHandler.LocalityConnection.Update(gatewayConnector, modemSetting, securityV2);
                    // Security, department and logging below all use gateway.OID, so they follow
                    // the repository save.
                    m_GatewayRepository.Save(gateway, true);

                    SaveSecurityV2(gateway, gatewayConnector, securityV2);

                    DataLayerWrapped.SaveDepartment(gateway.Department, gateway.OID);

                    // Cleanup runs after the new links are written, so a connector, modem setup or
                    // security record that this gateway no longer references can be removed.
                    // Failures in the cleanup do not fail the save.
                    RemoveUnusedLocalityObjects();

                    DataManipulation.OperatorActionInternal.SaveLogInternal( 
                        new dbOperatorAction(
                            gatewayIsNew ? PollingLogNumber.POLLING_78_GATEWAY_ADDED : PollingLogNumber.POLLING_79_GATEWAY_CHANGED,
                             gateway.OID,
                             gateway.ObjectName,
                             gateway.Guid),
                        sessionInfo, saveToLog, showLog);

                    // A log entry is written only when the stored PollingActive value differs from
                    // the new one.
                    if (pollingActiveIsChanged)
                    {
                        var logEntry = new dbLogEntry(
                                        gateway.PollingActive ? PollingLogNumber.POLLING_187_CONTROL_POINTS_GATEWAY_POLLING_ACTIVATED : PollingLogNumber.POLLING_188_CONTROL_POINTS_GATEWAY_POLLING_DEACTIVATED,
                                        sessionInfo);

                        logEntry.AddAffectedObject(gateway.OID, gateway.Guid, 
                                                    gateway.ObjectName,
                                                    UniLockObjectType.GATEWAY);

                        logEntry.ControlPointLid = 1u;
                        logEntry.ControlPointOid = 1L;

                        ActivityLogHandler.AddLog(logEntry);
                    }

                    // Everything before this call belongs to one unit of work. An exception
                    // earlier skips it.
                    trx.Complete();
                }


                // These notifications run only after commit, so listeners never see an uncommitted
                // gateway.
                if (IsEngineAvailable) { ObjectUpdaterHandler.Locality.Save(gateway.OID, gateway, gatewayConnector, securityV2, modemSetting); }
                SubscriptionEngine.SetupUpdated(gateway.Guid, gateway.OID, eventType);

                ServerToClientMessageHandler.SendObjectChangedMessage(gateway.OID, eventType);
            }
            catch (DataException e)
            {
                // Database errors are returned as an error result together with the gateway's
                // object info.
                result = PersistFactories.UniLockDbResult.Get(
                                    e,
                                    UniLockDBResultEnums.DataException,
                                    PersistenceAction.SAVE,
                                    PersistFactories.ObjectInfo.Get(gateway),
                                    FunctionFailSeverity.RETURN_WITH_ERROR);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }
            catch (DataManipulationException e)
            {
                result = e.Result;
                // The exception already carries a result. It is traced only when that result's
                // severity is error or worse, so validation warnings stay quiet.
                if (e.Result.SeverityIsErrorOrWorse)
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }
            catch (Exception e)
            {
                result = PersistFactories.UniLockDbResult.Get(
                            e,
                            UniLockDBResultEnums.DataException,
                            PersistenceAction.SAVE,
                            PersistFactories.ObjectInfo.Get(gateway),
                            FunctionFailSeverity.RETURN_WITH_ERROR);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }

            return result;
         }

        /// <summary>
        /// Refuses the delete while any control point uses the gateway. Otherwise it deletes the
        /// gateway, removes orphaned connector, modem and security objects, and logs the removal in
        /// one scope, then notifies after commit.
        /// </summary>
        public UniLockDBResult Delete(Int64 gatewayOid, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
         {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                Gateway gateway;

                using (var trx = TransactionScopeFactory.Get())
                {
                    // Load first to get the guid for the removal of locality in engine
                    m_GatewayRepository.Load(gatewayOid, out gateway);

                    // Check if gateway is used by controlpoint
                    if (m_GatewayRepository.IsUsedByControlPoint(gatewayOid))
                    {
                        // Raised with warning severity. The catch below traces only
                        // RETURN_WITH_ERROR, so a blocked delete returns its result without a
                        // trace entry.
                        throw new DataManipulationException(
                            PersistFactories.PersistInfo.Get(UniLockDBResultEnums.DeleteFailedUsage,
                                                            PersistenceAction.DELETE,
                                                            PersistFactories.ObjectInfo.Get(gateway),
                                                            PersistFactories.MessageInfo.Get(" gateway.OID={0}", gateway.OID),
                                                            Array.Empty<Object>()),
                            FunctionFailSeverity.RETURN_WITH_WARNING);
                    }

                    // Orphan cleanup must follow the delete, because only then are this gateway's
                    // connector and security record no longer listed as used.
                    m_GatewayRepository.Delete(gatewayOid);
                    RemoveUnusedLocalityObjects();

                    // Save to activity log
                    DataManipulation.OperatorActionInternal.SaveLogInternal(
                        new dbOperatorAction(
                            PollingLogNumber.POLLING_80_GATEWAY_REMOVED,
                            gateway.OID,
                            gateway.ObjectName,
                            gateway.Guid),
                        (LDBaseType)null, (LDBaseType)null, sessionInfo, saveToLog, showLog);

                    // The engine, subscription and client notifications below are reached only
                    // when this commit succeeds.
                    trx.Complete();
                }

                // Remove locality in the engine after DB transaction is completed
                if (IsEngineAvailable) { Engine.ObjectDeleted(gatewayOid); }
                // Uses the Guid from the gateway loaded before the delete, because the row no
                // longer exists.
                SubscriptionEngine.SetupUpdated(gateway.Guid, gateway.OID, ObjectChangedEvent.OBJECT_REMOVED);

                ServerToClientMessageHandler.SendObjectChangedMessage(gateway.OID, ObjectChangedEvent.OBJECT_REMOVED);
            }
            catch (DataException e)
            {
                result = PersistFactories.UniLockDbResult.Get(
                                    e,
                                    UniLockDBResultEnums.DataException,
                                    PersistenceAction.DELETE,
                                    PersistFactories.ObjectInfo.Get(gatewayOid),
                                    FunctionFailSeverity.RETURN_WITH_ERROR);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }
            catch (DataManipulationException e)
            {
                result = e.Result;

                if (result.FailSeverity == FunctionFailSeverity.RETURN_WITH_ERROR)
                {
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
                }
            }

            return result;
         }

        /// <summary>
        /// Loads the gateway, then its connector, modem setting, security-derived access code and
        /// the control points that use it. Defaults are set first, so out values are usable even
        /// after a failure, except localityConnection, which may stay null.
        /// </summary>
        public UniLockDBResult Load( 
            out Gateway locality, 
            out GatewayConnector localityConnection, 
            out ModemSetup modemSetting, 
            out DomainEncryptionAccessCode encryptionAccessCode, 
            out List<dbListCustomData> controlPoints,
            Int64 gatewayOid)
         {
            locality = new Gateway();
            localityConnection = null;
            modemSetting = new ModemSetup();
            encryptionAccessCode = new DomainEncryptionAccessCode();
            controlPoints = new List<dbListCustomData>();

            UniLockDBResult result;
            try
            {            
                result = m_GatewayRepository.Load(gatewayOid, out locality);

                // The connector is looked up only when the gateway load returned OK or an empty
                // result.
                if (result.IsOkOrEmptyResult)
                {
                    // Found locality -> get connection settings and modem setting
                    result = m_GatewayConnectorManipulator.Load(locality.ConnectionOid, out localityConnection);
                }

                // Without a connector, the modem setting and access code keep their empty
                // defaults.
                if (localityConnection != null)
                {
                    LoadModemSettings(localityConnection, out modemSetting);
                    // Uses the same fallback as Save: security keyed by the gateway OID, otherwise
                    // by the connector OID.
                    LoadSecurity(locality, localityConnection, out var encryptionAccessCodeV2);
                    encryptionAccessCode = new DomainEncryptionAccessCode(encryptionAccessCodeV2);
                }

                // Runs whatever the earlier results were, using the OID of whatever gateway object
                // is held at this point.
                LoadControlPoints(out controlPoints, locality.OID);
            }
            catch (DataManipulationException e)
            {
                result = e.Result;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }
            catch (DataException e)
            {
                result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.DataException, PersistenceAction.LOAD, PersistFactories.ObjectInfo.Get(gatewayOid), FunctionFailSeverity.RETURN_WITH_ERROR);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }
            catch (Exception e)
            {
                result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.DataException, PersistenceAction.LOAD, PersistFactories.ObjectInfo.Get(gatewayOid), FunctionFailSeverity.RETURN_WITH_ERROR);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }

            return result;
         }



        /// <summary>
        /// Only a DataException is turned into a generic Error result, without tracing. Other
        /// exceptions propagate to the caller.
        /// </summary>
        public UniLockDBResult LoadAll(out List<Gateway> allGateways)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            allGateways = null;

            try
            {
                m_GatewayRepository.LoadAll(out allGateways);
            }
            catch (DataException)
            {
                dbResult = UniLockDBResult.Error;
            }

            return dbResult;
        }



        /// <summary>
        /// name starts as String.Empty. As in LoadAll, only a DataException is caught and it
        /// becomes a generic Error.
        /// </summary>
        public UniLockDBResult LoadNameFromOid(Int64 gatewayOid, out String name)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            name = String.Empty;

            try
            {
                m_GatewayRepository.GetName(out name, gatewayOid);
            }
            catch (DataException)
            {
                dbResult = UniLockDBResult.Error;
            }

            return dbResult;
        }

        /// <summary>
        /// Looks up the record for exactly this OID, with none of the gateway-then-connector
        /// fallback of the private overload.
        /// </summary>
        public UniLockDBResult LoadSecurity(long localityOid, out DomainSecurityV2 securityV2) => m_SecurityManipulator.Load(localityOid, out securityV2);

        /// <summary>
        /// Saves the record as given, so its OID must already be set to the owner's OID.
        /// </summary>
        public UniLockDBResult UpdateEncryption(DomainSecurityV2 securityAccessCode) => m_SecurityManipulator.Save(securityAccessCode);



        /// <summary>
        /// This performs a full Load, changes the version, then does a full Save. A failed inner
        /// Load stops before the Save, and a failed Load or Save is reported as the result.
        /// </summary>
        public UniLockDBResult ChangeCV72Version(Int64 gatewayOid, CV72Version version, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                // The work and its failure checks happen in the helper, which reports failures by
                // throwing. The catches below map those exceptions to the returned result.
                ChangeCV72Version_exe(gatewayOid, version, sessionInfo, saveToLog, showLog);
            }
            catch (DataException e)
            {
                result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.DataException, PersistenceAction.SAVE, PersistFactories.ObjectInfo.Get(gatewayOid), FunctionFailSeverity.RETURN_WITH_ERROR);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }
            catch (DataManipulationException e)
            {
                result = e.Result;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }
            catch (Exception e)
            {
                result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.DataException, PersistenceAction.SAVE, PersistFactories.ObjectInfo.Get(gatewayOid), FunctionFailSeverity.RETURN_WITH_ERROR);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }

            return result;
         }

        /// <summary>
        /// The dictionary stays null when the repository throws a DataException.
        /// </summary>
        public UniLockDBResult LoadAllDictionary(out dbOIDDictionary gatewayDictionary)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            gatewayDictionary = null;

            try
            {
                m_GatewayRepository.GetOidDictionary(out gatewayDictionary);
            }
            catch (DataException e)
            {
                dbResult = PersistFactories.UniLockDbResult.Get(
                                e,
                                UniLockDBResultEnums.DataException,
                                PersistenceAction.LOAD,
                                PersistFactories.ObjectInfo.Get(UniLockObjectType.GATEWAY),
                                FunctionFailSeverity.RETURN_WITH_ERROR);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name}  {e}");
            }

            return dbResult;
        }

        public UniLockDBResult PerformSearch(String searchParam, out dbOIDDictionary searchResult)
        {
            // Prepare
            UniLockDBResult dbResult = UniLockDBResult.OK;
            // Starts as an empty dictionary, so callers get an empty, non-null result when the
            // search throws.
            searchResult = new dbOIDDictionary();

            try
            {
                // The repository result is copied into a new dictionary, replacing the empty one
                // only on success.
                searchResult = new dbOIDDictionary(m_GatewayRepository.PerformSearch(searchParam));
            }
            catch (Exception e)
            {
                dbResult = this.m_PersistFactories.UniLockDbResult.Get(e,
                    UniLockDBResultEnums.DataException,
                    PersistenceAction.SAVE,
                    this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.USER_GROUP),
                    FunctionFailSeverity.RETURN_WITH_ERROR);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name} {e}");
            }

            return dbResult;
        }
        #endregion IGatewayManipulator implementation

        #region Internal methods

        /// <summary>
        /// A record counts as stored only when it exists and has a positive OID. A freshly
        /// constructed record fails this test until it is saved.
        /// </summary>
        private static bool IsSecurityValid(DomainSecurityV2 securityV2) => 
                        securityV2 != null && securityV2.OID > 0;

        /// <summary>
        /// Chooses the owner from ParentType. A record whose ParentType is neither GATEWAY nor
        /// GATEWAY_CONNECTOR is not saved.
        /// </summary>
        private void SaveSecurityV2(Gateway gateway, GatewayConnector gatewayConnector, DomainSecurityV2 securityV2)
        {
            if (securityV2 != null)
            {
                if (securityV2.ParentType == UniLockObjectType.GATEWAY)
                {
                    SaveSecurityV2(securityV2, gateway.OID);
                }
                else if (securityV2.ParentType == UniLockObjectType.GATEWAY_CONNECTOR)
                {
                    SaveSecurityV2(securityV2, gatewayConnector.OID);
                }
            }
         }

        /// <summary>
        /// Non-modem connectors get an empty ModemSetup, so the out value is never left unassigned.
        /// </summary>
        private void LoadModemSettings(GatewayConnector gatewayConnector, out ModemSetup modemSetting)
        {
            if (gatewayConnector.IsModem())
            {
                m_ModemManipulator.Load(out modemSetting, gatewayConnector.ModemSetupOid);
            }
            else
            {
                modemSetting = new ModemSetup();
            }
        }

        /// <summary>
        /// A security record shares its OID with its owner, which is why the gateway OID and then
        /// the connector OID are used as lookup keys.
        /// </summary>
        private void LoadSecurity(Gateway gateway, GatewayConnector gatewayConnector, out DomainSecurityV2 security)
        {
            m_SecurityManipulator.Load(gateway.OID, out security);
            if (!IsSecurityValid(security))
            {
                m_SecurityManipulator.Load(gatewayConnector.OID, out security);
            }

            if (IsSecurityValid(security))
            {
                // The owner type is derived from the record's OID. For a record found through the
                // connector OID, ParentType becomes the connector type, so Save writes it back
                // under the connector.
                security.ParentType = UniLockOID.GetTypeFromOID(security.OID);
            }
        }



        /// <summary>
        /// Reuses the public Load and Save so that the version change goes through the same
        /// validation, transaction, logging and notifications as any other save.
        /// </summary>
        private void ChangeCV72Version_exe(Int64 gatewayOid, CV72Version version, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult loadResult = this.Load(
                    out Gateway locality,
                    out GatewayConnector localityConnection,
                    out ModemSetup modemSetting,
                    out DomainEncryptionAccessCode encryptionAccessCode,
                    out List<dbListCustomData> controlPoints,
                    gatewayOid);

            // Throws with the load's own severity, so the save is never attempted after a failed
            // load.
            DataManipulationException.ThrowConditional(!loadResult.IsOk,
                PersistFactories.PersistInfo.Get(loadResult, PersistenceAction.LOAD, PersistFactories.ObjectInfo.Get(gatewayOid),
                    PersistFactories.MessageInfo.Get(@"ChangeCV72Version  gatewayOid={0}", gatewayOid), Array.Empty<Object>()),
                loadResult.FailSeverity);

            UpdateCV72Version(version, locality);
            
            // Save catches its own exceptions, so a failure arrives here only as its returned
            // result.
            UniLockDBResult saveResult = this.Save(locality, localityConnection, modemSetting, encryptionAccessCode, sessionInfo, saveToLog, showLog);

            DataManipulationException.ThrowConditional(!saveResult.IsOk,
                PersistFactories.PersistInfo.Get(saveResult, PersistenceAction.SAVE, PersistFactories.ObjectInfo.Get(locality),
                    PersistFactories.MessageInfo.Get(@"ChangeCV72Version  gatewayOid={0}", gatewayOid), Array.Empty<Object>()),
                saveResult.FailSeverity);
        }

        private UniLockDBResult VerifyUniqueNameComplied(Gateway gateway)
        {
            // TrimEnd with an empty array trims trailing whitespace. For example, "Gate A  "
            // becomes "Gate A" before the uniqueness check.
            gateway.ObjectName = gateway.ObjectName.TrimEnd(Array.Empty<Char>());

            var result = m_GatewayRepository.IsNameValid(gateway.OID, gateway.ObjectName);
            if (!result.IsOk)
            {
                // A failed name check is returned as a validation warning that keeps the
                // repository's result code.
                return m_PersistFactories.UniLockDbResult.Get(
                                            result.Result, 
                                            PersistenceAction.VALIDATE,
                                            m_PersistFactories.ObjectInfo.Get(gateway),
                                            FunctionFailSeverity.RETURN_WITH_WARNING);
            }

            return result;
        }

        /// <summary>
        /// Counts continuously polled TCP/IP gateways, and counts this gateway as an extra one only
        /// when saving it adds a new one. It throws when the total would exceed 120.
        /// </summary>
        private void VerifyContinuousIpLocalitiesLimitComplied(Gateway gateway, GatewayConnector gatewayConnector)
        {
            var continuousIpLocalitiesCount = 0;

            // Only a TCP/IP connector with direct polling counts toward the limit. Any other
            // connector leaves the count at 0 and always passes.
            if (gatewayConnector.ConnectionMethod == LocalityConnectionType.TCP_IP && 
                gatewayConnector.PollingMethod == PollingMethod.DIRECT)
            {
                m_GatewayRepository.NumberOfContinuouslyPolledIPGateways(out continuousIpLocalitiesCount);
                    
                // Below 120, one added gateway cannot exceed the limit, so the extra lookups are
                // skipped. For example, 119 plus a new one stays at 119 here and passes.
                if (continuousIpLocalitiesCount >= 120)
                {
                    // A new gateway adds one: 120 stored becomes 121, which fails the check below.
                    if (gateway.OID == 0)
                    {
                        ++continuousIpLocalitiesCount;
                    }
                    else
                    {
                        // An existing gateway adds one only if its stored connector was not
                        // already direct TCP/IP, because otherwise it is already in the count. For
                        // example, 120 with an already-counted gateway stays at 120 and passes.
                        m_GatewayRepository.Load(gateway.OID, out Gateway gatewayOld);
                        if (gatewayOld != null)
                        {
                            m_GatewayConnectorManipulator.Load(gatewayOld.ConnectionOid, out GatewayConnector gatewayConnectorOld);
                            if (gatewayConnectorOld != null)
                            {
                                if (gatewayConnectorOld.ConnectionMethod != LocalityConnectionType.TCP_IP ||
                                    gatewayConnectorOld.PollingMethod != PollingMethod.DIRECT)
                                {
                                    ++continuousIpLocalitiesCount;
                                }
                            }
                        }
                    }
                }
            }

            // The persistence info is built every time but used only when the limit is exceeded.
            UniLockDBResult result = UniLockDBResult.TooManyContinuousLocalities;
            var persistenceInfo =   PersistFactories.PersistInfo.Get(
                                        result,
                                        PersistenceAction.VALIDATE,
                                        PersistFactories.ObjectInfo.Get(gateway),
                                        PersistFactories.MessageInfo.Get(
                                            @"VerifyContinuousIpLocalitiesLimitComplied  continuousIPLocalitiesCount={0}  GlobalConsts.MAX_LIMIT_CONTINUOUS_LOCALITIES={1}",
                                            continuousIpLocalitiesCount, 120),
                                        Array.Empty<Object>());

            // Strictly greater, so exactly 120 continuously polled gateways is allowed.
            if (continuousIpLocalitiesCount > 120)
            {
                throw new DataManipulationException(persistenceInfo, FunctionFailSeverity.RETURN_WITH_ERROR);
            }
        }

        private void UpdateCV72Version(CV72Version version, Gateway gateway) => gateway.CV72Version = version;

        /// <summary>
        /// Checks the remote access code only for modem connectors. An empty or null code is
        /// accepted, as are 1 to 10 ASCII letters or digits. For example, "AB12" passes, while
        /// "AB-12" or an 11-character code throws.
        /// </summary>
        private void ValidateRemoteModemAccessCode(Gateway gateway, GatewayConnector gatewayConnector)
        {
            if (gatewayConnector.IsModem())
            {
                var result = UniLockDBResult.ValidationErrorAccessCode;
                var persistenceInfo =   PersistFactories.PersistInfo.Get(
                                            result,
                                            PersistenceAction.VALIDATE,
                                            PersistFactories.ObjectInfo.Get(gateway),
                                            PersistFactories.MessageInfo.Get(@"ValidateRemoteModemAccessCode  gateway.ModemRemoteAccessCode={0}", gateway.ModemRemoteAccessCode),
                                            Array.Empty<Object>());

                DataManipulationException.ThrowConditional(!(String.IsNullOrEmpty(gateway.ModemRemoteAccessCode) || Regex.IsMatch(gateway.ModemRemoteAccessCode, "^[0-9a-zA-Z]{1,10}$")),
                    persistenceInfo, FunctionFailSeverity.RETURN_WITH_ERROR);
            }
        }

        /// <summary>
        /// Deletes connectors, modem setups and security records that no stored gateway or
        /// connector still uses. Each step runs only if the previous one returned OK, and
        /// DataException or DataManipulationException are swallowed, so cleanup never fails the
        /// caller.
        /// </summary>
        private void RemoveUnusedLocalityObjects()
        {
            try
            {
                // Load used gateway and connection oid and call delete of each manipulator
                m_GatewayRepository.LoadUsedGatewayOidList(out HashSet<Int64> usedGatewayOidList);
                m_GatewayRepository.LoadUsedGatewayConnectorOidList(out HashSet<Int64> usedGatewayConnectorOidList);

                // Connectors are removed before modem setups are listed, so setups referenced only
                // by removed connectors become unused and are deleted next.
                if (!m_GatewayConnectorManipulator.DeleteUnusedConnections(usedGatewayConnectorOidList).IsOk)
                    return;

                if (!m_GatewayConnectorManipulator.LoadUsedModemSetupOids(out HashSet<Int64> usedGatewayModemSetupOidList).IsOk)
                    return;

                if (!m_ModemManipulator.DeleteUnusedModemOids(usedGatewayModemSetupOidList).IsOk)
                    return;

                // Security records can belong either to a gateway or to a connector, so the used
                // set is the union of both OID lists.
                HashSet<Int64> usedOidsForSecurity = new HashSet<Int64>(usedGatewayOidList);
                usedOidsForSecurity.UnionWith(usedGatewayConnectorOidList);
                m_SecurityManipulator.DeleteUnusedSecurityOids(usedOidsForSecurity);
            }
            catch (DataException)
            {
            }
            catch (DataManipulationException)
            {
            }
        }

        /// <summary>
        /// Fills only NetID and EncryptionKey with new random values. OID and ParentType are left
        /// to the caller.
        /// </summary>
        private void CreateSecurityV2(DomainSecurityV2 securityV2)
        {
            ISecurityV2Data securityData = SecurityV2Generator.GenerateNewRandomNumbers();

            securityV2.NetID = securityData.NetID;
            securityV2.EncryptionKey = securityData.EncryptionKey;
        }

        private void SaveSecurityV2(DomainSecurityV2 securityV2, long parentOID)
        {
            if (securityV2 != null)
            {
                // Assigns the owner's OID as the record's OID, which is how LoadSecurity later
                // finds it and derives its ParentType.
                securityV2.OID = parentOID;
                m_SecurityManipulator.Save(securityV2);
            }
        }

         /// <summary>
         /// Fills the list with the control points that use this gateway, via the repository's
         /// LoadUsedByList.
         /// </summary>
         private void LoadControlPoints(out List<dbListCustomData> controlPointsWithId, long gatewayOid) => m_GatewayRepository.LoadUsedByList(gatewayOid, out controlPointsWithId);

        /// <summary>
        /// Without the multiple-panels right, at most one gateway is allowed. Holders of the right
        /// always pass.
        /// </summary>
        private UniLockDBResult CheckForLicenseViolation(ObjectChangedEvent eventType)
        {
            if (!ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.MULTIPLE_PANELS, false))
            {
                m_GatewayRepository.GetObjectCount(out Int32 count);

                switch (eventType)
                {
                    // An add fails when one gateway already exists. A change fails only when more
                    // than one exists, so the single allowed gateway can still be edited. For
                    // example, with a count of 1 an add fails and a change passes.
                    case ObjectChangedEvent.OBJECT_ADDED when count >= 1:
                    case ObjectChangedEvent.OBJECT_CHANGED when count > 1:
                        {
                            UniLockDBResult uniLockDBResult = PersistFactories.UniLockDbResult.Get(
                                                                        UniLockDBResultEnums.LicenseMaxInstallAgents,
                                                                        PersistenceAction.SAVE,
                                                                        PersistFactories.ObjectInfo.Get(UniLockObjectType.GATEWAY),
                                                                        FunctionFailSeverity.RETURN_WITH_ERROR,
                                                                        ProgramLicense.GetModuleName((ushort)125, 512u, LicenseRight.MULTIPLE_PANELS),
                                                                        1);

                            return uniLockDBResult;
                        }
                }
            }

            return UniLockDBResult.OK;
        }
        #endregion Internal methods
    }
}
