using System.IO;
using System.Management;

namespace Syvoto.SharedLibrary.TypeExtensions
{
    /// <summary>
    /// Class: string type extensions
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Path separator character
        /// </summary>
        private const string PATH_SEPARATOR = @"\";

        /// <summary>
        /// Uri separator character
        /// </summary>
        private const string URI_SEPERATOR = "/";

        /// <summary>
        /// Converts a path to that used by windows UNC pathing.
        /// </summary>
        /// <param name="path">The path to convert.</param>
        /// <returns>The UNC flavored path.</returns>
        public static string ToUNCPath(this string path)
        {
            // Null or empty input is returned unchanged, with no WMI query made.
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            DirectoryInfo info = new DirectoryInfo(path);
            // The root "X:\" is trimmed to "X:", which is the form Win32_LogicalDisk uses in its
            // Name field.
            string root = info.Root.Name.Replace(PATH_SEPARATOR, string.Empty);

            // Single quotes are escaped so a root containing one cannot end the WQL string literal
            // early.
            string select = string.Format("SELECT * FROM Win32_LogicalDisk WHERE NAME = '{0}'", root.Replace("'", "\\'"));

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ObjectQuery(select));
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        // ProviderName is set only for network drives, so local disks fall through
                        // and keep their drive-letter path.
                        if (share["Name"].ToString() == root && share["ProviderName"] != null)
                        {
                            // For example, "X:\data" with provider "\\server\share" becomes
                            // "\\server\share\data".
                            info = new DirectoryInfo(info.FullName.Replace(info.Root.Name, share["ProviderName"] + PATH_SEPARATOR));
                            break;
                        }
                    }
                    catch 
                    {
                        // skip this item.
                    }
                }
            }
            catch  
            {
                // swallow exception.
            }

            // On any WMI failure, or when no mapped drive matches, the original full path is
            // returned.
            return info.FullName;
        }
    }
}
