/*
 * Maps a HistoryFolderType to a folder under the data root through UnilockFolders, optionally
 * extends that folder by a sub path, and names each session folder by formatting a DateTime with
 * FOLDER_ID_FORMAT. The path builders return false only for a type outside the four mapped ones.
 * The folder getters then create a missing folder through EnsureFolderExists. GetHistoryFolderIds
 * lists the subfolders and parses their names back, so an id passed to CreateHistoryFolder comes
 * back truncated to the whole second. The class keeps no fields, so calls share no state and may
 * come in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.HistoryFolder;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Common.CommonClassLib.HistoryFolder
{
    /// <summary>
    /// The history folders under the data root (History\Import, History\Maintenance, ...): one
    /// folder per log session, named by the session's id, which a log file token reads back.
    /// </summary>
    public class HistoryFolderHandler : IHistoryFolderHandler
    {
        /// <summary>
        /// E.g. 2024-01-31-14-05-09: a valid folder name that LogFileToken parses to the same time
        /// (to the second).
        /// </summary>
        private const string FOLDER_ID_FORMAT = "yyyy-MM-dd-HH-mm-ss";

        /// <summary>
        /// Only builds the path; nothing is created on disk. For example, Import with id 2024-01-31
        /// 14:05:09.750 gives "&lt;import root&gt;\2024-01-31-14-05-09". The milliseconds are
        /// dropped, so two ids within the same second map to the same folder.
        /// </summary>
        public bool CreateHistoryFolderPath(out string folderPath, HistoryFolderType type, DateTime folderId, string subPath = "")
        {
            // The out value is set first, because C# requires it on every return path, so a failed
            // call hands back null.
            folderPath = null;
            if (!GetBaseFolderPath(out string basePath, type, subPath))
            {
                return false;
            }
            // InvariantCulture keeps the digits and separators independent of the thread culture,
            // which lets the exact parse in GetHistoryFolderIds read the name back.
            folderPath = Path.Combine(basePath, folderId.ToString(FOLDER_ID_FORMAT, CultureInfo.InvariantCulture));
            return true;
        }

        /// <summary>
        /// A null setup returns false with folder left null. Otherwise the setup's MainFolderType
        /// and SubFolder choose the base folder, and folderId names the session folder inside it.
        /// </summary>
        public bool CreateHistoryFolder(out DirectoryInfo folder, LogFileSetupBase fileSetup, DateTime folderId)
        {
            folder = null;
            if (fileSetup == null || !CreateHistoryFolderPath(out string folderPath, fileSetup.MainFolderType, folderId, fileSetup.SubFolder))
            {
                return false;
            }
            folder = new DirectoryInfo(folderPath);
            // If creation fails, the result is false, but folder still holds the DirectoryInfo for
            // the intended path.
            return EnsureFolderExists(ref folder);
        }

        /// <summary>
        /// Creates the base folder when it is missing, so listing it on a data root with no history
        /// yet gives an empty result instead of a missing-folder error.
        /// </summary>
        public bool GetHistoryBaseFolder(out DirectoryInfo folder, HistoryFolderType type, string subPath = "")
        {
            folder = null;
            if (!GetBaseFolderPath(out string folderPath, type, subPath))
            {
                return false;
            }
            folder = new DirectoryInfo(folderPath);
            return EnsureFolderExists(ref folder);
        }

        public bool GetHistorySubFolders(out DirectoryInfo[] subFolders, HistoryFolderType type, string subPath = "")
        {
            // Starts as an empty array rather than null, so a caller can loop over it even when
            // the call returns false.
            subFolders = new DirectoryInfo[0];
            if (!GetHistoryBaseFolder(out DirectoryInfo baseFolder, type, subPath))
            {
                return false;
            }
            // Returns every direct subfolder, whatever its name. Only GetHistoryFolderIds filters
            // the subfolders by name.
            subFolders = baseFolder.GetDirectories();
            return true;
        }

        /// <summary>
        /// The ids of the session folders, oldest first; folders with other names are left out.
        /// </summary>
        public bool GetHistoryFolderIds(out List<DateTime> folderIds, HistoryFolderType type, string subPath = "")
        {
            folderIds = new List<DateTime>();
            if (!GetHistorySubFolders(out DirectoryInfo[] subFolders, type, subPath))
            {
                return false;
            }
            foreach (DirectoryInfo subFolder in subFolders)
            {
                // The exact format needs all six fields separated by hyphens, so names such as
                // "2024-01-31" or "old" fail to parse and are skipped. DateTimeStyles.None gives a
                // Kind of Unspecified.
                if (DateTime.TryParseExact(subFolder.Name, FOLDER_ID_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime folderId))
                {
                    folderIds.Add(folderId);
                }
            }
            // Sorts in ascending DateTime order. Two subfolders cannot share a name, so the list
            // holds no duplicates.
            folderIds.Sort();
            return true;
        }

        /// <summary>
        /// Returns true if the folder already exists or was just created. Any exception, including
        /// one raised on a null folder, is traced and turned into false; the ?. in the trace call
        /// copes with the null case.
        /// </summary>
        public bool EnsureFolderExists(ref DirectoryInfo folder)
        {
            try
            {
                if (!folder.Exists)
                {
                    folder.Create();
                    // DirectoryInfo caches Exists. The refresh makes the check below see the
                    // folder that was just created.
                    folder.Refresh();
                }
                return folder.Exists;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("HistoryFolderHandler::EnsureFolderExists  {0}  Exception  {1}", folder?.FullName, ex.Message);
                return false;
            }
        }

        private static bool GetBaseFolderPath(out string folderPath, HistoryFolderType type, string subPath)
        {
            folderPath = null;
            FolderType folderType;
            switch (type)
            {
                case HistoryFolderType.Import:
                    folderType = FolderType.AppDataHistoryImport;
                    break;
                case HistoryFolderType.Maintenance:
                    folderType = FolderType.AppDataHistoryMaintenance;
                    break;
                case HistoryFolderType.WebAPI:
                    folderType = FolderType.AppDataHistoryWebAPI;
                    break;
                case HistoryFolderType.UnitTest:
                    folderType = FolderType.AppDataHistoryUnitTest;
                    break;
                // A type with no case here makes every public method of the class return false for
                // that type.
                default:
                    return false;
            }
            folderPath = UnilockFolders.GetFolder(folderType);
            // A null or empty subPath leaves the root unchanged. If subPath is rooted,
            // Path.Combine returns subPath on its own.
            if (!string.IsNullOrEmpty(subPath))
            {
                folderPath = Path.Combine(folderPath, subPath);
            }
            return true;
        }
    }
}
