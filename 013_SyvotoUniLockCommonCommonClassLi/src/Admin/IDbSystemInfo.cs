using Syvoto.UniLock.Common.Types.DataContracts.Admin;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.Admin
{
	/// <summary>
	/// Database server information: whether the server is up, whether the UniLock databases are
	/// complete, their connection info and the folder a database lies in.
	/// </summary>
	public interface IDbSystemInfo
	{
		bool IsDatabaseServerUp(string dbServerInstance);

		bool VerifyDatabaseContents(string dbServerInstance);

		ULConnectedDbInfo GetUniLockDbConnectionInfo(string dbServerInstance);

		ULDbInfo GetUniLockDbConnectionInfo(string dbServerInstance, DatabaseType dbType);

		string GetDatabaseDirectory(string dbServerInstance, string dbName);
	}
}
