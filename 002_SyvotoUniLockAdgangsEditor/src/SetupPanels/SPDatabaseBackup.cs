/*
 * Loads the database-backup settings into this setup panel, tracks unsaved edits, saves them, and
 * starts manual or test backups on the server. Populate fetches the automatic and manual settings
 * into m_AutoBackupSettings and m_ManualBackup and fills the controls, with IsPopulating muting
 * DirtyCheck until loading ends. Control events update the settings objects or rerun DirtyCheck,
 * and Persist first copies every control into the settings through CollectData, then validates and
 * sends them. DoBackupDatabase stores the returned token in m_Token, and the progress and
 * completion events are acted on only when their token equals it, updating the three progress bars
 * and status icons.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using System;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.IO;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Dialogs;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    public partial class SPDatabaseBackup : SetupPanelBase, IAsyncTaskEvents
    {
        /// <summary>
        /// Manual-backup settings loaded by Populate; folder events and CollectData write into it,
        /// and Persist sets its OID after a successful save.
        /// </summary>
        private dbBackupSettings m_ManualBackup;
        /// <summary>
        /// Automatic-backup settings; can be null after loading, so the folder-changed handler and
        /// CollectData create one when needed.
        /// </summary>
        private dbAutoBackupSetting m_AutoBackupSettings;
        /// <summary>
        /// Token of the last backup started from this panel; async events carrying any other token
        /// are returned as Unhandled.
        /// </summary>
        private IAsyncTaskToken m_Token;

        public SPDatabaseBackup(UIBase host)
            : base(host, UniLockObjectType.SetupPageDbBackup)
        {
            InitializeComponent();

            // Both folder selectors get the same browse-dialog description through one chained
            // assignment.
            fsv_ManualBackupFolder.FolderBrowserDescription = fsv_AutomaticBackupFolder.FolderBrowserDescription =  AdgangsEditorResources.Setup_ChoseDBFolder;

            // The panel starts disabled until the host enables it.
            Enabling(false);
        }


        #region Direct Base Class Overrides
        /// <summary>
        /// Sets the enabled state of the folder selectors and the manual backup button, then sets
        /// the automatic-backup controls from cbAutoActive.
        /// </summary>
        public override void Enabling(bool enable = true)
        {
            try
            {
                // The control updates run through SafeInvoker.Call with this panel, and any
                // exception from that call is swallowed by the empty catch.
                Syvoto.SharedLibrary.TypeExtensions.SafeInvoker.Call(new Action(() =>
                {
                    // Manual Backup
                    fsv_ManualBackupFolder.Enabled = enable;
                    fsv_ManualBackupFolder.Reset();
                    // The manual backup button is enabled only when the panel is enabled and the
                    // manual selector holds a non-empty folder.
                    btnPerformManualBackup.Enabled = enable && !string.IsNullOrEmpty(fsv_ManualBackupFolder.Folder);

                    // Automatic Backup
                    fsv_AutomaticBackupFolder.Enabled = enable;
                    fsv_AutomaticBackupFolder.Reset();
                }), this, null);
            }
            catch { }

            // Runs outside the try block, so the automatic-backup controls end up following
            // cbAutoActive.
            EnableAutoBackupControls();
        }

        /// <summary>
        /// Reloads both settings objects from the service and refills the controls; returns Error
        /// if any step throws, otherwise OK.
        /// </summary>
        public override UniLockDBResult Populate()
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                // While IsPopulating is true DirtyCheck does nothing, so the control events raised
                // during filling cannot mark the panel dirty.
                IsPopulating = true;

                // Get Data
                ULServiceClient.UniqueInstance.Data.LoadForEdit_BackupSettings(out m_AutoBackupSettings, out m_ManualBackup);

                // Automatic settings are filled before the manual ones, and it does nothing if the
                // service returned no automatic settings.
                PopulateAutoBackup();

                // Manual Folder
                fsv_ManualBackupFolder.Populate(m_ManualBackup.ManualBackupFolderIsDefault, m_ManualBackup.DefaultBackupPath, m_ManualBackup.ManualBackupFolder);

                ControlUtils.Populate(cbManBackupSubfolders, m_ManualBackup.ManualBackupSubfolders);

                // Called directly with a null sender to apply the enabled states to the values
                // just loaded; its call to DirtyCheck has no effect yet because IsPopulating is
                // still true.
                cbAutoActive_CheckedChanged(null, EventArgs.Empty);


                // Last Backup
                DomGeneralElement element;
                // When the last-backup element cannot be loaded, tbLastBackup and tbLastStatus
                // keep their previous text.
                if (ULServiceClient.UniqueInstance.Data.LoadGeneralElement(out element, GeneralElementType.LastBackup).IsOk)
                {
                    tbLastBackup.Text = element.TextValue;

                    // With Flag08 set in ValidFields the status reads as the formatted
                    // DateTimeValue, " - ", then the result text; without it only the result text
                    // is shown. NumberValue is cast to DatabaseOperation.Result for the lookup.
                    string status = element.ValidFields.HasFlag(GeneralElementValidField.Flag08) ?
                        element.DateTimeValue.FormatTime_YMD_HMS() + " - " + DatabaseOperation.GetResultString((DatabaseOperation.Result)element.NumberValue) :
                        DatabaseOperation.GetResultString((DatabaseOperation.Result)element.NumberValue);

                    tbLastStatus.Text = status;
                }

            }
            catch
            {
                result = UniLockDBResult.Error;
            }
            finally
            {
                // Reset in finally so a failed load cannot leave DirtyCheck muted; the following
                // DirtyCheck then recomputes IsDirty once for the loaded state.
                IsPopulating = false;
                DirtyCheck();
            }

            return result;
        }

        /// <summary>
        /// Fills the automatic-backup controls from m_AutoBackupSettings; when it is null no
        /// control is touched.
        /// </summary>
        private void PopulateAutoBackup()
        {
            if (m_AutoBackupSettings != null)
            {
                // Automatic Backup Panel
                ControlUtils.Populate(cbAutoActive, m_AutoBackupSettings.Active);
                ControlUtils.Populate(cbAutoBackupSubfolders, m_AutoBackupSettings.BackupSubfolders);

                // The selector takes a use-default flag while the settings store UseCustomPath,
                // hence the negation.
                fsv_AutomaticBackupFolder.Populate(!m_AutoBackupSettings.UseCustomPath, m_AutoBackupSettings.DefaultBackupPath, m_AutoBackupSettings.CustomPath);


                // Any exception from assigning the time, such as a value outside the picker's
                // allowed range, is ignored and the picker keeps its old value.
                try
                {
                    dtAutoBackupTime.Value = m_AutoBackupSettings.BackupTime;
                }
                catch { }

                // Save for DirtyCheck
                dtAutoBackupTime.Tag = dtAutoBackupTime.Value;

                ControlUtils.Populate(udNumberOfBackups, m_AutoBackupSettings.NumberOfBackups);

                // Both radio buttons are set from AutoBackupType; a type that is neither Interval
                // nor Daily leaves both unchecked.
                ControlUtils.Populate(rbAutoInterval, m_AutoBackupSettings.AutoBackupType == BackupType.Interval);
                ControlUtils.Populate(udDaysBetweenBackups, m_AutoBackupSettings.BackupInterval.DaysBetweenBackups);
                ControlUtils.Populate(rbAutoDaily, m_AutoBackupSettings.AutoBackupType == BackupType.Daily);
                ControlUtils.Populate(cbMonday, m_AutoBackupSettings.BackupDaily.Weekdays.HasFlag(BackupDays.Monday));
                ControlUtils.Populate(cbTuesday, m_AutoBackupSettings.BackupDaily.Weekdays.HasFlag(BackupDays.Tuesday));
                ControlUtils.Populate(cbWednesday, m_AutoBackupSettings.BackupDaily.Weekdays.HasFlag(BackupDays.Wednesday));
                ControlUtils.Populate(cbThursday, m_AutoBackupSettings.BackupDaily.Weekdays.HasFlag(BackupDays.Thursday));
                ControlUtils.Populate(cbFriday, m_AutoBackupSettings.BackupDaily.Weekdays.HasFlag(BackupDays.Friday));
                ControlUtils.Populate(cbSaturday, m_AutoBackupSettings.BackupDaily.Weekdays.HasFlag(BackupDays.Saturday));
                ControlUtils.Populate(cbSunday, m_AutoBackupSettings.BackupDaily.Weekdays.HasFlag(BackupDays.Sunday));

                // Read-only texts showing the previous run, its status and the next scheduled call
                // as stored in the settings.
                tbPrevBackup.Text = m_AutoBackupSettings.LastBackup;
                tbLastAutoStatus.Text = m_AutoBackupSettings.LastAutoStatus;
                tbNextBackup.Text = m_AutoBackupSettings.NextCallStatus;
            }
        }

        /// <summary>
        /// Returns None when nothing is dirty, UserAborted when CollectData rejects the input,
        /// Error on an exception, and otherwise the service result.
        /// </summary>
        public override UniLockDBResult Persist()
        {
            UniLockDBResult result = UniLockDBResult.None;

            try
            {
                if (IsDirty)
                {
                    if (CollectData())
                    {
                        long operationLogOid;
                        // The automatic settings are passed by ref, so the saved object returned
                        // by the service replaces the local one.
                        result = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_BackupSettings(out operationLogOid, ref m_AutoBackupSettings, m_ManualBackup, SessionInfo);
                        if (result.IsOkOrEmptyResult)
                        {
                            // On success the log OID from the save is stored on the manual
                            // settings.
                            m_ManualBackup.OID = operationLogOid;
                        }

                    }
                    else
                    {
                        result = UniLockDBResult.UserAborted;
                    }
                }
            }
            catch
            {
                result = UniLockDBResult.Error;
            }

            return result;
        }

        /// <summary>
        /// Disposes both folder selectors when the panel closes.
        /// </summary>
        public override void Closing()
        {
            fsv_AutomaticBackupFolder.Dispose();
            fsv_ManualBackupFolder.Dispose();
        }

        public override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
        {
            // Reloads only for backup-setting changes and only when there are no unsaved edits, so
            // an outside change never overwrites the user's work in progress.
            if (objectType == UniLockObjectType.BackupSettings && !IsDirty)
                Populate();
        }


        /// <summary>
        /// Recomputes IsDirty from scratch by OR-ing the dirty state of each edited control, then
        /// lets the base class react; skipped entirely while populating.
        /// </summary>
        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                IsDirty = false;

                // ***** Manual *****
                IsDirty |= fsv_ManualBackupFolder.IsDirty;
                IsDirty |= cbManBackupSubfolders.IsDirty();

                // ***** Automatic *****
                IsDirty |= cbAutoActive.IsDirty();
                IsDirty |= cbAutoBackupSubfolders.IsDirty();
                IsDirty |= fsv_AutomaticBackupFolder.IsDirty;

                IsDirty |= dtAutoBackupTime.IsDirty();
                IsDirty |= rbAutoInterval.IsDirty();
                IsDirty |= rbAutoDaily.IsDirty();
                IsDirty |= cbMonday.IsDirty();
                IsDirty |= cbTuesday.IsDirty();
                IsDirty |= cbWednesday.IsDirty();
                IsDirty |= cbThursday.IsDirty();
                IsDirty |= cbFriday.IsDirty();
                IsDirty |= cbSaturday.IsDirty();
                IsDirty |= cbSunday.IsDirty();
                IsDirty |= udDaysBetweenBackups.IsDirty();
                IsDirty |= udNumberOfBackups.IsDirty();

                base.DirtyCheck();
            }
        }

        #endregion

        #region EventHandlers


        /// <summary>
        /// Stores the use-default choice, then Enabling re-evaluates the manual button, whose state
        /// depends on the selector's folder.
        /// </summary>
        private void UiOnManualUseDefaultChanged(object sender, EventArgs e)
        {
            m_ManualBackup.ManualBackupFolderIsDefault = fsv_ManualBackupFolder.UseDefault;

            Enabling();
            DirtyCheck();
        }

        private void UiOnManualFolderChanged(object sender, EventArgs e)
        {
            // A typed folder is kept only while the selector is not in default mode.
            if (!fsv_ManualBackupFolder.UseDefault)
            {
                m_ManualBackup.ManualBackupFolder = fsv_ManualBackupFolder.Folder;
            }

            DirtyCheck();
        }

        private void UiOnAutomaticUseDefaultChanged(object sender, EventArgs e)
        {
            // Without loaded automatic settings the choice is not stored here; CollectData sets
            // UseCustomPath again before saving.
            if (m_AutoBackupSettings != null)
                m_AutoBackupSettings.UseCustomPath = !fsv_AutomaticBackupFolder.UseDefault;

            Enabling();
            DirtyCheck();
        }

        private void UiOnAutomaticFolderChanged(object sender, EventArgs e)
        {
            if (!fsv_AutomaticBackupFolder.UseDefault)
            {
                // Creates automatic settings on first use so the custom path has somewhere to go.
                if (m_AutoBackupSettings == null)
                    m_AutoBackupSettings = new dbAutoBackupSetting();
                m_AutoBackupSettings.CustomPath = fsv_AutomaticBackupFolder.Folder;
            }

            DirtyCheck();
        }

        private void UiOnJumpToUserAccount(object sender, EventArgs e)
        {
            // Maps the sending folder selector to its program function; any other sender leaves
            // Unknown and no dialog opens.
            PollerProgramFunction programFunction = PollerProgramFunction.Unknown;

            if (sender == fsv_ManualBackupFolder)
                programFunction = PollerProgramFunction.Backup_Manual;

            else if (sender == fsv_AutomaticBackupFolder)
                programFunction = PollerProgramFunction.Backup_Auto;

            if (programFunction != PollerProgramFunction.Unknown)
            {
                PollerUserAccountDialog dlg = new PollerUserAccountDialog(ULServiceClient.UniqueInstance.Data, programFunction);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Starts a manual backup only when there are no unsaved edits and a folder is present.
        /// </summary>
        private void UiOnManualBackup(object sender, EventArgs e)
        {
            if (IsDirty)
            {
                UMessageBox.Show(UnilockResources.General_SaveChangesFirst, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (string.IsNullOrEmpty(fsv_ManualBackupFolder.Folder))
            {
                UMessageBox.Show(UnilockResources.MANUAL_BACKUP_DESTPATH_EMPTY, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The destination is read from m_ManualBackup.BackupPath rather than directly from the
            // selector.
            string path = m_ManualBackup.BackupPath;
            var token = DoBackupDatabase(path, BackupSource.AdgangsEditor);

            // An operator log entry is written only when the server reports the backup as started.
            if (token != null && token.Status == AsyncTaskStatus.Started)
            {
                // Make Log Entry
                dbLogEntry entry = new dbLogEntry(PollingLogNumber.PollingLogNumber22008, this.SessionInfo)
                {
                    OperatorLogObjectType = 70
                };

                ULServiceClient.UniqueInstance.Data.SaveOperatorLog(entry);
            }
        }

        private void UiOnBrowseFolders(object sender, BrowseFoldersEventArgs e)
        {
            // Folder browsing is cancelled on any PC other than the install PC.
            if (!AESession.CurrentSession.IsInstallPc)
            {
                UMessageBox.Show(UnilockResources.FOLDER_BROWSING_ON_INSTALL_PC_ONLY, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Starts a test backup into the automatic backup folder, with the same unsaved-edit check
        /// as the manual backup; the returned token is not inspected.
        /// </summary>
        private void btAutoTestBackup_Click(object sender, EventArgs e)
        {
            if (IsDirty)
            {
                UMessageBox.Show(UnilockResources.General_SaveChangesFirst, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string path = m_AutoBackupSettings.BackupFolder;

            DoBackupDatabase(path, BackupSource.Adgangseditor_TestBackup);
        }

        /// <summary>
        /// Wired to cbAutoActive and also called by Populate, so both sets of enabled states follow
        /// the active flag.
        /// </summary>
        private void cbAutoActive_CheckedChanged(object sender, EventArgs e)
        {
            EnableAutoBackupControls();
            EnableBackupTypes(sender, e);
        }

        private void DailyDayChanged(object sender, EventArgs e)
        {
            DirtyCheck();
        }

        private void dtAutoBackupTime_ValueChanged(object sender, EventArgs e)
        {
            DirtyCheck();
        }

        private void udNumberOfBackups_ValueChanged(object sender, EventArgs e)
        {
            DirtyCheck();
        }

        private void udDaysBetweenBackups_ValueChanged(object sender, EventArgs e)
        {
            DirtyCheck();
        }

        private void cbAutoBackupSubfolders_CheckedChanged(object sender, EventArgs e)
        {
            DirtyCheck();
        }

        private void cbManBackupSubfolders_CheckedChanged(object sender, EventArgs e)
        {
            DirtyCheck();
        }

        private void SPDatabaseBackup_Load(object sender, EventArgs e)
        {
            // The byte counter stays hidden until file-copy progress arrives.
            lbBytesCopied.Visible = false;
        }
        #endregion

        #region UI Utils
        /// <summary>
        /// Starts a database backup on the server and remembers its token,
        /// so that progress and completion events can be matched to it.
        /// </summary>
        private BackupStarted DoBackupDatabase(string backupPath, BackupSource backupKind)
        {
            // Stays null when MakeBackup throws, in which case m_Token keeps its previous value.
            BackupStarted token = null;
            lbBytesCopied.Visible = false;
            try
            {
                token = ULServiceClient.UniqueInstance.Command.MakeBackup(backupPath, backupKind);
                // The token is stored even when the server did not start the task.
                m_Token = token.Token;
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError("SPDatabaseBackup::DoBackupDatabase  Exception  {0}", exc);
            }
            finally
            {
                // Only the BackupInProgress error gets a message, telling the user a backup is
                // already running; other failures show nothing here.
                if (token != null && token.Status != AsyncTaskStatus.Started && token.ErrorCode == BackupErrorCodes.BackupInProgress)
                {
                    UMessageBox.Show("Backup kunne ikke startes, da der allerede er en backup i gang", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            return token;
        }


        #endregion

        #region IAsyncTaskEvents

        /// <summary>
        /// Explicit interface members forward to the private handlers that check the token.
        /// </summary>
        IAsyncTaskEventResult IAsyncTaskEvents.OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            return OnBackupProgress(progressEvent);
        }

        IAsyncTaskEventResult IAsyncTaskEvents.OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            return OnBackupCompleted(completedEvent);
        }

        /// <summary>
        /// Updates the bar of the reported sub-step; returns Handled for any event carrying the
        /// current token, even if its sub-step maps to no bar.
        /// </summary>
        private AsyncTaskEventResult OnBackupProgress(ULPollerServerEventArgs progressEventData)
        {
            if (progressEventData.PollerData is IAsyncTaskProgress)
            {
                var taskProgress = (IAsyncTaskProgress) progressEventData.PollerData;
                if (taskProgress.Token.Equals(m_Token))
                {
                    ProgressBar statusProgressBar = GetStatusProgressBar((BackupTaskType)taskProgress.SubTaskNo);

                    if (statusProgressBar != null)
                    {
                        // Progress must lie within the bar's Minimum to Maximum range or the
                        // ProgressBar setter throws.
                        statusProgressBar.Value = taskProgress.Progress;

                        switch ((BackupTaskType) taskProgress.SubTaskNo)
                        {
                            // The first step clears all three status icons and resets the later
                            // bars, so results of an earlier run are wiped when a new one begins.
                            case BackupTaskType.SqlBackup:
                                picDatabase.Visible = false;
                                picLog.Visible = false;
                                picCopy.Visible = false;
                                pbLog.Value = 0;
                                pbSubFolders.Value = 0;
                                break;
                            case BackupTaskType.LogBackup:
                                picLog.Visible = false;
                                picCopy.Visible = false;
                                pbSubFolders.Value = 0;
                                break;
                            // File-copy events carry extra byte counts, handled separately.
                            case BackupTaskType.CopyFiles:
                                picCopy.Visible = false;
                                HandleFileCopyProgress(taskProgress.Data as FileCopyProgressEvent);
                                break;
                        }
                    }

                    return AsyncTaskEventResult.Handled;
                }
            }

            return AsyncTaskEventResult.Unhandled;

        }

        /// <summary>
        /// Gets the status progress bar for a running task.
        /// </summary>
        private ProgressBar GetStatusProgressBar(BackupTaskType backupTaskType)
        {
            // Unknown sub-steps yield null, which callers use to skip the update.
            ProgressBar statusProgressBar = null;

            switch (backupTaskType)
            {
                case BackupTaskType.SqlBackup:
                    statusProgressBar = pbDatabase;
                    break;
                case BackupTaskType.LogBackup:
                    statusProgressBar = pbLog;
                    break;
                case BackupTaskType.CopyFiles:
                    statusProgressBar = pbSubFolders;
                    break;
            }

            return statusProgressBar;
        }

        /// <summary>
        /// Marks a finished sub-step: its bar goes to 100 and its icon shows success or failure.
        /// </summary>
        private AsyncTaskEventResult OnBackupCompleted(ULPollerServerEventArgs progressEventData)
        {
            if (progressEventData.PollerData is IAsyncTaskCompleted)
            {
                var taskStatus = (IAsyncTaskCompleted)progressEventData.PollerData;
                if (taskStatus.Token.Equals(m_Token))
                {
                    ProgressBar statusProgressBar = GetStatusProgressBar((BackupTaskType)taskStatus.SubTaskNo);
                    if (statusProgressBar != null)
                    {
                        statusProgressBar.Value = 100;
                        
                        PictureBox statusImage = GetStatusImage((BackupTaskType)taskStatus.SubTaskNo);
                        SetStatusImage(taskStatus.Status, statusImage);
                    }

                    return AsyncTaskEventResult.Handled;
                }
            }

            return AsyncTaskEventResult.Unhandled;
        }


        private static void SetStatusImage(AsyncTaskStatus status, PictureBox statusImage)
        {
            // Only Completed shows the green check; every other status shows the red cross.
            if (status == AsyncTaskStatus.Completed)
            {
                if (statusImage != null)
                {
                    statusImage.Image = Properties.Resources.IMG153_Green_Checkmark_16x16_n_p;
                    statusImage.Visible = true;
                }
            }
            else
            {

                if (statusImage != null)
                {
                    statusImage.Image = Properties.Resources.IMG153_Red_Delete_16_n_p;
                    statusImage.Visible = true;
                }
            }
        }

        /// <summary>
        /// Gets the status image to update.
        /// </summary>
        private PictureBox GetStatusImage(BackupTaskType backupTaskType)
        {
            PictureBox statusImage = null;
            switch (backupTaskType)
            {
                case BackupTaskType.SqlBackup:
                    statusImage = picDatabase;
                    break;
                case BackupTaskType.LogBackup:
                    statusImage = picLog;
                    break;
                case BackupTaskType.CopyFiles:
                    statusImage = picCopy;
                    break;
            }
            return statusImage;
        }

        #endregion


        /// <summary>
        /// Shows copy percentage and bytes, and on Completed or Failed sets the copy icon and
        /// reloads the panel.
        /// </summary>
        private void HandleFileCopyProgress(FileCopyProgressEvent copyProgress)
        {
            if (copyProgress == null)
                return;

            int status = GetPercentage(copyProgress);

            if (status > 0)
            {
                pbSubFolders.Value = status;
            }

            if (copyProgress.Status == FileCopyStatus.FileCopy)
            {
                lbBytesCopied.Text = GetFileCopyStatus(copyProgress);
                lbBytesCopied.Visible = true;
            }

            bool pollingCompleted = false;
            if (copyProgress.Status == FileCopyStatus.Completed)
            {
                picCopy.Image = Properties.Resources.IMG153_Green_Checkmark_16x16_n_p;
                picCopy.Visible = true;

                pollingCompleted = true;
            }
            else if (copyProgress.Status == FileCopyStatus.Failed)
            {
                picCopy.Image = Properties.Resources.IMG153_Red_Delete_16_n_p;
                picCopy.Visible = true;

                pollingCompleted = true;
            }

            // Hvis der er slut på poolerprocessen skal den opdatere Label med sidste backup.
            if (pollingCompleted)
            {
                // Reloading refreshes the last-backup text and status after the copy step ends.
                Populate();
            }
        }

        private static string GetFileCopyStatus(FileCopyProgressEvent copyProgress)
        {
            // Both byte counts are formatted by FileSize() and joined with " af ".
            return copyProgress.BytesCopied.FileSize() + @" af " +
                   copyProgress.BytesToCopy.FileSize();
        }

        private static int GetPercentage(FileCopyProgressEvent copyProgress)
        {
            // Zero or negative BytesToCopy gives 100. Otherwise the ratio is clamped to 3..100: 1
            // of 200 bytes gives 0, raised to 3; 150 of 200 gives 75.
            return copyProgress.BytesToCopy <= 0 ? 100 : Math.Min(100, Math.Max(3, (int)((copyProgress.BytesCopied * 100) / copyProgress.BytesToCopy)));
        }

        /// <summary>
        /// Copies every control into the settings objects, then validates; returns false after
        /// showing the first failed check. The values are written even when it returns false.
        /// </summary>
        private bool CollectData()
        {
            bool result = true;

            // ****** Manual *******
            m_ManualBackup.ManualBackupSubfolders = cbManBackupSubfolders.Checked;
            m_ManualBackup.ManualBackupFolderIsDefault = fsv_ManualBackupFolder.UseDefault;

            // ****** Automatic *******
            // Create if needed
            if (m_AutoBackupSettings == null)
            {
                m_AutoBackupSettings = new dbAutoBackupSetting();
            }

            m_AutoBackupSettings.Active = cbAutoActive.Checked;

            m_AutoBackupSettings.BackupSubfolders = cbAutoBackupSubfolders.Checked;
            // The log backup is never switched off from this panel.
            m_AutoBackupSettings.DontBackupLog = false;

            m_AutoBackupSettings.UseCustomPath = !fsv_AutomaticBackupFolder.UseDefault;

            m_AutoBackupSettings.BackupTime = dtAutoBackupTime.Value;
            m_AutoBackupSettings.NumberOfBackups = (int)udNumberOfBackups.Value;

            // When neither radio button is checked, Interval is saved.
            m_AutoBackupSettings.AutoBackupType = rbAutoDaily.Checked ? BackupType.Daily : BackupType.Interval; // Default is BackupType.Interval
            m_AutoBackupSettings.BackupInterval.DaysBetweenBackups = (int)udDaysBetweenBackups.Value;

            // Rebuilt from None each time so unchecked days are removed; Monday and Friday checked
            // give Monday | Friday.
            m_AutoBackupSettings.BackupDaily.Weekdays = BackupDays.None;
            if (cbMonday.Checked)
            {
                m_AutoBackupSettings.BackupDaily.Weekdays |= BackupDays.Monday;
            }

            if (cbTuesday.Checked)
            {
                m_AutoBackupSettings.BackupDaily.Weekdays |= BackupDays.Tuesday;
            }

            if (cbWednesday.Checked)
            {
                m_AutoBackupSettings.BackupDaily.Weekdays |= BackupDays.Wednesday;
            }

            if (cbThursday.Checked)
            {
                m_AutoBackupSettings.BackupDaily.Weekdays |= BackupDays.Thursday;
            }

            if (cbFriday.Checked)
            {
                m_AutoBackupSettings.BackupDaily.Weekdays |= BackupDays.Friday;
            }

            if (cbSaturday.Checked)
            {
                m_AutoBackupSettings.BackupDaily.Weekdays |= BackupDays.Saturday;
            }

            if (cbSunday.Checked)
            {
                m_AutoBackupSettings.BackupDaily.Weekdays |= BackupDays.Sunday;
            }

            // Daily backups need at least one weekday; Interval passes with none.
            if (m_AutoBackupSettings.BackupDaily.Weekdays == BackupDays.None && 
                m_AutoBackupSettings.AutoBackupType == BackupType.Daily)
            {
                UMessageBox.Show(UnilockResources.Backup_MustSelectOneDay, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                result = false;
            }

            if (result && string.IsNullOrEmpty(fsv_ManualBackupFolder.Folder))
            {
                UMessageBox.Show(UnilockResources.Backup_ManualFolderEmpty, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                result = false;
            }

            // The automatic folder is required only when automatic backup is active.
            if (result && string.IsNullOrEmpty(fsv_AutomaticBackupFolder.Folder) && m_AutoBackupSettings.Active)
            {
                UMessageBox.Show(UnilockResources.Backup_AutomaticFolderEmpty, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                result = false;
            }

            return result;
        }

        private void EnableAutoBackupControls()
        {
            // All automatic controls follow the active flag; the interval up-down and weekday
            // boxes are set in EnableBackupTypes instead.
            bool enabled = cbAutoActive.Checked;

            cbAutoBackupSubfolders.Enabled = enabled;

            fsv_AutomaticBackupFolder.Enabled = enabled;
            fsv_AutomaticBackupFolder.Reset();

            btAutoTestBackup.Enabled = enabled;

            dtAutoBackupTime.Enabled = enabled;
            udNumberOfBackups.Enabled = enabled;

            rbAutoInterval.Enabled = enabled;
            rbAutoDaily.Enabled = enabled;

            tbPrevBackup.Enabled = enabled;
            tbNextBackup.Enabled = enabled;
        }

        /// <summary>
        /// Wired to both radio buttons, so one switch runs it twice. Active with Interval enables
        /// only the up-down; active with Daily enables only the weekday boxes; inactive disables
        /// both.
        /// </summary>
        private void EnableBackupTypes(object sender, EventArgs e)
        {
            var enabled = rbAutoInterval.Checked && cbAutoActive.Checked;

            udDaysBetweenBackups.Enabled = enabled;

            enabled = rbAutoDaily.Checked && cbAutoActive.Checked;

            cbMonday.Enabled = enabled;
            cbTuesday.Enabled = enabled;
            cbWednesday.Enabled = enabled;
            cbThursday.Enabled = enabled;
            cbFriday.Enabled = enabled;
            cbSaturday.Enabled = enabled;
            cbSunday.Enabled = enabled;

            DirtyCheck();
        }
    }
}
