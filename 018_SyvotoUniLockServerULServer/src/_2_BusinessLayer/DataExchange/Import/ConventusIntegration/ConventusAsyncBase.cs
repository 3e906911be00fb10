/*
 * Gives derived async tasks three operations for a Conventus channel: checking the connection,
 * listing the computer's units, and running the import and then the cleanup timed task. Each
 * operation reports its outcome through NotifyCompleted in a finally block, so completion is sent
 * even on failure. Synchronization subscribes to the timed task handler's Finished event and
 * invokes a task. It then blocks on a ManualResetEvent until OnTimedTaskFinished signals the
 * matching token or the timeout runs out. The status and the current token are shared between the
 * waiting thread and the event handler. The event object doubles as their lock.
 */
using System;
using System.Linq;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    public abstract class ConventusAsyncBase : AsyncTaskBase
    {
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly DataExchangeChannelNumber m_ChannelNumber;
        /// <summary>
        /// Signalled by OnTimedTaskFinished when the task with the current token ends. It is also
        /// the lock that keeps status writes and the signal check together.
        /// </summary>
        private readonly ManualResetEvent m_WaitOnSynchronized;
        private readonly IDataCacheConventus m_DataCache;
        /// <summary>
        /// Written both by ExecuteTimedTask and by the Finished handler, and the last value is what
        /// SynchronizeEvents reports.
        /// </summary>
        private DataExchangeSynchronizeStatus m_SynchronizeStatus;
        /// <summary>
        /// Set only while ExecuteTimedTask runs. OnTimedTaskFinished ignores events when it is null
        /// or its Id differs.
        /// </summary>
        private TimedTaskToken m_ExecutingTimedTaskToken;

        protected ConventusAsyncBase(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ChannelNumber = channelNumber;
            m_DataCache = m_BizLayerFactory.GetIntegrationFactory().GetConventusDataCache(channelNumber);
            m_WaitOnSynchronized = new ManualResetEvent(initialState: false);
        }

        /// <summary>
        /// Reports completion with the given status and no result. No timed task or pending wait is
        /// touched here.
        /// </summary>
        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Aborted)
        {
            NotifyCompleted(status, result: null);
        }

        /// <summary>
        /// Every path ends with task status Finished, so the connection outcome is carried only by
        /// the validateStatus inside the result data.
        /// </summary>
        protected void ValidateSynchronizationId()
        {
            var status = AsyncTaskStatus.Failed;
            var validateStatus = DataExchangeValidateStatus.None;

            try
            {
                NotifyProgress(0, string.Empty, 0, new DataExchangeValidateConnectionData(DataExchangeValidateStatus.Connecting));
                // ForceRefresh makes GetComputer call the web service instead of returning a
                // cached object, so a real round trip decides Connected or ConnectFailure.
                m_DataCache.ForceRefresh = true;
                m_DataCache.GetComputer(); // will fail if not connected

                validateStatus = DataExchangeValidateStatus.Connected;
                status = AsyncTaskStatus.Finished;
            }
            catch (System.Net.WebException wex)
            {
                validateStatus = DataExchangeValidateStatus.ConnectFailure;
                status = AsyncTaskStatus.Finished;

                SyvotoTrace.Tracer.TraceError("ConventusAsyncBase::ValidateSynchronizationId  WebException: {0}", wex.ToString());
            }
            catch (Exception ex)
            {
                validateStatus = DataExchangeValidateStatus.ConnectFailure;
                status = AsyncTaskStatus.Finished;

                SyvotoTrace.Tracer.TraceError("ConventusAsyncBase::ValidateSynchronizationId  Exception: {0}", ex.ToString());
            }
            finally
            {
                NotifyCompleted(status, result: new DataExchangeValidateConnectionData(validateStatus));
            }
        }

        protected void GetUnits()
        {
            var status = AsyncTaskStatus.Failed;
            var result = false;
            Exception error = null;
            var unitElements = new System.Collections.Generic.List<ExchangeExternalResourceId>();
            try
            {
                m_DataCache.ForceRefresh = true;

                // Each unit becomes its numeric Id as text plus its Name; for example, Id 7 with
                // Name "Hall A" becomes ("7", "Hall A"). On failure the result still carries false
                // and an empty list.
                unitElements = m_DataCache
                    .GetComputer().Units
                    .Select(u => new ExchangeExternalResourceId(u.Id.ToString(), u.Name))
                    .ToList();

                result = true;
                status = AsyncTaskStatus.Finished;
            }
            catch (Exception ex)
            {
                error = ex;

                SyvotoTrace.Tracer.TraceError("ConventusAsyncBase::GetUnits  Exception: {0}", ex.ToString());
            }
            finally
            {
                NotifyCompleted(status, 0, new DataExchangeObjectsData<ExchangeExternalResourceId>(result, unitElements), string.Empty, error);
            }
        }

        /// <summary>
        /// Runs the import task and then the cleanup task, each with its own timeout. The reported
        /// status is whatever the last ExecuteTimedTask left, because each call resets it to None
        /// first. A timeout raises nothing and leaves the status at Synchronizing.
        /// </summary>
        protected void SynchronizeEvents(TimeSpan importTimeout, TimeSpan cleanupTimeout)
        {
            var status = AsyncTaskStatus.Failed;
            Exception error = null;

            m_SynchronizeStatus = DataExchangeSynchronizeStatus.None;

            try
            {
                ExecuteTimedTask(importTimeout, TimedTaskToken.ImportConventus(m_ChannelNumber));

                ExecuteTimedTask(cleanupTimeout, TimedTaskToken.CleanupConventus(m_ChannelNumber));

                status = AsyncTaskStatus.Finished;
            }
            catch (Exception ex)
            {
                error = ex;
                SyvotoTrace.Tracer.TraceError("ConventusAsyncBase::SynchronizeEvents  Exception: {0}", ex.ToString());
            }
            finally
            {
                NotifyCompleted(status, 0, new DataExchangeSynchronizeData(m_SynchronizeStatus), string.Empty, error);
            }
        }
        private void ExecuteTimedTask(TimeSpan timeout, TimedTaskToken timedTaskToken)
        {
            m_SynchronizeStatus = DataExchangeSynchronizeStatus.None;

            try
            {
                m_ExecutingTimedTaskToken = timedTaskToken;
                // Reset clears a signal left over from an earlier task before invoking.
                m_WaitOnSynchronized.Reset();
                // Subscribing before Invoke lets a task that finishes at once still reach
                // OnTimedTaskFinished while the token is set.
                m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished += OnTimedTaskFinished;

                // Result blocks until Invoke answers. A refusal marks Failed and skips the wait,
                // and the finally block still unsubscribes.
                if (!m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Invoke(new TimedTaskInvokeSetup(m_ExecutingTimedTaskToken)).Result)
                {
                    m_SynchronizeStatus = DataExchangeSynchronizeStatus.Failed;
                    return;
                }

                NotifyProgress(0, string.Empty, 0, new DataExchangeSynchronizeData(DataExchangeSynchronizeStatus.Invoking));

                // A zero wait under the handler's lock checks whether the task has already
                // finished. Synchronizing is written only if it has not, so a Finished or Failed
                // written by the handler is not overwritten.
                lock (m_WaitOnSynchronized)
                {
                    if (!m_WaitOnSynchronized.WaitOne(0))
                    {
                        m_SynchronizeStatus = DataExchangeSynchronizeStatus.Synchronizing;
                    }
                }

                // The return value is ignored. After a timeout the status stays Synchronizing and
                // the method returns normally.
                m_WaitOnSynchronized.WaitOne(timeout);
            }
            finally
            {
                // Unsubscribing and clearing the token make any later Finished event for this task
                // a no-op.
                m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished -= OnTimedTaskFinished;
                m_ExecutingTimedTaskToken = null;
            }
        }

        private void OnTimedTaskFinished(TimedTaskToken timedTaskToken, bool result)
        {
            // Events for another task, or events arriving when no task is running, are dropped.
            if (m_ExecutingTimedTaskToken == null || m_ExecutingTimedTaskToken.Id != timedTaskToken.Id)
                return;

            lock (m_WaitOnSynchronized)
            {
                m_SynchronizeStatus = result ? DataExchangeSynchronizeStatus.Finished : DataExchangeSynchronizeStatus.Failed;

                m_WaitOnSynchronized.Set();
            }
        }

    }
}
