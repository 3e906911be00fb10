/*
 * Wraps a WebClient that saves a URL to a file asynchronously and passes its progress and
 * completion events on through DownloadStatus and DownloadComplete. Download records the target
 * path, so the completion handler can report it and DeleteTempDownloadFile can remove it.
 * CanDownload is a separate static probe that needs no instance.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace Syvoto.SharedLibrary.Web
{
    /// <summary>
    /// Downloads one file in the background. DownloadStatus reports progress; DownloadComplete
    /// gives the downloaded file, or null when the download failed or was cancelled.
    /// </summary>
    public class HttpDownload : IDisposable
    {
        public class HttpDownloadStatusArgs : EventArgs
        {
            public HttpDownloadStatusArgs(long bytesReceived, long bytesTotal, int downloadPercentage)
            {
                BytesReceived = bytesReceived;
                BytesTotal = bytesTotal;
                DownloadPercentage = downloadPercentage;
            }

            public long BytesReceived { get; }

            public long BytesTotal { get; }

            public int DownloadPercentage { get; }
        }

        /// <summary>
        /// One client per instance; the constructor subscribes to it and Dispose releases it.
        /// </summary>
        private readonly WebClient m_Client = new WebClient();
        /// <summary>
        /// Set by Download and read by the completion handler and DeleteTempDownloadFile; it stays
        /// null until the first Download.
        /// </summary>
        private string m_TargetFile;

        public HttpDownload()
        {
            m_Client.DownloadProgressChanged += OnDownloadProgressChanged;
            m_Client.DownloadFileCompleted += OnDownloadFileCompleted;
        }

        public event Action<HttpDownloadStatusArgs> DownloadStatus;

        public event Action<string> DownloadComplete;

        /// <summary>
        /// Starts the download and returns at once.
        /// </summary>
        public void Download(string url, string targetFile)
        {
            m_TargetFile = targetFile;
            // new Uri throws on a malformed or relative url before the download starts.
            m_Client.DownloadFileAsync(new Uri(url), targetFile);
        }

        public void Cancel()
        {
            // The cancellation arrives later through OnDownloadFileCompleted, which then reports
            // null.
            m_Client.CancelAsync();
        }

        /// <summary>
        /// Deletes the downloaded (or partly downloaded) file.
        /// </summary>
        public void DeleteTempDownloadFile()
        {
            if (!string.IsNullOrEmpty(m_TargetFile) && File.Exists(m_TargetFile))
            {
                File.Delete(m_TargetFile);
            }
        }

        /// <summary>
        /// True when the address answers an HTTP request.
        /// </summary>
        public static bool CanDownload(Uri uri)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(uri);
                // HEAD asks for headers only, so no body is transferred; the timeout is in
                // milliseconds, so 10000 is ten seconds.
                request.Method = "HEAD";
                request.Timeout = 10000;
                // GetResponse throws WebException on error status codes and failed connections,
                // which the catch turns into false.
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            m_Client.Dispose();
        }

        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            DownloadStatus?.Invoke(new HttpDownloadStatusArgs(e.BytesReceived, e.TotalBytesToReceive, e.ProgressPercentage));
        }

        private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled or failed download gives null; otherwise the path that was passed to
            // Download.
            DownloadComplete?.Invoke(e.Cancelled || e.Error != null ? null : m_TargetFile);
        }
    }
}
