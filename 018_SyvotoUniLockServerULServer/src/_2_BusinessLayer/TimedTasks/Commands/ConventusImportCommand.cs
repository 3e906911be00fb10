/*
 * Runs a periodic import for one channel as a timed task built on ImportCommandBase. The interval
 * comes from the driver setup's exchange interval, and the first run is due 30 seconds after
 * construction. Each Execute advances the schedule unless the run was invoked, clones the setup,
 * checks activity and license, and runs the import under the command's lock. The import's events
 * drive error reporting, a log file and the run summary. The summary is written together with the
 * next due time after every run.
 */
using System;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;
using UnilockCommonResources = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
  public class ConventusImportCommand : ImportCommandBase<ImportDriverSetupConventus>
  {
    #region Constructor

    public ConventusImportCommand(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupConventus importDriverSetup, ImportErrorReportingSetup errorReportingSetup)
      : base(bizLayerFactory, importDriverSetup, errorReportingSetup, new IntervalKeeper(importDriverSetup.ExchangeInterval, TimeSpan.FromSeconds(InitialImportDelay)))
    {
      // The token is per channel, and Invoke matches it to trigger this import on demand.
      Token = TimedTaskToken.ImportConventus(importDriverSetup.Info.Id.ChannelNumber);
    }

    #endregion


    #region Override ImportCommandBase<ImportDriverSetupConventus> - Implementation

    public override void Execute()
    {
      var result = false;
      var startTime = DateTime.Now;
      // Starts with a zero-count summary, so a run that stops early or throws still saves a
      // summary of 0 objects, 0 errors and 0 warnings.
      LastSummary = string.Format(UnilockCommonResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST, 0, 0, 0);

      try
      {
        // True when this run came from Invoke rather than the interval. In that case the interval
        // is not advanced.
        var isOverdue = SetTiming();
        ImportDriverSetupConventus importDriverSetup;
        if (!GetImportDriverSetupClone(out importDriverSetup))
        {
          return;
        }
        if (!CheckLicenseForImport())
        {
          return;
        }
        // The second flag is true on the first run or on an invoked run. ImportIndex is read
        // before incrementing, so the first run gets 0, the next gets 1, and so on.
        DoImport(importDriverSetup, new ImportSetupConventus(isOverdue, isOverdue || FirstExecute, ImportIndex++));
        result = true;
      }
      finally
      {
        // Cleared in finally, so even a first run that stops early or fails counts as the first
        // run.
        FirstExecute = false;
        // Uses the live setup's Oid rather than the clone. Start time and summary are saved next
        // to the next due time.
        BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataExchangeSummary.Save(ImportDriverSetup.Info.Oid, Timing.NextDueTime.ToLocalTime(), startTime, LastSummary);
        NotifyFinished(result);
      }
    }

    #endregion


    #region Private Members

    private void DoImport(ImportDriverSetupConventus importDriverSetup, ImportSetupConventus importSetup)
    {
      // Assigned by the Started handler and captured by the later handlers, so all of them use the
      // log file opened when the import started.
      LogFileToken logFileToken = null;
      // Serialises imports on this command instance.
      lock (LockObject)
      {
        var import = new ImportConventus(BizLayerFactory, importDriverSetup, SessionInfo, true, true);

        import.Started += (sessionInfo, info) =>
        {
          ErrorReportingSetup.OnStarted();
          Logging.StartLog(out logFileToken);
          Logging.ImportStarted(sessionInfo, info);
        };
        import.Finished += (totalObjects, totalWarnings, totalErrors) =>
        {
          ErrorReportingSetup.OnFinished();
          // The resource string receives objects, then errors, then warnings.
          // Logging.ImportFinished below takes warnings before errors.
          LastSummary = string.Format(UnilockCommonResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST, totalObjects, totalErrors, totalWarnings);
          Logging.ImportFinished(totalObjects, totalWarnings, totalErrors);
          Logging.CloseLog(logFileToken);
        };
        import.Error += (exception, logNumber) =>
        {
          var logEntry = new dbLogEntry(logNumber);
          // Only when the setup reports that an alarm is due is the entry marked severe and given
          // the current error count.
          if (ErrorReportingSetup.AlarmOnError())
          {
            logEntry.AlarmType = AlarmTypes.Severe;
            logEntry.NumberOfImportErrors = ErrorReportingSetup.ErrorCount;
          }
          Logging.ImportError(exception, logEntry);
        };
        import.WriteLog += logData => Logging.WriteLog(logFileToken, logData);
        import.WriteData += (fileName, data) => Logging.WriteData(logFileToken, fileName, data);

        import.Execute(importSetup);
      }
    }

    #endregion
  }
}
