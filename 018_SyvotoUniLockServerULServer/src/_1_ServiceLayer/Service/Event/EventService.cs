/*
 * Tracks subscribed clients as ClientSession objects in the shared ClientSessions singleton and
 * sends server notifications to them over their WCF callback contracts. Fire and FireAgainstClient
 * use EventInfo to choose a path. Broadcast types go to BroadcastEnqueue, which gives a queue item
 * to every session. Any other type is sent at once by SendDirectlyToPeer, to the current
 * operation's session or to the session with a given Guid. The license-file members run a
 * LicenseDownloader on its own thread, report its progress to the requesting session by Guid, and
 * on success validate the file and move it over the active license file.
 */
using System;

using System.Net.NetworkInformation;

using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

using Syvoto.UniLock.Common.CommonClassLib;

using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.License;

using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event
{
  /// <summary>
  /// PerCall creates a new instance for every operation, so state that must outlive a call is kept
  /// in ClientSessions and not in instance fields; Reentrant lets an operation call back into the
  /// client while it is running.
  /// </summary>
  [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Reentrant)]
  public class EventService : IEventService, IULService, IULSubscriberContract, IULEventLicenseFileContract
  {
    #region Construction Logic

    /// <summary>
    /// Set by StartLicenseFileDownload and set back to null by the downloader's Disposed handler,
    /// so CancelLicenseFileDownload must allow for null.
    /// </summary>
    private LicenseDownloader m_LicenseDownloader;

    #endregion

    public void Start() { }

    public void Stop()
    {
      // Stopping drops every subscription, so no later Fire or BroadcastEnqueue reaches a client
      // that was registered before the stop.
      UnsubscribeAll();

      SyvotoTrace.Tracer.TraceInformation("EventService::Stop - EventService stopped");
    }

    #region IServiceBehaviourLocalServices


    /// <summary>
    /// Adds a new EventServiceChannelInitializer to each channel dispatcher of the host, so
    /// channels opened through any endpoint get it.
    /// </summary>
    public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
    {
      foreach (ChannelDispatcherBase channelDispacher in serviceHostBase.ChannelDispatchers)
      {
        ((ChannelDispatcher)channelDispacher)?.ChannelInitializers.Add(new EventServiceChannelInitializer());
      }
    }

    #endregion

    /// <summary>
    /// Point-to-point messages reach only the session of the current operation context; if
    /// GetCurrentSession finds none, the event is dropped without any trace.
    /// </summary>
    public void Fire(ULNotificationType notificationType, ULPollerServerEventArgs eventArgs)
    {
      var eventInfo = new EventInfo(notificationType);

      if (eventInfo.MessageType == EventMessageType.Broadcast)
      {
        BroadcastEnqueue(notificationType, eventArgs);
        return;
      }
      // Point to point

      if (ClientSessions.Instance.GetCurrentSession(out var clientSession))
      {
        SendDirectlyToPeer(notificationType, eventArgs, clientSession);
      }
    }


    /// <summary>
    /// The Guid only matters for point-to-point types: a broadcast type still goes to every
    /// session. With no sessions registered, nothing happens at all.
    /// </summary>
    public void FireAgainstClient(ULNotificationType notificationType, ULPollerServerEventArgs eventArgs, string sessionGuid)
    {
      if (ClientSessions.Instance.Count > 0)
      {
        var eventInfo = new EventInfo(notificationType);

        if (eventInfo.MessageType == EventMessageType.Broadcast)
        {
          BroadcastEnqueue(notificationType, eventArgs);
          return;
        }

        // Point to point
        if (ClientSessions.Instance.GetSessionByGuid(sessionGuid, out var clientSession))
        {
          SendDirectlyToPeer(notificationType, eventArgs, clientSession);
        }
      }
    }

    /// <summary>
    /// Returns true only when the operation context has a session id and AddSession does not throw;
    /// any exception is traced and false is returned.
    /// </summary>
    public bool Subscribe(ClientIdentity clientIdentity)
    {
      var result = false;

      try
      {
        if (ULOperationContext.GetCurrentSessionId(out var sessionId))
        {
          var sessionGuid = ClientSessions.GetCurrentSessionGuid();
          var session = new ClientSession(sessionId, clientIdentity, sessionGuid);

          ClientSessions.Instance.AddSession(session);

          result = true;
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError("EventService::Subscribe  Exception  {0} - AddSession", exception.Message);
      }

      return result;
    }

    /// <summary>
    /// A call from a client with no registered session does nothing.
    /// </summary>
    public void Unsubscribe()
    {
      try
      {
        if (ClientSessions.Instance.GetCurrentSession(out var clientSession))
        {
          ClientSessions.Instance.RemoveSession(clientSession);
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError("EventService::Unsubscribe  Exception  {0} - RemoveSession", exception.ToString());
      }
    }

    public void UnsubscribeAll()
    {
      try
      {
        foreach (var clientSession in ClientSessions.Instance.SessionList)
        {
          ClientSessions.Instance.RemoveSession(clientSession);
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exception.ToString()));
      }
    }

    /// <summary>
    /// Reads the operator name for sessionInfo from the data layer first, then stores it on the
    /// calling client's session; if either step throws, the error is traced and the session keeps
    /// its old name.
    /// </summary>
    public void ChangeOperator(dbSessionInfo sessionInfo)
    {
      try
      {
        ServerController.ServerComponents.BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Operator.GetName(sessionInfo, out string newOperatorName);

        if (ClientSessions.Instance.GetCurrentSession(out var clientSession))
        {
          clientSession.UpdateOperatorName(newOperatorName);
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError("EventService::ChangeOperator  Exception  {0}", exception.ToString());
      }
    }

    /// <summary>
    /// Gives one RemoteAddress per session, in SessionList order; two sessions from the same
    /// address give two equal entries.
    /// </summary>
    public System.Collections.Generic.List<string> GetConnectedClientList()
    {
      return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(ClientSessions.Instance.SessionList, session => session.RemoteAddress));
    }

    /// <summary>
    /// Only sessions whose callback channel is Opened are told to close. A failure for one client
    /// is traced and that session is removed, and the loop moves on to the next session.
    /// </summary>
    public void CloseAllRemoteClients()
    {
      try
      {
        foreach (var clientSession in ClientSessions.Instance.SessionList)
        {
          if ((clientSession.CallbackContract as ICommunicationObject)?.State == CommunicationState.Opened)
          {
            try
            {
              clientSession.CallbackContract.OnCloseRemoteClient();
            }
            catch (Exception exception)
            {
              SyvotoTrace.Tracer.TraceError("EventService::CloseAllRemoteClients  Exception  {0} - OnCloseRemoteClient", exception.ToString());

              // assume old client - so remove session
              try
              {
                ClientSessions.Instance.RemoveSession(clientSession);
              }
              catch (Exception exception2)
              {
                SyvotoTrace.Tracer.TraceError("EventService::CloseAllRemoteClients  Exception  {0} - RemoveSession '{1}'", exception2.ToString(), clientSession.Id);
              }
            }
          }
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError("EventService::CloseAllRemoteClients  Exception  {0}", exception.ToString());
      }
    }

    /// <summary>
    /// Runs on the caller's thread, unlike the queued broadcast path. Nothing is sent when the
    /// callback channel is not Opened or when the notification type has no callback operation. The
    /// session's ping is refreshed only after the client call returns without throwing.
    /// </summary>
    private void SendDirectlyToPeer(ULNotificationType notificationType, ULPollerServerEventArgs eventArgs, ClientSession clientSession)
    {
      try
      {
        if ((clientSession.CallbackContract as ICommunicationObject)?.State != CommunicationState.Opened)
        {
          return;
        }

        var clientContractService = clientSession.CallbackContract;
        var clientCall = ClientMessageDispatcher.GetDelegateForContract(notificationType, ref clientContractService);

        if (clientCall == null)
        {
          return;
        }

        try
        {
          lock (clientCall)
          {
            clientCall(eventArgs);
          }

          clientSession.UpdatePing();
        }
        catch (Exception exception)
        {
          SyvotoTrace.Tracer.TraceCritical("EventService::SendDirectlyToPeer  Exception  {0}", exception.ToString());
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceCritical("EventService::SendDirectlyToPeer  Exception  {0}", exception.ToString());
      }
    }


    /// <summary>
    /// Each session gets its own ULEventQueueItem. This method makes no callback to any client.
    /// </summary>
    private void BroadcastEnqueue(ULNotificationType notificationType, ULPollerServerEventArgs eventArgs)
    {
      foreach (var session in ClientSessions.Instance.SessionList)
      {
        session.AddMessage(new ULEventQueueItem(notificationType, eventArgs));
      }
    }

    #region Update LicenseFile

    /// <summary>
    /// Works only for a calling client that has a session. The handlers capture clientSession, so
    /// Message and Completed reports reach that client by Guid even though they run on the download
    /// thread.
    /// </summary>
    public void StartLicenseFileDownload()
    {
      try
      {
        if (ClientSessions.Instance.GetCurrentSession(out var clientSession))
        {
          var licenseFilePath = UnilockFolders.GetFilename(UnilockFileType.LicenseDownloadFile);
          m_LicenseDownloader = new LicenseDownloader(licenseFilePath);

          m_LicenseDownloader.Started += () =>
          {
            var message = new LicenseFileDownload
            {
              ClientHostname = clientSession.ClientHostname,
            };
            // Started goes through Fire, so its type decides whether every client sees it or only
            // the current session.
            Fire(ULNotificationType.LicenseFileDownloadStarted, new ULPollerServerEventArgs(message));
          };

          m_LicenseDownloader.Message += message =>
          {
            FireAgainstClient(ULNotificationType.LicenseFileDownloadStatus, new ULPollerServerEventArgs(message), clientSession.Guid);
            clientSession.UpdatePing();
          };

          m_LicenseDownloader.Completed += message =>
          {
            // Disposing first runs the Disposed handler, which clears m_LicenseDownloader before
            // the final status is sent.
            m_LicenseDownloader.Dispose();
            FireAgainstClient(ULNotificationType.LicenseFileDownloadStatus, new ULPollerServerEventArgs(message), clientSession.Guid);

            // The downloaded file is installed only for an Ok result; any other result only
            // reports the status.
            if (message.Result == LicenseFileDownloadResultType.Ok)
            {
              ReplaceLicenseFile(licenseFilePath, clientSession);
            }
            clientSession.UpdatePing();
          };

          m_LicenseDownloader.Disposed += () => m_LicenseDownloader = null;

          // A new Thread is a foreground thread by default, so a download in progress keeps the
          // process alive until it ends.
          new Thread(m_LicenseDownloader.Start) { Name = "License_File_Download" }.Start();
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError("EventService::StartLicenseFileDownload  Exception  {0}", exception.ToString());
      }
    }

    /// <summary>
    /// An exception from Cancel is traced only as a warning; the session's ping is refreshed either
    /// way.
    /// </summary>
    public void CancelLicenseFileDownload()
    {
      try
      {
        if (ClientSessions.Instance.GetCurrentSession(out var session))
        {
          try
          {
            m_LicenseDownloader?.Cancel();
          }
          catch (Exception exception)
          {
            SyvotoTrace.Tracer.TraceWarning("CommandService::CancelLicenseFileDownload  Exception  {0}", exception.ToString());
          }

          session.UpdatePing();
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError("CommandService::CancelLicenseFileDownload  Exception  {0}", exception.ToString());
      }
    }

    //When a client updates the license file... The server has to reload the license file!
    public void UpdateLicenseFile(string licenseFilePath)
    {
      try
      {
        // The client gives the source path itself; the file is installed only when the caller has
        // a session.
        if (ClientSessions.Instance.GetCurrentSession(out var clientSession))
        {
          ReplaceLicenseFile(licenseFilePath, clientSession);
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError("EventService::UpdateLicenseFile  Exception  {0}", exception.ToString());
      }
    }

    /// <summary>
    /// A file that fails ValidateLicenseFile is reported as a Canceled download and is never
    /// touched. For a valid file, the finally block always sends one LicenseFileUpdate to the
    /// session. Its Result is SourceFileNotFound, NewFileEmpty, Ok or UnknownException. Generating
    /// times stay DateTime.MinValue when a header could not be read.
    /// </summary>
    private void ReplaceLicenseFile(string sourceFilePath, ClientSession session)
    {
      if (ValidateLicenseFile(sourceFilePath))
      {
        var message = new LicenseFileUpdate();
        try
        {
          message.LicenseFilePath = sourceFilePath;

          message.OldGeneratingTime = DateTime.MinValue;
          message.NewGeneratingTime = DateTime.MinValue;

          if (!System.IO.File.Exists(sourceFilePath))
          {
            message.Result = LicenseFileUpdateResultType.SourceFileNotFound;
          }
          else
          {
            var sourceFileInfo = new System.IO.FileInfo(sourceFilePath);
            // A zero-length file is rejected before the current license file is deleted, so the
            // old license stays in place.
            if (sourceFileInfo.Length <= 0)
            {
              message.Result = LicenseFileUpdateResultType.NewFileEmpty;
            }
            else
            {
              var destFilePath = UnilockFolders.GetFilename(UnilockFileType.LicenseFile);

              if (System.IO.File.Exists(destFilePath))
              {
                //Old LicenseTime
                try
                {
                  // File.Delete throws on a read-only file, so the ReadOnly flag is cleared first.
                  // Failures while reading the old header or changing attributes are ignored so
                  // that the delete is still tried.
                  ProgramLicense.GetFileHeader(destFilePath, out CfgFileInfo licFileInfo);
                  message.OldGeneratingTime = licFileInfo.CfgFileGeneratingTime;

                  var attributes = System.IO.File.GetAttributes(destFilePath) & ~System.IO.FileAttributes.ReadOnly;
                  System.IO.File.SetAttributes(destFilePath, attributes);
                }
                catch
                {
                  // ignored
                }

                System.IO.File.Delete(destFilePath);
              }

              //The file is deleted, move the download
              sourceFileInfo.MoveTo(destFilePath);

              // WorldSid is the Everyone group: after the move, all users get full control of the
              // new license file.
              IdentityReference userIdentity = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

              var accessControl = System.IO.File.GetAccessControl(destFilePath);
              accessControl.AddAccessRule(
                new FileSystemAccessRule(userIdentity, FileSystemRights.FullControl, AccessControlType.Allow));
              System.IO.File.SetAccessControl(destFilePath, accessControl);

              //New LicenseTime
              ProgramLicense.GetFileHeader(destFilePath, out CfgFileInfo licFileInfo2);
              message.NewGeneratingTime = licFileInfo2.CfgFileGeneratingTime;

              // The license instance is pointed at the new path before FireLicenseFileUpdated is
              // raised, so the notification refers to the file just installed.
              ULLicense.Instance.LicenseInfo.CfgFileInformation.CfgFilePath = destFilePath;

              message.Result = LicenseFileUpdateResultType.Ok;
              ULLicense.Instance.FireLicenseFileUpdated();
            }
          }
        }
        catch (Exception exception)
        {
          SyvotoTrace.Tracer.TraceError("EventService::ReplaceLicenseFile  Exception  {0}", exception.ToString());

          message.Result = LicenseFileUpdateResultType.UnknownException;
          message.Exception = UException.Get(exception);
        }
        finally
        {
          FireAgainstClient(ULNotificationType.LicenseFileUpdateStatus, new ULPollerServerEventArgs(message), session.Guid);
        }
      }
      //If the file is not valid.... send to the clien that the download has been canceled
      else
      {
        var message = new LicenseFileDownload
        {
          Result = LicenseFileDownloadResultType.Canceled
        };

        FireAgainstClient(ULNotificationType.LicenseFileDownloadStatus, new ULPollerServerEventArgs(message), session.Guid);
      }

      session.UpdatePing();
    }

    /// <summary>
    /// Accepts a file only when its header can be read and CfgEditorName, lower-cased, equals
    /// "syvoto". For example "Syvoto" passes, while "SyvotoLtd" or a header that throws gives
    /// false.
    /// </summary>
    private static bool ValidateLicenseFile(string downloadFilePath)
    {
      var bResult = false;

      try
      {
        ProgramLicense.GetFileHeader(downloadFilePath, out CfgFileInfo moduleList);

        if (moduleList.CfgEditorName.ToLower().Equals("syvoto"))
        {
          bResult = true;
        }
      }
      catch (Exception)
      {
        // ignored
      }

      return bResult;
    }

    #endregion


    #region IULSubscritpion Members.

    /// <summary>
    /// A ping with no matching session is only noted through DebugInfo; the client is not told.
    /// </summary>
    public void Ping()
    {
      try
      {
        if (ClientSessions.Instance.GetCurrentSession(out var session))
        {
          session.UpdatePing();
        }
        else
        {
          DebugInfo.AddMethodInfo("Could not find session to update");
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError("EventService::Ping  Exception  {0}", exception.ToString());
      }
    }
    #endregion
  }
}
