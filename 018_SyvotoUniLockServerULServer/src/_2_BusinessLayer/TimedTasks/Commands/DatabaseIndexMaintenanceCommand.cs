/*
 * Reorganises the database indexes about once a week, with the next run time kept as a stored
 * general element. The task is first due five minutes after construction. After every run it is
 * due at the coming Sunday 02:00. Execute reorganises only when no stored time exists or the
 * stored time has passed. It saves the next Sunday time before reorganising. Errors are traced and
 * not rethrown, and Finished always reports true.
 */
using System;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
  public class DatabaseIndexMaintenanceCommand : ITimedTask
  {
    #region Constructor

    public DatabaseIndexMaintenanceCommand(IDatabaseIndexMaintenance databaseIndexMaintenance, IGeneralElementManipulator generalElementManipulator)
    {
      m_DatabaseIndexMaintenance = databaseIndexMaintenance;
      m_GeneralElementManipulator = generalElementManipulator;
      // The first check is five minutes after construction. Its only effect is the reorganisation
      // when the stored time is missing or past.
      m_Timing = new TimeKeeper(DateTime.Now.AddMinutes(5));
      Token = TimedTaskToken.DatabaseIndexMaintenanceToken;
    }

    #endregion


    #region ITimedTask - IDisposable - Implementation

    public TimedTaskToken Token { get; }

    public void Dispose()
    {}

    #endregion


    #region ITimedTask - Implementation

    public event Action<TimedTaskToken, bool> Finished;

    public bool IsDueNow()
    {
      return m_Timing.IsDueNow();
    }

    public void Execute()
    {
      DomGeneralElement generalElement;
      // The value is the coming Sunday at 02:00 (a week ahead when run on a Sunday), e.g. Execute
      // at 15:00 on a Tuesday gives the following Sunday 02:00.
      var sundayAt2Am = DateTime.Today.AddDays(7 - (int)DateTime.Today.DayOfWeek).AddHours(2);

      try
      {
        m_GeneralElementManipulator.Load(out generalElement, GeneralElementType.DatabaseIndexMaintenance);
        // A missing element or a past stored time means maintenance is due. A future stored time
        // means it is skipped until the next scheduled check.
        if (generalElement == null || generalElement.DateTimeValue <= DateTime.Now)
        {
          generalElement = new DomGeneralElement
          {
            ElementType = GeneralElementType.DatabaseIndexMaintenance,
            ValidFields = GeneralElementValidField.DateTimeValue,
            DateTimeValue = sundayAt2Am,
          };
          // The new time is saved before reorganising. If the reorganisation throws, the stored
          // time is already in the future, so the next run skips it until that Sunday.
          m_GeneralElementManipulator.Save(generalElement);
          m_DatabaseIndexMaintenance.MaintainDatabaseIndexes(DatabaseIndexMaintenance.IndexMaintenanceType.Reorganize);
        }
      }
      catch (Exception ex)
      {
        // The exception is only traced. Execute does not rethrow, so the scheduler never sees it.
        SyvotoTrace.Tracer.TraceError("DatabaseIndexMaintenanceCommand::Execute  Exception  {0}", ex);
      }
      finally
      {
        // Rescheduling is in finally, so every outcome, including a failed load, waits until the
        // coming Sunday 02:00.
        m_Timing.SetNextDueTime(sundayAt2Am);
        NotifyFinished(true);
      }
    }

    #endregion

    #region Private Members

    private readonly IDatabaseIndexMaintenance m_DatabaseIndexMaintenance;
    private readonly IGeneralElementManipulator m_GeneralElementManipulator;
    private readonly ITimeKeeper m_Timing;

    private void NotifyFinished(bool result)
    {
      Finished?.Invoke(Token, result);
    }

    #endregion
  }
}
