/*
 * Describes the SQL2014_SP1 packages, one per OS bitness. The two SqlServerDownloadInfo entries go
 * to SqlServerInfoBase, and Version names the release they belong to.
 */
using System.Collections.Generic;
using static Syvoto.General.Management.SystemInfo.Hardware;

namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
	public class SQL2014Sp1Info : SqlServerInfoBase
	{
		public SQL2014Sp1Info()
			: base(new List<SqlServerDownloadInfo>
			       	{
						new SqlServerDownloadInfo(OSBit.Bit32, 265, "https://download.microsoft.com/download/1/5/6/156992E6-F7C7-4E55-833D-249BD2348138/ENU/x86/SQLEXPR_x86_ENU.exe"),
			       		new SqlServerDownloadInfo(OSBit.Bit64, 304, "https://download.microsoft.com/download/1/5/6/156992E6-F7C7-4E55-833D-249BD2348138/ENU/x64/SQLEXPR_x64_ENU.exe")
			       	})
		{
		}

		public override SqlServerVersion Version { get { return SqlServerVersion.SQL2014_SP1; } }
	}
}
