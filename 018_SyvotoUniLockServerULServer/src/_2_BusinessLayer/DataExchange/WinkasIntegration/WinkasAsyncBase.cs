/*
 * Base class for asynchronous Winkas tasks: checking the login, listing the bookable resources,
 * and synchronizing. Synchronizing runs an import timed task and then a cleanup timed task. It
 * waits for each on a ManualResetEvent that OnTimedTaskFinished sets when the timed-task handler
 * raises Finished for the matching token. Each operation reports through NotifyCompleted in its
 * finally block. The web service connection is made on first use and then reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration.Api;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.SharedLibrary.Tracing;
using TimeSpan = System.TimeSpan;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.WinkasIntegration
{
	public abstract class WinkasAsyncBase : AsyncTaskBase
	{
		private readonly IBusinessLayerFactory m_BizLayerFactory;
		private readonly DataExchangeChannelNumber m_ChannelNumber;
		/// <summary>
		/// Set by OnTimedTaskFinished and awaited in ExecuteTimedTask.
		/// </summary>
		private readonly ManualResetEvent m_WaitOnSynchronized;
		private readonly JsonObjectFactory m_JsonObjectFactory;

		private IWebServiceConnectionWinkas m_WebServiceConnection;
		/// <summary>
		/// Written by both ExecuteTimedTask and OnTimedTaskFinished; SynchronizeEvents reports it
		/// when it ends.
		/// </summary>
		private DataExchangeSynchronizeStatus m_SynchronizeStatus;
		/// <summary>
		/// Token of the timed task now being awaited; it is null outside ExecuteTimedTask, so
		/// Finished events arriving then are ignored.
		/// </summary>
		private TimedTaskToken m_ExecutingTimedTaskToken;

		#region Constructors

		protected WinkasAsyncBase(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber)
		{
			m_BizLayerFactory = bizLayerFactory;
			m_ChannelNumber = channelNumber;
			m_WebServiceConnection = null;
			m_WaitOnSynchronized = new ManualResetEvent(false);
			m_JsonObjectFactory = new JsonObjectFactory();
		}

		#endregion

		/// <summary>
		/// Ends the task with the given status, Abort by default, and no result data.
		/// </summary>
		public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Abort)
		{
			NotifyCompleted(status, 0, null, string.Empty, null);
		}

		protected void ValidateLogin()
		{
			AsyncTaskStatus status = AsyncTaskStatus.Failed;
			DataExchangeValidateStatus validateStatus = DataExchangeValidateStatus.ValidateStatusInitial;

			try
			{
				NotifyProgress(0, string.Empty, 0, new DataExchangeValidateConnectionData(DataExchangeValidateStatus.ValidateStatusValidating));

				InitWebServiceConnection();

				string response = m_WebServiceConnection.GetToken();

				WinkasJsonResponseAuthentication winkasAuthentication = m_JsonObjectFactory.Get<WinkasJsonResponseAuthentication>(response, 2097152);

				// A Winkas error code of 0 counts as a valid login; any other code counts as
				// failed.
				validateStatus = winkasAuthentication.WinkasErrorCode == 0
					? DataExchangeValidateStatus.ValidateStatusSuccess
					: DataExchangeValidateStatus.ValidateStatusFailed;

				status = AsyncTaskStatus.Success;
			}
			catch (System.Net.WebException e)
			{
				validateStatus = DataExchangeValidateStatus.ValidateStatusFailed;
				status = AsyncTaskStatus.Success;

				SyvotoTrace.Tracer.TraceError("WinkasAsyncBase::ValidateLogin  WebException: {0}", e.ToString());
			}
			catch (Exception e)
			{
				validateStatus = DataExchangeValidateStatus.ValidateStatusFailed;
				status = AsyncTaskStatus.Success;

				SyvotoTrace.Tracer.TraceError("WinkasAsyncBase::ValidateLogin  Exception: {0}", e.ToString());
			}
			finally
			{
				NotifyCompleted(status, 0, new DataExchangeValidateConnectionData(validateStatus), string.Empty, null);
			}
		}

		protected void GetResources()
		{
			AsyncTaskStatus status = AsyncTaskStatus.Failed;
			bool success = false;
			Exception exception = null;
			Dictionary<string, ExchangeExternalResourceId> resources = new Dictionary<string, ExchangeExternalResourceId>();

			try
			{
				InitWebServiceConnection();

				string response = m_WebServiceConnection.GetResources();

				WinkasJsonResponseResources winkasResources = m_JsonObjectFactory.Get<WinkasJsonResponseResources>(response, 2097152);

				foreach (WinkasJsonResource winkasResource in winkasResources.Resources)
				{
					// The location is added to the name when there is one, so a resource "Room A"
					// at location "Hall" is listed as "Room A - (Hall)".
					string name = winkasResource.ResourceLocation != null
						? string.Format("{0} - ({1})", winkasResource.Name, winkasResource.ResourceLocation.Name)
						: winkasResource.Name;

					// When two resources have the same name, only the first is kept.
					if (!resources.ContainsKey(name))
					{
						resources.Add(name, new ExchangeExternalResourceId(winkasResource.Id.ToString(), name));
					}
				}

				success = true;
				status = AsyncTaskStatus.Success;
			}
			catch (Exception e)
			{
				exception = e;
				SyvotoTrace.Tracer.TraceError("WinkasAsyncBase::GetResources  Exception: {0}", e.ToString());
			}
			finally
			{
				NotifyCompleted(status, 0, new DataExchangeObjectsData<ExchangeExternalResourceId>(success, resources.Values.ToList()), string.Empty, exception);
			}
		}

		protected void SynchronizeEvents(TimeSpan importTimeout, TimeSpan cleanupTimeout)
		{
			AsyncTaskStatus status = AsyncTaskStatus.Failed;
			Exception exception = null;

			m_SynchronizeStatus = DataExchangeSynchronizeStatus.SynchronizeStatusInitial;

			try
			{
				// The import status is saved because the cleanup run resets m_SynchronizeStatus.
				ExecuteTimedTask(importTimeout, TimedTaskToken.ImportWinkas(m_ChannelNumber));
				DataExchangeSynchronizeStatus importStatus = m_SynchronizeStatus;
				ExecuteTimedTask(cleanupTimeout, TimedTaskToken.CleanupWinkas(m_ChannelNumber));

				// A failed import wins over the cleanup result: import Failed with cleanup Success
				// is reported as Failed. Otherwise the cleanup status stands.
				if (importStatus == DataExchangeSynchronizeStatus.SynchronizeStatusFailed)
				{
					m_SynchronizeStatus = DataExchangeSynchronizeStatus.SynchronizeStatusFailed;
				}

				// The task is Success whenever both runs return; the sync outcome is in the data,
				// and only an exception leaves it Failed.
				status = AsyncTaskStatus.Success;
			}
			catch (Exception e)
			{
				exception = e;
				SyvotoTrace.Tracer.TraceError("WinkasAsyncBase::SynchronizeEvents  Exception: {0}", e.ToString());
			}
			finally
			{
				NotifyCompleted(status, 0, new DataExchangeSynchronizeData(m_SynchronizeStatus), string.Empty, exception);
			}
		}

		private void InitWebServiceConnection()
		{
			if (m_WebServiceConnection == null)
			{
				m_WebServiceConnection = m_BizLayerFactory.GetIntegrationFactory().GetWinkasWebserviceConnection(m_ChannelNumber);
			}
		}

		private void ExecuteTimedTask(TimeSpan timeout, TimedTaskToken timedTaskToken)
		{
			m_SynchronizeStatus = DataExchangeSynchronizeStatus.SynchronizeStatusInitial;

			try
			{
				m_SynchronizeStatus = DataExchangeSynchronizeStatus.SynchronizeStatusSynchronizing;
				// The event is reset before invoking, so a signal from the earlier task cannot end
				// this wait and an early signal from this task is kept.
				m_WaitOnSynchronized.Reset();

				m_ExecutingTimedTaskToken = timedTaskToken;
				// Subscribing before Invoke means a task that finishes at once still reaches the
				// handler.
				m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished += OnTimedTaskFinished;

				// If the handler will not start the task, the status becomes Failed and there is
				// no wait; the finally block still unsubscribes.
				if (!m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Invoke(new TimedTaskInvokeSetup(m_ExecutingTimedTaskToken)).Result)
				{
					m_SynchronizeStatus = DataExchangeSynchronizeStatus.SynchronizeStatusFailed;
					return;
				}

				NotifyProgress(0, string.Empty, 0, new DataExchangeSynchronizeData(DataExchangeSynchronizeStatus.SynchronizeStatusExecuting));

				// If the timeout passes first, the status stays Synchronizing.
				m_WaitOnSynchronized.WaitOne(timeout);
			}
			finally
			{
				// Unsubscribing and clearing the token means a late Finished event for this task
				// cannot change the status of the next run.
				m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished -= OnTimedTaskFinished;
				m_ExecutingTimedTaskToken = null;
			}
		}

		private void OnTimedTaskFinished(TimedTaskToken timedTaskToken, bool result)
		{
			// Only the event whose Id matches the awaited token counts; events from other timed
			// tasks are ignored.
			if (m_ExecutingTimedTaskToken != null && m_ExecutingTimedTaskToken.Id == timedTaskToken.Id)
			{
				m_SynchronizeStatus = result ? DataExchangeSynchronizeStatus.SynchronizeStatusSuccess : DataExchangeSynchronizeStatus.SynchronizeStatusFailed;

				m_WaitOnSynchronized.Set();
			}
		}
	}
}
