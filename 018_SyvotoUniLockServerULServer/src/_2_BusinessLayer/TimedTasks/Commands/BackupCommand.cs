/*
 * Runs the scheduled database backup as a timed task. The time keeper starts at DateTime.MaxValue.
 * ReadBackupInfo sets the first due time from the stored auto-backup settings, and the poller
 * engine's NewBackupTime event sets later ones. When the task is due, Execute logs a start entry,
 * launches an asynchronous backup and attaches a progress handler. OnBackupProgressEvent and
 * OnBackupCompleted then write the status, backup name and try time back into the stored settings.
 * m_TryTime is written by Execute and read later by the completion callback. Every call to Execute
 * raises Finished, whether the backup started or not.
 */
using System;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using static Syvoto.UniLock.Common.Types.DbTypes.DatabaseOperation;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    class BackupCommand : ITimedTask, IDisposable
    {
        /// <summary>
        /// Gives access to the poller engine, the data manipulation layer, the activity log, the
        /// database operations and client messaging.
        /// </summary>
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ITimeKeeper m_Timing;
        /// <summary>
        /// Set when Execute starts and copied into LastTryTime by OnBackupCompleted once the
        /// asynchronous backup ends.
        /// </summary>
        private DateTime m_TryTime;

        /// <summary>
        /// If loading the settings fails, ReadBackupInfo leaves the due time at DateTime.MaxValue,
        /// so the task waits for a NewBackupTime event.
        /// </summary>
        public BackupCommand(IBusinessLayerFactory bizLayerFactory)
        {
            Token = TimedTaskToken.Backup;
            m_Timing = new TimeKeeper(DateTime.MaxValue);

            m_BizLayerFactory = bizLayerFactory;
            // The handler stays attached until Dispose removes it.
            m_BizLayerFactory.GetPollerFactory().GetPollerEngine().NewBackupTime += OnNewBackupTime;

            ReadBackupInfo();
        }

        private IServerToClientMessageHandler ServerToClientMessageHandler
        {
            get { return m_BizLayerFactory.GetServerToClientMessageHandler(); }
        }

        public event Action<TimedTaskToken, bool> Finished;
        public TimedTaskToken Token { get; private set; }
        /// <summary>
        /// Delegates entirely to the time keeper, whose due time is set by ReadBackupInfo,
        /// OnNewBackupTime and Execute.
        /// </summary>
        public bool IsDueNow()
        {
            return m_Timing.IsDueNow();
        }

        public void Execute()
        {
            bool isSuccessful = false;

            try
            {
                m_TryTime = DateTime.Now;
                // Parks the next due time at DateTime.MaxValue first. After that, only
                // OnNewBackupTime or the not-enough-space retry below makes the task due again.
                m_Timing.SetNextDueTime(DateTime.MaxValue);

                dbBackupSettings settings;
                dbAutoBackupSetting autoBackup;

                // When the load is neither OK nor empty, nothing runs. isSuccessful stays false,
                // and the finally block still reports Finished.
                if (m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.DatabaseBackup.Load(out autoBackup, out settings).IsOkOrEmptyResult)
                {
                    dbSessionInfo sessionInfo = new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance);
                    dbLogEntry dbLogEntry = new dbLogEntry(PollingLogNumber.BackupStarted, sessionInfo);
                    m_BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler().AddLog(dbLogEntry);

                    // Detaches before a possible re-attach below, so repeated runs do not stack
                    // the same progress handler.
                    UTDatabase.Instance.DatabaseProgressEvent -= OnBackupProgressEvent;

                    // Read before Save, because Save takes autoBackup by ref and may replace it.
                    string backupFolder = autoBackup.BackupFolder;

                    m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.DatabaseBackup.Save(ref autoBackup, settings, sessionInfo);

                    // The result is recorded later in OnBackupCompleted, which runs when the
                    // asynchronous task ends.
                    BackupStarted backupStarted = m_BizLayerFactory.GetDatabaseFactory().GetDatabaseOperationsHandler().MakeBackup(backupFolder,
                        BackupSource.Scheduled,
                        true,
                        DataLayerStatus.Operation,
                        OnBackupCompleted);

                    // A backup refused for lack of space is retried in five minutes, and no
                    // progress handler is attached. For example, a refusal at 02:00 makes the task
                    // due at 02:05.
                    if (backupStarted.Status != AsyncTaskStatus.Completed && backupStarted.ErrorCode == BackupErrorCodes.NotEnoughSpace)
                    {
                        m_Timing.SetNextDueTime(DateTime.Now.AddMinutes(5));
                    }
                    else
                    {
                        UTDatabase.Instance.DatabaseProgressEvent += OnBackupProgressEvent;
                    }

                    // True whenever the settings loaded, even if the backup was deferred. The flag
                    // reports that the run took place, not how the backup turned out.
                    isSuccessful = true;
                }
            }
            finally
            {
                NotifyFinished(Token, isSuccessful);
            }
        }

        /// <summary>
        /// Detaches from the poller engine only when the engine is still available.
        /// </summary>
        public void Dispose()
        {
            if (m_BizLayerFactory.GetPollerFactory().IsEngineAvailable)
            {
                m_BizLayerFactory.GetPollerFactory().GetPollerEngine().NewBackupTime -= OnNewBackupTime;
            }
        }

        /// <summary>
        /// The new time replaces any pending due time, including a five-minute retry.
        /// </summary>
        public void OnNewBackupTime(DateTime backupTime)
        {
            m_Timing.SetNextDueTime(backupTime);
        }

        /// <summary>
        /// Intermediate ProgressStatus events are ignored. Any other result is stored as
        /// LastStatus, saved as a DatabaseMessages general element with the user message and the
        /// time, and announced to all clients as a state change.
        /// </summary>
        private void OnBackupProgressEvent(ProgressEvent progress)
        {
            if (progress.ProgressResult != Result.ProgressStatus)
            {
                dbBackupSettings backupSettings;
                dbAutoBackupSetting autoBackup;

                if (m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.DatabaseBackup.Load(out autoBackup, out backupSettings).IsOkOrEmptyResult)
                {
                    // The general element below is saved even when this load fails.
                    autoBackup.LastStatus = (int)progress.ProgressResult;
                    dbSessionInfo sessionInfo = new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance);
                    m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.DatabaseBackup.Save(ref autoBackup, backupSettings, sessionInfo);
                }

                DomGeneralElement general = new DomGeneralElement(GeneralElementType.DatabaseMessages)
                {
                    Description = GeneralElementType.DatabaseMessages.ToString(),
                    TextValue = progress.UserMessage,
                    NumberValue = (int)progress.ProgressResult,
                    DateTimeValue = DateTime.Now,
                    ValidFields = GeneralElementValidField.Text | GeneralElementValidField.Number | GeneralElementValidField.DateTime
                };
                m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.GeneralElement.Save(general);

                ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.GeneralElement, ObjectChangedEvent.StateChanged);
            }
        }

        /// <summary>
        /// Runs the stored-settings update as the system operator. When the load fails, the result
        /// of this backup is not recorded.
        /// </summary>
        private void OnBackupCompleted(IAsyncTaskCompleted completed)
        {
            dbAutoBackupSetting autoBackup;
            dbBackupSettings settings;

            dbSessionInfo sessionInfo = new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance);

            if (m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.DatabaseBackup.Load(out autoBackup, out settings).IsOkOrEmptyResult)
            {
                // Uses the time the scheduled run started as the try time.
                autoBackup.LastTryTime = m_TryTime;
                autoBackup.LastBackupName = GetBackupName(completed);
                autoBackup.LastStatus = GetBackupResult(completed);
                m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.DatabaseBackup.Save(ref autoBackup, settings, sessionInfo);
            }
        }

        /// <summary>
        /// Falls back to UnknownError when the completed task carries no BackupResult.
        /// </summary>
        private int GetBackupResult(IAsyncTaskCompleted completed)
        {
            BackupResult result = completed.Result as BackupResult;
            if (result != null)
            {
                return (int)result.Result;
            }

            return (int)Result.UnknownError;
        }

        /// <summary>
        /// Returns an empty name when the completed task carries no BackupResult.
        /// </summary>
        private string GetBackupName(IAsyncTaskCompleted completed)
        {
            BackupResult result = completed.Result as BackupResult;
            if (result == null)
            {
                return string.Empty;
            }

            return result.BackupName;
        }

        /// <summary>
        /// Sets the first due time from the stored auto-backup settings. Inactive backups get
        /// DateTime.MaxValue.
        /// </summary>
        private void ReadBackupInfo()
        {
            dbBackupSettings settings;
            dbAutoBackupSetting autoBackup;

            if (m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.DatabaseBackup.Load(out autoBackup, out settings).IsOkOrEmptyResult)
            {
                if (autoBackup.Active)
                {
                    // A next try time already in the past is pushed to five minutes from now and
                    // logged as delayed. For example, a stored 08:00 read at 09:30 makes the task
                    // due at 09:35.
                    if (autoBackup.NextTryTime <= DateTime.Now)
                    {
                        m_Timing.SetNextDueTime(DateTime.Now.AddMinutes(5));
                        var log = m_BizLayerFactory.GetBusinessLayerManager().ActivityLogFactoryHandler.PCLog.CreatePollerLog(PollingLogNumber.DbBackupScheduleDelayed);
                        // Only a date after 1900 goes into the log. A default DateTime, which has
                        // year 1, is left out.
                        if (autoBackup.NextTryTime.Year > 1900)
                        {
                            log.SetStringValue(ElementStringValues.BackupTime, FormatUtils.FormatTime_YMD_HM(autoBackup.NextTryTime));
                        }
                        m_BizLayerFactory.GetBusinessLayerManager().ActivityLogFactoryHandler.PCLog.SaveAndSendLog(log);
                    }
                    else
                    {
                        m_Timing.SetNextDueTime(autoBackup.NextTryTime);
                    }
                }
                else
                {
                    m_Timing.SetNextDueTime(DateTime.MaxValue);
                }
            }
        }

        /// <summary>
        /// With no subscribers, nothing is raised.
        /// </summary>
        private void NotifyFinished(TimedTaskToken token, bool result)
        {
            if (Finished != null)
                Finished(token, result);
        }
    }
}
