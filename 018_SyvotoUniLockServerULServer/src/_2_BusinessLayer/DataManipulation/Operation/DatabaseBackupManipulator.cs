/*
 * Saves and loads the one stored manual backup setting and the automatic backup setting with its
 * daily and interval parts. Save works inside one transaction scope: it reads the current
 * settings, clears old rows when the incoming objects are new, computes the next backup time
 * against the old automatic setting, passes it to the engine, writes the settings and their child
 * rows, logs the action and commits, and only then notifies clients. Load returns fresh objects
 * filled from the first stored record of each type, and it loads child rows only for a stored
 * automatic setting. Both methods return errors as a UniLockDBResult instead of throwing them.
 */
using System;
using System.Transactions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Provides the functionality for loading and saving backup settings.
    /// </summary>
    public class DatabaseBackupManipulator : DataManipulatorBase, IDatabaseBackupManipulator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bizLayerFactory"></param>
        public DatabaseBackupManipulator(IBusinessLayerFactory bizLayerFactory) : base(bizLayerFactory)
        {
        }

        /// <summary>
        /// Save the backup settings.
        /// </summary>
        /// <param name="autoBackupSetting">Automatic backup settings to save.</param>
        /// <param name="manualBackupSetting">Manual backup setting to save.</param>
        /// <param name="sessionInfo">Session info.</param>
        /// <param name="saveToLog">Save to log flag.</param>
        /// <param name="showLog">Show log flag.</param>
        /// <returns>Save operation result.</returns>
        public UniLockDBResult Save(ref dbAutoBackupSetting autoBackupSetting, dbBackupSettings manualBackupSetting,
            dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            var uniLockDbResult = UniLockDBResult.OK;

            try
            {
                using (TransactionScope transactionScope = TransactionScopeFactory.Get())
                {
                    dbBackupSettings oldManualBackupSettings;
                    dbAutoBackupSetting oldAutoBackupSettings;
                    // The old automatic setting is needed by CalculateNextBackupTime below. Load
                    // catches its own errors and reports them only through a return value, which
                    // is ignored here.
                    Load(out oldAutoBackupSettings, out oldManualBackupSettings);

                    //Delete existing setting when saving for the first time
                    if (manualBackupSetting.IsNewObject())
                    {
                        // A new manual setting replaces every stored BackupSetting row, so at most
                        // one remains after the save.
                        DataLayerWrapped.DeleteAllBaseTypeObjects(UniLockObjectType.BackupSetting);
                    }

                    if (autoBackupSetting.IsNewObject())
                    {
                        // The same applies to the automatic setting. Its daily and interval rows
                        // are saved with checkExist false further down.
                        DataLayerWrapped.DeleteAllBaseTypeObjects(UniLockObjectType.AutoBackupSetting);
                    }

                    // The next time has to be computed before UpdateNextBackupTime, because the
                    // engine is given NextTryTime. The engine call happens before the transaction
                    // commits.
                    CalculateNextBackupTime(autoBackupSetting, oldAutoBackupSettings);
                    UpdateNextBackupTime(autoBackupSetting);

                    //Save backup settings
                    DataLayerWrapped.SaveBaseTypeDomObject(manualBackupSetting, UniLockObjectType.BackupSetting);
                    DataLayerWrapped.SaveBaseTypeDomObject(autoBackupSetting, UniLockObjectType.AutoBackupSetting, checkUnique: false);
                    // This runs after the setting is saved, so both child rows carry the setting's
                    // OID as it stands after saving.
                    SetAutobackupOid(autoBackupSetting);
                    DataLayerWrapped.SaveBaseTypeObject(autoBackupSetting.BackupDaily, checkExist:false);
                    DataLayerWrapped.SaveBaseTypeObject(autoBackupSetting.BackupInterval, checkExist: false);

                    // Save log entry
                    DataManipulation.OperatorActionInternal.SaveLogInternal(
                        new dbOperatorAction(
                            PollingLogNumber.Data_Controlgroup_is_updated_with_Name, 
                            UniLockObjectType.BackupSetting), 
                        sessionInfo, saveToLog, showLog);

                    // Without Complete, disposing the scope rolls back everything above, including
                    // the deletes.
                    transactionScope.Complete();
                }

                // Clients are notified only after the commit. Any exception skips this line.
                ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.BackupSetting, ObjectChangedEvent.Updated);
            }
            catch (DataManipulationException dmBiz)
            {
                uniLockDbResult = dmBiz.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dmBiz.ToString()));
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are mapped to InternalSQLError with FatalAlarm severity.
                uniLockDbResult = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.InternalSQLError, PersistenceInfo.PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.BackupSetting), FunctionFailSeverity.FatalAlarm);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return uniLockDbResult;
        }

        /// <summary>
        /// Load the manual and automatic backup settings.
        /// </summary>
        /// <param name="autoBackupSetting">Out parameter: loaded automatic backup setting.</param>
        /// <param name="manualBackupSetting">Out param: loaded manual backup setting.</param>
        /// <returns>Loading operation results.</returns>
        public UniLockDBResult Load(out dbAutoBackupSetting autoBackupSetting, out dbBackupSettings manualBackupSetting)
        {
            var uniLockDbResult =  UniLockDBResult.OK;
            // The out objects are created before the try, so callers get non-null objects even
            // when loading fails.
            autoBackupSetting = new dbAutoBackupSetting();
            manualBackupSetting = new dbBackupSettings();

            try
            {
                DataLayerWrapped.LoadFirstIfFoundBaseTypeDomObject(ref manualBackupSetting, UniLockObjectType.BackupSetting);
                DataLayerWrapped.LoadFirstIfFoundBaseTypeDomObject(ref autoBackupSetting, UniLockObjectType.AutoBackupSetting);

                // If the automatic setting is still new after loading, none was stored and there
                // is no OID to load child rows by.
                if (!autoBackupSetting.IsNewObject())
                {
                    LoadAutoBackupDaily(autoBackupSetting);
                    LoadAutoBackupInterval(autoBackupSetting);
                }

            }
            catch (DataManipulationException dmBiz)
            {
                uniLockDbResult = dmBiz.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dmBiz.ToString()));
            }
            catch (Exception ex)
            {
                uniLockDbResult = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.InternalSQLError, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.BackupSetting), FunctionFailSeverity.FatalAlarm);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return uniLockDbResult;
        }

        private void CalculateNextBackupTime(dbAutoBackupSetting autoBackupSetting, dbAutoBackupSetting oldAutoBackupSettings)
        {
            //Set Date part of the DateTime to something invariant to compare Existing/New Automatic Database Backup Active State values in CalculateNextBackupTime() funtion
            autoBackupSetting.BackupTime = new DateTime(2000, 1, 1, autoBackupSetting.BackupTime.Hour, autoBackupSetting.BackupTime.Minute, 0);
            // For example, a BackupTime of 14:37:52 on any day becomes 2000-01-01 14:37:00 before
            // the comparison with the old setting.
            autoBackupSetting.CalculateNextBackupTime(oldAutoBackupSettings);
        }

        private void UpdateNextBackupTime(dbAutoBackupSetting autoBackupSetting)
        {
            if (IsEngineAvailable)
            {
                // An inactive setting sends DateTime.MaxValue, a time the engine never reaches.
                // Without an engine, nothing is scheduled here.
                DateTime backupTime = autoBackupSetting.Active ? autoBackupSetting.NextTryTime : DateTime.MaxValue;
                Engine.SetBackupTime(backupTime);
            }
        }

        private void SetAutobackupOid(dbAutoBackupSetting autoBackupSetting)
        {
            // The two child classes spell the property differently (AutobackupOID and
            // AutoBackupOID). Both link the child row to the parent setting.
            autoBackupSetting.BackupDaily.AutobackupOID = autoBackupSetting.OID;
            autoBackupSetting.BackupInterval.AutoBackupOID = autoBackupSetting.OID;
        }

        private void LoadAutoBackupDaily(dbAutoBackupSetting autoBackupSetting)
        {
            // The daily row is found by its AutoBackup_OID column, which matches the parent's OID.
            DataLayerWrapped.LoadBaseTypeObject(out dbAutoBackupDaily backupDaily, "AutoBackup_OID", autoBackupSetting.OID);
            // The setting gets a new object built from the loaded one.
            autoBackupSetting.BackupDaily = new dbAutoBackupDaily(backupDaily);
        }

        private void LoadAutoBackupInterval(dbAutoBackupSetting autoBackupSetting)
        {
            // The interval row is looked up by the same AutoBackup_OID column as the daily row.
            DataLayerWrapped.LoadBaseTypeObject(out dbAutoBackupInterval backupInterval, "AutoBackup_OID", autoBackupSetting.OID);
            autoBackupSetting.BackupInterval = new dbAutoBackupInterval(backupInterval);
        }
    }
}
