using System;
using System.IO;
using System.Linq;

namespace Syvoto.SharedLibrary.FilesFolders
{
    /// <summary>
    /// Klasse til håndtering af undermapper, f.eks. en række af tidsstemplede backup mapper
    /// </summary>
    public static class Folders
    {
        /// <summary>
        /// The subfolders of a folder whose names contain the given text; none when the folder
        /// does not exist.
        /// </summary>
        public static DirectoryInfo[] GetFoldersInFolder(DirectoryInfo folder, string nameContains)
        {
            if (!folder.Exists)
            {
                return new DirectoryInfo[0];
            }

            return folder.GetDirectories()
                .Where(d => d.Name.IndexOf(nameContains, StringComparison.OrdinalIgnoreCase) >= 0)
                .ToArray();
        }

        /// <summary>
        /// Keeps the last folderCount folders in name order (the names start with their time
        /// stamp) and deletes the others. Returns the number of folders deleted.
        /// </summary>
        public static int AjustFoldersInFolder(DirectoryInfo[] folders, int folderCount)
        {
            var deleted = 0;

            foreach (var folder in folders.OrderByDescending(f => f.Name, StringComparer.Ordinal).Skip(folderCount))
            {
                if (FileCopy.DeleteFolder(folder.FullName))
                {
                    deleted++;
                }
            }

            return deleted;
        }
    }
}
