/*
 * Uses the same pattern for SQL2008_R2_RTM. One download entry for 32-bit systems and one for
 * 64-bit systems are handed to SqlServerInfoBase, and the Version override ties them to that
 * release.
 */
using System.Collections.Generic;
using static Syvoto.General.Management.SystemInfo.Hardware;

namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    public class SQL2008R2RtmInfo : SqlServerInfoBase
	{
		public SQL2008R2RtmInfo()
            : base(new List<SqlServerDownloadInfo>
			       	{
						new SqlServerDownloadInfo(OSBit.Bit32, 58, "https://go.microsoft.com/fwlink/?LinkId=186782&clcid=0x409"),
			       		new SqlServerDownloadInfo(OSBit.Bit64, 74, "https://go.microsoft.com/fwlink/?LinkId=186784&clcid=0x409")
			       	})
		{
		}

		public override SqlServerVersion Version { get { return SqlServerVersion.SQL2008_R2_RTM; } }
	}
}
