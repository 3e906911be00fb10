/*
 * Exception raised for a SqlServerVersion that cannot be handled. It keeps that version and
 * appends it after the base text in ToString.
 */
using System;

namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
	public class NotSupportedSqlServerException : ApplicationException
	{
		public NotSupportedSqlServerException(SqlServerVersion version)
			: base(string.Format("Unsupported SQL Server version"))
		{
			Version = version;
		}

		public SqlServerVersion Version { get; private set; }

		public override string ToString()
		{
			return string.Format("{0}  Version {1}", base.ToString(), Version);
		}
	}
}
