/*
 * Base for background tasks against a Pronestor web service on one data exchange channel:
 * validating the login, listing locations, listing rooms and synchronizing bookings. Each
 * protected operation runs synchronously inside the task. It creates the channel's web service
 * connection on first use and reuses it afterwards. It calls NotifyCompleted from its finally
 * block with a result object, so the caller gets an outcome even after an exception. Booking
 * synchronization does not call the web service itself. It invokes a timed import task and blocks
 * on a ManualResetEvent, which OnTimedTaskFinished sets when the handler's Finished event reports
 * the same token, for at most the given timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.PronestorIntegration.Api;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.PronestorIntegration
{
    /// <summary>
    /// Subclasses set the timeout in their constructor and call one protected operation from Start.
    /// </summary>
    public abstract class PronestorAsyncBase : AsyncTaskBase
    {
        #region Private members

        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly DataExchangeChannelNumber m_ChannelNumber;
        /// <summary>
        /// Created unsignaled, reset at the start of each synchronization, and set only by
        /// OnTimedTaskFinished for the matching token. It is also the lock object that guards
        /// m_SynchronizeStatus between the waiting thread and the event handler.
        /// </summary>
        private readonly ManualResetEvent m_WaitOnSynchronized;
        private readonly JsonObjectFactory m_JsonObjectFactory;

        /// <summary>
        /// Null until InitWebServiceConnection first runs, then kept for later operations on this
        /// instance, along with its login state.
        /// </summary>
        private IWebServiceConnectionPronestor m_WebServiceConnection;
        /// <summary>
        /// Written by the waiting thread and by the Finished handler, and reported as the result of
        /// SynchronizeBookings.
        /// </summary>
        private DataExchangeSynchronizeStatus m_SynchronizeStatus;
        /// <summary>
        /// Non-null only while ExecuteTimedTask runs, so Finished events outside that window are
        /// ignored.
        /// </summary>
        private TimedTaskToken m_ExecutingTimedTaskToken;

        #endregion
        
        #region Constructors & Finalizers

        protected PronestorAsyncBase(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ChannelNumber = channelNumber;
            m_WebServiceConnection = null;
            m_WaitOnSynchronized = new ManualResetEvent(false);
            m_JsonObjectFactory = new JsonObjectFactory();
        }

        #endregion

        #region Base methods

        /// <summary>
        /// Reports completion with the given status, CanceledByUser by default.
        /// </summary>
        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.CanceledByUser)
        {
            NotifyCompleted(status);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Any exception, web or not, is traced and turned into ConnectionError while the task
        /// itself still completes, so the outcome must be read from the validate status, not from
        /// the task status. Authenticate returning false also gives ConnectionError; only true
        /// gives OK.
        /// </summary>
        protected void ValidateLogin()
        {
            // Define default values
            AsyncTaskStatus status = AsyncTaskStatus.Failed;
            DataExchangeValidateStatus validateStatus = DataExchangeValidateStatus.Undefined;

            try
            {
                // Report progress
                NotifyProgress(0, string.Empty, 0, new DataExchangeValidateConnectionData(DataExchangeValidateStatus.InProgress));

                // Init webservice connection
                InitWebServiceConnection();

                // Try authenticating
                validateStatus = m_WebServiceConnection.Authenticate()
                                     ? DataExchangeValidateStatus.OK
                                     : DataExchangeValidateStatus.ConnectionError;

                // Reached whenever Authenticate returned without throwing, whether its result was
                // true or false.
                status = AsyncTaskStatus.Completed;
            }
            catch(System.Net.WebException webEx)
            {
                validateStatus = DataExchangeValidateStatus.ConnectionError;
                status = AsyncTaskStatus.Completed;
                SyvotoTrace.Tracer.TraceError("PronestorAsyncBase::ValidateLogin  WebException: {0}", webEx.ToString());
            }
            catch (Exception ex)
            {
                validateStatus = DataExchangeValidateStatus.ConnectionError;
                status = AsyncTaskStatus.Completed;
                SyvotoTrace.Tracer.TraceError("PronestorAsyncBase::ValidateLogin  Exception: {0}", ex.ToString());
            }
            finally
            {
                // Report finished
                NotifyCompleted(status, 0, new DataExchangeValidateConnectionData(validateStatus));
            }
        }

        /// <summary>
        /// On success the result flag is true and carries the non-deleted locations. On any
        /// exception the task status stays Failed, the list stays empty, and the exception is
        /// passed along with the result.
        /// </summary>
        protected void GetLocations()
        {
            // Define default values
            AsyncTaskStatus status = AsyncTaskStatus.Failed;
            bool getLocationsResult = false;
            Exception exception = null;
            List<ExchangeExternalResourceId> locations = new List<ExchangeExternalResourceId>();

            try
            {
                // Init webservice connection
                InitWebServiceConnection();

                // Get locations json
                string locationsJson = m_WebServiceConnection.GetLocations();
                // Each kept location becomes an id and name pair, with the numeric Id turned into
                // a string. For example, Id 3 named "HQ" gives ("3", "HQ").
                locations = m_JsonObjectFactory.GetList<PronestorJsonLocation>(locationsJson).Where(r => !r.IsDeleted)
                                               .Select(r => new ExchangeExternalResourceId(r.Id.ToString(), r.Name))
                                               .ToList();
                
                getLocationsResult = true;
                status = AsyncTaskStatus.Completed;
            }
            catch (Exception ex)
            {
                exception = ex;
                SyvotoTrace.Tracer.TraceError("PronestorAsyncBase::GetLocations  Exception: {0}", ex.ToString());
            }
            finally
            {
                // Report finished
                NotifyCompleted(status, 0, new DataExchangeObjectsData<ExchangeExternalResourceId>(getLocationsResult, locations), string.Empty, exception);
            }
        }

        /// <summary>
        /// Uses the same reporting pattern as GetLocations, with rooms narrowed to the given
        /// location ids.
        /// </summary>
        protected void GetRooms(List<int> locationIds)
        {
            // Define default values
            AsyncTaskStatus status = AsyncTaskStatus.Failed;
            bool getRoomsResult = false;
            Exception exception = null;
            List<ExchangeExternalResourceId> locations = new List<ExchangeExternalResourceId>();

            try
            {
                // Init webservice connection
                InitWebServiceConnection();

                // Get rooms json
                string roomsJson = m_WebServiceConnection.GetRooms();
                // Keeps only resources with Type equal to 1 that are not deleted and whose
                // LocationId is in locationIds. An empty locationIds list therefore yields no
                // rooms but still a successful result.
                locations = m_JsonObjectFactory.GetList<PronestorJsonResource>(roomsJson).Where(r => r.Type == 1 && locationIds.Contains(r.LocationId) && !r.IsDeleted)
                                               .Select(r => new ExchangeExternalResourceId(r.Id.ToString(), r.Name))
                                               .ToList();

                getRoomsResult = true;
                status = AsyncTaskStatus.Completed;
            }
            catch (Exception ex)
            {
                exception = ex;
                SyvotoTrace.Tracer.TraceError("PronestorAsyncBase::GetRooms  Exception: {0}", ex.ToString());
            }
            finally
            {
                // Report finished
                NotifyCompleted(status, 0, new DataExchangeObjectsData<ExchangeExternalResourceId>(getRoomsResult, locations), string.Empty, exception);
            }
        }
        
        /// <summary>
        /// The task status is Completed whenever ExecuteTimedTask returns without throwing, even
        /// when the import could not start, failed or timed out. The booking outcome is carried in
        /// the reported synchronize status: Failed, Completed, or Synchronizing when the wait ran
        /// out first.
        /// </summary>
        protected void SynchronizeBookings(TimeSpan importTimeout)
        {
            // Define default values
            AsyncTaskStatus status = AsyncTaskStatus.Failed;
            Exception exception = null;
            // Cleared before the run so a value left from an earlier synchronization is never
            // reported.
            m_SynchronizeStatus = DataExchangeSynchronizeStatus.Undefined;

            // The token names the Pronestor import for this channel, and OnTimedTaskFinished
            // compares the Id of each Finished event against it.
            try
            {
                // Execute the timed task
                ExecuteTimedTask(importTimeout, TimedTaskToken.ImportPronestor(m_ChannelNumber));
                
                // If Success, Update status
                status = AsyncTaskStatus.Completed;
            }
            catch (Exception ex)
            {
                exception = ex;
                SyvotoTrace.Tracer.TraceError("PronestorAsyncBase::SynchronizeBookings  Exception: {0}", ex.ToString());
            }
            finally
            {
                // Report finished
                NotifyCompleted(status, 0, new DataExchangeSynchronizeData(m_SynchronizeStatus), string.Empty, exception);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates the connection once per instance from the integration factory for this channel;
        /// later calls reuse it.
        /// </summary>
        private void InitWebServiceConnection()
        {
            if (m_WebServiceConnection == null)
            {
                m_WebServiceConnection = m_BizLayerFactory.GetIntegrationFactory().GetPronestorWebserviceConnection(m_ChannelNumber);
            }
        }

        /// <summary>
        /// The token is stored and the handler subscribed before Invoke, so a task that finishes
        /// during Invoke still releases the wait.
        /// </summary>
        private void ExecuteTimedTask(TimeSpan timeout, TimedTaskToken timedTaskToken)
        {
            // Init status
            m_SynchronizeStatus = DataExchangeSynchronizeStatus.Undefined;

            try
            {
                m_ExecutingTimedTaskToken = timedTaskToken;
                // Reset before invoking so a Set left over from an earlier run does not end this
                // wait at once, and a Set from a task that finishes at once is kept.
                m_WaitOnSynchronized.Reset();

                // Subscribe on TimedTaskHandler event
                m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished += OnTimedTaskFinished;

                // Invoke TimedTask to start execution
                if (!m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Invoke(new TimedTaskInvokeSetup(m_ExecutingTimedTaskToken)).Result)
                {
                    // When the handler does not start the task, the method returns without
                    // waiting, and finally still unsubscribes.
                    m_SynchronizeStatus = DataExchangeSynchronizeStatus.Failed;
                    return;
                }

                // Notify progress to user
                NotifyProgress(0, string.Empty, 0, new DataExchangeSynchronizeData(DataExchangeSynchronizeStatus.InProgress));

                // Wait until task is finished
                lock (m_WaitOnSynchronized)
                {
                    // The check runs under the same lock the handler uses. Synchronizing is
                    // therefore set only when the handler has not yet stored Completed or Failed,
                    // so it can never overwrite that result.
                    if (!m_WaitOnSynchronized.WaitOne(0))
                    {
                        m_SynchronizeStatus = DataExchangeSynchronizeStatus.Synchronizing;
                    }
                }
                // Blocks for at most the timeout. The return value is ignored, so a timeout shows
                // only as the status left at Synchronizing.
                m_WaitOnSynchronized.WaitOne(timeout);
            }
            finally
            {
                // Unsubscribe on TimedTaskHandler event
                m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished -= OnTimedTaskFinished;
                // Cleared after unsubscribing so that a Finished call already in flight for this
                // token is ignored.
                m_ExecutingTimedTaskToken = null;
            }
        }

        /// <summary>
        /// Runs on the thread that raises Finished and acts only on the token this instance is
        /// waiting for. It stores the outcome and releases the wait in one locked step.
        /// </summary>
        private void OnTimedTaskFinished(TimedTaskToken timedTaskToken, bool result)
        {
            if (m_ExecutingTimedTaskToken != null && m_ExecutingTimedTaskToken.Id == timedTaskToken.Id)
            {
                lock (m_WaitOnSynchronized)
                {
                    m_SynchronizeStatus = result ? DataExchangeSynchronizeStatus.Completed : DataExchangeSynchronizeStatus.Failed;
                    m_WaitOnSynchronized.Set();
                }
            }
        }

        #endregion
    }
}
