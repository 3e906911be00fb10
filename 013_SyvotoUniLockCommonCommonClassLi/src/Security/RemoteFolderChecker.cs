using System;
using System.IO;

namespace Syvoto.UniLock.Common.CommonClassLib.Security
{
    /// <summary>
    /// Tells a local path from one on another machine.
    /// </summary>
    public static class RemoteFolderChecker
    {
        /// <summary>
        /// True for a path on a fixed or removable drive of this machine; false for a UNC path or a
        /// path on a mapped network drive. A relative path is taken from the current directory.
        /// </summary>
        public static bool IsPathAndFileLocal(string path)
        {
            var fullPath = Path.GetFullPath(path);
            if (new Uri(fullPath).IsUnc)
            {
                return false;
            }

            var root = Path.GetPathRoot(fullPath);
            return string.IsNullOrEmpty(root) || new DriveInfo(root).DriveType != DriveType.Network;
        }
    }
}
