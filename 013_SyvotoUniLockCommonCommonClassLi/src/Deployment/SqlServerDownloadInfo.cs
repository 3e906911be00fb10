using static Syvoto.General.Management.SystemInfo.Hardware;

namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    /// <summary>
    /// Describes one setup download for one OS bitness. The values cannot change after construction
    /// because the setters are private.
    /// </summary>
    public class SqlServerDownloadInfo
    {
        public SqlServerDownloadInfo(OSBit osVersion, int size, string url)
        {
            OsVersion = osVersion;
            Size = size;
            Url = url;
        }

        /// <summary>
        /// Gets OsVersion for sql server download
        /// </summary>
        public OSBit OsVersion { get; private set; }

        /// <summary>
        /// Gets Size for sql server download
        /// </summary>
        public int Size { get; private set; }

        /// <summary>
        /// Gets url to download sql server
        /// </summary>
        public string Url { get; private set; }
    }
}
