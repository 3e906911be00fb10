/*
 * Wraps one SMO Database together with the SQLServer it came from. It offers size figures,
 * online/offline switching, table checks, file growth settings, shrinking and row counts. Most
 * members go straight to the SMO object. The maintenance methods catch their exceptions, report
 * them through the shared tracer and return false or a default. The row-count methods and
 * DatabaseFile throw instead. File listings are read under the static SQLServer.DatabaseLock after
 * a Refresh. Disposing the wrapper also disposes the SQLServer, so the two share one lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Diagnostics;
using Microsoft.SqlServer.Management.Smo;
using Syvoto.General.Management.SqlServer.Exceptions;

namespace Syvoto.General.Management.SqlServer
{
	public class SQLDatabase : SQLConsumer, IDisposable
	{
		/// <summary>
		/// Owned by this instance: Dispose disposes it, so it must not be shared with another
		/// SQLDatabase that is still in use.
		/// </summary>
		private SQLServer m_SqlServer;
		private Database m_SmoDatabase;
		private bool m_Disposed = false;


		internal SQLDatabase(Database smoDatabase, SQLServer sqlServer)
		{
			m_SmoDatabase = smoDatabase;
			m_SqlServer = sqlServer;
		}

        #region  Properties


        public Database SmoDatabase
		{
			get { return m_SmoDatabase; }
		}

		public double DatabaseSize
		{
			get
			{
				// Recalculating first makes Size reflect current space usage; SMO reports it in
				// megabytes, so 10 becomes 10 × 1024 × 1024 = 10,485,760 bytes.
				m_SmoDatabase.RecalculateSpaceUsage();
				return m_SmoDatabase.Size * 1024 * 1024;
			}
		}

		public double DatabaseSizeLimit
		{
			get { return m_SqlServer.DatabaseSizeLimit; }
		}

		public double MasterFilesSize
		{
			get
			{
				// Adds up the Size of every data file in every file group; SMO file sizes are in
				// kilobytes, so two 2048 KB files give 4096 × 1024 = 4,194,304 bytes.
				return m_SmoDatabase.FileGroups.Cast<FileGroup>().Sum(filegroup => filegroup.Files.Cast<DataFile>().Sum(file => file.Size)) * 1024;
			}
		}

		public double TransactionLogFilesSize
		{
			get
			{
				// Same kilobyte-to-byte conversion as MasterFilesSize, over the log files only.
				return m_SmoDatabase.LogFiles.Cast<LogFile>().Sum(file => file.Size) * 1024;
			}
		}

		public bool IsOnline
		{
			// Status is a flag set, so the database counts as online whenever the Normal bit is
			// present, even alongside other bits.
			get { return (Status & DatabaseStatus.Normal) == DatabaseStatus.Normal; }
		}

		public string Name
		{
			get { return m_SmoDatabase.Name; }
		}

		public DatabaseStatus Status
		{
			get
			{
				// Offline is the fallback when there is no SMO object or reading Status throws, so
				// this property itself never throws.
				DatabaseStatus dbStatus = DatabaseStatus.Offline;

				try
				{
					if (m_SmoDatabase != null)
						dbStatus = m_SmoDatabase.Status;
				}
				catch
				{ }

				return dbStatus;
			}
		}

		public LogReuseWaitStatus LogReuseWaitStatus
		{
			get { return m_SmoDatabase.LogReuseWaitStatus; }
		}

		public string DatabaseFile
		{
			get
			{
				List<DataFile> databasefiles;
				if (GetDatabaseFiles(out databasefiles))
				{
					// SingleOrDefault returns null when no file name ends in .mdf, compared
					// case-insensitively, and throws when more than one does.
					DataFile filegroup = databasefiles.SingleOrDefault(n => n.FileName.ToLower().EndsWith(".mdf"));
					if (filegroup != null)
						return filegroup.FileName;
				}
				else
				{
					// Unlike DatabasePath, a failed file listing here throws, carrying the server
					// name.
					throw new SQLDatabaseFileError(m_SqlServer.ServerObject.Name);
				}

				return null;
			}
		}

		public string DatabasePath
		{
			get
			{
				string path = null;
				List<DataFile> databasefiles;
				if (GetDatabaseFiles(out databasefiles))
				{
					var filegroup = databasefiles.SingleOrDefault(n => n.FileName.ToLower().EndsWith(".mdf"));
					if (filegroup != null)
						path = System.IO.Path.GetDirectoryName(filegroup.FileName);
				}
				// Null when the listing fails or no .mdf file exists.
				return path;
			}
		}

		public static string GetDefaultTransactionLogName(string mdfFileName)
		{
			// Replaces every case-sensitive ".mdf", so "C:\Data\Shop.mdf" becomes
			// "C:\Data\Shop_log.ldf", while a name ending in ".MDF" comes back unchanged.
			return mdfFileName.Replace(".mdf", "_log.ldf");
		}

        #endregion


        #region  Methods


        public void ChangeState(bool online)
		{
			try
			{
				// Refresh first so that Status below is read from the server rather than from
				// cached state.
				m_SmoDatabase.Refresh();
				// Going online is requested unless the status is exactly Normal. Going offline
				// happens only when the Normal, RecoveryPending or Suspect bit is set, so an
				// already offline database is left alone.
				if (online && Status != DatabaseStatus.Normal)
					m_SmoDatabase.SetOnline();
				else if (!online && (Status & (DatabaseStatus.Normal | DatabaseStatus.RecoveryPending | DatabaseStatus.Suspect)) != 0)
					m_SmoDatabase.SetOffline();

				// Alter runs in both directions, even when neither branch fired; any failure is
				// traced together with the status at that moment instead of thrown.
				m_SmoDatabase.Alter();
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}  status={1}", false, 2, ex.ToString(), Status.ToString()));
			}
		}

		public bool VerifyTable(string tableName)
		{
			bool tableExists = false;

			try
			{
				if (m_SmoDatabase != null)
				{
					// False both when the table is missing and when the lookup throws, so callers
					// cannot tell the two cases apart.
					tableExists = m_SmoDatabase.Tables.Contains(tableName);
				}
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
			}

			return tableExists;
		}

		/// <summary>
		/// Set growth type and growth of the master files of the database.
		/// </summary>
		/// <param name="growthType">growth type</param>
		/// <param name="growth">growth size</param>
		public bool SetMasterFilesGrowthMode(FileGrowthType growthType, double growth)
		{
			bool success = false;

			try
			{
				foreach (FileGroup filegroup in m_SmoDatabase.FileGroups)
				{
					foreach (DataFile databaseFile in filegroup.Files)
					{
						bool isModified = false;

						if (databaseFile.GrowthType != growthType)
						{
							databaseFile.GrowthType = growthType;
							isModified = true;
						}
						// Growth values within 1.0 of each other count as equal, so a file at 10
						// asked for 10.5 is left untouched.
						if (Math.Abs(databaseFile.Growth - growth) > 1.0)
						{
							databaseFile.Growth = growth;
							isModified = true;
						}

						// Alter is called per file and only for changed files. Success therefore
						// means at least one file was altered, and it stays true if a later file
						// throws.
						if (isModified)
						{
							databaseFile.Alter();
							success = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
			}

			return success;
		}

		/// <summary>
		/// shrink the master files of which less than 20% is used
		/// </summary>
		/// <returns></returns>
		public bool ShrinkMasterFiles()
		{
			bool shrinkFiles = false;

			try
			{
				//check and shrink db
				foreach (FileGroup filegroup in m_SmoDatabase.FileGroups)
				{
					foreach (DataFile databaseFile in filegroup.Files)
					{
						//shrink file if the used space is less than 20%
						if (databaseFile.UsedSpace / databaseFile.Size < 0.2)
						{
							// UsedSpace and Size are both in kilobytes. For 10,000 KB used of
							// 100,000 KB (10%) the file qualifies, and the target is (10,000 × 2)
							// / 1024 = 19 MB, leaving room to double.
							databaseFile.Shrink(GetNewSizeMB(databaseFile.UsedSpace, 2), ShrinkMethod.Default);
							shrinkFiles = true;
						}
					}
				}

				//rebuild indices
				if (shrinkFiles)
				{
					//re-build indizes to improve performance
					foreach (Table table in m_SmoDatabase.Tables)
					{
						foreach (Index index in table.Indexes)
						{
							// Shrinking can fragment indexes, so every index of every table is
							// rebuilt and statistics are updated, but only after at least one file
							// shrank.
							index.Rebuild();
						}
					}

					m_SmoDatabase.UpdateIndexStatistics();
				}
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
			}

			return shrinkFiles;
		}

		/// <summary>
		/// shrink the transaction log files of which less than 40% is used
		/// </summary>
		/// <returns></returns>
		public bool ShrinkTransactionLogFiles()
		{
			bool shrinkFiles = false;

			try
			{
				//check and shrink db
				foreach (LogFile logFile in m_SmoDatabase.LogFiles)
				{
					//shrink file if the used space is less than 40%
					if (logFile.UsedSpace / logFile.Size < 0.4)
					{
						// Log files qualify below 40% use and keep 1.5 times their used space, so
						// 20,480 KB used gives (20,480 × 1.5) / 1024 = 30 MB.
						logFile.Shrink(GetNewSizeMB(logFile.UsedSpace, 1.5), ShrinkMethod.Default);
						shrinkFiles = true;
					}
				}
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
			}

			try
			{
				// Statistics are updated in a separate try block, whether or not any log file
				// shrank or the shrink loop failed.
				m_SmoDatabase.UpdateIndexStatistics();
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}  NOTE: If due to FileNotFoundException for file 'Microsoft.SqlServer.BatchParser', install the SQL Server with the version (10 = 2008, 10.5 = 2008 R2, 11 = 2012, 12 = 2014 etc.) specified in the FileNotFoundException.", false, 2, ex.ToString()));
			}

			return shrinkFiles;
		}

		private int GetNewSizeMB(double sizeKiloByte, double multiplyFactor)
		{
			// The cast truncates toward zero, so anything under 1024 KB after multiplying yields 0
			// MB.
			return (int)((sizeKiloByte * multiplyFactor) / 1024);
		}

		public bool IsValid()
		{
			return (SmoDatabase != null);
		}

		public Dictionary<string, long> GetTablesRowCount()
		{
			if (m_SmoDatabase == null)
				throw new System.InvalidOperationException("The database is not set!");

			var result = new Dictionary<string, long>(m_SmoDatabase.Tables.Count);

			foreach (Table table in m_SmoDatabase.Tables)
			{
				// Keys are table names without schema, and Add throws on a repeated key.
				result.Add(table.Name, table.RowCount);
			}

			return result;
		}

		public long GetTableRowCount(string tableName)
		{
			// -1 signals that the table does not exist.
			long result = -1;

			if (m_SmoDatabase == null)
				throw new System.InvalidOperationException("The database is not set!");


			if (m_SmoDatabase.Tables.Contains(tableName))
			{
				Table table = m_SmoDatabase.Tables[tableName];
				if (table != null)
					result = table.RowCount;
			}

			return result;
		}

        public void Dispose()
		{
			// A second call does nothing. Afterwards the SMO object is null, so IsValid returns
			// false.
			if (!m_Disposed)
			{
				if (m_SqlServer != null)
				{
					m_SqlServer.Dispose();
					m_SqlServer = null;
				}
				
				m_SmoDatabase = null;

				m_Disposed = true;
			}
		}

        #endregion


        #region  Private Methods


        private bool GetDatabaseFiles(out List<DataFile> dataFiles)
		{
			// The out list is never null, even on failure, but it may then hold the files added
			// before the exception.
			dataFiles = new List<DataFile>();

			bool success = true;
			
			try
			{
				// The static lock serializes file listings across all SQLDatabase instances.
				lock (SQLServer.DatabaseLock)
				{
					m_SmoDatabase.Refresh();
					
					// First we get the Datafiles
					if (m_SmoDatabase.FileGroups != null)
					{
						foreach (FileGroup filegroup in m_SmoDatabase.FileGroups)
						{
							foreach (DataFile dataFile in filegroup.Files)
							{
								dataFiles.Add(dataFile);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure, including one from Refresh, is reported only through the false
				// result.
				success = false;
			}

			return success;
		}


        #endregion

	}
}
