/*
 * Runs Conventus data-exchange operations as asynchronous tasks for one channel and reports each
 * outcome through NotifyProgress and NotifyCompleted. Connection validation and unit listing make
 * the channel's data cache fetch the computer data again, then publish a status or a list of
 * units. Event synchronization runs an import timed task and then a cleanup timed task. For each
 * one it waits on a ManualResetEvent until the timed-task handler raises Finished for the matching
 * token or the timeout passes. The status field is written by both the waiting thread and the
 * Finished callback, under a lock on the event object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public abstract class ConventusAsyncBase : AsyncTaskBase
    {
        #region Private Members
        /// <summary>
        /// Supplies the per-channel data cache and the timed-task handler whose Finished event
        /// drives synchronization.
        /// </summary>
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly DataExchangeChannelNumber m_ChannelNumber;
        private readonly ManualResetEvent m_WaitOnSynchronized;
        private readonly IDataCacheConventus m_DataCache;
        /// <summary>
        /// ExecuteTimedTask writes this field and so does the Finished callback; SynchronizeEvents
        /// reports whatever value ExecuteTimedTask leaves behind.
        /// </summary>
        private DataExchangeSynchronizeStatus m_SynchronizeStatus;
        /// <summary>
        /// Token of the timed task being waited on, or null when none is; the callback uses it to
        /// ignore unrelated or late notifications.
        /// </summary>
        private TimedTaskToken m_ExecutingTimedTaskToken;
        #endregion // Private Members

        #region Constructors
        protected ConventusAsyncBase(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ChannelNumber = channelNumber;
            m_DataCache = m_BizLayerFactory.GetIntegrationFactory().GetConventusDataCache(channelNumber);
            m_WaitOnSynchronized = new ManualResetEvent(false);
        }
        #endregion // Constructors

        #region Public     Methods
        /// <summary>
        /// Reports completion with the given status (Aborted by default) and no result data; it
        /// does not set m_WaitOnSynchronized, so a wait in ExecuteTimedTask continues.
        /// </summary>
        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Aborted)
        {
            NotifyCompleted(status, 0, null, string.Empty, null);
        }
        #endregion // Public Methods

        #region Protected  Methods
        protected void ValidateSynchronizationId()
        {
            var asyncTaskStatus = AsyncTaskStatus.Faulted;
            var validateStatus = DataExchangeValidateStatus.Unknown;
            try
            {
                NotifyProgress(0, string.Empty, 0, new DataExchangeValidateConnectionData(DataExchangeValidateStatus.Checking));
                m_DataCache.ForceRefresh = true;
                m_DataCache.GetComputer();
                validateStatus = DataExchangeValidateStatus.Success;
                asyncTaskStatus = AsyncTaskStatus.RanToCompletion;
            }
            catch (WebException webExc)
            {
                // A failure to reach the service is treated as a validation result, not a task
                // fault: the task still ends as RanToCompletion and carries Failed data.
                validateStatus = DataExchangeValidateStatus.Failed;
                asyncTaskStatus = AsyncTaskStatus.RanToCompletion;
                SyvotoTrace.Tracer.TraceError("ConventusAsyncBase::ValidateSynchronizationId  WebException: {0}", webExc.ToString());
            }
            catch (Exception exc)
            {
                validateStatus = DataExchangeValidateStatus.Failed;
                asyncTaskStatus = AsyncTaskStatus.RanToCompletion;
                SyvotoTrace.Tracer.TraceError("ConventusAsyncBase::ValidateSynchronizationId  Exception: {0}", exc.ToString());
            }
            finally
            {
                NotifyCompleted(asyncTaskStatus, 0, new DataExchangeValidateConnectionData(validateStatus), string.Empty, null);
            }
        }
        protected void GetUnits()
        {
            var asyncTaskStatus = AsyncTaskStatus.Faulted;
            var result = false;
            Exception resultException = null;
            var extExternalResourceIds = new List<ExchangeExternalResourceId>();
            try
            {
                m_DataCache.ForceRefresh = true;
                // Each unit becomes an ExchangeExternalResourceId holding its numeric Id as a
                // string and its Name; for example, unit 12 "Hall A" gives ("12", "Hall A").
                extExternalResourceIds = m_DataCache.GetComputer()
                    .Units
                    .Select(u => new ExchangeExternalResourceId(u.Id.ToString(), u.Name))
                    .ToList();

                result = true;
                asyncTaskStatus = AsyncTaskStatus.RanToCompletion;
            }
            catch (Exception exc)
            {
                // On failure the task is reported Faulted, with result false, an empty list and
                // the exception.
                resultException = exc;
                SyvotoTrace.Tracer.TraceError("ConventusAsyncBase::GetUnits  Exception: {0}", exc.ToString());
            }
            finally
            {
                NotifyCompleted(
                    asyncTaskStatus,
                    0,
                    new DataExchangeObjectsData<ExchangeExternalResourceId>(result, extExternalResourceIds),
                    string.Empty,
                    resultException);
            }
        }
        /// <summary>
        /// Runs import before cleanup, and each waits at most its own timeout. An exception from
        /// either stops the sequence and faults the task; a timeout does not throw.
        /// </summary>
        protected void SynchronizeEvents(TimeSpan importTimeout, TimeSpan cleanupTimeout)
        {
            var asyncTaskStatus = AsyncTaskStatus.Faulted;
            Exception resultException = null;
            m_SynchronizeStatus = DataExchangeSynchronizeStatus.Unknown;
            try
            {
                ExecuteTimedTask(importTimeout, TimedTaskToken.ImportConventus(m_ChannelNumber));
                ExecuteTimedTask(cleanupTimeout, TimedTaskToken.CleanupConventus(m_ChannelNumber));
                asyncTaskStatus = AsyncTaskStatus.RanToCompletion;
            }
            catch (Exception exc)
            {
                resultException = exc;
                SyvotoTrace.Tracer.TraceError("ConventusAsyncBase::SynchronizeEvents  Exception: {0}", exc.ToString());
            }
            finally
            {
                // ExecuteTimedTask resets the status on entry, so when the import run returns
                // normally, the data reported here describes the cleanup run.
                NotifyCompleted(
                    asyncTaskStatus,
                    0,
                    new DataExchangeSynchronizeData(m_SynchronizeStatus),
                    string.Empty,
                    resultException);
            }
        }
        private void ExecuteTimedTask(TimeSpan timeout, TimedTaskToken timedTaskToken)
        {
            m_SynchronizeStatus = DataExchangeSynchronizeStatus.Unknown;
            try
            {
                m_ExecutingTimedTaskToken = timedTaskToken;
                // Reset before invoking, so a Set left over from an earlier task is cleared and a
                // Set from a task that finishes at once is kept.
                m_WaitOnSynchronized.Reset();
                // The handler is subscribed before Invoke so that a Finished event raised during
                // or right after the invoke is not missed. The finally block unsubscribes it,
                // including on the early return.
                m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished += OnTimedTaskFinished;
                // Blocks on the invoke result; a false result records Failure and skips the wait.
                if (!m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Invoke(new TimedTaskInvokeSetup(m_ExecutingTimedTaskToken)).Result)
                {
                    m_SynchronizeStatus = DataExchangeSynchronizeStatus.Failure;
                    return;
                }
                NotifyProgress(0, string.Empty, 0, new DataExchangeSynchronizeData(DataExchangeSynchronizeStatus.InProgress));
                // The lock makes the check and the Synchronizing assignment atomic with respect to
                // OnTimedTaskFinished, so a Success or Failure written by a callback that already
                // ran is not overwritten.
                lock (m_WaitOnSynchronized)
                {
                    if (!m_WaitOnSynchronized.WaitOne(0))
                    {
                        m_SynchronizeStatus = DataExchangeSynchronizeStatus.Synchronizing;
                    }
                }
                // If the timeout passes first, the status stays Synchronizing and the method
                // returns without an exception.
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
            // Only the notification whose token Id matches the awaited task records a result and
            // releases the waiter.
            if (m_ExecutingTimedTaskToken == null) return;
            if (m_ExecutingTimedTaskToken.Id != timedTaskToken.Id) return;

            lock (m_WaitOnSynchronized)
            {
                m_SynchronizeStatus = result ? DataExchangeSynchronizeStatus.Success : DataExchangeSynchronizeStatus.Failure;
                m_WaitOnSynchronized.Set();
            }
        }
        #endregion // Protected Methods
    }
}
