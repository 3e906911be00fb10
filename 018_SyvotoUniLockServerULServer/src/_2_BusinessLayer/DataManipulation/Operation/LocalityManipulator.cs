/*
 * Saves, loads and changes the CV72 version of a locality together with its connection, modem
 * setting, V2 security record, department and control-point list. Save first checks the
 * continuous-IP limit, name uniqueness and modem access code. It then writes the modem setting,
 * connection, locality, security, department and an operator log inside one transaction, and only
 * after commit updates the engine and notifies subscribers and clients. Load walks the same chain:
 * the locality yields the connection OID, the connection yields the modem setting, and security is
 * looked up by the locality OID first and the connection OID second. The three interface methods
 * catch every exception and report failures only through the returned UniLockDBResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;
using System.Security.Permissions;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Conversion;

using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Crypto.SecurityGenerator;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;


using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.SharedLibrary.Tracing;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class LocalityManipulator : DataManipulatorBase, ILocalityManipulator
    {
        public LocalityManipulator(IBusinessLayerFactory bizLayerFactory) : base(bizLayerFactory)
        {
        }

        #region ILocalityManipulator Members
        /// <summary>
        /// Returns OK or the failing step's result. A failure inside the transaction commits
        /// nothing. A failure in the engine update or notifications after commit still returns an
        /// error, although the data is already saved. A non-null securityV2 is stored under the
        /// locality or the connection depending on its ParentType.
        /// </summary>
        public UniLockDBResult Save(dbLokalitet locality, dbLokalitetsForbindelse localityConnection, dbModemOpsaetning modemSetting, dbSecurityV2 securityV2, 
                                    dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                // Read before any save, so the Added/Modified choice and the log number below
                // reflect the object's state on entry.
                bool isNew = locality.IsNewObject();

                using (TransactionScope scope = TransactionScopeFactory.Get())
                {
                    // Only a new security record gets a freshly generated NetID and key; an
                    // existing one keeps its values.
                    if (securityV2 != null && securityV2.IsNewObject())
                    {
                        CreateSecurityV2(securityV2);
                    }

                    // These checks run before the first save call, so a rejected locality throws
                    // before anything is written.
                    VerifyContinuousIpLocalitiesLimitComplied(locality, localityConnection);

                    DataLayerWrapped.VerifyUniqueNameComplied(UniLockObjectType.UL_LOCALITY, locality.OID, locality.Navn, PersistenceAction.Save);

                    ValidateRemoteModemAccessCode(locality, localityConnection);

                    // The modem setting is saved ahead of the connection, which receives the same
                    // modemSetting object in SaveInternal.
                    DataLayerWrapped.SaveModemSetting(modemSetting, localityConnection);

                    // SaveInternal returns the connection's OID, which is stored on the locality
                    // before the locality row is written, so the saved locality points at its
                    // connection.
                    locality.LokalitetsForbindelseOid = DataManipulation.LocalityConnectionInternal.SaveInternal(localityConnection, modemSetting, securityV2);

                    DataLayerWrapped.SaveBaseTypeDomObjectAndValidateOid(locality, UniLockObjectType.UL_LOCALITY, locality.OID, restoreObjectIfDeleted: true);

                    // Runs after both the connection and the locality are saved, because the
                    // security record is keyed by one of their OIDs.
                    SaveSecurityV2(locality, localityConnection, securityV2);

                    DataLayerWrapped.SaveDepartment(locality.Department, locality.OID);

                    // Logged inside the transaction, so the log entry commits or rolls back with
                    // the data; LOCALITY18 marks a new locality, LOCALITY19 an update.
                    DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(isNew ?
                                                                                        PollingLogNumber.LOCALITY18 : PollingLogNumber.LOCALITY19, locality.OID, locality.Navn),
                                                                                        sessionInfo,
                                                                                        saveToLog,
                                                                                        showLog);
                    // Without Complete, disposing the scope rolls back every write above.
                    scope.Complete();
                }

                // The engine is updated only when available, while the two notifications below are
                // sent either way; none of these run if the transaction step threw.
                if (IsEngineAvailable)
                {
                    ObjectUpdaterHandler.Locality.Save(locality.OID, locality, localityConnection, securityV2, modemSetting);
                }

                WebAPI.EventChannelManagement.SubscriptionEngine.SetupUpdated(locality.Guid, locality.OID, isNew ? ObjectChangedEvent.Added : ObjectChangedEvent.Modified);
                ServerToClientMessageHandler.SendObjectChangedMessage(locality.OID, isNew ? ObjectChangedEvent.Added : ObjectChangedEvent.Modified);
            }
            catch (DataManipulationException gex)
            {
                // A DataManipulationException already carries the result code of the check or save
                // that failed.
                result = gex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, gex.ToString()));
            }
            catch (Exception ex)
            {
                // Any other exception is mapped to a generic error result tied to this locality.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ERR_GENERIC, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(locality));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Loads a locality and everything attached to it by its OID; returns OK or the result of
        /// the first failing step.
        /// </summary>
        public UniLockDBResult Load(out dbLokalitet locality, out dbLokalitetsForbindelse localityConnection, out dbModemOpsaetning modemSetting, out dbSecurityV2 securityV2, 
                                    out List<dbListCustomData> controlpoints, long localityOid)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            // Every out value gets a default first, so all are assigned even when a step throws;
            // the caller may then see defaults or whatever earlier steps already loaded.
            locality = new dbLokalitet(); localityConnection = new dbLokalitetsForbindelse(); modemSetting = new dbModemOpsaetning(); securityV2 = new dbSecurityV2(); 
            controlpoints = new List<dbListCustomData>();

            try
            {
                // Order matters: the locality gives the connection OID, the connection gives the
                // modem setting OID and the fallback security key, and the locality OID selects
                // the control points.
                LoadLocality(out locality, localityOid);

                LoadConnection(locality, out localityConnection);

                LoadModemSettings(localityConnection, out modemSetting);

                LoadSecurity(locality, localityConnection, out securityV2);

                LoadControlpoints(out controlpoints, locality.OID);
            }
            catch (DataManipulationException gex)
            {
                result = gex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, gex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ERR_GENERIC, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(localityOid));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Changes a locality's CV72 version through a full load and save, so all of Save's checks,
        /// logging and notifications apply.
        /// </summary>
        public UniLockDBResult ChangeCV72Version(long localityOid, CV72Version version, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                ChangeCV72Version_exe(localityOid, version, sessionInfo, saveToLog, showLog);
            }
            catch (DataManipulationException gex)
            {
                result = gex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, gex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ERR_GENERIC, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(localityOid));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }
        #endregion

        #region private
        /// <summary>
        /// A null record, or a ParentType other than locality or locality connection, saves nothing
        /// here.
        /// </summary>
        private void SaveSecurityV2(dbLokalitet locality, dbLokalitetsForbindelse localityConnection, dbSecurityV2 securityV2)
        {
            if (securityV2 != null)
            {
                if (securityV2.ParentType == UniLockObjectType.UL_LOCALITY)
                {
                    SaveSecurityV2(securityV2, locality.OID);
                }
                else if (securityV2.ParentType == UniLockObjectType.UL_LOCALITY_CONNECTION)
                {
                    SaveSecurityV2(securityV2, localityConnection.OID);      
                }
            }
        }

        private void LoadConnection(dbLokalitet locality, out dbLokalitetsForbindelse localityConnection)
        {
            DataManipulation.LocalityConnectionInternal.LoadInternal(locality.LokalitetsForbindelseOid, out localityConnection); // never null                     
        }

        private void LoadModemSettings(dbLokalitetsForbindelse localityConnection, out dbModemOpsaetning modemSetting)
        {
            // Only modem connections have a modem setting to load; others get an empty object, so
            // callers do not receive null here.
            if (localityConnection.IsModem())
            {
                base.DataLayerWrapped.LoadModemSetting(out modemSetting, localityConnection.ModemOpsaetning_OID);
            }
            else
            {
                modemSetting = new dbModemOpsaetning();
            }
        }

        private void LoadSecurity(dbLokalitet locality, dbLokalitetsForbindelse localityConnection, out dbSecurityV2 security)
        {
            base.DataLayerWrapped.LoadBaseTypeObject<dbSecurityV2>(out security, "OID", locality.OID); // found in locality-security via locality-oid
            // Falls back to the connection only when nothing valid was found under the locality.
            if (!IsSecurityValid(security))
            {
                base.DataLayerWrapped.LoadBaseTypeObject<dbSecurityV2>(out security, "OID", localityConnection.OID); // found in localConnection-security via localityconnection-oid
            }

            // ParentType is set from the record's OID, which SaveSecurityV2 makes equal to the
            // parent's OID, so a later Save puts it back under the same parent; an invalid record
            // keeps its ParentType as loaded.
            if (IsSecurityValid(security)) security.ParentType = UniLockOID.GetTypeFromOID(security.OID);
        }

        private void LoadLocality(out dbLokalitet locality, long localityOid)
        {
            DataLayerWrapped.LoadBaseTypeDomObject<dbLokalitet>(out locality, UniLockObjectType.UL_LOCALITY, localityOid); // never null

            // The department is loaded separately and attached to the locality, matching
            // SaveDepartment in Save.
            DataLayerWrapped.LoadDepartment(out locality.Department, locality.OID);
        }

        private static bool IsSecurityValid(dbSecurityV2 securityV2)
        {
            // A record counts as found only when it exists and has a positive OID.
            return (securityV2 != null && securityV2.OID > 0);
        }

        /// <summary>
        /// Loads the whole locality, changes only the version and saves it again. A failed Load or
        /// Save throws with its result code, so nothing is saved after a failed load.
        /// </summary>
        private void ChangeCV72Version_exe(long localityOid, CV72Version version, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            dbLokalitet locality;
            dbLokalitetsForbindelse localityConnection;
            dbModemOpsaetning modemSetting;
            dbSecurityV2 securityV2 = null; List<dbListCustomData> controlpoints = null;

            // The public Load and Save swallow exceptions and return results, so their results are
            // checked here and turned back into exceptions for ChangeCV72Version to catch.
            UniLockDBResult loadResult = this.Load(out locality, out localityConnection, out modemSetting, out securityV2, out controlpoints, localityOid);
            DataManipulationException.ThrowConditional(!loadResult.IsOk, PersistFactories.PersistInfo.Get(loadResult, PersistenceAction.Exception, PersistFactories.ObjectInfo.Get(localityOid),
                                        PersistFactories.MessageInfo.Get("ChangeCV72Version_exe Load localityOid={0}", localityOid)));

            // Only the version changes; every other loaded value, including securityV2, is passed
            // back to Save as loaded.
            UpdateCV72Version(version, locality);

            UniLockDBResult saveResult = this.Save(locality, localityConnection, modemSetting, securityV2, sessionInfo, saveToLog, showLog);
            DataManipulationException.ThrowConditional(!saveResult.IsOk, PersistFactories.PersistInfo.Get(saveResult, PersistenceAction.Exception, PersistFactories.ObjectInfo.Get(locality),
                                        PersistFactories.MessageInfo.Get("ChangeCV72Version_exe Save localityOid={0}", localityOid)));
        }

        #region Save helper methods
        /// <summary>
        /// Limits localities whose connection is IP_MASK with SINGLE_SHOT polling to 120; any other
        /// connection type leaves the count at 0 and always passes.
        /// </summary>
        private void VerifyContinuousIpLocalitiesLimitComplied(dbLokalitet locality, dbLokalitetsForbindelse localityConnection)
        {
            Int32 continuousIPLocalitiesCount = 0; // accounting for case: a: locality==locality.OID==0 (new locality that will take the max number) 
                                                   // b: locality==locality.OID>0 Check that the locality remains a member of IP-continuous-group

            //verify continous limit first 
            if ((localityConnection.ConnectionMethod == LocalityConnectionType.IP_MASK) && (localityConnection.PollingMetode == PollingMethod.SINGLE_SHOT))
            {
                // The count is read before this call writes anything, so an existing locality
                // already in the group is included and a new one is not.
                DataLayerWrapped.NumberOfContinousPolledIPLocalities(out continuousIPLocalitiesCount);
                // The count is adjusted only at 120 or more; below that it stays as read, so 119
                // plus one new locality passes.
                if (continuousIPLocalitiesCount >= 120)
                {
                    if (locality.OID == 0) //new locality that will take the max number
                    {
                        // Example: 120 stored plus this new locality gives 121, which fails the
                        // check below.
                        continuousIPLocalitiesCount += 1;
                    }
                    else //check that the locality remains a member of IP-continuous-group
                    {
                        dbLokalitet l;
                        DataLayerWrapped.LoadBaseTypeDomObject<dbLokalitet>(out l, UniLockObjectType.UL_LOCALITY, locality.OID); // never null
                        if (l != null)
                        {
                            dbLokalitetsForbindelse lc;
                            DataLayerWrapped.LoadLocalityConnection(l.LokalitetsForbindelseOid, out lc); //if is of nature 'db..ip-continuous' it counts for continCount++
                            if (lc != null)
                            {
                                // The stored connection shows whether this locality is already
                                // counted. If it is not yet IP_MASK with SINGLE_SHOT, it would
                                // join the group and is added. One already in the group keeps the
                                // count as read, so at exactly 120 it can still be saved.
                                if ((lc.ConnectionMethod != LocalityConnectionType.IP_MASK) || (lc.PollingMetode != PollingMethod.SINGLE_SHOT))
                                {
                                    //this is new ip-continuous
                                    continuousIPLocalitiesCount += 1;
                                }
                            }
                        }
                    }
                }
            }

            // The exception info is built on every call but used only when the limit is exceeded.
            var result = UniLockDBResult.TooManyContinuousLocalities;
            var persistence1 = PersistFactories.PersistInfo.Get(result, PersistenceAction.Exception, PersistFactories.ObjectInfo.Get(locality),
                         PersistFactories.MessageInfo.Get("VerifyContinuousIpLocalitiesLimitComplied " +
                         "  continuousIPLocalitiesCount={0}  GlobalConsts.MAX_LIMIT_CONTINUOUS_LOCALITIES={1}",
                         continuousIPLocalitiesCount, 120));
            // Throws only when the adjusted count is above 120.
            DataManipulationException.ThrowConditional((continuousIPLocalitiesCount > 120), persistence1);
        }

        private void UpdateCV72Version(CV72Version version, dbLokalitet locality)
        {
            locality.CV72Version = version;
        }
        #endregion

        //8.3.141 
        private void ValidateRemoteModemAccessCode(dbLokalitet locality, dbLokalitetsForbindelse localityConnection)
        {
            //if modem
            if (localityConnection.IsModem())
            {
                // Only modem connections are checked. The access code must be null, empty, or 1 to
                // 10 ASCII letters or digits, so "AB12" passes while "AB-12" or an 11-character
                // code throws ValidationErrorAccessCode.
                var result = UniLockDBResult.ValidationErrorAccessCode;
                var persistence1 = PersistFactories.PersistInfo.Get(result, PersistenceAction.Exception, PersistFactories.ObjectInfo.Get(locality),
                                        PersistFactories.MessageInfo.Get("ValidateRemoteModemAccessCode " +
                                        " locality.ModemRemoteAccessCode={0}", locality.ModemRemoteAccessCode));
                DataManipulationException.ThrowConditional(!(String.IsNullOrEmpty(locality.ModemRemoteAccessCode) || Regex.IsMatch(
                                            locality.ModemRemoteAccessCode, "^[0-9a-zA-Z]{1,10}$")), persistence1);
            }
        }

        /// <summary>
        /// Fills the object with a generated NetID and encryption key; nothing is written here, the
        /// record is stored later by SaveSecurityV2.
        /// </summary>
        private void CreateSecurityV2(dbSecurityV2 securityV2)
        {
            ISecurityV2Data securityV2data = SecurityV2Generator.GenerateNewRandomNumbers();
            securityV2.NetID = securityV2data.NetID;
            securityV2.EncryptionKey = securityV2data.EncryptionKey.ToString();  // HEX
        }

        /// <summary>
        /// Re-keys the record to its parent. The first delete removes the row under its current
        /// OID; then the OID becomes parentOID, and the second delete clears any row already stored
        /// for that parent so the save does not meet an older record. For example, moving security
        /// from a locality to its connection drops the locality-keyed row first.
        /// </summary>
        private void SaveSecurityV2(dbSecurityV2 securityV2, long parentOID)
        {
            if (securityV2 != null)
            {
                //need to delete before saving with updated parentOid
                DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.UL_SECURITY_INFO_V2, "OID", securityV2.OID);
                securityV2.OID = parentOID;
                DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.UL_SECURITY_INFO_V2, "OID", securityV2.OID);
                DataLayerWrapped.SaveBaseTypeObject(securityV2);
            }
        }

        /// <summary>
        /// Builds one entry per list row of the locality, pairing the list and element OIDs with
        /// the element's IDNummer formatted as a hex string.
        /// </summary>
        private void LoadControlpoints(out List<dbListCustomData> controlpoinsWithId, long localityOid)
        {
            controlpoinsWithId = new List<dbListCustomData>(); 

            List<dbListe> controlpoinsWithoutId;
            DataLayerWrapped.LoadList(out controlpoinsWithoutId, localityOid);
            // An empty list skips the query and returns an empty result.
            if (controlpoinsWithoutId.Any()) //not empty
            {
                // All element OIDs go into one IN condition, so the control points are fetched in
                // a single query rather than one per row.
                var condition4IdentityQuery = SharedLibrary.Sql.SqlCompareCondition.In<Int64>("OID", controlpoinsWithoutId.Select(c => c.ElementOid).ToList());
                List < dbKPunkt > controlpointsWithId;
                // If this load fails, the method returns an empty list without raising an error.
                if(DataLayerWrapped.LoadBaseTypeObjects<dbKPunkt>(out controlpointsWithId, DatabaseType.Database00, UniLockObjectType.UL_CONTROL, condition4IdentityQuery.ToString() ).IsOk)
                {
                    foreach (dbListe controlpointWithoutId in controlpoinsWithoutId)
                    {
                        dbKPunkt controlpointWithId = controlpointsWithId.FirstOrDefault(c => c.OID == controlpointWithoutId.ElementOid);
                        // A list row whose control point was not found gets id 0 instead of being
                        // dropped, so the output count and order follow the list rows.
                        UInt32 id = (UInt32)(controlpointWithId != null ? controlpointWithId.IDNummer : 0);
                        controlpoinsWithId.Add(new dbListCustomData(controlpointWithoutId.ListOid, controlpointWithoutId.ElementOid, ((Object)ConvertUtil.ConvertToHexString(id, 0, String.Empty, true, 4)).ToString()));
                    }
                }   
            }
        }
        #endregion
    }
}
