using System;
using static Syvoto.General.Management.SystemInfo.Hardware;
using UniLock.Deps.Embedded;

namespace UniLock.Deps.Http
{
    /// <summary>
    /// Provides download locations for dependency installers
    /// </summary>
    public static class DownloadFactory
    {
        /// <summary>
        /// Gets the native client file downloader instance
        /// </summary>
        /// <remarks>
        /// The native client is a dependency that doesn't requires an MSI, and will launch
        /// an assisted setup GUI
        /// </remarks>
        public static HttpInstaller NativeClient
        {
            // Native dependencies pick their link by PlatformTarget and the others by ClrTarget
            // (see InstallLinks.GetDownloadUrl).
            get { return CreateHttpInstaller( new DependencyType(DependencyID.SqlNativeClient, true)); }
        }

        /// <summary>
        /// Gets the Management Objects file downloader instance
        /// </summary>
        public static HttpInstaller ManagementObjects
        {
            get { return CreateHttpInstaller( new DependencyType(DependencyID.SqlManagementObjects, false));  }
        }

        /// <summary>
        /// Gets the Common Language Dependency file downloader instance
        /// </summary>
        public static HttpInstaller ClrTypes
        {
            get { return CreateHttpInstaller( new DependencyType(DependencyID.CommonLanguageTypes, false)); }
        }

        /// <summary>
        /// Gets the Xml Core Services 6.0 file downloader instance
        /// </summary>
        public static HttpInstaller XmlCoreServices
        {
            // Always null: InstallLinks registers no link for XmlCoreServices.
            get { return CreateHttpInstaller( new DependencyType(DependencyID.XmlCoreServices, true)); }
        }

        /// <summary>
        /// Creates an HTTP download instance given a dendenency type
        /// </summary>
        private static HttpInstaller CreateHttpInstaller(DependencyType TypeToDownload)
        {
            // Returns null when no link exists, so callers must check. The download is never
            // started here.
            HttpInstaller httpInstaller = null;
            InstallLinks downloadLinks = new InstallLinks();

            String url = null;
            if (downloadLinks.GetDownloadUrl(TypeToDownload, out url))
                httpInstaller = new HttpInstaller(url, TypeToDownload, false);

            return httpInstaller;
        }
    }
}
