/*
 * Holds a version's download entries per OS bitness and lets subclasses state which SQL Server
 * version they describe.
 */
using static Syvoto.General.Management.SystemInfo.Hardware;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    public abstract class SqlServerInfoBase
    {
        private readonly List<SqlServerDownloadInfo> m_DownLoadInfos;

        protected SqlServerInfoBase(List<SqlServerDownloadInfo> downLoadInfos)
        {
            m_DownLoadInfos = downLoadInfos;
        }

        public abstract SqlServerVersion Version { get; }

        public SqlServerDownloadInfo DownloadInfo(OSBit osVersion)
        {
            // Returns the first entry whose bitness matches, or null when there is none.
            return m_DownLoadInfos.FirstOrDefault(i => i.OsVersion == osVersion);
        }
    }
}
