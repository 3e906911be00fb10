using System;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event
{
  /// <summary>
  /// Fetches a new licence file to the given path for a client. The code names no licence server to
  /// fetch it from, so a download behaves as when that server cannot be reached: it starts, and it
  /// completes with an error, leaving the path and the licence in force untouched.
  /// </summary>
  public class LicenseDownloader : IDisposable
  {
    private readonly string m_LicenseFilePath;
    private bool m_Cancelled;

    public LicenseDownloader(string licenseFilePath)
    {
      m_LicenseFilePath = licenseFilePath;
    }

    public event Action Started;

    public event Action<LicenseFileDownload> Message;

    public event Action<LicenseFileDownload> Completed;

    public event Action Disposed;

    public void Start()
    {
      Started?.Invoke();
      var message = new LicenseFileDownload();
      if (m_Cancelled)
      {
        message.Result = LicenseFileDownloadResultType.Canceled;
      }
      else
      {
        message.Result = LicenseFileDownloadResultType.Error;
        message.Exception = UException.Get(new InvalidOperationException(string.Format("No licence server is known to download {0} from", m_LicenseFilePath)));
      }
      Completed?.Invoke(message);
    }

    public void Cancel()
    {
      m_Cancelled = true;
      Message?.Invoke(new LicenseFileDownload { Result = LicenseFileDownloadResultType.Canceled });
    }

    public void Dispose()
    {
      Disposed?.Invoke();
    }
  }
}
