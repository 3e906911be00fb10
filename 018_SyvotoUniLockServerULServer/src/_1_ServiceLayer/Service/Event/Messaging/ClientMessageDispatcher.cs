/*
 * Gives one client session a queue of broadcast events and a background thread that delivers them.
 * AddMessage hands the list by ref to ClientMessageFilter under m_LockObject, and the filter
 * decides how the new item enters the list. The thread starts in the constructor. It takes items
 * oldest-first under the same lock, maps each notification type to a callback operation with
 * GetDelegateForContract, and calls the client only while the callback channel is Opened and the
 * session reports it is connected. Between passes it sleeps 5 ms. Stop clears m_Running, and the
 * loop ends after its current pass. EventService also uses GetDelegateForContract for its direct
 * sends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions;


using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging
{
  public partial class ClientMessageDispatcher : IClientMessageDispatcher
  {
    #region Construction

    /// <summary>
    /// Start runs last because the new thread reads m_Messages, m_LockObject and m_ClientSession,
    /// which must already be set.
    /// </summary>
    public ClientMessageDispatcher(ClientSession clientSesion)
      {
      m_Messages = new List<ULEventQueueItem>();

      m_MessageFiltering = new ClientMessageFilter();
      m_LockObject = new object();

      m_EventDispatcher = null;
      m_ClientSession = clientSesion;
      Start();
      }

    #endregion

    #region DataMembers

    /// <summary>
    /// Used both by the filter's adds and by GetAndDeleteFirstMessage, so inserts and removals
    /// never run at the same time.
    /// </summary>
    private readonly object m_LockObject;

    /// <summary>
    /// Not readonly because it is passed by ref to the filter, which may replace the list instance.
    /// </summary>
    private List<ULEventQueueItem> m_Messages;

    private readonly ClientMessageFilter m_MessageFiltering;

    private Thread m_EventDispatcher;
    /// <summary>
    /// Set true just before the thread starts and set false by Stop; both loops in
    /// EventDispatcherMainLoop test it.
    /// </summary>
    private bool m_Running;

    private readonly ClientSession m_ClientSession;

    #endregion

    #region IClientMessageDispatcher Members

    public void AddMessage(ULEventQueueItem message)
    {
      lock (m_LockObject)
      {
        m_MessageFiltering.AddMessage(ref m_Messages, message);
      }
    }

    public void SetMessageFilter(UniLockObjectType windowType, long oid)
    {
      m_MessageFiltering.SetClientMessageFilter(windowType, oid);
    }
    /// <summary>
    /// Reads the count without taking m_LockObject, so the number can already be out of date when
    /// it returns.
    /// </summary>
    public int GetNumberOfMessages()
    {
      return m_Messages.Count;
      }

    /// <summary>
    /// The caller gets a separate list, so changes to it do not affect the queue.
    /// </summary>
    public IEnumerable<ULEventQueueItem> GetMessagesCopy()
    {
      return new List<ULEventQueueItem>(m_Messages);
    }

    #endregion

    #region locals

    /// <summary>
    /// Does not clear the queue: items not yet delivered stay in m_Messages after the thread exits.
    /// </summary>
    public void Stop()
    {
      m_Running = false;
    }

    /// <summary>
    /// The null check allows only one dispatch thread per instance. IsBackground lets the process
    /// exit without waiting for this thread.
    /// </summary>
    private void Start()
    {
      if (m_EventDispatcher == null)
      {
        m_EventDispatcher = new Thread(EventDispatcherMainLoop)
        {
          IsBackground = true,
          Name = "EventDispatchThread",
          Priority = ThreadPriority.Normal
        };

        m_Running = true;
        m_EventDispatcher.Start();
      }
    }

    /// <summary>
    /// An exception for one item is traced and the loop goes on to the next item, so one failed
    /// client call does not stop delivery. The 5 ms sleep keeps an empty queue from spinning the
    /// CPU.
    /// </summary>
    private void EventDispatcherMainLoop()
    {
      while (m_Running)
      {
        try
        {
          while (m_Messages.Count > 0 && m_Running)
          {
            try
            {
              ULEventQueueItem item = GetAndDeleteFirstMessage();
              // The count is checked outside the lock, so the queue can be empty by the time
              // GetAndDeleteFirstMessage runs and a null comes back.
              if (item != null)
              {

                BroadCastToClients(item.NotificationType, item.Arguments);
              }
              else
              {
                SyvotoTrace.Tracer.TraceError("EventService::EventProc  resending: Item is null");
              }
            }
            catch (Exception exception)
            {
              SyvotoTrace.Tracer.TraceCritical("EventService::EventProc  Exception  {0}  resending", exception.ToString());
            }
          }
        }
        catch (Exception exception)
        {
          SyvotoTrace.Tracer.TraceCritical("EventService::EventProc  Exception  {0}", exception.ToString());
        }

        Thread.Sleep(5);
      }

      // Marks that no dispatch thread is running.
      m_EventDispatcher = null;
    }

    /// <summary>
    /// First in, first out: with items [A, B], the first call returns A and leaves [B], and a call
    /// on an empty queue returns null.
    /// </summary>
    private ULEventQueueItem GetAndDeleteFirstMessage()
    {
      ULEventQueueItem item;
      lock (m_LockObject)
      {
        if (!m_Messages.Any())
        {
          return null;
        }

        item = m_Messages[0];
        m_Messages.RemoveAt(0);
      }

      return item;
    }

    /// <summary>
    /// A closed or faulted channel is skipped without retrying, so that item is dropped. The trace
    /// for a failed call names the client host, the callback method and the notification type.
    /// </summary>
    private void BroadCastToClients(ULNotificationType notificationType, ULPollerServerEventArgs eventArgs)
    {
      try
      {
        if (((ICommunicationObject)m_ClientSession.CallbackContract)?.State != CommunicationState.Opened)
        {
          return;
        }

        var clientContractService = m_ClientSession.CallbackContract;
        var clientCall = GetDelegateForContract(notificationType, ref clientContractService);
        if (clientCall != null)
        {
          try
          {
            if (m_ClientSession.IsConnected())
            {
              DoClientCall(eventArgs, clientCall);
            }
          }
          catch (Exception exception)
          {
            SyvotoTrace.Tracer.TraceError(
              DebugInfo.GetMethodInfo($"Exception  {exception}" + $"  ClientSession.ClientHostname:{m_ClientSession.ClientHostname}    " + $"ClientCall: {clientCall.Method}  NotificationType={notificationType}"));
          }
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {exception}"));
      }
    }

    /// <summary>
    /// The callback operation of the client contract that carries a notification type; null for a type
    /// the client contract has no operation for, so nothing is sent.
    /// </summary>
    static internal Action<ULPollerServerEventArgs> GetDelegateForContract(ULNotificationType notificationType, ref IULEventCallbackContract contract)
    {
      // Several types share one operation: PollingResult and ResultData both go to
      // OnPollingResult, and LicenseFileDownloadStatus, which EventService uses for download
      // progress, goes to OnLicenseFileDownloadResult.
      switch (notificationType)
      {
        case ULNotificationType.ActivityLog: return contract.OnActivityLog;
        case ULNotificationType.AlarmLog: return contract.OnAlarmLog;
        case ULNotificationType.PollingEventString: return contract.OnPollingEventString;
        case ULNotificationType.PollerAction: return contract.OnPolling;
        case ULNotificationType.PollingResult: return contract.OnPollingResult;
        case ULNotificationType.ResultData: return contract.OnPollingResult;
        case ULNotificationType.PollingTime: return contract.OnPollingTime;
        case ULNotificationType.PollAndCheckTime: return contract.OnPollingTime;
        case ULNotificationType.OnlineStateChanged: return contract.OnOnlineStateChanged;
        case ULNotificationType.OnlineStatus: return contract.OnOnlineStateChanged;
        case ULNotificationType.SystemInfoUpdated: return contract.OnSystemInfoUpdated;
        case ULNotificationType.ObjectChanged: return contract.OnObjectChanged;
        case ULNotificationType.AllObjectsChanged: return contract.OnAllObjectsChanged;
        case ULNotificationType.PollingStateChanged: return contract.OnPollingState;
        case ULNotificationType.PollingState: return contract.OnPollingState;
        case ULNotificationType.LicenseFileDownloadStarted: return contract.OnLicenseFileDownloadStarted;
        case ULNotificationType.LicenseFileDownloadResult: return contract.OnLicenseFileDownloadResult;
        case ULNotificationType.LicenseFileDownloadStatus: return contract.OnLicenseFileDownloadResult;
        case ULNotificationType.LicenseFileUpdateResult: return contract.OnLicenseFileUpdateResult;
        case ULNotificationType.LicenseFileUpdateStatus: return contract.OnLicenseFileUpdateResult;
        case ULNotificationType.ServiceCommand: return contract.OnServiceCommand;
        case ULNotificationType.ServerStopped: return contract.OnServerStopped;
        case ULNotificationType.ServerStarted: return contract.OnServerStarted;
        case ULNotificationType.ResetAlarmLog: return contract.OnResetAlarmLog;
        case ULNotificationType.AlarmLogReset: return contract.OnResetAlarmLog;
        case ULNotificationType.ExportTestResult: return contract.OnExportTestResult;
        case ULNotificationType.ExportDriverTestResult: return contract.OnExportTestResult;
        case ULNotificationType.AsyncTaskProgressChanged: return contract.OnProgressEvent;
        case ULNotificationType.TaskProgressChanged: return contract.OnProgressEvent;
        case ULNotificationType.AsyncTaskCompleted: return contract.OnCompletedEvent;
        case ULNotificationType.TaskCompleted: return contract.OnCompletedEvent;
        case ULNotificationType.FirmwareUpdateStatus: return contract.OnFirmwareUpdateStatus;
        case ULNotificationType.DatabaseMaintenanceProgress: return contract.OnDatabaseMaintenanceProgress;
        case ULNotificationType.DatabaseMaintenanceFailed: return contract.OnDatabaseMaintenanceFailed;
        case ULNotificationType.AreaViewChanged: return contract.OnAreaViewChanged;
        case ULNotificationType.PersonInAreaChanged: return contract.OnPersonInAreaChanged;
        case ULNotificationType.AreaMonitoringPersonInAreaChanged: return contract.OnPersonInAreaChanged;
        case ULNotificationType.AvailableLogFilesMessage: return contract.OnAvailableLogFilesMessage;
        case ULNotificationType.LogFileWriteMessage: return contract.OnLogFileWriteMessage;
        case ULNotificationType.SqlServerObsolete: return contract.OnSqlServerObsolete;
        default: return null;
      }
    }

    /// <summary>
    /// The debugger attributes keep the debugger from stepping into this call into client code.
    /// </summary>
    [DebuggerStepThrough]
    [DebuggerNonUserCode]
    static private void DoClientCall(ULPollerServerEventArgs eventArgs, Action<ULPollerServerEventArgs> clientCall)
    {
      lock (clientCall)
      {
        clientCall(eventArgs);
      }
    }


    #endregion
  }
}
