/*
 * Runs asynchronous jobs against the booking web service for one data exchange channel: checking
 * the login, listing resources and synchronizing events. Each job reports its outcome through
 * NotifyCompleted. The web service connection is created on first use and then reused.
 * SynchronizeEvents runs an import timed task and then a cleanup timed task. ExecuteTimedTask
 * subscribes to the handler's Finished event, invokes the task and blocks on a manual reset event
 * until OnTimedTaskFinished signals a matching token or the timeout passes. m_SynchronizeStatus
 * and m_ExecutingTimedTaskToken are shared between the waiting thread and the event handler, and
 * the racing status writes happen under a lock on the event object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
  /// <summary>
  /// Stop only reports completion with the given status; it does not interrupt a wait in progress.
  /// </summary>
  public abstract class WinkasAsyncBase : AsyncTaskBase
  {
    private readonly IBusinessLayerFactory m_BizLayerFactory;
    private readonly DataExchangeChannelNumber m_ChannelNumber;
    private readonly ManualResetEvent m_WaitOnSynchronized;
    private readonly JsonObjectFactory m_JsonObjectFactory;
    /// <summary>
    /// Null until InitWebServiceConnection first runs.
    /// </summary>
    private IWebServiceConnectionWinkas m_WebServiceConnection;
    private DataExchangeSynchronizeStatus m_SynchronizeStatus;
    /// <summary>
    /// Set only while ExecuteTimedTask runs; OnTimedTaskFinished ignores events while it is null.
    /// </summary>
    private TimedTaskToken m_ExecutingTimedTaskToken;

    protected WinkasAsyncBase(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber)
    {
      m_BizLayerFactory = bizLayerFactory;
      m_ChannelNumber = channelNumber;

      m_WebServiceConnection = null;

      m_WaitOnSynchronized = new ManualResetEvent(false);
      m_JsonObjectFactory = new JsonObjectFactory();
    }

    public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Aborted)
    {
      NotifyCompleted(status);
    }

    protected void ValidateLogin()
    {
      // Every caught failure, web or other, ends as a completed task with an Invalid validation
      // result rather than a task error.
      AsyncTaskStatus taskStatus = AsyncTaskStatus.Error;
      DataExchangeValidateStatus validateStatus = DataExchangeValidateStatus.Unknown;

      try
      {
        NotifyProgress(0, string.Empty, 0, new DataExchangeValidateConnectionData(DataExchangeValidateStatus.Validating));

        InitWebServiceConnection();
        // The login is Valid only when the authentication response carries error code zero; any
        // other code gives Invalid.
        validateStatus = m_JsonObjectFactory.Get<WinkasJsonResponseAuthentication>(m_WebServiceConnection.GetToken(), 2097152).WinkasErrorCode == 0 ?
                                                                                                                         DataExchangeValidateStatus.Valid : DataExchangeValidateStatus.Invalid;
        taskStatus = AsyncTaskStatus.Completed;
      }
      catch (System.Net.WebException e)
      {
        validateStatus = DataExchangeValidateStatus.Invalid;
        taskStatus = AsyncTaskStatus.Completed;

        SyvotoTrace.Tracer.TraceError("WinkasAsyncBase::ValidateLogin  WebException: {0}", e.ToString());
      }
      catch (Exception e)
      {
        validateStatus = DataExchangeValidateStatus.Invalid;
        taskStatus = AsyncTaskStatus.Completed;

        SyvotoTrace.Tracer.TraceError("WinkasAsyncBase::ValidateLogin  Exception: {0}", e.ToString());
      }
      finally
      {
        NotifyCompleted(taskStatus, 0, new DataExchangeValidateConnectionData(validateStatus));
      }
    }

    protected void GetResources()
    {
      AsyncTaskStatus taskStatus = AsyncTaskStatus.Error;

      bool success = false;
      Exception exception = null;

      WinkasJsonResponseResources reponse;

      Dictionary<string, ExchangeExternalResourceId> resourceIds = new Dictionary<string, ExchangeExternalResourceId>();

      try
      {
        InitWebServiceConnection();
        reponse = m_JsonObjectFactory.Get<WinkasJsonResponseResources>(m_WebServiceConnection.GetResources(), 2097152);

        foreach (WinkasJsonResource resource in reponse.Resources)
        {
          // A resource named Hall in location North becomes "Hall - (North)", and without a
          // location just "Hall"; for duplicate display names the first resource id wins.
          string nameAndPlacement = resource.ResourceLocation != null ? resource.Name + " - (" + resource.ResourceLocation.Name + ")" : resource.Name;
          if (!resourceIds.ContainsKey(nameAndPlacement))
          {
            resourceIds.Add(nameAndPlacement, new ExchangeExternalResourceId(resource.Id.ToString(), nameAndPlacement));
          }
        }

        success = true;
        taskStatus = AsyncTaskStatus.Completed;
      }
      catch (Exception e)
      {
        exception = e;

        SyvotoTrace.Tracer.TraceError("WinkasAsyncBase::GetResources  Exception: {0}", e.ToString());
      }
      finally
      {
        // On failure the flag is false and the list holds whatever was collected before the
        // exception.
        NotifyCompleted(taskStatus, 0, new DataExchangeObjectsData<ExchangeExternalResourceId>(success, resourceIds.Values.ToList()),
                        string.Empty, exception);
      }
    }

    protected void SynchronizeEvents(TimeSpan importTimeout, TimeSpan cleanupTimeout)
    {
      AsyncTaskStatus taskStatus = AsyncTaskStatus.Error;

      Exception exception = null;

      m_SynchronizeStatus = DataExchangeSynchronizeStatus.Unknown;

      try
      {
        ExecuteTimedTask(importTimeout, TimedTaskToken.ImportWinkas(m_ChannelNumber));
        // The import outcome is saved here because the cleanup task overwrites the shared status
        // field.
        DataExchangeSynchronizeStatus importStatus = m_SynchronizeStatus;
        // Cleanup runs even after an import Error or timeout; only an exception from the import
        // skips it.
        ExecuteTimedTask(cleanupTimeout, TimedTaskToken.CleanupWinkas(m_ChannelNumber));

        if (importStatus == DataExchangeSynchronizeStatus.Error)
        {
          m_SynchronizeStatus = DataExchangeSynchronizeStatus.Error;
        }

        taskStatus = AsyncTaskStatus.Completed;
      }
      catch(Exception e)
      {
        exception = e;

        SyvotoTrace.Tracer.TraceError("WinkasAsyncBase::SynchronizeEvents  Exception: {0}", e.ToString());
      }
      finally
      {
        // The cleanup status is reported whenever the import task did not throw, unless the
        // import itself reported an error.
        NotifyCompleted(taskStatus, 0, new DataExchangeSynchronizeData(m_SynchronizeStatus), string.Empty, exception);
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
      // Cleared so a status left by the previous task cannot carry over into this one.
      m_SynchronizeStatus = DataExchangeSynchronizeStatus.Unknown;

      try
      {
        m_ExecutingTimedTaskToken = timedTaskToken;

        // The event is reset before Invoke so an earlier Set does not end this wait early, and a
        // quick Finished signal is kept.
        m_WaitOnSynchronized.Reset();

        // Subscribed before Invoke so that a Finished event raised during Invoke is not missed.
        m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished += OnTimedTaskFinished;
        // Result blocks until the invoke call finishes; a false result marks Error and skips the
        // wait, and the finally block still unsubscribes.
        if (!m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Invoke(new TimedTaskInvokeSetup(m_ExecutingTimedTaskToken)).Result)
        {
          m_SynchronizeStatus = DataExchangeSynchronizeStatus.Error;
          return;
        }

        NotifyProgress(0, string.Empty, 0, new DataExchangeSynchronizeData(DataExchangeSynchronizeStatus.Synchronizing));

        // Synchronized is set now unless the task has already reported back, and is overwritten by
        // OnTimedTaskFinished if the task reports back before the timeout. After a timeout it stays
        // Synchronized.
        lock (m_WaitOnSynchronized)
        {
          if (!m_WaitOnSynchronized.WaitOne(0))
          {
            m_SynchronizeStatus = DataExchangeSynchronizeStatus.Synchronized;
          }
        }

        // Blocks the calling thread for up to the timeout; the return value is unused because the
        // outcome is read from m_SynchronizeStatus.
        m_WaitOnSynchronized.WaitOne(timeout);
      }
      finally
      {
        // Done in finally, including on the early return, so that late events for this task fail
        // the token check in OnTimedTaskFinished.
        m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Finished -= OnTimedTaskFinished;
        m_ExecutingTimedTaskToken = null;
      }
    }

    private void OnTimedTaskFinished(TimedTaskToken timedTaskToken, bool result)
    {
      // Matching by Id ignores Finished events from other timed tasks on the same handler.
      if (m_ExecutingTimedTaskToken == null || m_ExecutingTimedTaskToken.Id != timedTaskToken.Id)
      {
        return;
      }
      lock (m_WaitOnSynchronized)
      {
        // A true result gives Finished and a false one gives Error; setting the signal under the
        // same lock lets the check in ExecuteTimedTask see the status and the signal together.
        m_SynchronizeStatus = result ? DataExchangeSynchronizeStatus.Finished : DataExchangeSynchronizeStatus.Error;
        m_WaitOnSynchronized.Set();
      }
    }
  }
}
