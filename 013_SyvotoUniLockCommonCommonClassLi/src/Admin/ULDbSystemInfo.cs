/*
 * Answers database-server queries: whether a server is reachable, which system databases are
 * attached and where, whether they hold the expected tables, and which directory holds a given
 * database. The way each query is answered is fixed when the instance is created. CreateForService
 * binds each public query to an _Admin method that works through the shared CachedSQLServer.
 * CreateForClient binds each query to a _User method that forwards the call to
 * ULServiceAdmin.Instance.Admin. Every _Admin method follows the same sequence: CacheServer for
 * the instance, GetInstance for the work, then ReleaseInstance and disposal of any SQLDatabase in
 * finally.
 */
using System;
using System.Runtime.CompilerServices;
using Syvoto.General.Management.SqlServer;
using Syvoto.General.Management.SqlServer.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.Admin;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.Admin
{
	public class ULDbSystemInfo : IDbSystemInfo
	{
		/// <summary>
		/// Each delegate field points at either the _Admin or the _User variant of one query. The
		/// fields are set only in CreateInstance, and the public methods do nothing but invoke
		/// them.
		/// </summary>
		private ULDbSystemInfo.DbTest m_IsDbUp;

		private ULDbSystemInfo.DbTest m_VerifyDb;

		private ULDbSystemInfo.DbConnectInfo m_ConnectInfo;

		private ULDbSystemInfo.DbParamInfo m_ParamInfo;

		private ULDbSystemInfo.DbConnectInfoSingleDb m_SingleDbConnectInfo;

		private delegate ULConnectedDbInfo DbConnectInfo(string dbInstance);

		private delegate ULDbInfo DbConnectInfoSingleDb(string dbInstance, DatabaseType dbType);

		private delegate string DbParamInfo(string dbInstance, string dbName);

		private delegate bool DbTest(string dbInstance);

		/// <summary>
		/// Protected, so outside code obtains instances through CreateForClient or
		/// CreateForService, which set the delegate fields the public queries depend on.
		/// </summary>
		protected ULDbSystemInfo()
		{
		}

		public static IDbSystemInfo CreateForClient()
		{
			return ULDbSystemInfo.CreateInstance(false);
		}

		public static IDbSystemInfo CreateForService()
		{
			return ULDbSystemInfo.CreateInstance(true);
		}

		/// <summary>
		/// A true createForAdmin selects the _Admin methods and false selects the _User ones. An
		/// exception during binding is traced and the instance is still returned.
		/// </summary>
		private static IDbSystemInfo CreateInstance(bool createForAdmin)
		{
			ULDbSystemInfo uLDbSystemInfo = new ULDbSystemInfo();
			try
			{
				if (createForAdmin)
				{
					uLDbSystemInfo.m_ConnectInfo = new ULDbSystemInfo.DbConnectInfo(uLDbSystemInfo.GetUniLockDbConnectionInfo_Admin);
					uLDbSystemInfo.m_IsDbUp = new ULDbSystemInfo.DbTest(uLDbSystemInfo.IsDatabaseServerUp_Admin);
					uLDbSystemInfo.m_VerifyDb = new ULDbSystemInfo.DbTest(uLDbSystemInfo.VerifyDatabaseContents_Admin);
					uLDbSystemInfo.m_ParamInfo = new ULDbSystemInfo.DbParamInfo(uLDbSystemInfo.GetDbDirectory_Admin);
					uLDbSystemInfo.m_SingleDbConnectInfo = new ULDbSystemInfo.DbConnectInfoSingleDb(uLDbSystemInfo.GetUniLockDbConnectionInfo_Admin);
				}
				else
				{
					uLDbSystemInfo.m_ConnectInfo = new ULDbSystemInfo.DbConnectInfo(uLDbSystemInfo.GetUniLockDbConnectionInfo_User);
					uLDbSystemInfo.m_IsDbUp = new ULDbSystemInfo.DbTest(uLDbSystemInfo.IsDatabaseServerUp_User);
					uLDbSystemInfo.m_VerifyDb = new ULDbSystemInfo.DbTest(uLDbSystemInfo.VerifyDatabaseContents_User);
					uLDbSystemInfo.m_ParamInfo = new ULDbSystemInfo.DbParamInfo(uLDbSystemInfo.GetDbDirectory_User);
					uLDbSystemInfo.m_SingleDbConnectInfo = new ULDbSystemInfo.DbConnectInfoSingleDb(uLDbSystemInfo.GetUniLockDbConnectionInfo_User);
				}
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceCritical("ULDbSystemInfo::CreateInstance  Exception  {0}", new object[]
				{
					ex.ToString()
				});
			}
			return uLDbSystemInfo;
		}

		/// <summary>
		/// The _User methods forward straight to the admin service client with no error handling
		/// here, so any exception it throws reaches the caller.
		/// </summary>
		public bool IsDatabaseServerUp_User(string dbServerInstance)
		{
			return ULServiceAdmin.Instance.Admin.IsDatabaseServerOnline(dbServerInstance);
		}

		public bool IsDatabaseServerUp_Admin(string dbServerInstance)
		{
			// The server is cached before GetInstance is used, and ReleaseInstance in finally runs
			// on every path, including after an exception.
			CachedSQLServer.CacheServer(dbServerInstance);
			bool result = false;
			try
			{
				// Being able to create a database is taken as "up". A connect failure clears the
				// cached server, and any other exception just yields false.
				if (CachedSQLServer.GetInstance().CanCreateDatabase)
				{
					result = true;
				}
			}
			catch (SQLConnectException)
			{
				CachedSQLServer.Clear();
			}
			catch (Exception)
			{
			}
			finally
			{
				CachedSQLServer.ReleaseInstance();
			}
			return result;
		}

		public ULConnectedDbInfo GetUniLockDbConnectionInfo_User(string dbServerInstance)
		{
			return ULServiceAdmin.Instance.Admin.GetAttachedDatabaseInfo(dbServerInstance);
		}

		public ULDbInfo GetUniLockDbConnectionInfo_Admin(string dbServerInstance, DatabaseType dbType)
		{
			CachedSQLServer.CacheServer(dbServerInstance);
			Syvoto.General.Management.SqlServer.SQLDatabase sQLDatabase = null;
			ULDbInfo uLDbInfo = new ULDbInfo();
			try
			{
				// The ULDbInfo fields stay at their defaults unless the server allows database
				// creation and a database exists under dbType's logical name. When both hold,
				// Present reflects whether that database is online.
				if (CachedSQLServer.GetInstance().CanCreateDatabase)
				{
					sQLDatabase = CachedSQLServer.GetInstance().GetDatabase(UTDatabase.Instance.DbNameInfo.GetLogicalName(dbType));
					if (sQLDatabase != null)
					{
						uLDbInfo.DatabaseName = sQLDatabase.Name;
						uLDbInfo.DatabaseFile = sQLDatabase.DatabaseFile;
						uLDbInfo.Present = sQLDatabase.IsOnline;
					}
				}
			}
			catch (SQLConnectException)
			{
				CachedSQLServer.Clear();
			}
			catch (Exception)
			{
			}
			finally
			{
				CachedSQLServer.ReleaseInstance();
				if (sQLDatabase != null)
				{
					sQLDatabase.Dispose();
				}
			}
			return uLDbInfo;
		}

		public ULDbInfo GetUniLockDbConnectionInfo_User(string dbServerInstance, DatabaseType dbType)
		{
			return ULServiceAdmin.Instance.Admin.GetAttachDatabaseInfoForSingleDatabase(dbServerInstance, dbType);
		}

		public ULConnectedDbInfo GetUniLockDbConnectionInfo_Admin(string dbServerInstance)
		{
			CachedSQLServer.CacheServer(dbServerInstance);
			ULConnectedDbInfo uLConnectedDbInfo = null;
			Syvoto.General.Management.SqlServer.SQLDatabase sQLDatabase = null;
			Syvoto.General.Management.SqlServer.SQLDatabase sQLDatabase2 = null;
			try
			{
				// The result is built with the server host name before the databases are looked
				// up. A failure after this point therefore still returns the host name, plus
				// whatever was filled in before the failure.
				uLConnectedDbInfo = new ULConnectedDbInfo(CachedSQLServer.GetInstance().Hostname);
				sQLDatabase = CachedSQLServer.GetInstance().GetDatabase(UTDatabase.Instance.DbNameInfo.SysNameDataDB);
				sQLDatabase2 = CachedSQLServer.GetInstance().GetDatabase(UTDatabase.Instance.DbNameInfo.SysNameLogDB);
				// The log database is reported only when the data database is online. For example,
				// with the data database offline and the log database online, both entries stay
				// unfilled.
				if (sQLDatabase != null && sQLDatabase.IsOnline)
				{
					uLConnectedDbInfo.DataDb.DatabaseFile = sQLDatabase.DatabaseFile;
					uLConnectedDbInfo.DataDb.DatabaseName = sQLDatabase.Name;
					if (sQLDatabase2 != null && sQLDatabase2.IsOnline)
					{
						uLConnectedDbInfo.LogDb.DatabaseFile = sQLDatabase2.DatabaseFile;
						uLConnectedDbInfo.LogDb.DatabaseName = sQLDatabase2.Name;
					}
				}
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError("ULDbSystemInfo::GetUniLockDbConnectionInfo_Admin  Exception  {0} - DbServerInstance={1}", new object[]
				{
					ex.ToString(),
					dbServerInstance
				});
			}
			finally
			{
				CachedSQLServer.ReleaseInstance();
				if (sQLDatabase != null)
				{
					sQLDatabase.Dispose();
				}
				if (sQLDatabase2 != null)
				{
					sQLDatabase2.Dispose();
				}
				// Guarantees a non-null result: if even the host-name lookup threw, an info object
				// with an empty host name is returned.
				if (uLConnectedDbInfo == null)
				{
					uLConnectedDbInfo = new ULConnectedDbInfo(string.Empty);
				}
			}
			return uLConnectedDbInfo;
		}

		public bool VerifyDatabaseContents_User(string dbServerInstance)
		{
			return ULServiceAdmin.Instance.Admin.ValidateDatabaseStructure(dbServerInstance);
		}

		public bool VerifyDatabaseContents_Admin(string dbServerInstance)
		{
			CachedSQLServer.CacheServer(dbServerInstance);
			bool flag = false;
			Syvoto.General.Management.SqlServer.SQLDatabase sQLDatabase = null;
			try
			{
				// Both checks fold into flag with &=. The result is true only if the data database
				// has all five listed tables and, when the log database is found, that database
				// has LogEntries. A missing data database leaves flag false whatever the log
				// database holds.
				sQLDatabase = CachedSQLServer.GetInstance().GetDatabase(UTDatabase.Instance.DbNameInfo.SysNameDataDB);
				System.Collections.Generic.Dictionary<string, long> dictionary = null;
				if (sQLDatabase != null)
				{
					dictionary = sQLDatabase.GetTablesRowCount();
					flag = dictionary.ContainsKey("KPunkter");
					flag &= dictionary.ContainsKey("Lokaliteter");
					flag &= dictionary.ContainsKey("Afdelinger");
					flag &= dictionary.ContainsKey("MachineInfo");
					flag &= dictionary.ContainsKey("Tidstabeller");
				}
				sQLDatabase = CachedSQLServer.GetInstance().GetDatabase(UTDatabase.Instance.DbNameInfo.SysNameLogDB);
				if (sQLDatabase != null)
				{
					dictionary = sQLDatabase.GetTablesRowCount();
					flag &= dictionary.ContainsKey("LogEntries");
				}
				if (dictionary != null)
				{
					dictionary.Clear();
				}
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError("ULDbSystemInfo::VerifyDatabaseContents_Admin  Exception  {0} - DbServerInstance={1}", new object[]
				{
					ex.ToString(),
					dbServerInstance
				});
			}
			finally
			{
				CachedSQLServer.ReleaseInstance();
				if (sQLDatabase != null)
				{
					sQLDatabase.Dispose();
				}
			}
			return flag;
		}

		public string GetDbDirectory_User(string dbServerInstance, string databaseName)
		{
			return ULServiceAdmin.Instance.Admin.GetDatabaseDirectory(dbServerInstance, databaseName);
		}

		public string GetDbDirectory_Admin(string dbServerInstance, string databaseName)
		{
			CachedSQLServer.CacheServer(dbServerInstance);
			Syvoto.General.Management.SqlServer.SQLDatabase sQLDatabase = null;
			string result = null;
			try
			{
				sQLDatabase = CachedSQLServer.GetInstance().GetDatabase(databaseName);
				if (sQLDatabase != null)
				{
					// DirectoryInfo over the database file path is used only for its Parent, the
					// folder that holds the file; for example C:\Db\Main.mdf yields C:\Db. Null is
					// returned if the database is not found, if the path has no parent, or if an
					// exception is traced.
					System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(sQLDatabase.DatabaseFile);
					if (directoryInfo.Parent != null)
					{
						result = directoryInfo.Parent.FullName;
					}
				}
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError("ULDbSystemInfo::GetDbDirectory_Admin  Exception  {0} - DbServerInstance={1} - DatabaseName={2}", new object[]
				{
					ex.ToString(),
					dbServerInstance,
					databaseName
				});
			}
			finally
			{
				CachedSQLServer.ReleaseInstance();
				if (sQLDatabase != null)
				{
					sQLDatabase.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// The public queries dispatch through the delegates chosen in CreateInstance, so callers
		/// use the same interface whichever path is bound.
		/// </summary>
		public bool IsDatabaseServerUp(string dbServerInstance)
		{
			return this.m_IsDbUp(dbServerInstance);
		}

		public ULConnectedDbInfo GetUniLockDbConnectionInfo(string dbServerInstance)
		{
			return this.m_ConnectInfo(dbServerInstance);
		}

		public bool VerifyDatabaseContents(string dbServerInstance)
		{
			return this.m_VerifyDb(dbServerInstance);
		}

		public string GetDatabaseDirectory(string dbServerInstance, string dbName)
		{
			return this.m_ParamInfo(dbServerInstance, dbName);
		}

		public ULDbInfo GetUniLockDbConnectionInfo(string dbServerInstance, DatabaseType dbType)
		{
			return this.m_SingleDbConnectInfo(dbServerInstance, dbType);
		}
	}
}
