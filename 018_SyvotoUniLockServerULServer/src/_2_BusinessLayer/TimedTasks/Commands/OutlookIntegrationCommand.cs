/*
 * Runs a timed calendar booking import through ImportMsExchangeServer for one channel, on the
 * ExchangeInterval of the driver setup. Execute updates the timing and works on a clone of the
 * setup. It stops early when there is no clone, no booking resources or no licence, and otherwise
 * runs the importer under the shared lock. The importer's events feed error reporting and a
 * per-run log file, and its Finished event fills LastSummary. In every case the finally block
 * clears FirstExecute, saves the summary with the next due time and start time, and raises
 * Finished.
 */
using System;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{

    public class OutlookIntegrationCommand : ImportCommandBase<ImportDriverSetupMsExchangeServer>
    {
        public OutlookIntegrationCommand(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupMsExchangeServer importDriverSetup, ImportErrorReportingSetup errorReportingSetup)
            : base(bizLayerFactory, importDriverSetup, errorReportingSetup, new IntervalKeeper(importDriverSetup.ExchangeInterval, TimeSpan.FromSeconds(30)))
        {
            // The token carries the channel number, so each channel's import is a separate timed
            // task.
            Token = TimedTaskToken.ImportMicrosoftExchange(importDriverSetup.Info.Id.ChannelNumber);
        }

        public override void Execute()
        {
            bool isSuccessful = false;

            DateTime exchangeStarted = DateTime.Now;
            // Preset to zero counts so that the summary saved in the finally block is well formed
            // even if the importer never raises Finished.
            LastSummary = string.Format(UnilockResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST, 0, 0, 0);

            try
            {
                // SetTiming's return value is passed on to the import setup as its first-run flag.
                bool firstExecute = SetTiming();

                ImportDriverSetupMsExchangeServer importDriverSetupClone;
                // An early return still runs the finally block, so a summary is saved and Finished
                // is raised with false.
                if (!GetImportDriverSetupClone(out importDriverSetupClone))
                    return;

                // A setup without booking resources has nothing to import and ends the run as
                // unsuccessful.
                if (!importDriverSetupClone.BookingResources.Any())
                    return;

                if (!CheckLicenseForImport())
                    return;

                DoImport(importDriverSetupClone, new ImportSetupMsExchangeServer(firstExecute));

                isSuccessful = true;
            }
            finally
            {
                FirstExecute = false;
                // Saved on every run, keyed by the setup's Oid. It stores the next due time in
                // local time, the start time and the latest summary.
                BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataExchangeSummary.Save(ImportDriverSetup.Info.Oid, Timing.NextDueTime.ToLocalTime(), exchangeStarted, LastSummary);
                NotifyFinished(isSuccessful);
            }
        }

       
        /// <summary>
        /// Holds LockObject for the whole import, so runs that share that lock never overlap.
        /// </summary>
        private void DoImport(ImportDriverSetupMsExchangeServer importDriverSetup, ImportSetupMsExchangeServer importSetup)
        {
            // Captured by the handlers below. StartLog assigns it in Started, and until then it
            // stays null for WriteLog, WriteData and CloseLog.
            LogFileToken logFileToken = null;

            lock (LockObject)
            {
                ImportMsExchangeServer importer = new ImportMsExchangeServer(BizLayerFactory, importDriverSetup, SessionInfo, true, true);

                importer.Started += (sessionInfo, info) =>
                    {
                        ErrorReportingSetup.OnStarted();

                        Logging.StartLog(out logFileToken);

                        Logging.ImportStarted(sessionInfo, info);
                    };

                importer.Finished += (totalObjects, totalWarnings, totalErrors) =>
                    {
                        ErrorReportingSetup.OnFinished();
                        // Counts go into the summary format as objects, errors, warnings.
                        LastSummary = string.Format(UnilockResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST, totalObjects, totalErrors, totalWarnings);
                        Logging.ImportFinished(totalObjects, totalWarnings, totalErrors);

                        Logging.CloseLog(logFileToken);
                    };

                // When error reporting asks for an alarm, the log entry becomes a message alarm
                // carrying the running error count.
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
