/*
 * Runs a timed cleanup for a Winkas channel through CleanupWinkas, on the CleanupInterval of the
 * driver setup. Execute updates the timing, clones the setup and checks the licence, and raises
 * Finished in every case. DoCleanup runs the cleaner under the shared lock and wires its events to
 * error reporting and a per-run log file. Unlike the import commands, it keeps no summary and does
 * not clear FirstExecute.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    public class WinkasCleanupCommand : ImportCommandBase<ImportDriverSetupWinkas>
    {
        public WinkasCleanupCommand(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupWinkas importDriverSetup, ImportErrorReportingSetup errorReportingSetup)
            : base(bizLayerFactory, importDriverSetup, errorReportingSetup, new IntervalKeeper(importDriverSetup.CleanupInterval, TimeSpan.FromSeconds(60)))
        {
            Token = TimedTaskToken.CleanupWinkas(importDriverSetup.Info.Id.ChannelNumber);
        }

        public override void Execute()
        {
            bool isSuccessful = false;

            try
            {
                // The return value of SetTiming is not needed, because the cleanup takes no setup
                // object.
                SetTiming();

                ImportDriverSetupWinkas importDriverSetupClone;
                // An early return still reaches the finally block, which reports the run as
                // unsuccessful.
                if (!GetImportDriverSetupClone(out importDriverSetupClone))
                    return;

                if (!CheckLicenseForImport())
                    return;

                DoCleanup(importDriverSetupClone);

                isSuccessful = true;
            }
            finally
            {
                NotifyFinished(isSuccessful);
            }
        }

        /// <summary>
        /// Holds LockObject so the cleanup does not overlap other runs that share the lock.
        /// </summary>
        private void DoCleanup(ImportDriverSetupWinkas importDriverSetup)
        {
            // Assigned by StartLog when Started fires. The write and close handlers use whatever
            // value it holds at that moment.
            LogFileToken logFileToken = null;

            lock (LockObject)
            {
                CleanupWinkas importer = new CleanupWinkas(BizLayerFactory, importDriverSetup, SessionInfo, true, true);

                importer.Started += (sessionInfo, info) =>
                {
                    ErrorReportingSetup.OnStarted();

                    Logging.StartLog(out logFileToken);

                    Logging.ImportStarted(sessionInfo, info);
                };

                importer.Finished += (totalObjects, totalWarnings, totalErrors) =>
                {
                    ErrorReportingSetup.OnFinished();

                    Logging.ImportFinished(totalObjects, totalWarnings, totalErrors);

                    Logging.CloseLog(logFileToken);
                };

                // When error reporting asks for an alarm, the log entry becomes a message alarm
                // with the current error count.
                importer.Error += (exception, logNumber) =>
                {
                    dbLogEntry logEntry = new dbLogEntry(logNumber);
                    if (ErrorReportingSetup.AlarmOnError())
                    {
                        logEntry.AlarmType = AlarmTypes.Message;
                        logEntry.NumberOfImportErrors = ErrorReportingSetup.ErrorCount;
                    }

                    Logging.ImportError(exception, logEntry);
                };

                importer.WriteLog += logData => Logging.WriteLog(logFileToken, logData);
                importer.WriteData += (fileName, data) => Logging.WriteData(logFileToken, fileName, data);

                // The cleaner is run with a null setup argument.
                importer.Execute(null);
            }
        }
    }
}
