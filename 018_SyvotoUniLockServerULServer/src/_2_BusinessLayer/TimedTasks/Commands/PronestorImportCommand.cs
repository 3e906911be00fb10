/*
 * Runs a periodic import for one channel as a timed task built on ImportCommandBase. The schedule
 * comes from the setup's exchange interval, and the first run is due 30 seconds after
 * construction. Execute advances or keeps the schedule, clones the setup, checks activity and
 * license, and runs the import under the command's lock with a setup built from the run's start
 * time and the setup's exchange cutoff. The import's events feed error reporting, a log file and
 * the summary, which is saved after every run with the next due time.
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
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;
using UnilockCommonResources = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
  public class PronestorImportCommand : ImportCommandBase<ImportDriverSetupPronestor>
  {
    #region Constructor

    public PronestorImportCommand(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupPronestor importDriverSetup, ImportErrorReportingSetup errorReportingSetup)
      : base(bizLayerFactory, importDriverSetup, errorReportingSetup, new IntervalKeeper(importDriverSetup.ExchangeInterval, TimeSpan.FromSeconds(InitialImportDelay)))
    {
      // The token is per channel, so each channel's import is scheduled and invoked on its own.
      Token = TimedTaskToken.ImportPronestor(importDriverSetup.Info.Id.ChannelNumber);
    }

    #endregion


    #region Override ImportCommandBase<ImportDriverSetupPronestor> - Implementation

    public override void Execute()
    {
      var result = false;
      var startTime = DateTime.Now;
      // Starts with zero counts, so runs that stop early or throw still save a 0/0/0 summary.
      LastSummary = string.Format(UnilockCommonResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST, 0, 0, 0);

      try
      {
        // True when the run was triggered through Invoke. In that case the regular interval is
        // left unchanged.
        var isOverdue = SetTiming();
        ImportDriverSetupPronestor importDriverSetup;
        if (!GetImportDriverSetupClone(out importDriverSetup))
        {
          return;
        }
        if (!CheckLicenseForImport())
        {
          return;
        }
        // The run's start time and the cloned setup's cutoff are passed in. The flag from
        // SetTiming is passed on as the first argument.
        DoImport(importDriverSetup, new ImportSetupPronestor(isOverdue, startTime, importDriverSetup.ExchangeCutoff, false));
        result = true;
      }
      finally
      {
        // Cleared in finally, so it is false after the first attempt whatever its outcome.
        FirstExecute = false;
        // Uses the live setup's Oid and the interval keeper's next due time, saved with this run's
        // start time and summary.
        BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataExchangeSummary.Save(ImportDriverSetup.Info.Oid, Timing.NextDueTime.ToLocalTime(), startTime, LastSummary);
        NotifyFinished(result);
      }
    }

    #endregion


    #region Private Members

    private void DoImport(ImportDriverSetupPronestor importDriverSetup, ImportSetupPronestor importSetup)
    {
      // The Started handler sets this through out. The Finished, WriteLog and WriteData handlers
      // capture the same variable, so they use the log file opened at start.
      LogFileToken logFileToken = null;
      // Imports on the same command instance run one at a time.
      lock (LockObject)
      {
        var import = new ImportPronestor(BizLayerFactory, importDriverSetup, SessionInfo, true, true);

        import.Started += (sessionInfo, info) =>
        {
          ErrorReportingSetup.OnStarted();
          Logging.StartLog(out logFileToken);
          Logging.ImportStarted(sessionInfo, info);
        };
        import.Finished += (totalObjects, totalWarnings, totalErrors) =>
        {
          ErrorReportingSetup.OnFinished();
          // The summary string receives objects, errors, warnings in that order. ImportFinished
          // below takes warnings before errors.
          LastSummary = string.Format(UnilockCommonResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST, totalObjects, totalErrors, totalWarnings);
          Logging.ImportFinished(totalObjects, totalWarnings, totalErrors);
          Logging.CloseLog(logFileToken);
        };
        import.Error += (exception, logNumber) =>
        {
          var logEntry = new dbLogEntry(logNumber);
          // The entry is raised to a severe alarm with the current error count only when the error
          // reporting setup says an alarm is due.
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
