/*
 * Shared steps for background checks on an Exchange channel: validating its connection, finding
 * its server address and listing its rooms. Each step asks the integration factory for the
 * channel's connection through GetConnection. ValidateConnection and SearchServer first report a
 * starting state with NotifyProgress. Each step then reports its result with NotifyCompleted
 * inside a finally block, so a listener gets a completion even when the connection throws.
 * Exceptions are traced and turned into a failed result instead of propagating. The constructor
 * sets the task timeout once.
 */
using System;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    /// <summary>
    /// Base for the Exchange channel's checks from its setup panel, each on the channel's
    /// connection from the integration factory (which connects, by autodiscover when the channel
    /// has no server address).
    /// </summary>
    public abstract class MsExchangeServerAsyncBase : AsyncTaskBase
    {
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly DataExchangeChannelNumber m_ChannelNumber;

        protected MsExchangeServerAsyncBase(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ChannelNumber = channelNumber;
            SetTimeout(timeout);
        }

        /// <summary>
        /// Stopping only reports completion with the given status, which defaults to Aborted.
        /// </summary>
        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Aborted)
        {
            NotifyCompleted(status);
        }

        /// <summary>
        /// True when the channel's server answers with its login.
        /// </summary>
        protected bool ValidateConnection(int subTaskNo)
        {
            // The status starts as Failed, so an exception from GetConnection leaves that value
            // for the finally block to report.
            var validateStatus = DataExchangeValidateStatus.Failed;
            try
            {
                NotifyProgress(0, string.Empty, subTaskNo, new DataExchangeValidateConnectionData(DataExchangeValidateStatus.Validating));
                // Obtaining the connection is the whole check; the connection object itself is not
                // used.
                GetConnection();
                validateStatus = DataExchangeValidateStatus.Succeeded;
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("MsExchangeServerAsyncBase::ValidateConnection  Exception: {0}", e.ToString());
            }
            finally
            {
                NotifyCompleted(AsyncTaskStatus.Finished, subTaskNo, new DataExchangeValidateConnectionData(validateStatus));
            }
            // The method returns the same outcome that the finally block reported, for a caller
            // that chains sub-tasks.
            return validateStatus == DataExchangeValidateStatus.Succeeded;
        }

        /// <summary>
        /// Finds the address of the channel's server and reports it.
        /// </summary>
        protected void SearchServer(int subTaskNo)
        {
            // Like the validation step, this starts from a failed result with an empty address,
            // which is what gets reported if anything throws.
            var searchData = new MsExchangeServerSearchData(MsExchangeServerSearchStatus.Failed, string.Empty);
            try
            {
                NotifyProgress(0, string.Empty, subTaskNo, new MsExchangeServerSearchData(MsExchangeServerSearchStatus.Searching, string.Empty));
                // The reported address is the connection's service URI, whether it came from the
                // channel's setup or from autodiscover.
                searchData = new MsExchangeServerSearchData(MsExchangeServerSearchStatus.OK, GetConnection().ServiceUriString);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("MsExchangeServerAsyncBase::SearchServer  Exception: {0}", e.ToString());
            }
            finally
            {
                NotifyCompleted(AsyncTaskStatus.Finished, subTaskNo, searchData);
            }
        }

        /// <summary>
        /// Reports the rooms of the server's room lists; a false status when they cannot be read.
        /// </summary>
        protected void GetResources()
        {
            // The default is a false status with no list; it stays that way when reading the room
            // lists fails.
            DataExchangeObjectsData<OutlookRoom> rooms = new DataExchangeObjectsData<OutlookRoom>(false, null);
            Exception resultException = null;
            try
            {
                // OfType keeps only the OutlookRoom entries, so room list items of any other type
                // are dropped silently.
                rooms = new DataExchangeObjectsData<OutlookRoom>(true, GetConnection().GetRoomList().OfType<OutlookRoom>().ToList());
            }
            catch (Exception e)
            {
                resultException = e;
                SyvotoTrace.Tracer.TraceError("MsExchangeServerAsyncBase::GetResources  Exception: {0}", e.ToString());
            }
            finally
            {
                // Unlike the other steps, this one reports as sub-task 0 and attaches any caught
                // exception, so the receiver can show the cause.
                NotifyCompleted(AsyncTaskStatus.Finished, 0, rooms, string.Empty, resultException);
            }
        }

        private ICalendarIntegration GetConnection()
        {
            // Each step asks the factory again rather than keeping a connection in a field of this
            // task.
            return m_BizLayerFactory.GetIntegrationFactory().GetMsExchangeServerConnection(m_ChannelNumber);
        }
    }
}
