/*
 * Builds, finds and lists history folders by folder type, optional sub-path and DateTime folder
 * id. Each method reports success as a bool and returns its result through an out or ref
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Syvoto.UniLock.Common.Types.HistoryFolder;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Common.CommonClassLib.HistoryFolder
{
    public interface IHistoryFolderHandler
    {
        bool CreateHistoryFolderPath(out string folderPath, HistoryFolderType type, DateTime folderId, string subPath = "");
        bool CreateHistoryFolder(out DirectoryInfo folder, LogFileSetupBase fileSetup, DateTime folderId);

        bool GetHistoryBaseFolder(out DirectoryInfo folder, HistoryFolderType type, string subPath = "");
        bool GetHistorySubFolders(out DirectoryInfo[] subFolders, HistoryFolderType type, string subPath = "");

        bool GetHistoryFolderIds(out List<DateTime> folderIds, HistoryFolderType type, string subPath = "");

        /// <summary>
        /// The folder is passed by ref, so an implementation may swap in a new DirectoryInfo for
        /// the caller.
        /// </summary>
        bool EnsureFolderExists(ref DirectoryInfo folder);
    }
}
