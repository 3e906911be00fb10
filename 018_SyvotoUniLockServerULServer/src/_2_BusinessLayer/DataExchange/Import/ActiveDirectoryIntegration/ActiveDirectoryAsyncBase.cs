/*
 * Runs directory checks and a directory import for one data-exchange channel as asynchronous
 * tasks, and reports each step as progress and completion notifications tagged with a sub task
 * number. Subclasses call ValidateConnection, ValidateFilter, LoadObjects or SynchronizePersons
 * from Start. Each of these asks the factory for the channel's connection, catches its own
 * exceptions and sends a completion for its sub task from a finally block. SynchronizePersons
 * invokes the channel's import through the timed task handler and blocks on a ManualResetEvent
 * that OnTimedTaskFinished sets. The event, the executing token and the synchronize status are
 * shared between the waiting thread and the handler's Finished callback.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    /// <summary>
    /// Base for the channel's directory checks. Each check reports as its own sub task, so a
    /// client can follow the connection check and the filter check apart.
    /// </summary>
    public abstract class ActiveDirectoryAsyncBase : AsyncTaskBase
    {
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly DataExchangeChannelNumber m_ChannelNumber;
        /// <summary>
        /// Starts unset, is reset before each import and is set by OnTimedTaskFinished. It is also
        /// the lock object that keeps the callback's status write and Set together against the
        /// Running check.
        /// </summary>
        private readonly ManualResetEvent m_WaitOnSynchronized = new ManualResetEvent(false);
        /// <summary>
        /// Written by both the waiting thread and the Finished callback, and read by
        /// SynchronizePersons for the result it reports.
        /// </summary>
        private DataExchangeSynchronizeStatus m_SynchronizeStatus;
        /// <summary>
        /// Token of the import being waited on. It is null outside ExecuteTimedTask, which makes
        /// OnTimedTaskFinished ignore every finish event.
        /// </summary>
        private TimedTaskToken m_ExecutingTimedTaskToken;

        protected ActiveDirectoryAsyncBase(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout = default(TimeSpan))
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ChannelNumber = channelNumber;
            // A default (zero) timeout leaves the base's own timeout as it is.
            if (timeout != default(TimeSpan))
            {
                SetTimeout(timeout);
            }
        }

        /// <summary>
        /// Only reports the given status, Aborted by default; it does not interrupt a check or an
        /// import that is already running.
        /// </summary>
        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Aborted)
        {
            NotifyCompleted(status);
        }

        /// <summary>
        /// Binds to the domain root with the channel's credentials; true when that succeeds.
        /// </summary>
        protected bool ValidateConnection(int subTaskNo)
        {
            // Stays Failed unless the bind succeeds or an access-denied error sets AccessDenied;
            // any other exception leaves it Failed.
            var validateStatus = DataExchangeValidateStatus.Failed;
            try
            {
                // Validating is reported before the bind starts, so a client sees the check begin.
                NotifyProgress(0, string.Empty, subTaskNo, new DataExchangeValidateConnectionData(DataExchangeValidateStatus.Validating));
                var connection = GetConnection();
                using (var root = connection.GetDomainRoot())
                {
                    // Reading the native object forces the bind.
                    object nativeObject = root.NativeObject;
                }
                validateStatus = DataExchangeValidateStatus.Succeeded;
            }
            catch (UnauthorizedAccessException e)
            {
                validateStatus = DataExchangeValidateStatus.AccessDenied;
                SyvotoTrace.Tracer.TraceError("ActiveDirectoryAsyncBase::ValidateConnection  Access denied: {0}", e.Message);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("ActiveDirectoryAsyncBase::ValidateConnection  Exception: {0}", e.ToString());
            }
            finally
            {
                // Sent from finally, so the sub task always completes with status Completed; the
                // outcome (Succeeded, AccessDenied or Failed) travels in the data.
                NotifyCompleted(AsyncTaskStatus.Completed, subTaskNo, new DataExchangeValidateConnectionData(validateStatus));
            }
            return validateStatus == DataExchangeValidateStatus.Succeeded;
        }

        /// <summary>
        /// Runs the filter at the search path and reports how many entries it finds, or why it
        /// failed.
        /// </summary>
        protected void ValidateFilter(string searchPath, string filter, int subTaskNo)
        {
            var validateStatus = DataExchangeValidateStatus.Failed;
            string info = string.Empty;
            // -1 stays in the report when the search throws, so a client can tell a failed search
            // from one that matched nothing.
            int count = -1;
            try
            {
                count = GetConnection().GetDirectoryEntryCount(searchPath, filter);
                validateStatus = DataExchangeValidateStatus.Succeeded;
            }
            catch (Exception e)
            {
                info = e.Message;
                SyvotoTrace.Tracer.TraceError("ActiveDirectoryAsyncBase::ValidateFilter  Exception: {0}", e.ToString());
            }
            finally
            {
                NotifyCompleted(AsyncTaskStatus.Completed, subTaskNo, new DataExchangeValidateFilterData(validateStatus, info, count));
            }
        }

        /// <summary>
        /// Reads one of the directory's lists (groups, organizational units, property names) and
        /// reports it; a list that cannot be read is reported with a false status.
        /// </summary>
        protected void LoadObjects<T>(Func<IActiveDirectoryWebserviceConnection, List<T>> load, int subTaskNo)
        {
            List<T> objects = null;
            try
            {
                objects = load(GetConnection());
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("ActiveDirectoryAsyncBase::LoadObjects  Exception: {0}", e.ToString());
            }
            finally
            {
                // A load that throws leaves objects null, which is reported as false with a null
                // list; an empty list still counts as success.
                NotifyCompleted(AsyncTaskStatus.Completed, subTaskNo, new DataExchangeObjectsData<T>(objects != null, objects));
            }
        }

        /// <summary>
        /// Runs the channel's directory import as its timed task and waits for it to finish or
        /// for the timeout; the result tells how the import ended.
        /// </summary>
        protected void SynchronizePersons(TimeSpan importTimeout)
        {
            // Faulted only if ExecuteTimedTask throws. A refused, failed or timed-out import still
            // completes the task, and its outcome is carried in the synchronize status.
            var asyncTaskStatus = AsyncTaskStatus.Faulted;
            Exception resultException = null;
            m_SynchronizeStatus = DataExchangeSynchronizeStatus.Invalid;
            try
            {
                ExecuteTimedTask(importTimeout, TimedTaskToken.ImportActiveDirectory(m_ChannelNumber));
                asyncTaskStatus = AsyncTaskStatus.Completed;
            }
            catch (Exception e)
            {
                resultException = e;
                SyvotoTrace.Tracer.TraceError("ActiveDirectoryAsyncBase::SynchronizePersons  Exception: {0}", e.ToString());
            }
            finally
            {
                // Reported as sub task 0, the task itself. Example: the handler accepts the
                // import, which then finishes with false before the timeout, so the report is
                // status Failed with the task Completed.
                NotifyCompleted(asyncTaskStatus, 0, new DataExchangeSynchronizeData(m_SynchronizeStatus), string.Empty, resultException);
            }
        }

        private void ExecuteTimedTask(TimeSpan timeout, TimedTaskToken timedTaskToken)
        {
            m_SynchronizeStatus = DataExchangeSynchronizeStatus.Invalid;
            try
            {
                m_ExecutingTimedTaskToken = timedTaskToken;
                // Cleared so that a Set left over from an earlier run cannot end this wait at
                // once.
                m_WaitOnSynchronized.Reset();
                // Subscribed before Invoke, so a task that finishes at once is still seen.
                m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished += OnTimedTaskFinished;
                // A false Result means the handler did not start the import; this is reported as
                // Failed without any wait.
                if (!m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Invoke(new TimedTaskInvokeSetup(m_ExecutingTimedTaskToken)).Result)
                {
                    m_SynchronizeStatus = DataExchangeSynchronizeStatus.Failed;
                    return;
                }

                NotifyProgress(0, string.Empty, 0, new DataExchangeSynchronizeData(DataExchangeSynchronizeStatus.Synchronizing));
                // Under the lock there are two cases. Either the callback has already set the
                // event and its Valid or Failed status stands, or the status becomes Running
                // before the callback can write. Without the lock, a finish between the check and
                // the write would be overwritten by Running.
                lock (m_WaitOnSynchronized)
                {
                    if (!m_WaitOnSynchronized.WaitOne(0))
                    {
                        m_SynchronizeStatus = DataExchangeSynchronizeStatus.Running;
                    }
                }
                // Returns on Set or when the timeout runs out; on a timeout the status stays
                // Running, and SynchronizePersons reports that.
                m_WaitOnSynchronized.WaitOne(timeout);
            }
            finally
            {
                // Unsubscribed in finally, also after a refusal or an exception. Clearing the
                // token makes a late callback a no-op.
                m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished -= OnTimedTaskFinished;
                m_ExecutingTimedTaskToken = null;
            }
        }

        /// <summary>
        /// Called for every task the shared handler finishes, not just this one's, and possibly on
        /// another thread.
        /// </summary>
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

        private IActiveDirectoryWebserviceConnection GetConnection()
        {
            // Asked of the integration factory on every call rather than kept in a field.
            return m_BizLayerFactory.GetIntegrationFactory().GetActiveDirectoryConnection(m_ChannelNumber);
        }
    }
}
