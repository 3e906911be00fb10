/*
 * Static helpers that build SMO objects for database work: a PRIMARY filegroup with one .mdf data
 * file for a new database, a full database Backup configured from SQLBackupSettings, connection
 * string parsing, and mapping both ways between ULFileGrowthType and SMO's FileGrowthType.
 */
using System;
using Microsoft.SqlServer.Management.Smo;
using System.Data.SqlClient;
using System.IO;

namespace Syvoto.General.Management.SqlServer
{
  public static class SQLFactory
  {
    public const string PRIMARY_DATABASEFILES = "PRIMARY";
    public const ULFileGrowthType LOGDB_FILE_GROWTH_TYPE = ULFileGrowthType.KB;
    /// <summary>
    /// Used as the growth step of the .mdf data file together with KB growth, so the file grows
    /// 10000 KB at a time.
    /// </summary>
    public const double LOGDB_FILE_GROWTH_SIZE = 10000d;

    // Create a filegroup for the release after we have created a new database
    public static FileGroup CreateFileGroupForDatabase(ref Database db, string alternativeDataPath)
    {
      // The data file takes the database name as its logical name and name.mdf as its physical
      // file, e.g. database Sales gives <alternativeDataPath>\Sales.mdf.
      var databaseName = db.Name;
      var filename = string.Format("{0}.mdf", databaseName);

      // Create first the PRIMARY file group
      // primary file (.mdf)
      var fg = new FileGroup(db, PRIMARY_DATABASEFILES);
      DataFile df = null;

      // alternative database path specified
      if (alternativeDataPath != string.Empty)
      {
        if (!Directory.Exists(alternativeDataPath))
        {
          Directory.CreateDirectory(alternativeDataPath);
        }

        df = new DataFile(fg, databaseName, string.Format(@"{0}\{1}", alternativeDataPath, filename));
        df.GrowthType = ConvertFileGrowthType(ULFileGrowthType.KB);
        // growth
        df.Growth = SQLFactory.LOGDB_FILE_GROWTH_SIZE;
      }
      else
      {
        // An empty path is rejected, because no default location for the data file is worked out
        // here.
        throw new Syvoto.General.Management.SQLDatabaseException("Failed to create PRIMARY file group for database",
                                               databaseName,
                                               DatabaseExceptionType.CreateFiles);
      }
      fg.Files.Add(df);
      return fg;
    }

    public static SqlConnectionStringBuilder ParseConnectionString(string ConnectionString)
    {
      return new SqlConnectionStringBuilder(ConnectionString);
    }

    public static string GetInstanceInConnectionString(string ConnectionString)
    {
      return ParseConnectionString(ConnectionString).DataSource;
    }

    #region Backup
    internal static Backup CreateBackupObject(SQLBackup.SQLBackupSettings backupSettings)
    {
      var smoBackup = new Backup
        {
          Action = BackupActionType.Database
        };

      smoBackup.Checksum = true;
      smoBackup.Database = backupSettings.Database.SmoDatabase.Name;
      smoBackup.LogTruncation = BackupTruncateLogType.NoTruncate;
      // Only the PRIMARY filegroup is listed, matching the filegroup built by
      // CreateFileGroupForDatabase.
      smoBackup.DatabaseFileGroups.Add(PRIMARY_DATABASEFILES);
      smoBackup.BackupSetName = backupSettings.BackupSet;
      smoBackup.BackupSetDescription = backupSettings.BackupSetDescription;
      smoBackup.Incremental = false;

      // add as only as a device
      var devItem = new BackupDeviceItem(backupSettings.BackupFilename, DeviceType.File);
      // The single file device is named from BackupFilename, whose getter creates the StoragePath
      // directory when one is set, so building this object already touches the file system.
      smoBackup.Devices.Add(devItem);

      // set the expirationdate
      smoBackup.ExpirationDate = DateTime.Now.AddYears(1);
      return smoBackup;
    }
    #endregion

    /// <summary>
    /// Maps KB and Percent one to one; any other value, including None, becomes
    /// FileGrowthType.None. The overload below is the exact reverse.
    /// </summary>
    public static FileGrowthType ConvertFileGrowthType(ULFileGrowthType Type)
    {
      switch (Type)
      {
        case ULFileGrowthType.KB:
          return FileGrowthType.KB;

        case ULFileGrowthType.Percent:
          return FileGrowthType.Percent;

        default:
          return FileGrowthType.None;
      }
    }

    public static ULFileGrowthType ConvertFileGrowthType(FileGrowthType Type)
    {
      switch (Type)
      {
        case FileGrowthType.KB:
          return ULFileGrowthType.KB;

        case FileGrowthType.Percent:
          return ULFileGrowthType.Percent;

        default:
          return ULFileGrowthType.None;
      }
    }
  }
}
