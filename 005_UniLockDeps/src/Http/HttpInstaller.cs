/*
 * Downloads a dependency installer from a URL into a temporary target chosen by InstallSettings
 * and exposes the result as an installer file. BeginDownloadingFile wires the progress and
 * completion handlers before starting the download. Progress is forwarded as Update together with
 * the dependency type. Completion records the file and forwards its name as Complete. Until
 * completion, InstallFile is null and Exists is false.
 */
using System;
using System.IO;
using Syvoto.SharedLibrary.Web;
using UniLock.Deps.Properties;

namespace UniLock.Deps.Http
{
    public class HttpInstaller : IInstallFile
    {
        #region Properties

        public String ResourceUrl { get; set; }

        #endregion

        #region Events

        public event Action<HttpDownload.HttpDownloadStatusArgs, DependencyType> Update;

        public event Action<String> Complete;

        #endregion

        public HttpInstaller(String DownloadUrl, DependencyType TypeDependency, Boolean BeginDownload)
        {
            InstallFile = null;
            ResourceUrl = DownloadUrl;
            Type = TypeDependency;

            // Passing true starts the download inside the constructor, before any caller can
            // subscribe to Update or Complete. Passing false lets the caller subscribe first.
            if (BeginDownload)
                BeginDownloadingFile();
        }

        public void BeginDownloadingFile()
        {
            HttpDownload http = new HttpDownload();
            http.DownloadStatus += OnDownloadStatusUpdated;
            http.DownloadComplete += OnDownloadStatusComplete;
            http.Download(ResourceUrl, InstallSettings.CreateFileTempTargetForMsiPackage());
        }

        private void OnDownloadStatusComplete(String DownloadedFile)
        {
            // A null or empty name leaves InstallFile null, so Exists stays false, but Complete is
            // still raised with that name.
            if (!String.IsNullOrEmpty(DownloadedFile))
                InstallFile = new FileInfo(DownloadedFile);

            if (Complete != null)
                Complete(DownloadedFile);
        }

        private void OnDownloadStatusUpdated(HttpDownload.HttpDownloadStatusArgs DownloadStatus)
        {
            if (Update != null)
                Update(DownloadStatus, Type);
        }

        /// <summary>
        /// Gets the FileInfo for the downloaded installer
        /// </summary>
        public FileInfo InstallFile { get; private set; }

        /// <summary>
        /// Gets whether we have a correct set of files or not
        /// </summary>
        public Boolean Exists
        {
            get
            {
                Boolean isOk = false;
                if (InstallFile != null)
                    isOk = InstallFile.Exists;
                return isOk;
            }
        }

        /// <summary>
        /// Gets the type of install file
        /// </summary>
        public DependencyType Type { get; private set; }
    }
}
