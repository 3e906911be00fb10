/*
 * Describes the SQL2005_SP4 setup package. The base class receives one SqlServerDownloadInfo per
 * OS bitness, each with a number and an installer address, and Version reports which release these
 * entries belong to.
 */
using System.Collections.Generic;
using static Syvoto.General.Management.SystemInfo.Hardware;

namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
	public class SQL2005Sp4Info : SqlServerInfoBase
	{
		public SQL2005Sp4Info()
			: base(new List<SqlServerDownloadInfo>
			       	{
						new SqlServerDownloadInfo(OSBit.Bit32, 36, "https://download.microsoft.com/download/8/4/D/84DFA98B-CA99-4D53-81C5-CECFF9D20A38/SQLEXPR32.EXE"),
			       		new SqlServerDownloadInfo(OSBit.Bit64, 55, "https://download.microsoft.com/download/8/4/D/84DFA98B-CA99-4D53-81C5-CECFF9D20A38/SQLEXPR.EXE")
			       	})
		{
		}

		public override SqlServerVersion Version { get { return SqlServerVersion.SQL2005_SP4; } }
	}
}
