using System;
using System.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    /// <summary>
    /// Runs the event-log database cleanup, either once a day on its timer or straight away after
    /// Invoke has stored a setup. Finished is raised after every Execute call, with true only when
    /// the cleanup settings could be loaded.
    /// </summary>
    internal class CleanupLogCommand : ITimedTaskInvokeable, IDisposable
    {
        private const int INITIAL_DELAY = 5;

        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ITimeKeeper m_Timing;

        private CleanupLogInvokeSetup m_CleanupLogInvokeSetup;

        public event Action<TimedTaskToken, bool> Finished;


        public CleanupLogCommand(IBusinessLayerFactory bizLayerFactory)
        {
            Token = TimedTaskToken.CleanupLog;
            // The first timed run falls INITIAL_DELAY minutes after construction. Each later timed
            // run is set inside Execute.
            m_Timing = new TimeKeeper(DateTime.Now.AddMinutes(INITIAL_DELAY));
            m_BizLayerFactory = bizLayerFactory;
            m_CleanupLogInvokeSetup = null;
        }


        public TimedTaskToken Token
        {
            get;
            private set;
        }


        public bool IsDueNow()
        {
            // A pending invoke setup makes the task due at once, whatever the timer says. Execute
            // clears the setup again, so an invoke triggers only one extra run.
            return m_Timing.IsDueNow() || (m_CleanupLogInvokeSetup != null);
        }



        public void Execute()
        {
            var finished = false;

            try
            {
                bool execute;
                uint cachedPeriode;

                // If the settings cannot be loaded, nothing runs, the timer is not moved on and
                // Finished reports false. The task therefore stays due and is tried again.
                if (GetSetup(out execute, out cachedPeriode))
                {
                    dbSessionInfo sessionInfo;
                    DatabaseShrinkMode shrinkMode;

                    // An invoked run uses the caller's session and shrink mode and forces execute
                    // to true, even when the stored setting has cleanup switched off.
                    if (m_CleanupLogInvokeSetup != null)  // 1) Execute due to the setup from invoking the service method ...
                    {
                        // Direct execution due to service invoke requirement
                        execute = true;
                        sessionInfo = m_CleanupLogInvokeSetup.SessionInfo;
                        shrinkMode = m_CleanupLogInvokeSetup.ShrinkMode;

                        // Done with setup, clear it to signal the invocation is done ...
                        m_CleanupLogInvokeSetup = null;
                    }
                    else                                  // 2) Execute due to timed interval ...
                    {
                        // Session info (with excuting operator) as "System"
                        sessionInfo = new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.ULServer);

                        // Shrink selected database if requested (Shrink or ShrinkReorg currently not supported)
                        shrinkMode = DatabaseShrinkMode.LogOnly;

                        // Repeat exactly this time every day ...
                        m_Timing.SetNextDueTime(DateTime.Today.AddHours(1).AddDays(1)); // 0100 next day
                    }

                    int logsAffected;

                    // If forced to execute from service invoke or if % log file cached is greater than DB log Periode ...
                    if (execute && (GetLogsAffected(cachedPeriode, out logsAffected)))
                    {
                        var logEntry = new dbLogEntry(PollingLogNumber.DbCleanupDone, sessionInfo)
                        {
                            LogCount = logsAffected
                        };

                        // The entry recording the affected count is written before the cleanup
                        // starts. It is therefore logged even if the cleanup itself fails
                        // afterwards.
                        m_BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler().AddLog(logEntry);

                        // Exceptions are caught and traced inside this call, so a failed cleanup
                        // still reports finished as true.
                        DoLogDbCleanup(shrinkMode, cachedPeriode, logsAffected);
                    }

                    finished = true;
                }
            }
            finally
            {
                NotifyFinished(Token, finished);
            }
        }



        public void Dispose()
        {
            // Do nothing for now ...
        }



        /// <summary>
        /// Accepts only this task's token. The setup is stored only if the settings and the
        /// affected-log count can both be read. Otherwise the task is not scheduled and an empty
        /// result is returned.
        /// </summary>
        public ITimedTaskInvokeResult Invoke(TimedTaskInvokeSetup setup)
        {
            bool execute;
            uint cachedPeriode;
            int logsAffected;

            // Return affected logs ...
            if (setup.Token.Equals(Token) && GetSetup(out execute, out cachedPeriode) && GetLogsAffected(cachedPeriode, out logsAffected))
            {
                // A setup of another type gives null here. That leaves no pending run and the
                // result reports false, while still returning the count.
                m_CleanupLogInvokeSetup = setup as CleanupLogInvokeSetup;

                // True if setup even if (some) execute == false - an execute may not be required if the database log is smaller than the periode ...
                return new CleanupLogInvokeResult(m_CleanupLogInvokeSetup != null, logsAffected);
            }

            // No setup, nothing todo ...
            return new TimedTaskInvokeResult();
        }



        private bool GetSetup(out bool execute, out uint cachedPeriode)
        {
            execute = false;
            cachedPeriode = 0;

            var dataFactory = (m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().LogDbCleanup);

            DomGeneralElement domType;
            DomGeneralElement domValue;

            // Load timer type and value
            var dalResult = dataFactory.Load(out domType, out domValue);
            if (dalResult.IsOk)
            {
                execute = domType.BoolValue;
                // Both the flag and the period are read from domType. domValue is loaded but never
                // read. The number is cast to uint, so a negative stored value wraps to a very
                // large period.
                cachedPeriode = (uint)domType.NumberValue;
                return true;
            }

            return false;
        }



        private bool GetLogsAffected(uint cachedPeriode, out int logsAffected)
        {
            var result = m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().LogDbCleanup.GetCleanupAffected(cachedPeriode, out logsAffected);

            return result.IsOk;
        }



        /// <summary>
        /// The steps run in order: begin log, delete old rows, shrink the log database, save the
        /// time, then the result log. If any step throws, the rest are skipped.
        /// </summary>
        private void DoLogDbCleanup(DatabaseShrinkMode shrink, uint cachedPeriode, int logsAffected)
        {
            Stopwatch totalElapsed = Stopwatch.StartNew();

            try
            {
                // Create a PC-log that data cleanup is about to start...
                m_BizLayerFactory.GetBusinessLayerManager().ActivityLogFactoryHandler.PCLog.CreatePollerLog(PollingLogNumber.DbCleanupBegin);

                // Start by clean up the log table ...
                m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().LogDbCleanup.CleanupExecute(cachedPeriode, ref logsAffected);

                // ... followed by a database shrink operation ...
                UTDatabase.Instance.ShrinkDatabase(DatabaseType.Log, shrink);

                SaveLastLogDbCleanupTime(logsAffected);
                CreateLogDbCleanupResultLog(logsAffected);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("CleanupLogCommand::DoLogDbCleanup  Exception  {0}", ex.ToString());
            }
            finally
            {
                SyvotoTrace.Tracer.TraceVerbose("CleanupLogCommand::DoLogDbCleanup  Elapsed  {0}", totalElapsed.Elapsed);
            }
        }



        private void SaveLastLogDbCleanupTime(int logsAffected)
        {
            try
            {
                var domElement = new DomGeneralElement
                {
                    ElementType = GeneralElementType.LastUniLockCleanupTime,
                    DateTimeValue = DateTime.Now,
                    NumberValue = logsAffected,
                    ValidFields = GeneralElementValidField.DateTimeValueValid | GeneralElementValidField.NumberValueValid
                };

                m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().GeneralElement.Save(domElement);
            }
            catch
            {
                // OK ...
            }
        }



        /// <summary>
        /// Logging result is on [UniLock interface] (User - Event Log = [None] and ActivityLogType = [User])
        /// </summary>
        private void CreateLogDbCleanupResultLog(int logsAffected)
        {
            // Send message ...
            m_BizLayerFactory.GetServerToClientMessageHandler().SendAllObjectsChangedMessage(UniLockObjectType.UserActivityLog, ObjectChangedEvent.ObjectCreatedOrUpdated);

            // Then create log ...
            var logEntry = new dbLogEntry(PollingLogNumber.DbCleanupEnded);

            // A negative count leaves LogCount unset on the entry.
            if (logsAffected >= 0)
            {
                logEntry.LogCount = logsAffected;
            }

            m_BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler().AddLog(logEntry);
        }



        private void NotifyFinished(TimedTaskToken token, bool result)
        {
            if (Finished != null)
            {
                Finished(token, result);
            }
        }
    }
}
