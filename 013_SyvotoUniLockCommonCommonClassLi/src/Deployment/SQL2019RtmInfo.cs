/*
 * Supplies the SQL Server 2019 RTM version and its one download entry, which is for x64 only.
 */
using System.Collections.Generic;
using static Syvoto.General.Management.SystemInfo.Hardware;

namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    /// <summary>
    /// SQL server versions info
    /// </summary>
    public class SQL2019RtmInfo : SqlServerInfoBase
    {
        /// <summary>
        /// Only x64 is registered, so DownloadInfo for any other bitness returns null.
        /// </summary>
        public SQL2019RtmInfo()
            : base(new List<SqlServerDownloadInfo>
            {
                new SqlServerDownloadInfo(OSBit.x64, 255, "https://go.microsoft.com/fwlink/?linkid=866658")
            })
        {
        }

        public override SqlServerVersion Version
        {
            get { return SqlServerVersion.SQL2019_RTM; }
        }
    }
}
