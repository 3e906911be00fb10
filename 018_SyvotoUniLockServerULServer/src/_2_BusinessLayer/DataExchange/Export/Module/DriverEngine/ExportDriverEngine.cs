/*
 * Writes one export channel's queued tasks on a background thread. OnNewTasks hands incoming tasks
 * to the task approver; tasks it passes back through TaskApproved are queued, and Start launches
 * RunEngine if no engine thread is active. RunEngine repeatedly gives the task converter a
 * snapshot of the queue, removes the number written, and sleeps between rounds, backing off
 * through GetRetryInterval when writes fail. A lock-guarded status moves through Stopped,
 * Starting, Started, Sleeping, Finalizing/Stopping and back to Stopped, while Terminating blocks
 * new starts. Converter events are re-raised as ActionPerformed and WriteFailed with this engine's
 * destination, setup and channel name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine
{
    public class ExportDriverEngine : IDriverEngine, ITaskSubscriber
    {
        #region Constructors
        #region Constructors

        /// <summary>
        /// Subscribes to the converter and approver events here, so approved tasks go straight into
        /// m_TaskQueue from the start. RetryInterval begins at 1000 ms, so the first nine
        /// consecutive failed write rounds each wait 1 s.
        /// </summary>
        public ExportDriverEngine(IExportFactory factory, long setupOid,
            ExportChannelType channelType, DataExchangeChannelNumber channelNumber)
        {
            SetupOid = setupOid;
            ChannelType = channelType;
            m_ChannelNumber = channelNumber;
            m_TaskQueue = new TaskQueue();

            m_TaskConverter = factory.GetTaskConverter();
            m_TaskConverter.ActionPerformed += OnActionPerformed;
            m_TaskConverter.WriteFailed += OnWriteFailed;

            m_TaskApprover = factory.GetTaskApprover();
            m_TaskApprover.TaskApproved += OnTaskApproved;

            m_RetryIntervalHandler = new AutoResetEvent(false);
            m_WaitOnStopped = new ManualResetEvent(false);
            RetryInterval = 1*1000; // 1s

        }

        #endregion

        #endregion
        
        #region Events

        public event Action<string, int> WriteFailed;
        public event ActionPerformedDelegate ActionPerformed;

        #endregion

        #region Public Properties

        /// <summary>
        /// The Setup OID
        /// </summary>
        public long SetupOid { get; private set; }

        /// <summary>
        /// The Channel type
        /// </summary>
        public ExportChannelType ChannelType { get; private set; }

        /// <summary>
        /// Driver Engine responsive state
        /// </summary>
        public DriverEngineStatusEnum Status
        {
            get
            {
                // Status is read and written both from callers' threads and from the engine
                // thread, so every access takes this lock.
                lock (m_StatusLockObject)
                {
                    return m_Status;
                }
            }
            private set
            {
                lock (m_StatusLockObject)
                {
                    m_Status = value;
                }
            }
        }

        /// <summary>
        /// Current number of tasks in driver engine
        /// </summary>
        public int TaskCount => m_TaskQueue.Count;

        /// <summary>
        /// Retry interval as milliseconds defining the time to sleep between retries
        /// <remarks>Export</remarks>
        /// </summary>
        ///<returns>Retry interval as milliseconds</returns>
        public int RetryInterval { get; set; }

        /// <summary>
        /// Driver Engine Converter number of written task outputs - written to source
        /// </summary>
        public int WrittenTasks => m_TaskConverter.WrittenTasks;

        /// <summary>
        ///  Driver Engine Converter number of failed writes - written to source
        /// </summary>
        public int FailedWrites => m_TaskConverter.FailedWrites;

        /// <summary>
        ///  Driver Engine Converter destination - name of file, database, port, output.
        /// </summary>
        public string Destination => m_TaskConverter.Destination;


        #endregion

        #region Public functions
        #region Public functions

        /// <summary>
        /// Tasks are dropped once terminating. Start is called only when the approver reports that
        /// it approved something, and Start itself returns at once if an engine thread is already
        /// starting, running or sleeping.
        /// </summary>
        public void OnNewTasks(IEnumerable<IExportTask> tasks)
        {
            if (IsTerminating())
                return;
            var tasksApproved = m_TaskApprover.Approve(tasks);
            if (tasksApproved)
              Start();

        }

        /// <summary>
        /// FinalizeEngine returns false when the engine is already stopped or terminating, and then
        /// there is no wait. Otherwise status becomes Finalizing and any sleep is woken, and this
        /// call blocks up to millisecondsTimeout until RunEngine sets m_WaitOnStopped on leaving
        /// its loop. The return value only reports whether Stopped or Terminating was reached, so
        /// false means the thread may still be writing.
        /// </summary>
        public bool Stop(int millisecondsTimeout)
        {
            if (FinalizeEngine())
            {
                m_WaitOnStopped.Reset();
                m_WaitOnStopped.WaitOne(millisecondsTimeout);
            }

            return IsStopped();
        }

        /// <summary>
        /// Terminate the driver engine completely. Use the engine before using the dispose
        /// </summary>
        public void Terminate()
        {
            // Terminating is set first, so that RunEngine, woken by Resume, leaves its loop and
            // skips HandleEngineStopped. The unwritten count is reported before Clear, so it
            // reflects the tasks being discarded.
            Status = DriverEngineStatusEnum.Terminating;
            Resume();
            InformEngineTerminated("Terminated");
            Clear();
        }

        /// <summary>
        /// Runs the converter's Test on a new thread stored in m_Thread and returns at once;
        /// TestThread traces any exception.
        /// </summary>
        public void Test()
        {
            if(IsTerminating())
                return;
            m_Thread = new Thread(TestThread);
            m_Thread.Start();
        }

        public void OnActionPerformed(string actionDescription, WriteReturnCodesEnum returnCode, long oid)
        {
            // Adds Destination, SetupOid and the driver's complete name to the converter's report.
            // The name is looked up from the export type, the channel type as an int, and the
            // channel number.
            ActionPerformed?.Invoke(Destination, actionDescription, returnCode, oid, SetupOid,
                ExchangeDriverInfoFactory.Get(DataExchangeType.Export, (int)ChannelType).GetCompleteName(m_ChannelNumber));
        }

        public bool IsRunning()
        {
            // Finalizing counts as running. After Stop, the loop therefore keeps writing what is
            // left in the queue, and Sleep skips its delay, until the queue empties or a write
            // fails.
            return Status == DriverEngineStatusEnum.Started || Status == DriverEngineStatusEnum.Finalizing || Status == DriverEngineStatusEnum.Sleeping;
        }

        public bool IsStarting()
        {
            return Status == DriverEngineStatusEnum.Starting;
        }

        public bool IsStopping()
        {
            return Status == DriverEngineStatusEnum.Finalizing || Status == DriverEngineStatusEnum.Stopping;
        }

        public bool IsStopped()
        {
            // Terminating counts as stopped, so FinalizeEngine and Stop treat a terminating engine
            // as already finished.
            return IsTerminating() || Status == DriverEngineStatusEnum.Stopped;
        }

        public bool IsTerminating()
        {
            return Status == DriverEngineStatusEnum.Terminating;
        }
        #endregion

        #endregion
        #region Private functions

        #region Private functions

        /// <summary>
        /// Also called by HandleWriteDone when the queue empties, so every run ends by itself once
        /// there is nothing left to write. Resume cuts short any sleep in progress.
        /// </summary>
        private bool FinalizeEngine()
        {
            if (IsStopped())
                return false;

            Status = DriverEngineStatusEnum.Finalizing;
            Resume();
            return true;

        }
        //async
        private void RunEngine()
        {
            // Thread body launched by StartNewEngine; it runs until the queue is empty or the
            // status leaves the running states.
            try
            {
                if(IsTerminating())
                    return;

                if (m_TaskConverter == null)
                {
                    Status = DriverEngineStatusEnum.Stopped;
                    return;
                }

                // Counts consecutive failed write rounds; any successful write resets it to zero,
                // so the backoff restarts from RetryInterval.
                long failedWrites = 0;
                // Only Starting moves to Started here. A status such as Finalizing, set by a Stop
                // that came before the thread began, is left as it is.
                if (IsStarting())
                    Status = DriverEngineStatusEnum.Started;

                while (EngineShouldWriteTask())
                {
                    // The converter gets a copy, so it can dequeue from it while OnTaskApproved
                    // keeps appending to the live queue. Remove(n) then drops the first n live
                    // tasks, which are the same ones, because new tasks only join at the back.
                    ITaskQueue taskQueue = m_TaskQueue.GetTaskQueue();
                    int numberOfWrittenTasks;

                    if ( m_TaskConverter.Write(ref taskQueue, out numberOfWrittenTasks))
                    {
                        m_TaskQueue.Remove(numberOfWrittenTasks);
                        failedWrites = 0;
                        // An empty queue sets Finalizing through HandleWriteDone, so the loop ends
                        // unless new tasks arrived in the meantime. Otherwise the next round waits
                        // DelayAfterWriteMax.
                        if (IsTaskQueueEmpty())
                            HandleWriteDone();
                        else
                            HandleWaitingTasks();
                    }
                    else
                    {
                        failedWrites = HandleFailedWrites(failedWrites);

                    }
                }

                // After Terminate the message and queue clearing have already happened, so only
                // the Stopped status and its report are skipped. m_WaitOnStopped is released in
                // both cases so that Stop stops waiting.
                if (!IsTerminating())
                    HandleEngineStopped();

                m_WaitOnStopped.Set();
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(e.Message));
                Status = DriverEngineStatusEnum.Stopped;
            }
        }
        private void HandleEngineStopped()
        {
            Status = DriverEngineStatusEnum.Stopped;
            InformEngineStopped("Stopped");
        }

        private void InformEngineTerminated(string description)
        {
            // Example: with 3 tasks queued, "Terminated" becomes "Terminated. 3 Tasks not
            // written"; with none it becomes "Terminated.". It is reported with WRITE_OK and oid
            // 0.
            string information = m_TaskQueue.Count > 0 ? $"{description}. {m_TaskQueue.Count} Tasks not written" : $"{description}.";
            OnActionPerformed(information, WriteReturnCodesEnum.WRITE_OK,0);
        }

        private void InformEngineStopped(string description)
        {
            // Unlike termination, a stop is reported only when tasks remain unwritten.
            if (m_TaskQueue.Count > 0)
                OnActionPerformed($"{description}. {m_TaskQueue.Count} Tasks not written", WriteReturnCodesEnum.WRITE_OK,0);
        }

        private void HandleWaitingTasks()
        {
            Sleep(m_TaskConverter.DelayAfterWriteMax);
        }

        private void HandleWriteDone()
        {
            FinalizeEngine();
            Sleep(m_TaskConverter.DelayAfterWriteMin);
        }
        /// <summary>
        /// Nothing waits while Finalizing, so draining the queue after Stop is not delayed. During
        /// the wait the status is Sleeping. Afterwards the earlier status is restored only if no
        /// Stop or Terminate changed it in the meantime: Finalizing, Stopping, Stopped or
        /// Terminating is kept.
        /// </summary>
        private void Sleep(int sleepTime)
        {
            if(Status == DriverEngineStatusEnum.Finalizing)
                return;

            DriverEngineStatusEnum currentStatus = Status;

            Status = DriverEngineStatusEnum.Sleeping;
            m_RetryIntervalHandler.WaitOne(sleepTime);

            if (!IsStopping() && !IsStopped())
                Status = currentStatus;
        }
        private bool EngineShouldWriteTask()
        {
            return IsRunning() && !IsTaskQueueEmpty();
        }

        /// <summary>
        /// A failure while Finalizing switches to Stopping, which IsRunning rejects, so the loop
        /// ends instead of retrying. Only Started waits a retry interval. Example: the 12th
        /// consecutive failure with RetryInterval 1000 sleeps 10 000 ms.
        /// </summary>
        private long HandleFailedWrites(long failedWriteNo)
        {
            failedWriteNo++;

            if (Status == DriverEngineStatusEnum.Finalizing)
                Status = DriverEngineStatusEnum.Stopping;

            if (Status == DriverEngineStatusEnum.Started)
            {
                int sleepTime = GetRetryInterval(failedWriteNo);
                Sleep(sleepTime);
            }
            
            return failedWriteNo;
        }


        /// <summary>
        /// Finalizing and Stopping wait up to about 1000 one-millisecond sleeps for the old thread
        /// to stop; if it is still running, no new one is started.
        /// </summary>
        private void Start()
        {
            // In Starting, Started or Sleeping, the existing thread picks up newly queued tasks in
            // its next round, so nothing needs starting.
            switch (Status)
            {
                case DriverEngineStatusEnum.Starting:
                case DriverEngineStatusEnum.Started:
                case DriverEngineStatusEnum.Sleeping:
                case DriverEngineStatusEnum.Terminating:
                    return; //Already stared, do nothing
                case DriverEngineStatusEnum.Finalizing:
                case DriverEngineStatusEnum.Stopping:
                    // convertor is about to shut down, wait a little while before restarting engine.
                    if (!WaitForEngineToStop())
                    {
                        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "Unable to stop Driver engine");
                        return; // the running engine keeps writing the queued tasks
                    }
                    // the old engine has stopped, so carry on as from Stopped to start a new one
                    goto case DriverEngineStatusEnum.Stopped;
                // Status is read again here, so a Terminate that ran after the switch read the
                // status still prevents the start.
                case DriverEngineStatusEnum.Stopped:
                    if (IsTerminating())
                        return; // engine is terminating

                    StartNewEngine();
                    return;
                default:
                    // Only statuses not listed above reach this throw.
                    throw new IndexOutOfRangeException($"ExportDriverEngine::Start - Unknown EngineStatusEnum {Status}");
            }
        }
        /// <summary>
        /// Starting is set before the thread exists, so later Start calls return early instead of
        /// launching a second engine thread.
        /// </summary>
        private void StartNewEngine()
        {
            Status = DriverEngineStatusEnum.Starting;
            m_Thread = new Thread(RunEngine);
            m_Thread.Start();
        }
        /// <summary>
        /// A null task throws ArgumentNullException back into the approver's event raise and is
        /// never queued.
        /// </summary>
        private void OnTaskApproved(IExportTask task)
        {
            if (task == null)
                throw new ArgumentNullException(nameof(task));
            m_TaskQueue.Enqueue(task);
        }

        private void TestThread()
        {
            try
            {
                m_TaskConverter?.Test();
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(e.Message));
            }
        }
        /// <summary>
        /// Worked values with the default 1000 ms: failures 1–9 wait 1 s, 10–19 wait 10 s, 20–29
        /// wait 5 minutes, and 30 or more wait 1 hour. Only the first two tiers scale with
        /// RetryInterval.
        /// </summary>
        private int GetRetryInterval(long times)
        {
            int retryInterval;
            // Not more than 10 in a row
            if (times < 10)
                retryInterval = RetryInterval;// default: RETRYINTERVAL * 1000
            else if (times < 20)
                retryInterval = 10 * RetryInterval;
            else if (times < 30)
                retryInterval = (int)TimeSpan.FromMinutes(5).TotalMilliseconds;
            else
                retryInterval = (int)TimeSpan.FromHours(1).TotalMilliseconds;
            return retryInterval;
        }

        private bool IsTaskQueueEmpty()
        {
            return m_TaskQueue.Count == 0;
        }

        /// <summary>
        /// Polls up to timeOutInterval times with Thread.Sleep(1), so the real wait can exceed
        /// timeOutInterval ms. It returns true only for Stopped; ending in Terminating gives false,
        /// and Start then logs the warning.
        /// </summary>
        private bool WaitForEngineToStop(int timeOutInterval = 1000)
        {
            for (int elapsedTime = 0; !IsStopped() && elapsedTime < timeOutInterval; elapsedTime++)
                Thread.Sleep(1);

            return Status == DriverEngineStatusEnum.Stopped;
        }

        private void OnWriteFailed(int writeFailedCount)
        {
            WriteFailed?.Invoke(Destination, writeFailedCount);
        }
        private void Clear()
        {
            m_TaskQueue.Clear();
        }
        /// <summary>
        /// m_RetryIntervalHandler is auto-reset. Set wakes one pending WaitOne in Sleep, and if
        /// none is pending the signal stays set, so the next Sleep returns at once.
        /// </summary>
        private void Resume()
        {
            m_RetryIntervalHandler.Set();
        }

        #endregion
        #endregion
        #region Overrides

        public override string ToString()
        {
            // Delegates to the approver, so the engine is described by its approval settings.
            return m_TaskApprover.ToString();
        }

        #endregion
        #region Variable declaration


        private readonly DataExchangeChannelNumber m_ChannelNumber;


        /// <summary>
        /// Shared by the approver's event and the engine thread; TaskQueue locks each operation
        /// internally.
        /// </summary>
        private readonly ITaskQueue m_TaskQueue;
        private readonly ITaskApprover m_TaskApprover;
        private readonly ITaskConverter m_TaskConverter;



        /// <summary>
        /// Starts as Stopped so that the first approved batch launches an engine thread through
        /// Start.
        /// </summary>
        private DriverEngineStatusEnum m_Status = DriverEngineStatusEnum.Stopped;
        private readonly object m_StatusLockObject = new object();

        private readonly AutoResetEvent m_RetryIntervalHandler;
        /// <summary>
        /// Manual-reset: Stop resets it before waiting, and RunEngine sets it when its loop ends.
        /// </summary>
        private readonly ManualResetEvent m_WaitOnStopped;
        /// <summary>
        /// Holds the most recently started engine or test thread; Stop waits on m_WaitOnStopped
        /// rather than on this thread.
        /// </summary>
        private Thread m_Thread;


        #endregion
    }
}
