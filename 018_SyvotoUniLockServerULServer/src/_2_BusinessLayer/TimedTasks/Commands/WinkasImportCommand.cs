/*
 * Runs a timed Winkas import for one channel through ImportWinkas, on the ExchangeInterval of the
 * driver setup. Execute records the start time, updates the timing and clones the setup, then
 * checks the licence. It builds an ImportSetupWinkas from the first-run flag, the start time and
 * the clone's ExchangeCutoff. DoImport runs the importer under the shared lock and wires its
 * events to error reporting and a per-run log file. The finally block clears FirstExecute, saves
 * the summary with the next due and start times, and raises Finished whether or not the import
 * ran.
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
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    public class WinkasImportCommand : ImportCommandBase<ImportDriverSetupWinkas>
    {
        public WinkasImportCommand(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupWinkas importDriverSetup, ImportErrorReportingSetup errorReportingSetup)
            : base(bizLayerFactory, importDriverSetup, errorReportingSetup, new IntervalKeeper(importDriverSetup.ExchangeInterval, TimeSpan.FromSeconds(30)))
        {
            // The token includes the channel number, keeping each channel's import a separate
            // timed task.
            Token = TimedTaskToken.ImportWinkas(importDriverSetup.Info.Id.ChannelNumber);
        }

        public override void Execute()
        {
            bool isSuccessful = false;

            // The same start time goes to the import setup and to the saved summary.
            DateTime exchangeStarted = DateTime.Now;
            // Preset to zero counts so an early return or exception still saves a well-formed
            // summary.
            LastSummary = string.Format(UnilockResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST, 0, 0, 0);

            try
            {
                bool firstExecute = SetTiming();

                ImportDriverSetupWinkas importDriverSetupClone;
                // Unlike the calendar import, no booking-resource check follows, so any cloned
                // setup with a licence is imported.
                if (!GetImportDriverSetupClone(out importDriverSetupClone))
                    return;

                if (!CheckLicenseForImport())
                    return;

                DoImport(importDriverSetupClone, new ImportSetupWinkas(firstExecute, exchangeStarted, importDriverSetupClone.ExchangeCutoff));

                isSuccessful = true;
            }
            finally
            {
                FirstExecute = false;
                // Runs after every attempt, so the stored next due time and summary reflect even a
                // skipped run.
                BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataExchangeSummary.Save(ImportDriverSetup.Info.Oid, Timing.NextDueTime.ToLocalTime(), exchangeStarted, LastSummary);
                NotifyFinished(isSuccessful);
            }
        }

        /// <summary>
        /// The lock keeps this import from overlapping other runs that use LockObject.
        /// </summary>
        private void DoImport(ImportDriverSetupWinkas importDriverSetup, ImportSetupWinkas importSetup)
        {
            // StartLog sets this inside Started. The handlers that write and close the log all
            // read the captured variable.
            LogFileToken logFileToken = null;

            lock (LockObject)
            {
                ImportWinkas importer = new ImportWinkas(BizLayerFactory, importDriverSetup, SessionInfo, true, true);

                importer.Started += (sessionInfo, info) =>
                    {
                        ErrorReportingSetup.OnStarted();

                        Logging.StartLog(out logFileToken);

                        Logging.ImportStarted(sessionInfo, info);
                    };

                importer.Finished += (totalObjects, totalWarnings, totalErrors) =>
                    {
                        ErrorReportingSetup.OnFinished();
                        // The summary format receives objects, then errors, then warnings.
                        LastSummary = string.Format(UnilockResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST, totalObjects, totalErrors, totalWarnings);
                        Logging.ImportFinished(totalObjects, totalWarnings, totalErrors);

                        Logging.CloseLog(logFileToken);
                    };

                // When error reporting requests an alarm, the entry is raised as a message alarm
                // with the error count so far.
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

                importer.Execute(importSetup);
            }
        }

    }
}
