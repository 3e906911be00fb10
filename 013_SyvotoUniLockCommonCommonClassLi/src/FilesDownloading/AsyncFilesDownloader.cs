using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.CommonClassLib.FilesDownloading
{
    /// <summary>
    /// Downloads a list of files, one after the other, from a base address into a folder. Download
    /// is meant to run on its own thread; the events are raised on that thread.
    /// </summary>
    public sealed class AsyncFilesDownloader : IDisposable
    {
        private readonly string m_UriPath;
        private readonly string m_TargetPath;
        private readonly List<string> m_FileNames;
        private readonly WebClient m_Client = new WebClient();
        private volatile bool m_Cancelled;

        public AsyncFilesDownloader(string uriPath, string targetPath, List<string> fileNames)
        {
            m_UriPath = uriPath;
            m_TargetPath = targetPath;
            m_FileNames = new List<string>(fileNames);
            m_Client.DownloadProgressChanged += (sender, e) => Progress?.Invoke(e.ProgressPercentage);
        }

        /// <summary>
        /// A file download starts; gives the file name.
        /// </summary>
        public event Action<string> Downloading;

        /// <summary>
        /// Progress of the current file in percent.
        /// </summary>
        public event Action<int> Progress;

        /// <summary>
        /// A file is done; gives the file name and whether it was downloaded.
        /// </summary>
        public event Action<string, bool> Completed;

        public event Action AllCompleted;

        public event Action Cancelled;

        public event Action Disposed;

        public void Download()
        {
            foreach (var fileName in m_FileNames)
            {
                if (m_Cancelled)
                    break;

                Downloading?.Invoke(fileName);

                var success = false;
                try
                {
                    var source = new Uri(new Uri(m_UriPath.EndsWith("/") ? m_UriPath : m_UriPath + "/"), fileName);
                    m_Client.DownloadFileTaskAsync(source, Path.Combine(m_TargetPath, fileName)).Wait();
                    success = true;
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("AsyncFilesDownloader::Download  {0}  Exception  {1}", fileName, ex.ToString());
                }

                if (m_Cancelled)
                    break;

                Completed?.Invoke(fileName, success);
            }

            if (m_Cancelled)
                Cancelled?.Invoke();
            else
                AllCompleted?.Invoke();
        }

        public void Cancel()
        {
            m_Cancelled = true;
            m_Client.CancelAsync();
        }

        public void Dispose()
        {
            m_Client.Dispose();
            Disposed?.Invoke();
        }
    }
}
