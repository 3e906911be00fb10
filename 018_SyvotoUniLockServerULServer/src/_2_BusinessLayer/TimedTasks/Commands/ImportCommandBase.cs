/*
 * Forms the shared base of the channel import and cleanup timed tasks. It holds the interval
 * keeper, a per-instance lock, error reporting, run bookkeeping and the Finished event. Derived
 * Execute methods call SetTiming first, then GetImportDriverSetupClone, then do their work and
 * call NotifyFinished. Besides the interval, a task can be made due by Invoke with a matching
 * token. That flag is consumed by the next SetTiming, which then leaves the interval unchanged.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;
using UnilockResources = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
  public abstract class ImportCommandBase<TImportDriverSetup> : ImportHandlerBase<TImportDriverSetup>, ITimedTaskInvokeable
    where TImportDriverSetup : ImportDriverSetup
  {
    /// <summary>
    /// Seconds from construction to the first import run.
    /// </summary>
    protected const int InitialImportDelay = 30;
    /// <summary>
    /// Seconds from construction to the first cleanup run.
    /// </summary>
    protected const int InitialCleanupDelay = 60;

    #region Constructor

    protected ImportCommandBase(IBusinessLayerFactory bizLayerFactory, TImportDriverSetup importDriverSetup, ImportErrorReportingSetup errorReportingSetup, IIntervalKeeper timing)
      : base(bizLayerFactory, importDriverSetup)
    {
      Timing = timing;
      // One lock object per command instance. Derived classes hold it while an import or cleanup
      // runs.
      LockObject = new object();
      ErrorReportingSetup = errorReportingSetup;
      FirstExecute = true;
      Invoked = false;
      LastSummary = string.Empty;
      LastExecute = DateTime.MinValue;
      // Saves the next due time right away with no start time and no summary, so the stored
      // summary shows the schedule before the first run.
      BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataExchangeSummary.Save(importDriverSetup.Info.Oid, Timing.NextDueTime.ToLocalTime(), null, null);
    }

    #endregion


    #region ImportCommandBase<TImportDriverSetup> - Implementation

    public event Action<TimedTaskToken, bool> Finished;

    public abstract void Execute();

    #endregion


    #region Public Members

    /// <summary>
    /// Builds a new session info on each read, using the import operator and the built-in operator
    /// group.
    /// </summary>
    public dbSessionInfo SessionInfo => new dbSessionInfo(ImportOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.UniLockServer);

    #endregion


    #region ITimedTask - IDisposable - Implementation

    public TimedTaskToken Token { get; protected set; }

    #endregion

    #region ITimedTask Implementation

    public bool IsDueNow()
    {
      // The task is due when either the interval has elapsed or an Invoke with this task's token
      // is pending.
      return 
        Timing.IsDueNow() ||
        Invoked;
    }

    public ITimedTaskInvokeResult Invoke(TimedTaskInvokeSetup setup)
    {
      // Only a matching token sets Invoked. The result reports true for a match and false
      // otherwise, and other tokens leave the flag unchanged.
      return
        new TimedTaskInvokeResult(
          setup.Token.Equals(Token) ? (Invoked = true) : false
          );
    }


    #endregion


    #region Protected Members

    protected IIntervalKeeper Timing { get; }

    protected object LockObject { get; }

    protected ImportErrorReportingSetup ErrorReportingSetup { get; }

    protected bool FirstExecute { get; set; }

    protected bool Invoked { get; set; }

    protected string LastSummary { get; set; }

    protected DateTime LastExecute { get; set; }

    protected int ImportIndex { get; set; }
    
    protected bool SetTiming()
    {
      // Reads and clears the flag in one step, so one Invoke triggers at most one run.
      var invoked = Invoked;
      Invoked = false;
      if (!invoked)
      {
        // The interval keeper moves forward only for scheduled runs. An invoked run leaves the
        // regular schedule as it was.
        Timing.SetNextDueTime();
      }
      return invoked;
    }

    /// <summary>
    /// Clones the driver setup under its lock, so setup changes made while a run works do not
    /// affect it; false when the clone is not of this command's setup type or is not active.
    /// </summary>
    protected bool GetImportDriverSetupClone(out TImportDriverSetup importDriverSetup)
    {
      // Locks the live setup object, which derived classes also read outside this method, for
      // example for its Oid.
      lock (ImportDriverSetup)
      {
        importDriverSetup = ImportDriverSetup.Clone() as TImportDriverSetup;
      }
      return (importDriverSetup != null) && (importDriverSetup.Active);
    }

    /// <summary>
    /// Raised with this task's token. Derived Execute methods call it from finally, so Finished is
    /// raised even when the run throws.
    /// </summary>
    protected void NotifyFinished(bool result)
    {
      Finished?.Invoke(Token, result);
    }

    #endregion

  }
}
