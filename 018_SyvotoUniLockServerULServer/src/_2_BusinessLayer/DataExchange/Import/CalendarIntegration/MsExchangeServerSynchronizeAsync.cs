/*
 * Starts the channel's Microsoft Exchange import through the timed task handler and blocks the
 * calling thread until that task's Finished event arrives or the timeout passes. ExecuteTimedTask
 * subscribes OnTimedTaskFinished, invokes the task and waits on a manual reset event. The handler,
 * matched by token id, writes the final status and signals the event. Start wraps this and reports
 * completion once, with a DataExchangeSynchronizeData carrying that status.
 */
using System;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    /// <summary>
    /// Runs the channel's calendar import (Microsoft Exchange) as its timed task now and waits for
    /// it to finish or for the timeout; the result tells how the import ended.
    /// </summary>
    public class MsExchangeServerSynchronizeAsync : AsyncTaskBase
    {
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly DataExchangeChannelNumber m_ChannelNumber;
        /// <summary>
        /// Signalled by OnTimedTaskFinished, and also the lock that stops the Running check and the
        /// handler's status write from interleaving.
        /// </summary>
        private readonly ManualResetEvent m_WaitOnSynchronized = new ManualResetEvent(false);
        private DataExchangeSynchronizeStatus m_SynchronizeStatus;
        /// <summary>
        /// Token of the task being waited on; it is null outside ExecuteTimedTask, so a late
        /// Finished event is ignored.
        /// </summary>
        private TimedTaskToken m_ExecutingTimedTaskToken;

        public MsExchangeServerSynchronizeAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan importTimeout)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ChannelNumber = channelNumber;
            SetTimeout(importTimeout);
        }

        public override void Start()
        {
            var asyncTaskStatus = AsyncTaskStatus.Faulted;
            Exception resultException = null;
            m_SynchronizeStatus = DataExchangeSynchronizeStatus.Invalid;
            try
            {
                // Completed only means the wait ended without an exception; how the import ended
                // is in m_SynchronizeStatus (Valid, Failed, Running or Invalid).
                ExecuteTimedTask(Timeout, TimedTaskToken.ImportMicrosoftExchange(m_ChannelNumber));
                asyncTaskStatus = AsyncTaskStatus.Completed;
            }
            catch (Exception e)
            {
                resultException = e;
                SyvotoTrace.Tracer.TraceError("MsExchangeServerSynchronizeAsync::Start  Exception: {0}", e.ToString());
            }
            finally
            {
                NotifyCompleted(asyncTaskStatus, 0, new DataExchangeSynchronizeData(m_SynchronizeStatus), string.Empty, resultException);
            }
        }

        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Aborted)
        {
            NotifyCompleted(status);
        }

        private void ExecuteTimedTask(TimeSpan timeout, TimedTaskToken timedTaskToken)
        {
            m_SynchronizeStatus = DataExchangeSynchronizeStatus.Invalid;
            try
            {
                m_ExecutingTimedTaskToken = timedTaskToken;
                m_WaitOnSynchronized.Reset();
                // Subscribed before Invoke, so a task that finishes at once is still seen.
                m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished += OnTimedTaskFinished;
                // Result blocks until the handler answers. False means the task was not started,
                // so the status is Failed and the finally still unsubscribes.
                if (!m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Invoke(new TimedTaskInvokeSetup(m_ExecutingTimedTaskToken)).Result)
                {
                    m_SynchronizeStatus = DataExchangeSynchronizeStatus.Failed;
                    return;
                }

                NotifyProgress(0, string.Empty, 0, new DataExchangeSynchronizeData(DataExchangeSynchronizeStatus.Synchronizing));
                // Under the lock, a finish either came first (the event is set and the status is
                // already Valid or Failed, so it is kept) or waits until Running is written and
                // then overwrites it.
                lock (m_WaitOnSynchronized)
                {
                    if (!m_WaitOnSynchronized.WaitOne(0))
                    {
                        m_SynchronizeStatus = DataExchangeSynchronizeStatus.Running;
                    }
                }
                // Returns on the signal or after the timeout; on a timeout the status stays
                // Running, and that is what Start reports.
                m_WaitOnSynchronized.WaitOne(timeout);
            }
            finally
            {
                m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished -= OnTimedTaskFinished;
                m_ExecutingTimedTaskToken = null;
            }
        }

        private void OnTimedTaskFinished(TimedTaskToken timedTaskToken, bool result)
        {
            // Only the task this one started may end the wait.
            if (m_ExecutingTimedTaskToken != null && m_ExecutingTimedTaskToken.Id == timedTaskToken.Id)
            {
                lock (m_WaitOnSynchronized)
                {
                    m_SynchronizeStatus = result ? DataExchangeSynchronizeStatus.Valid : DataExchangeSynchronizeStatus.Failed;
                    m_WaitOnSynchronized.Set();
                }
            }
        }
    }
}
