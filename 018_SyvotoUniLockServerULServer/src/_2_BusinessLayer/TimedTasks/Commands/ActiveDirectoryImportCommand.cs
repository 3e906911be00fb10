/*
 * Runs a scheduled Active Directory import for one import channel. Execute loads the stored
 * exchange summary, updates the timing, clones the driver setup and checks the license. It then
 * builds an import setup from whether timing changed, whether this is the first run, the last
 * successful run and the stored change time, and passes it to DoImport. Its finally block clears
 * the first-run flag, saves the summary with the next due time and notifies listeners, even on an
 * early return. DoImport holds the shared lock while the importer runs and routes the importer's
 * events to logging and to the error-reporting setup.
 */
using System;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    public class ActiveDirectoryImportCommand : ImportCommandBase<ImportDriverSetupActiveDirectory>
    {
        public ActiveDirectoryImportCommand(IBusinessLayerFactory bizFactory, ImportDriverSetupActiveDirectory importDriverSetup, ImportErrorReportingSetup errorReportingSetup) : base(bizFactory, importDriverSetup, errorReportingSetup, new IntervalKeeper(importDriverSetup.ExchangeInterval, TimeSpan.FromSeconds(30)))
        {
            // The token is built from the channel number of the driver setup.
            Token = TimedTaskToken.ImportActiveDirectory(importDriverSetup.Info.Id.ChannelNumber);
        }

        public override void Execute()
        {
            var result = false;
            // Captured at the start, and this start time is what the finally block saves, while
            // the LastExecute property is only moved forward after a successful import.
            var lastExecute = DateTime.Now;
            // Reset to a zero-count summary, so an early return or an exception saves zeros
            // instead of the previous run's counts; the Finished handler overwrites it with real
            // counts.
            LastSummary = string.Format(UnilockResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST, 0, 0, 0);

            dbDataExchangeSummary exchangeSummary;
            // Loaded before the try so that the finally block can save its
            // LastRessourceChangedTime on every path; if this load throws, nothing is saved and no
            // notification is sent.
            BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataExchangeSummary.Load(out exchangeSummary, ImportDriverSetup.Info.Oid);
            try
            {
                // check if timing settings changed
                var timeSettingsChanged = SetTiming();

                // Early returns here and below still pass through the finally block, which saves
                // the summary and reports false to listeners.
                if (!GetImportDriverSetupClone(out ImportDriverSetupActiveDirectory importDriverSetup))
                    return;

                // check license (y/no)
                if (!CheckLicenseForImport())
                    return;

                // Dropping the stored change time when timing changed means the import setup below
                // receives null rather than the old value.
                if (timeSettingsChanged)
                    exchangeSummary.LastRessourceChangedTime = null;


                var importSetup = new ImportSetupActiveDirectory(
                    timeSettingsChanged,
                    timeSettingsChanged || FirstExecute,
                    LastExecute,
                    exchangeSummary.LastRessourceChangedTime
                );

                DoImport(importDriverSetup, importSetup);
                // Copies back the change time the importer may have advanced, so the finally block
                // persists it for the next run.
                exchangeSummary.LastRessourceChangedTime = importSetup.LastRessourceChangedTime;
                // Set only after a successful import, so the next run's setup gets the time of the
                // last success.
                LastExecute = DateTime.Now;
                result = true;
            }
            finally
            {
                FirstExecute = false;
                // Timing.NextDueTime is converted to local time before being stored.
                BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataExchangeSummary.Save(ImportDriverSetup.Info.Oid, Timing.NextDueTime.ToLocalTime(), lastExecute, LastSummary, exchangeSummary.LastRessourceChangedTime);
                NotifyFinished(result);
            }
        }

        private void DoImport(ImportDriverSetupActiveDirectory importDriverSetup, ImportSetupActiveDirectory importSetup)
        {
            // Captured by the handlers below: Started assigns it, and WriteLog, WriteData and
            // Finished use it, so they depend on Started having fired first.
            LogFileToken logFileToken = null;
            // lock so that an automatic import does not run while a manual import is running.
            // otherwise an automatic import could load an inconsistent data and persist a changed object with the manual import and thus zero out some properties that were not read from ad.
            lock (LockObject)
            {
                var importer = new ActiveDirectoryImport(BizLayerFactory, importDriverSetup, SessionInfo, true, true);

                importer.Started += (sessionInfo, info) =>
                {
                    ErrorReportingSetup.OnStarted();
                    Logging.StartLog(out logFileToken);
                    Logging.ImportStarted(sessionInfo, info);
                };
                importer.Finished += (totalObjects, totalWarnings, totalErrors) =>
                {
                    ErrorReportingSetup.OnFinished();
                    // The format receives objects, errors, warnings in that order, while
                    // ImportFinished below takes objects, warnings, errors.
                    LastSummary = string.Format(UnilockResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST, totalObjects, totalErrors, totalWarnings);
                    Logging.ImportFinished(totalObjects, totalWarnings, totalErrors);
                    Logging.CloseLog(logFileToken);
                };
                importer.Error += (exception, logNumber) =>
                {
                    // create log
                    var logEntry = new dbLogEntry(logNumber);

                    // consider for alarm logging
                    if (ErrorReportingSetup.AlarmOnError())
                    {
                        logEntry.AlarmType = AlarmTypes.system;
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
