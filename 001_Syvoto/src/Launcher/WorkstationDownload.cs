/*
 * Keeps a per-host local copy of a source folder under the machine-wide application data folder
 * and decides when that copy must be refreshed. The constructor fixes the source folder and host,
 * builds a lower-cased exclusion set of file names and loads milestone file entries from an
 * embedded resource. IsCacheReady runs IsDownloadRequired, which compares top-level file counts
 * and sizes between source and cache. CreateCache prunes the cache, copies top-level files and
 * subfolders (via FileCopy) and installs the C++ runtime. Each copied file is reported as text
 * through DownloadingFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.FilesFolders;
using Syvoto.SharedLibrary.Security;
using Syvoto.SharedLibrary.XML;
using System.Security.Principal;
using System.IO;
using Syvoto.SharedLibrary.IO;

namespace Launcher
{
    class WorkstationDownload
    {
        /// <summary>
        /// Lower-cased file names never copied into the cache; every lookup lower-cases the other
        /// side too, so matching ignores case.
        /// </summary>
        HashSet<string> m_UnwantedFiles;
        readonly string m_SourceRepository;
        /// <summary>
        /// Host name that becomes the cache subfolder name; when null or empty, IsDownloadRequired
        /// reports that no download is needed.
        /// </summary>
        readonly string m_SourceRepoServer;
        /// <summary>
        /// Raised with progress text such as "Downloader: name.dll" for each file copied, plus one
        /// message before the runtime install.
        /// </summary>
        public event Action<string> DownloadingFile;
        /// <summary>
        /// Replaced in AddUnwantedFiles by the entries read from the embedded resource; CreateCache
        /// may clear it, and the clear stays on this instance.
        /// </summary>
        private Dictionary<string, UFileVersionInfo> m_MilestoneFiles = new Dictionary<string, UFileVersionInfo>();

        internal WorkstationDownload(string sourcePath, string sourceHost)
        {
            m_SourceRepository = sourcePath;
            m_SourceRepoServer = sourceHost;
            // Must run in the constructor: both IsDownloadRequired and CreateCache read the
            // exclusion set and the milestone entries.
            AddUnwantedFiles();
        }

        /// <summary>
        /// Builds the 51 excluded names and then loads the milestone entries, so a failure reading
        /// the resource surfaces from the constructor.
        /// </summary>
        private void AddUnwantedFiles()
        {
            m_UnwantedFiles = new HashSet<string>();
            m_UnwantedFiles.Add("Syvoto.UniLock.Server.ULServer.dll".ToLower());
            m_UnwantedFiles.Add("Adgangseditor.exe".ToLower());
            m_UnwantedFiles.Add("PollerService.exe".ToLower());
            m_UnwantedFiles.Add("PollerService.exe.config".ToLower());
            m_UnwantedFiles.Add("Microsoft.Owin.Cors.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.Owin.Diagnostics.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.Owin.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.Owin.Host.HttpListener.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.Owin.Hosting.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.Owin.Security.Cookies.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.Owin.Security.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.Owin.Security.OAuth.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.BatchParser.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.BatchParserClient.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.ConnectionInfo.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.ConnectionInfoExtended.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Diagnostics.Strace.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Dmf.Common.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Dmf.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.Collector.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.CollectorEnum.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.RegisteredServers.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.Sdk.Sfc.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.SqlParser.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.Utility.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.UtilityEnum.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.XEvent.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.XEventDbScoped.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.XEventDbScopedEnum.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Management.XEventEnum.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.PolicyEnum.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.RegSvrEnum.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.ServiceBrokerEnum.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Smo.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.SmoExtended.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.SqlClrProvider.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.SqlEnum.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.SqlTDiagm.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.SqlWmiManagement.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.SString.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.Types.dll".ToLower());
            m_UnwantedFiles.Add("Microsoft.SqlServer.WmiEnum.dll".ToLower());
            m_UnwantedFiles.Add("Unity.Abstractions.dll".ToLower());
            m_UnwantedFiles.Add("Unity.Configuration.dll".ToLower());
            m_UnwantedFiles.Add("Unity.Container.dll".ToLower());
            m_UnwantedFiles.Add("Unity.Interception.Configuration.dll".ToLower());
            m_UnwantedFiles.Add("Unity.Interception.dll".ToLower());
            m_UnwantedFiles.Add("Unity.RegistrationByConvention.dll".ToLower());
            m_UnwantedFiles.Add("Unity.ServiceLocation.dll".ToLower());
            m_UnwantedFiles.Add("Unity.Wcf.dll".ToLower());
            m_UnwantedFiles.Add("Unity.WebApi.dll".ToLower());

            //Get the files defined in the XML
            ReadExternalComponentsXMLFile xmlFile = new ReadExternalComponentsXMLFile();
            // Milestone entries carry a Name and FileSize, which CreateCache uses to keep matching
            // cache files instead of recopying them.
            m_MilestoneFiles = xmlFile.InitRequiredFiles(GetType().Assembly, "Launcher.Resources.ExternalComponentsMilestone");
        }


        internal bool IsCacheReady
        {
            // True only when IsDownloadRequired finds nothing to refresh; with an empty host it is
            // always true.
            get { return !(IsDownloadRequired(m_SourceRepository, CacheRepository)); }
        }

        /// <summary>
        /// Returns true once every step has run; any exception returns false and leaves whatever
        /// was already deleted or copied in place.
        /// </summary>
        internal bool CreateCache()
        {
            try
            {
                // Working copy of the milestone entries; an entry is removed once a cache file
                // with the same name and size is found, so whatever remains is missing or stale.
                Dictionary<string, UFileVersionInfo> requiredFilesDictionary = new Dictionary<string, UFileVersionInfo>(m_MilestoneFiles);
                bool folderCreated = false;
                if (!Directory.Exists(CacheRepository))
                {

                    Directory.CreateDirectory(CacheRepository);
                    
                    // A newly created folder gets a permission set for the well-known World SID,
                    // so other users on the machine can use the same cache.
                    FileFolderSecurity.ChangeFolderPermission(CacheRepository
                    , new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null));

                    folderCreated = true;
                    // An empty cache has nothing to keep, so every source file except the excluded
                    // ones must be copied.
                    m_MilestoneFiles.Clear();
                }
                else
                { //Remove files from destination which is not required from the requiredFilesDictionary directory
                    DirectoryInfo directoryInfo = new DirectoryInfo(CacheRepository);                  
                    FileInfo[] fileInfos = directoryInfo.GetFiles();
                    foreach (FileInfo file in fileInfos)
                    {
                        bool deleteFile = true;
                        // Finds the milestone entry whose name matches the cache file, ignoring
                        // case; with no match the default pair is returned, which the next line
                        // tests for.
                        KeyValuePair<string, UFileVersionInfo> fileKeyValuePair = m_MilestoneFiles.SingleOrDefault(m => m.Value.Name.ToLower().Equals(file.Name.ToLower()));
                        if (!fileKeyValuePair.Equals(default(KeyValuePair<string, UFileVersionInfo>)))
                        {
                            if (fileKeyValuePair.Value.FileSize == file.Length)
                            {
                                requiredFilesDictionary.Remove(fileKeyValuePair.Key);
                            }
                            else
                            {
                                folderCreated = true;
                            }
                            // A cache file with no milestone entry is always deleted. A matching
                            // file survives only while no size mismatch has been seen yet.
                            // Example: cache holds a.dll (size matches), b.dll (size differs),
                            // c.dll (size matches) in that order; a.dll is kept, b.dll sets the
                            // flag and is deleted, and c.dll is deleted too.
                            deleteFile = folderCreated;
                        }
                        if (deleteFile)
                        {
                            file.Delete();
                        }
                    }
                }


                DirectoryInfo sourceDirectoryInfo = new DirectoryInfo(m_SourceRepository);
                //Meaning you must recopy all dll in order to create the file version in disk -^..^- 
                if ((requiredFilesDictionary.Count > 0) | folderCreated)
                {
                    // After this, milestone files are skipped below only if every entry was found
                    // in the cache with the right size and no mismatch occurred; otherwise all
                    // wanted files are copied again.
                    m_MilestoneFiles.Clear();
                }
                FileInfo[] sourceFiles = sourceDirectoryInfo.GetFiles();
                foreach (FileInfo file in sourceFiles)
                {
                    // Excluded names are never copied; the milestone check below can only turn
                    // copying off, not on.
                    bool copyFile = !m_UnwantedFiles.Any(n => n.Equals(file.Name.ToLower()));

                    if (m_MilestoneFiles.Any(n => n.Value.Name.ToLower().Equals(file.Name.ToLower())))
                    {
                        copyFile = false;
                    }

                    if (copyFile)
                    {
                        // Destination is a top-level file in the cache folder with the source
                        // file's own name.
                        string destinationName = string.Format(@"{0}\{1}", CacheRepository,  file.Name);
                        FireDownloadStringEvent(string.Format(@"Downloader: {0}", file.Name));
                        if (File.Exists(destinationName))
                        {
                            // Deleting first keeps File.Copy, which is called without overwrite,
                            // from failing on an existing file.
                            File.Delete(destinationName);
                        }
                        File.Copy(file.FullName, destinationName);
                    }
                }

                HashSet<string> unwanteDirectories = new HashSet<string>();
                unwanteDirectories.Add("Documentation");
                unwanteDirectories.Add("Support");
                unwanteDirectories.Add("sqlsrvexp");
                FileCopy fileCopy = new FileCopy();
                fileCopy.FileCopyEvent += fc_FileCopyEvent;
                // Subfolders are copied separately from the top-level loop above; folders named in
                // the set are left out, and each copied file is reported through fc_FileCopyEvent.
                fileCopy.CopyFileStructure(m_SourceRepository, CacheRepository, unwanteDirectories, null, false);

                bool result = true;
                FireDownloadStringEvent("Installerer Microsoft C++ Redistributable 2012");
                // Runs after all copying, with the cache folder as its argument, so the files it
                // reads from there must already be present.
                Syvoto.SharedLibrary.ExternalComponents.VisualCRedistributable.Install(CacheRepository);
                return result;
            }
            catch (Exception)
            { return false; }
        }

        /// <summary>
        /// Forwards only the file name; the length and byte counts are dropped.
        /// </summary>
        void fc_FileCopyEvent(string fileName, long fileLength, long numberOfBytesCopied)
        {
            FireDownloadStringEvent(string.Format(@"Downloader: {0}", fileName));
        }

        private void FireDownloadStringEvent(string eventString)
        {
            // The check avoids invoking the event when no one has subscribed.
            if (DownloadingFile != null)
            {
                DownloadingFile(eventString);
            }
        }

        /// <summary>
        /// Never throws: on any failure it returns false with an empty array, so callers always
        /// receive a non-null array.
        /// </summary>
        private bool GetCacheFiles(DirectoryInfo folderInfo, out FileInfo[] fileInfos)
        {
            bool result = false;
            fileInfos = new FileInfo[0];
            try
            {
                fileInfos = folderInfo.GetFiles();
                
                result = true;
            }
            catch (Exception)
            {
            }
            return result;
        }

        private bool IsDownloadRequired(string sourceRepository, string cacheRespository)
        {
            // Without a host there is no cache folder to compare, so the current state is accepted
            // as ready.
            if (string.IsNullOrEmpty(m_SourceRepoServer))
            {
                return false;
            }

            bool result = false;
            DirectoryInfo cacheDirectoryInfo = new DirectoryInfo(cacheRespository);
            DirectoryInfo sourceDirectoryInfo = new DirectoryInfo(sourceRepository);
            // A missing cache folder needs a download; the file comparisons below are skipped.
            if (!(cacheDirectoryInfo.Exists))
            {
                result = true;
            }
            if (!result)
            {
                // Reading the source folder is not guarded here, so an unreachable source throws
                // out of IsCacheReady.
                FileInfo[] sourceFiles = sourceDirectoryInfo.GetFiles();
                FileInfo[] cacheFiles;
                bool hasCacheFiles = GetCacheFiles(cacheDirectoryInfo, out cacheFiles);

                // Lists the cache at most three times: as is, after a permission change with a
                // null SID, then after granting the current Windows user.
                if (!hasCacheFiles)
                {
                    FileFolderSecurity.ChangeFolderPermission(cacheRespository, null);
                    hasCacheFiles = GetCacheFiles(cacheDirectoryInfo, out cacheFiles);
                }
                if (!hasCacheFiles)
                {
                    SecurityIdentifier currentUserSID = WindowsIdentity.GetCurrent().User;
                    FileFolderSecurity.ChangeFolderPermission(cacheRespository, currentUserSID);
                    hasCacheFiles = GetCacheFiles(cacheDirectoryInfo, out cacheFiles);
                }
                if (!hasCacheFiles)
                {
                    result = true;
                }

                // Assumes all 51 excluded names exist in the source. Example: 80 top-level source
                // files means the cache must hold exactly 29 top-level files; any other count
                // empties the cache folder and forces a download.
                if (sourceFiles.Length - m_UnwantedFiles.Count != cacheFiles.Length)
                {
                    DeleteAllLocalFiles(cacheRespository);
                    result = true;
                }
                if (!result)
                {//Der er ikke sket slette samt, men det kan have været af længere en size er blevet ændret

                    foreach (FileInfo sourceFile in sourceFiles)
                    {
                        // Lower-cased match against the exclusion set; excluded source files are
                        // not expected in the cache.
                        bool sourceFileIsWanted = m_UnwantedFiles.SingleOrDefault(n => n.ToLower().Equals(sourceFile.Name.ToLower())) == null;
                        if (sourceFileIsWanted)
                        {
                            // Looks up the cache file by name, ignoring case; a missing file or a
                            // different length stops the scan and forces a download.
                            FileInfo cacheFile = cacheFiles.SingleOrDefault(n => (n.Name.ToLower().Equals(sourceFile.Name.ToLower())));
                            if (cacheFile == null)
                            {
                                result = true;
                                break;
                            }
                            if (cacheFile.Length != sourceFile.Length)
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        private static void DeleteAllLocalFiles(string localCacheFolder)
        {
            // Deletes top-level files only; subfolders and their contents stay.
            DirectoryInfo di = new DirectoryInfo(localCacheFolder);

            foreach (FileInfo file in di.GetFiles())
            {
                try
                {
                    // A file that cannot be deleted, for example because it is locked, is skipped
                    // and the loop continues.
                    file.Delete();
                }
                catch { ;}
            }
        }

        internal string CacheRepository
        {
            // Example: with CommonApplicationData at C:\ProgramData and host srv01, the cache is
            // C:\ProgramData\UL-ClientCache\srv01.
            get { return string.Format(@"{0}\UL-ClientCache\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), m_SourceRepoServer); }
        }

        internal static string GetCacheRepository(string sourceFolder)
        {
            // Same layout as CacheRepository, so passing the host name gives the instance's cache
            // path without creating an object.
            return string.Format(@"{0}\UL-ClientCache\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), sourceFolder);
        }
    }
}
