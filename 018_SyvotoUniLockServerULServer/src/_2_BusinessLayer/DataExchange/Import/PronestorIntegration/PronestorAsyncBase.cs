/*
 * Shared base for asynchronous Pronestor tasks: validating the login, listing rooms and triggering
 * a booking import. Each operation reports its outcome through one NotifyCompleted call in a
 * finally block, carrying an operation-specific data object. The web service connection is created
 * lazily from the business layer factory and then reused. Synchronization does not call the web
 * service itself. It invokes a timed import task, subscribes to the handler's Finished event, and
 * blocks on a ManualResetEvent until the matching token reports back or the timeout elapses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration
{
	public abstract class PronestorAsyncBase : AsyncTaskBase
	{
		private readonly IBusinessLayerFactory m_BizLayerFactory;
		private readonly DataExchangeChannelNumber m_ChannelNumber;
		/// <summary>
		/// Signalled by OnTimedTaskFinished. It also serves as the lock that keeps the callback's
		/// status write apart from the Running check in ExecuteTimedTask.
		/// </summary>
		private readonly ManualResetEvent m_WaitOnSynchronized;
		private readonly JsonObjectFactory m_JsonObjectFactory;
		private IWebServiceConnectionPronestor m_WebServiceConnection;
		private DataExchangeSynchronizeStatus m_SynchronizeStatus;
		/// <summary>
		/// Token of the timed task currently awaited. It is null outside ExecuteTimedTask, so
		/// Finished events arriving then are ignored.
		/// </summary>
		private TimedTaskToken m_ExecutingTimedTaskToken;

		protected PronestorAsyncBase(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber)
		{
			m_BizLayerFactory = bizLayerFactory;
			m_ChannelNumber = channelNumber;
			m_WebServiceConnection = null;

			m_WaitOnSynchronized = new ManualResetEvent(false);
			m_JsonObjectFactory = new JsonObjectFactory();
		}

		/// <summary>
		/// Only reports completion with the given status and no data.
		/// </summary>
		public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Interrupted)
		{
			NotifyCompleted(status, 0, null); 
		}

		protected void ValidateLogin()
		{
			var asyncTaskStatus = AsyncTaskStatus.Faulted;
			var validateStatus = DataExchangeValidateStatus.Invalid;

			try
			{
				NotifyProgress(0, string.Empty, 0, new DataExchangeValidateConnectionData(DataExchangeValidateStatus.Validating));

				InitWebServiceConnection();
				// A false result, a WebException and any other exception all end as status
				// Completed with validation Invalid. The validation data carries the actual
				// outcome.
				validateStatus = m_WebServiceConnection.Authenticate(GetWebServiceTimeout())
					? DataExchangeValidateStatus.Valid
					: DataExchangeValidateStatus.Invalid;

				asyncTaskStatus = AsyncTaskStatus.Completed;
			}
			catch (WebException we)
			{
				validateStatus = DataExchangeValidateStatus.Invalid;
				asyncTaskStatus = AsyncTaskStatus.Completed;
				SyvotoTrace.Tracer.TraceError("PronestorAsyncBase::ValidateLogin  WebException: {0}", we.ToString());
			}
			catch (Exception e)
			{
				validateStatus = DataExchangeValidateStatus.Invalid;
				asyncTaskStatus = AsyncTaskStatus.Completed;
				SyvotoTrace.Tracer.TraceError("PronestorAsyncBase::ValidateLogin  Exception: {0}", e.ToString());
			}
			finally
			{
				NotifyCompleted(asyncTaskStatus, 0, new DataExchangeValidateConnectionData(validateStatus));
			}
		}

		protected void GetRooms(List<int> locationIds)
		{
			var asyncTaskStatus = AsyncTaskStatus.Faulted;
			var success = false;
			Exception resultException = null;
			var resultRooms = new List<ExchangeExternalResourceId>();

			try
			{
				InitWebServiceConnection();

				var apiResourcesJson = m_WebServiceConnection.GetRooms(GetWebServiceTimeout());
				var apiResources = m_JsonObjectFactory.GetList<PronestorJsonResource>(apiResourcesJson, 2097152);

				// Keeps only non-deleted resources of room type whose location is in locationIds.
				// The numeric Pronestor id becomes the string identifier.
				resultRooms = apiResources
					.Where(r => r.Type == (int)PronestorJsonResourceType.Room && locationIds.Contains(r.LocationId) && !r.IsDeleted)
					.Select(r => new ExchangeExternalResourceId(r.Id.ToString(), r.Name))
					.ToList();

				success = true;
				asyncTaskStatus = AsyncTaskStatus.Completed;
			}
			catch (Exception e)
			{
				resultException = e;
				SyvotoTrace.Tracer.TraceError("PronestorAsyncBase::GetRooms  Exception: {0}", e.ToString());
			}
			finally
			{
				// On failure the status stays Faulted, and the data carries success false, an
				// empty list and the caught exception.
				NotifyCompleted(asyncTaskStatus, 0, new DataExchangeObjectsData<ExchangeExternalResourceId>(success, resultRooms), string.Empty, resultException);
			}
		}

		protected void SynchronizeBookings(TimeSpan importTimeout)
		{
			var asyncTaskStatus = AsyncTaskStatus.Faulted;
			Exception resultException = null;

			m_SynchronizeStatus = DataExchangeSynchronizeStatus.Invalid;
			try
			{
				ExecuteTimedTask(importTimeout, TimedTaskToken.ImportPronestor(m_ChannelNumber));

				asyncTaskStatus = AsyncTaskStatus.Completed;
			}
			catch (Exception e)
			{
				resultException = e;
				SyvotoTrace.Tracer.TraceError("PronestorAsyncBase::SynchronizeBookings  Exception: {0}", e.ToString());
			}
			finally
			{
				NotifyCompleted(asyncTaskStatus, 0, new DataExchangeSynchronizeData(m_SynchronizeStatus), string.Empty, resultException);
			}
		}

		private void InitWebServiceConnection()
		{
			if (m_WebServiceConnection == null)
			{
				m_WebServiceConnection = m_BizLayerFactory.GetIntegrationFactory().GetPronestorWebserviceConnection(m_ChannelNumber);
			}
		}

		/// <summary>
		/// When done, the status is Failed if the invoke was refused. It is Valid or Failed as set
		/// by the callback, or Running if the wait timed out before the task finished.
		/// </summary>
		private void ExecuteTimedTask(TimeSpan timeout, TimedTaskToken timedTaskToken)
		{
			m_SynchronizeStatus = DataExchangeSynchronizeStatus.Invalid;
			try
			{
				m_ExecutingTimedTaskToken = timedTaskToken;
				// Reset clears any Set left over from an earlier run before invoking.
				m_WaitOnSynchronized.Reset();
				// Subscribing before Invoke ensures a finish raised during or right after Invoke
				// is not missed.
				m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished += OnTimedTaskFinished;
				if (!m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Invoke(new TimedTaskInvokeSetup(m_ExecutingTimedTaskToken)).Result)
				{
					m_SynchronizeStatus = DataExchangeSynchronizeStatus.Failed;
					return;
				}

				NotifyProgress(0, string.Empty, 0, new DataExchangeSynchronizeData(DataExchangeSynchronizeStatus.Synchronizing));
				lock (m_WaitOnSynchronized)
				{
					// WaitOne(0) checks, under the callback's lock, whether the task already
					// finished. Running is set only if it has not, so a result already written is
					// not overwritten.
					if (!m_WaitOnSynchronized.WaitOne(0))
					{
						m_SynchronizeStatus = DataExchangeSynchronizeStatus.Running;
					}
				}
				// On timeout nothing changes the status, so Running is what SynchronizeBookings
				// reports.
				m_WaitOnSynchronized.WaitOne(timeout);
			}
			finally
			{
				// Runs on every path, including the early return, so the handler keeps no
				// subscription and stale finishes are ignored.
				m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished -= OnTimedTaskFinished;
				m_ExecutingTimedTaskToken = null;
			}
		}

		private void OnTimedTaskFinished(TimedTaskToken timedTaskToken, bool result)
		{
			// Events for other timed tasks are ignored, as are events arriving after the token is
			// cleared.
			if (m_ExecutingTimedTaskToken != null && m_ExecutingTimedTaskToken.Id == timedTaskToken.Id)
			{
				lock (m_WaitOnSynchronized)
				{
					m_SynchronizeStatus = result ? DataExchangeSynchronizeStatus.Valid : DataExchangeSynchronizeStatus.Failed;
					m_WaitOnSynchronized.Set();
				}
			}
		}

		private TimeSpan GetWebServiceTimeout()
		{
			// The web request gets five seconds less than the task timeout; for example, a 30 s
			// task timeout gives 25 s.
			return TimeSpan.FromSeconds(Timeout.TotalSeconds - 5);
		}
	}
}
