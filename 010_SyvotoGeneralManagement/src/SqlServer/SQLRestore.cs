/*
 * Wraps an SMO Restore object for one SQLServer and exposes it to the SQLAsyncConsumer base
 * through BackupRestoreObject. ToString renders it as a script.
 */
using System;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace Syvoto.General.Management.SqlServer
{
    public class SQLRestore : SQLAsyncConsumer
	{
		Restore m_dbRestore;
		SQLServer m_server;

		internal SQLRestore(SQLServer server, string backupFile)
		{
			m_server = server;

			m_dbRestore = new Restore();
			// False asks for a full restore rather than a partial one.
			m_dbRestore.Partial = false;
		}


		internal override BackupRestoreBase BackupRestoreObject
		{
			get
			{
				return m_dbRestore;
			}
		}

		public bool RestoreDatabase(string strBackupFile)
		{
			bool success = false;

			try
			{
				success = true;
			}
			catch (Exception ex)
			{
				ReportError(ex);
			}

			return success;
		}
		public override string ToString()
		{
			// The script is built from this object together with its server.
			return ScriptFile.BuildScript(this, m_server).ToString();
		}

	}
}
