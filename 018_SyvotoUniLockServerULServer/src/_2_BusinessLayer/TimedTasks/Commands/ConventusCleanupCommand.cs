/*
 * Runs a periodic cleanup for one import channel as a timed task built on ImportCommandBase. The
 * interval keeper is set from the driver setup's cleanup interval, and the first run is due 60
 * seconds after construction. Each Execute advances the schedule and takes a clone of the driver
 * setup. It stops early if the setup is inactive or the license does not allow imports. Otherwise
 * it runs the cleanup under the command's lock, wiring its events to error reporting and to a log
 * file.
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


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
  public class ConventusCleanupCommand : ImportCommandBase<ImportDriverSetupConventus>
  {
    #region Constructor

    public ConventusCleanupCommand(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupConventus importDriverSetup, ImportErrorReportingSetup errorReportingSetup)
      : base(bizLayerFactory, importDriverSetup, errorReportingSetup, new IntervalKeeper(importDriverSetup.CleanupInterval, TimeSpan.FromSeconds(InitialCleanupDelay)))
    {
      // The token includes the channel number, so each channel's cleanup is a separate task that
      // Invoke can address.
      Token = TimedTaskToken.CleanupConventus(importDriverSetup.Info.Id.ChannelNumber);
    }

    #endregion


    #region Override ImportCommandBase<ImportDriverSetupConventus> - Implementation

    public override void Execute()
    {
      var result = false;
      try
      {
        // The schedule is advanced before any early return. An inactive setup or a missing license
        // therefore still waits a full interval before the next attempt.
        SetTiming();
        ImportDriverSetupConventus importDriverSetup;
        if (!GetImportDriverSetupClone(out importDriverSetup))
        {
          // Early returns leave result false, so Finished reports false.
          return;
        }
        if (!CheckLicenseForImport())
        {
          return;
        }
        DoCleanup(importDriverSetup);
        result = true;
      }
      finally
      {
        NotifyFinished(result);
      }
    }

    #endregion


    #region Private Members

    private void DoCleanup(ImportDriverSetupConventus importDriverSetup)
    {
      // The Started handler assigns this variable through out. The other handlers capture the same
      // variable, so they write to and close the log file that was opened at start.
      LogFileToken logFileToken = null;
      // The lock makes runs on the same command instance wait for each other.
      lock (LockObject)
      {
        var cleanup = new CleanupConventus(BizLayerFactory, importDriverSetup, SessionInfo, true, true);

        cleanup.Started += (sessionInfo, info) =>
        {
          ErrorReportingSetup.OnStarted();
          Logging.StartLog(out logFileToken);
          Logging.ImportStarted(sessionInfo, info);
        };
        cleanup.Finished += (totalObjects, totalWarnings, totalErrors) =>
        {
          ErrorReportingSetup.OnFinished();
          Logging.ImportFinished(totalObjects, totalWarnings, totalErrors);
          Logging.CloseLog(logFileToken);
        };
        cleanup.Error += (exception, logNumber) =>
        {
          var logEntry = new dbLogEntry(logNumber);
          // A log entry is marked severe and given the error count only when the error reporting
          // setup decides to raise an alarm. Otherwise the error is logged with the plain entry.
          if (ErrorReportingSetup.AlarmOnError())
          {
            logEntry.AlarmType = AlarmTypes.Severe;
            logEntry.NumberOfImportErrors = ErrorReportingSetup.ErrorCount;
          }
          Logging.ImportError(exception, logEntry);
        };
        cleanup.WriteLog += logData => Logging.WriteLog(logFileToken, logData);
        cleanup.WriteData += (fileName, data) => Logging.WriteData(logFileToken, fileName, data);

        cleanup.Execute();
      }
    }

    #endregion
  }
}
