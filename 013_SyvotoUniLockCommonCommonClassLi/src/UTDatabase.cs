/*
 * Manages the SQL Server data and log databases: it reads server and database properties, attaches
 * and detaches the database files, copies them, verifies and restores them from backup files,
 * shrinks them, and builds a new log database with its full schema. Nearly every public method
 * resolves its target through GetServer and GetDatabase. These fall back to the instance name in
 * the registry when the caller passes none, and they return null rather than throw. Restore and
 * verify report progress through DatabaseProgressEvent, and the instance fields m_RestoreType,
 * m_BytesToCopy and m_BytesCopied carry state between the restore steps and the event handlers.
 * Most methods trace exceptions and return a result code or false, but Detach and DetachDatabases
 * rethrow a captured failure after their cleanup. Static lists split the object types into tables
 * to truncate, tables to delete and types to ignore, and TableNameFromType maps those types to
 * table names.
 */
namespace Syvoto.UniLock.Common.CommonClassLib
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Security.AccessControl;
  using System.Security.Principal;
  using System.Threading;
  using General.Management.SqlServer;
  using Microsoft.SqlServer.Management.Common;
  using Microsoft.SqlServer.Management.Smo;
  using PropertyNotSetException = Microsoft.SqlServer.Management.Smo.PropertyNotSetException;
  using SharedLibrary.Configuration;
  using SharedLibrary.Diagnostics;
  using SharedLibrary.FilesFolders;
  using SharedLibrary.Sql;
  using SharedLibrary.Tracing;
  using SharedLibrary.TypeExtensions;
  using Types.DataContracts.EventObjects.ResultData;
  using Types.DataContracts.Enums;
  using Types.DbTypes;
  using Types;


  /// <summary>
  /// Exposes a shared instance through Instance, but the constructor is public, so any separately
  /// created object has its own shrink threads, progress state and subscribers.
  /// </summary>
  public sealed class UTDatabase
  {
    #region Fields and properties

    /// <summary>
    /// Backing field for Instance, created on first read and never replaced afterwards.
    /// </summary>
    private static UTDatabase _instance;

    /// <summary>
    /// Used around attach, detach and log creation to read a file's access rules before SQL Server
    /// takes or releases the file, and to apply those rules again afterwards, taking ownership
    /// first if the plain reapply fails.
    /// </summary>
    public FileAccessHandler FileAccess { get; } = new FileAccessHandler();

    /// <summary>
    /// Configured once in the constructor. CopyDatabaseFile and CreateNewLogLocal use it to copy an
    /// existing data or log file into a backup folder before that file is overwritten or replaced.
    /// </summary>
    private readonly Db.ULDbSystemBackup m_Backup;
    /// <summary>
    /// Holds at most one background log-shrink thread per database type. Finished threads stay in
    /// the dictionary until ShrinkDatabase finds them no longer alive and stores a new thread in
    /// their place.
    /// </summary>
    private readonly Dictionary<DatabaseType, Thread> m_ShrinkTransactionLogThreads;
    /// <summary>
    /// Used only by CreateNewLogLocal, which wraps the creation of the log tables in one
    /// serializable scope.
    /// </summary>
    private readonly Db.TransactionScopes.ITransactionScopeFactory m_TransactionScopeFactory;
    /// <summary>
    /// Creates the tables, keys, indexes and added columns of a new log database for the
    /// Create...Table helpers at the end of the class.
    /// </summary>
    private readonly Db.SchemaManipulation.ISchemaManipulatorSmo m_SchemaManipulatorSmo;

    #endregion


    /// <summary>
    /// Database ProgressEvent.
    /// </summary>
    public event Action<ProgressEvent> DatabaseProgressEvent;


    /// <summary>
    /// Sub-phase tag that SendProgressMessage copies into every ProgressEvent at the moment the
    /// event is raised. Verify and restore set it before each phase, so an event carries the value
    /// that is current when it fires, not the value from when its operation started.
    /// </summary>
    private int m_RestoreType;

    /// <summary>
    /// Total byte count for the file-copy phase of RestoreSqlServerFiles. It is reset to 0 and then
    /// filled by reference through FileCopy.GetTotalFilesSize before the copy starts.
    /// </summary>
    private long m_BytesToCopy;
    /// <summary>
    /// Running count of copied bytes. It is reset with m_BytesToCopy and grows in
    /// CopySubfolderEvent, which turns the ratio of the two into a percentage.
    /// </summary>
    private long m_BytesCopied;



    /// <summary>
    /// Singleton instance.
    /// </summary>
    public static UTDatabase Instance => _instance ?? (_instance = new UTDatabase());


    /// <summary>
    /// Use <see cref="DatabaseNames"/>.
    /// </summary>
    public DatabaseNames DbNameInfo { get; private set; }


    /// <summary>
    /// Constructor.
    /// </summary>
    public UTDatabase()
    {
      // Must be assigned before m_Backup is built below, because the backup's data and log file
      // names come from this object.
      this.DbNameInfo = new DatabaseNames();
      this.m_ShrinkTransactionLogThreads = new Dictionary<DatabaseType, Thread>();

      this.m_TransactionScopeFactory = new Db.TransactionScopes.TransactionScopeFactory();
      this.m_SchemaManipulatorSmo = new Db.SchemaManipulation.SchemaManipulatorSmo();

      // The backup root is the install folder. BackupSource.DbCopy later selects a subfolder name
      // beneath it.
      this.m_Backup = new Db.ULDbSystemBackup(UnilockFolders.GetFolder(FolderType.InstallMain)) { BackupDataFilename = this.DbNameInfo.DataDbName, BackupLogFilename = this.DbNameInfo.LogDbName };
    }


    /// <summary>
    /// Cleans up the backup folder using the specified folder count.
    /// </summary>
    /// <param name="backupPath">The backup path.</param>
    /// <param name="folderType">Type of the folder.</param>
    /// <param name="folderCount">The folder count.</param>
    public static void CleanupBackupFolders(string backupPath, BackupSource folderType, int folderCount)
    {
      // A non-positive count means no limit, so nothing is listed or deleted.
      if (folderCount <= 0)
        return;

      // With no path there is no folder to scan, so the method returns without tracing.
      if (string.IsNullOrEmpty(backupPath))
        return;

      try
      {
        // Only subfolders matching the backup-source name are passed to AjustFoldersInFolder,
        // which trims them against folderCount. Its return value is traced as the number of
        // folders deleted, and no trace is written when it is zero.
        DirectoryInfo[] dirs = Folders.GetFoldersInFolder(new DirectoryInfo(backupPath), Db.ULDbBackupNames.GetBackupSourceName(folderType));
        int folders = Folders.AjustFoldersInFolder(dirs, folderCount);
        if (folders > 0)
          SyvotoTrace.Tracer.TraceInformation("UTDatabase::CleanupBackupFolders  {0}  backup folder(s) have been deleted during a SystemBackup routine", folders);
      }
      catch (Exception ex)
      {
        // Cleanup is best effort. Callers such as DetachDatabases get no signal that it failed,
        // only the trace entry.
        SyvotoTrace.Tracer.TraceError("UTDatabase::CleanupBackupFolders  Exception  {0}", ex);
      }
    }

    /// <summary>
    /// Checks delete files list.
    /// </summary>
    public static void CheckDeleteFilesList()
    {
      // A diagnostic pass that records each enum value which none of the delete, truncate or
      // ignore lists covers. It changes nothing in the database.
      ICollection<UniLockObjectType> notInList = GetUniLockObjectTypesNotInLists();
      if (notInList.Count > 0)
      {
        foreach (UniLockObjectType type in notInList)
        {
          DebugInfo.AddMethodInfo($"Type not in tablelist or ignorelist: {type}");
        }
      }
    }

    /// <summary>
    /// Gets uni lock object types not in lists.
    /// </summary>
    /// <returns></returns>
    public static ICollection<UniLockObjectType> GetUniLockObjectTypesNotInLists()
    {
      // Seeds a set with every value of the enum. Enum members that share one numeric value
      // collapse into a single entry here.
      Array allTypes = Enum.GetValues(typeof(UniLockObjectType));
      HashSet<UniLockObjectType> notInList = new HashSet<UniLockObjectType>();
      foreach (object o in allTypes)
      {
        notInList.Add((UniLockObjectType)o);
      }

      // Each generator builds a new list on every call, so removing entries from the set below
      // never affects other callers.
      List<UniLockObjectType> deleteList = GenerateDatabaseDeleteObjectTypes();
      List<UniLockObjectType> truncateList = GenerateDatabaseTruncateObjectTypes();
      List<UniLockObjectType> ignoreList = GenerateIgnoreList();

      foreach (UniLockObjectType type in deleteList)
      {
        notInList.Remove(type);
      }

      foreach (UniLockObjectType type in truncateList)
      {
        notInList.Remove(type);
      }

      // The ignore list is removed last. A type that is also in the delete or truncate list, or
      // that appears twice in the ignore list, was already removed, so Remove returns false and
      // the overlap is recorded as debug info.
      foreach (UniLockObjectType type in ignoreList)
      {
        bool removed = notInList.Remove(type);
        if (!removed)
        {
          DebugInfo.AddMethodInfo($"Type not in list: {type}");
        }
      }

      // Empty when the three lists together cover every enum value. Otherwise the set holds the
      // uncovered types, which CheckDeleteFilesList records one by one.
      return notInList;
    }

    /// <summary>
    /// Generates truncate list for Database
    /// </summary>
    /// <returns></returns>
    public static List<string> GenerateTruncateFilesList()
    {
      // Keeps the order of the truncate list. Types that TableNameFromType does not map come back
      // as an empty string and are dropped rather than passed on as a blank table name.
      return
        GenerateDatabaseTruncateObjectTypes()
        .Select(item => TableNameFromType(item))
        .Where(tableName => !string.IsNullOrEmpty(tableName))
        .ToList();
    }

    public static List<string> GenerateTruncateLogFilesList()
    {
      // These log-database names are fixed strings rather than mapped types. LogEntriesOld and
      // NewAndOldLogXRef are also the two tables IsLogDatabaseConvertedFromEarlierFormat looks
      // for.
      return
        new List<string>
          {
            "LogEntriesOld",
            "LogEntryBoolElements",
            "LogEntryDatetimeElements",
            "LogEntryGuidElements",
            "LogEntryNumberElements",
            "LogEntryOidElements",
            "NewAndOldLogXRef",
            "LogEntryTextElementRelations"
          };
    }

    public static List<string> GenerateDeleteLogFilesList()
    {
      // These are the two log tables that other log tables reference through foreign keys in the
      // schema built by CreateNewLogLocal. SQL Server rejects TRUNCATE TABLE on a table referenced
      // by a foreign key, which matches these two being listed for deletion.
      return
        new List<string>
          {
            "UniqueLogTextElements",
            "LogEntries"
          };
    }

    /// <summary>
    /// Generates delete list for Database
    /// </summary>
    /// <returns></returns>
    public static List<string> GenerateDeleteFilesList()
    {
      List<UniLockObjectType> deleteList = GenerateDatabaseDeleteObjectTypes();
      // Access rights are left out of the data delete list here only.
      // GetUniLockObjectTypesNotInLists still treats AccessRight as covered, because it reads the
      // unmodified generator list.
      deleteList.Remove(UniLockObjectType.AccessRight);
      return
        deleteList
        .Select(item => TableNameFromType(item))
        .Where(tableName => !string.IsNullOrEmpty(tableName))
        .ToList();
    }

    /// <summary>
    /// Gets the server instance name.
    /// </summary>
    /// <returns></returns>
    public static string GetServerInstanceName()
    {
      // Read from the "DataInstance" registry value on every call. GetServer calls this only when
      // its caller passed no instance name, and it treats an empty result as no server.
      RegistrySettings settings = GetSettings();
      return settings["DataInstance"];
    }

    /// <summary>
    /// Gets the registry settings.
    /// </summary>
    /// <returns></returns>
    private static RegistrySettings GetSettings()
    {
      // A new settings object is built per call, so registry values are read fresh each time and
      // nothing is cached.
      return new RegistrySettings("Syvoto", @"UniLock\2.0");
    }

    /// <summary>
    /// Copies the database file.
    /// </summary>
    /// <param name="sourceFile">The source file.</param>
    /// <param name="targetFile">The target file.</param>
    /// <returns></returns>
    public DatabaseOperation.Result CopyDatabaseFile(string sourceFile, string targetFile)
    {
      // Refuses to copy a file onto itself before any attribute, backup or copy step runs.
      if (sourceFile.IsSamePath(targetFile))
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::CopyDatabaseFile  Source and target database path identical  sourceFile={0}  targetFile={1}", sourceFile, targetFile);
        return DatabaseOperation.Result.FailedSourceAndTargetIdentical;
      }

      if (!File.Exists(sourceFile))
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::CopyDatabaseFile  Source database not found  sourceFile={0}", sourceFile);
        return DatabaseOperation.Result.FailedSourceNotFound;
      }

      // An existing target is overwritten, so its attributes are cleared first and its current
      // contents are copied away through m_Backup before File.Copy replaces it.
      if (File.Exists(targetFile))
      {
        File.SetAttributes(targetFile, FileAttributes.Normal);
        FileInfo fileInfo = new FileInfo(targetFile);
        if (fileInfo.IsReadOnly)
        {
          SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::CopyDatabaseFile  Target database readonly  targetFile={0}", targetFile);
          return DatabaseOperation.Result.FailedTargetReadOnly;
        }

        // The backup happens before the overwrite. If it throws, the exception leaves the method
        // and the target is not replaced.
        this.m_Backup.BackupLocalDataFile(targetFile, Db.ULDbBackupNames.GetBackupFilename(BackupSource.DbCopy), true);

        File.Copy(sourceFile, targetFile, true);
      }
      else
      {
        // A new target may sit in a folder that does not exist yet. Directory.CreateDirectory
        // builds the whole chain and does nothing for folders that already exist.
        FileInfo fileInfo = new FileInfo(targetFile);
        if (fileInfo.DirectoryName != null)
          Directory.CreateDirectory(fileInfo.DirectoryName);

        File.Copy(sourceFile, targetFile);
      }

      // The copy can carry over the source file's read-only flag. Clearing it keeps AttachData and
      // AttachLog from later rejecting the copied file with their read-only result codes.
      new FileInfo(targetFile).RemoveAttribute(FileAttributes.ReadOnly);

      return DatabaseOperation.Result.Ok;
    }

    /// <summary>
    /// Gets the name of the product.
    /// </summary>
    /// <param name="productName">Name of the product.</param>
    /// <param name="instanceName">The instance name.</param>
    /// <returns></returns>
    public bool GetProductName(out string productName, string instanceName = null)
    {
      // The out value and the result are set before the try block, so an unreachable server or an
      // exception yields an empty name and false rather than an unassigned value. The next few
      // getters follow the same pattern.
      productName = string.Empty;
      bool res = false;
      try
      {
        SQLServer server = this.GetServer(instanceName);
        if (server != null)
        {
          productName = server.ProductName;
          res = true;
        }
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::GetProductName  Exception  {0}", ex);
      }

      return res;
    }

    /// <summary>
    /// Gets the database size limit.
    /// </summary>
    /// <param name="databaseSizeLimit">The database size limit.</param>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <returns></returns>
    public bool GetDatabaseSizeLimit(out double databaseSizeLimit, string serverInstanceName = null)
    {
      databaseSizeLimit = 0;
      bool res = false;
      try
      {
        SQLServer server = this.GetServer(serverInstanceName);
        if (server != null)
        {
          // The value is passed on from the server wrapper as it is, with no conversion of units.
          databaseSizeLimit = server.DatabaseSizeLimit;
          res = true;
        }
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::GetDatabaseSizeLimit  Exception  {0}", ex);
      }

      return res;
    }

    /// <summary>
    /// Gets the database path.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="path">The path.</param>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <returns></returns>
    public bool GetDatabasePath(DatabaseType database, out string path, string serverInstanceName = null)
    {
      path = string.Empty;
      bool res = false;
      try
      {
        // GetDatabase returns null both when the database is not attached and when the connection
        // fails, so in either case the path stays empty and the method returns false.
        SQLDatabase sqlDatabase = this.GetDatabase(database, serverInstanceName);
        if (sqlDatabase != null)
        {
          path = sqlDatabase.DatabasePath;
          res = true;
        }
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::GetDatabasePath  Exception  {0}", ex);
      }

      return res;
    }

    /// <summary>
    /// Gets the size of the database.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="databaseSize">Size of the database.</param>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <returns></returns>
    public bool GetDatabaseSize(DatabaseType database, out double databaseSize, string serverInstanceName = null)
    {
      databaseSize = 0;
      bool res = false;
      try
      {
        SQLDatabase sqlDatabase = this.GetDatabase(database, serverInstanceName);
        if (sqlDatabase != null)
        {
          // Reports MasterFilesSize, the figure for the database's master files, as the database
          // size.
          databaseSize = sqlDatabase.MasterFilesSize;
          res = true;
        }
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::GetDatabaseSize  Exception  {0}", ex);
      }

      return res;
    }

    /// <summary>
    /// Gets the row count.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="tableType">Type of the table.</param>
    /// <param name="rowCount">The row count.</param>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <returns></returns>
    public bool GetRowCount(DatabaseType database, UniLockObjectType tableType, out long rowCount, string serverInstanceName = null)
    {
      rowCount = 0;
      bool res = false;
      try
      {
        SQLDatabase sqlDatabase = this.GetDatabase(database, serverInstanceName);
        if (sqlDatabase != null)
        {
          // A missing table still returns true with rowCount set to -1. Callers can therefore tell
          // "the table does not exist" (true, -1) apart from "the database could not be reached"
          // (false, 0).
          if (sqlDatabase.VerifyTable(TableNameFromType(tableType, true)))
          {
            rowCount = sqlDatabase.GetTableRowCount(TableNameFromType(tableType, true));
          }
          else
          {
            rowCount = -1;
          }

          res = true;
        }
      }

      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::GetRowCount  Exception  {0}", ex);
      }

      return res;
    }

    /// <summary>
    /// Gets the log reuse wait status.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <returns></returns>
    public LogReuseWaitStatus? GetLogReuseWaitStatus(DatabaseType database, string serverInstanceName = null)
    {
      // Null means the status could not be read, because the database is missing, the server is
      // unreachable or an exception occurred. DoShrinkTransactionLog stops waiting as soon as it
      // sees null.
      LogReuseWaitStatus? logReuseWaitStatus = null;

      try
      {
        SQLDatabase sqlDatabase = this.GetDatabase(database, serverInstanceName);
        if (sqlDatabase != null)
        {
          logReuseWaitStatus = sqlDatabase.LogReuseWaitStatus;
        }
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::GetLogReuseWaitStatus  Exception  {0}", ex);
      }

      return logReuseWaitStatus;
    }

    /// <summary>
    /// Tables the type of the name from.
    /// </summary>
    /// <param name="objectType">Type of the object.</param>
    /// <param name="rawName">if set to <c>true</c> [raw name].</param>
    /// <returns></returns>
    public static string TableNameFromType(UniLockObjectType objectType, bool rawName = false)
    {
      // Any type without a case below, such as None or the dummy values, falls through and returns
      // the empty string. The list generators then filter that string out.
      string result = string.Empty;

      switch (objectType)
      {
        case UniLockObjectType.DataExchangeBlock:
          result = "DataExchange";
          break;

        case UniLockObjectType.CommPort:
          // CommPort maps to the same name as the machine-info table that
          // CreateLogMachineInfoTable creates in the log database.
          result = TABLE_LOG_MACHINE_INFO;
          break;

        case UniLockObjectType.PollerStatus:
          result = "PollerStatus";
          break;

        case UniLockObjectType.AfdelingsListe:
          result = "AfdelingsListe";
          break;

        case UniLockObjectType.PersonGroupMembership:
          result = "PersonGroupMembership";
          break;

        case UniLockObjectType.PersonGroup:
          result = "PersonGrupper";
          break;

        case UniLockObjectType.Person:
          result = "Personer";
          break;

        case UniLockObjectType.Noegle:
          result = "Noegler";
          break;

        case UniLockObjectType.CardMaster:
          result = "Stamdata";
          break;

        case UniLockObjectType.ValidityPeriod:
          result = "GyldighedsPerioder";
          break;

        case UniLockObjectType.ControlPoint:
          result = "KPunkter";
          break;

        case UniLockObjectType.ControlPointAlarmSetup:
          result = "AlarmSetup";
          break;

        case UniLockObjectType.ControlPointAlarmMapping:
          result = "KPunktAlarmSetup";
          break;

        case UniLockObjectType.DoorControlGroup:
          result = "DASGruppe";
          break;

        case UniLockObjectType.InputSetup:
          result = "InputOpsaetninger";
          break;

        case UniLockObjectType.OutputSetup:
          result = "OutputOpsaetninger";
          break;

        case UniLockObjectType.LogSetup:
          result = "LogOpsaetninger";
          break;

        case UniLockObjectType.ConditionOrder:
          result = "Forholdsordrer";
          break;

        case UniLockObjectType.SpecialDayCalenderMaster:
          result = "SpecialDayCalendars";
          break;

        case UniLockObjectType.SpecialDayCalenderPeriod:
          result = "SpecialDayCalendarPeriods";
          break;

        case UniLockObjectType.SpecialDayCalenderPeriodType:
          result = "SpecialDayCalendarPeriodTypes";
          break;

        case UniLockObjectType.AccessRight:
          result = "AdgangsRettigheder";
          break;

        case UniLockObjectType.Gateway:
          result = "Gateways";
          break;

        case UniLockObjectType.GatewayController:
          result = "GatewayConnectors";
          break;

        case UniLockObjectType.BelongsTo:
          result = "LokalitetsNumre";
          break;

        case UniLockObjectType.ModemSetup:
          result = "ModemSetups";
          break;

        case UniLockObjectType.Timetable:
          result = "Timetables";
          break;

        case UniLockObjectType.TimetablePeriod:
          result = "TimetablePeriods";
          break;

        case UniLockObjectType.TimetableException:
          result = "TimetableExceptions";
          break;

        case UniLockObjectType.WorkSchedule:
          result = "UndtagelsesPerioder";
          break;

        case UniLockObjectType.SecurityTimetable:
          result = "SecurityTimetables";
          break;

        case UniLockObjectType.SecurityTimetableLevel:
          result = "SecurityTimetableLevels";
          break;

        case UniLockObjectType.SecurityTimetableLevelEx:
          result = "SecurityTimetableExceptions";
          break;

        case UniLockObjectType.AlarmScreen:
          result = "ControlPointScreenAlarm";
          break;

        case UniLockObjectType.Operator:
          result = "Operators";
          break;

        case UniLockObjectType.License:
          result = "License";
          break;

        case UniLockObjectType.ProgramModule:
          result = "ProgramModuler";
          break;

        case UniLockObjectType.OperatorRight:
          result = "OperatoerModulRettigheder";
          break;

        case UniLockObjectType.OperatorSetup:
          result = "IndstillingsOmgivelser";
          break;

        case UniLockObjectType.OperatorDepartment:
          result = "Afdelinger";
          break;

        case UniLockObjectType.OperatorGroupRight:
          result = "OperatorGroupRights";
          break;

        case UniLockObjectType.EffectiveAccessRight:
          result = "EffektiveAdgangsRettigheder";
          break;

        case UniLockObjectType.Image:
          result = "Billeder";
          break;

        case UniLockObjectType.PersonSearchSetup:
          result = "PersonSearchNameSetup";
          break;

        case UniLockObjectType.PersonMasterFieldNaming:
          result = "PersonMasterFieldNaming";
          break;

        case UniLockObjectType.OperatorSessionConfiguration:
          result = "OperatorSessionConfigurations";
          break;

        case UniLockObjectType.OperatorSessionWindows:
          result = "OperatorSessionActiveWindows";
          break;

        case UniLockObjectType.LogSearchSetup:
          result = "LogSearchSetups";
          break;

        case UniLockObjectType.LogSearchParameter:
          result = "LogSearchParameters";
          break;

        // This name equals TABLE_LOG_ENTRIES. Detach and AttachLog use this mapping to check
        // whether an attached log database still contains its main table.
        case UniLockObjectType.LogEntry:
          result = "LogEntries";
          break;

        case UniLockObjectType.OperatorLogEntry:
          result = "OperatorLogEntries";
          break;

        case UniLockObjectType.DatabaseBackupSetting:
          result = "DatabaseBackupSettings";
          break;

        case UniLockObjectType.GeneralElement:
          result = "GeneralElement";
          break;

        case UniLockObjectType.LogSetupTimeTable:
          result = "LogOpsaetninger_Tidstabeller";
          break;

        case UniLockObjectType.Language:
          result = "Languages";
          break;

        case UniLockObjectType.PollerEventID:
          result = "PollerMessage";
          break;

        case UniLockObjectType.IdCard:
          result = "IDCard";
          break;

        case UniLockObjectType.IdCardGraphics:
          result = "IDCardGraphics";
          break;

        case UniLockObjectType.IdCardPicture:
          result = "IDCardPicture";
          break;

        case UniLockObjectType.IdCardText:
          result = "IDCardText";
          break;

        case UniLockObjectType.Linkage:
          result = "WebControl";
          break;

        case UniLockObjectType.DataExchangeItem:
          result = "DataExchangeItems";
          break;

        case UniLockObjectType.VideoServer:
          result = "VideoServer";
          break;

        case UniLockObjectType.VideoCamera:
          result = "VideoCamera";
          break;

        case UniLockObjectType.VideoCameraControlPointLink:
          result = "VideoCameraControlpointLinks";
          break;

        case UniLockObjectType.PersonPicturePathSetup:
          result = "PersonPicturePathSetup";
          break;

        case UniLockObjectType.AutoBackupSetting:
          result = "AutoBackupSettings";
          break;

        case UniLockObjectType.AutoBackup:
          result = "AutoBackupDaily";
          break;

        case UniLockObjectType.AutoBackupInterval:
          result = "AutoBackupInterval";
          break;

        case UniLockObjectType.PollerContext:
          result = "PollerUserAccount";
          break;

        case UniLockObjectType.Encryption:
          result = "Security_V2";
          break;

        case UniLockObjectType.ExceptionItems:
          result = "ExceptionList";
          break;

        case UniLockObjectType.ForcedSecurityLevelSetup:
          result = "ForcedSecurityLevelSetup";
          break;

        case UniLockObjectType.DataExchangePrimaryItems:
          result = "DataExchangePrimaryObjects";
          break;

        case UniLockObjectType.DataExchangeResourceLock:
          result = "DataExchangeResources";
          break;

        case UniLockObjectType.DataExchangeExternalResourceItem:
          result = "DataExchangeExternalResources";
          break;

        case UniLockObjectType.PrintSetup:
          result = "PrintSetup";
          break;

        case UniLockObjectType.PrintSetupItem:
          result = "PrintSetupItems";
          break;

        case UniLockObjectType.Area:
          result = "Area";
          break;

        case UniLockObjectType.AreaBoundary:
          result = "AreaBoundary";
          break;

        case UniLockObjectType.DataExchangePrimaryItemsPrioritized:
          result = "DataExchangePrimaryObjectsPrioritized";
          break;

        case UniLockObjectType.DataExchangeSubItemsPrioritized:
          result = "DataExchangeSubObjectsPrioritized";
          break;

        case UniLockObjectType.DataExchangeSubItems:
          result = "DataExchangeSubObjects";
          break;

        case UniLockObjectType.DataExchangeSummaryBlock:
          result = "DataExchangeSummaries";
          break;

        case UniLockObjectType.AreaMonitoringState:
          result = "AreaMonitoringState";
          break;

        case UniLockObjectType.OperatorConfigIsland:
          result = "OperatorSettings";
          break;

        case UniLockObjectType.OperatorGroup:
          result = "OperatorGroups";
          break;

        case UniLockObjectType.OperatorTasks:
          result = "Tasks";
          break;

        case UniLockObjectType.WebAPISetup:
          result = "WebAPISetup";
          break;
      }

      return result;
    }

    /// <summary>
    /// Shrinks the database.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="shrink">The shrink.</param>
    public void ShrinkDatabase(DatabaseType database, DatabaseShrinkMode shrink = DatabaseShrinkMode.None)
    {
      try
      {
        // With DatabaseShrinkMode.None nothing happens at all. Any other mode shrinks the
        // requested files immediately on the calling thread.
        if (shrink != DatabaseShrinkMode.None)
          this.ShrinkFiles(database, shrink);

        // Modes that include the transaction log also get a second, deferred log shrink. For
        // example, MasterAndTransactionLogFiles shrinks master and log files now, then a
        // background thread waits for the log to become reusable and shrinks the log again.
        if (shrink == DatabaseShrinkMode.MasterAndTransactionLogFiles || shrink == DatabaseShrinkMode.TransactionLogFiles)
        {
          // Only one deferred shrink per database type runs at a time. A request that arrives
          // while the earlier thread is alive gets the immediate shrink but no second thread.
          if (!this.ShrinkTransactionLogRunning(database))
          {
            // The thread is a background thread, so it does not keep the process alive on exit.
            // The lambda captures the database parameter for DoShrinkTransactionLog.
            this.m_ShrinkTransactionLogThreads[database] = new Thread(() => this.DoShrinkTransactionLog(database)) { IsBackground = true };
            this.m_ShrinkTransactionLogThreads[database].Start();
          }
        }
      }
      catch (Exception ex)
      {
        // Failures of the immediate shrink or of the thread start are only traced, so callers
        // cannot see that no shrink happened.
        SyvotoTrace.Tracer.TraceError("UTDatabase::ShrinkDatabase  Exception  {0}", ex);
      }
    }

    /// <summary>
    /// Verifies the SQL server files.
    /// </summary>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <param name="backupPath">The backup path.</param>
    /// <returns></returns>
    public DatabaseOperation.Result VerifySqlServerFiles(string serverInstanceName, string backupPath)
    {
      // Returned unchanged when the instance name is empty or no data backup file exists.
      // RestoreSqlServerFiles returns NoBackupData in those same cases.
      DatabaseOperation.Result result = DatabaseOperation.Result.FailedRestoreFromBackupFolder;
      try
      {
        if (!string.IsNullOrEmpty(serverInstanceName))
        {
          ServerConnection sc = new ServerConnection(serverInstanceName);
          this.m_RestoreType = 0;
          Server srv = new Server(sc);

          // The backup file names are fixed. The restore database name later comes from the file
          // name with its extension stripped.
          FileInfo fileInfoData = new FileInfo(Path.Combine(backupPath, "UniLockData.bak"));
          if (fileInfoData.Exists) // no UniLockData.bak exists - no restore
          {
            // Verify progress uses fixed milestones, 3, 50, 53 and 100 percent, sent as
            // VerifyProgress. Only the first is tagged with sub type 0. The rest go out after
            // m_RestoreType becomes 1.
            this.SendProgressMessage(
              0,
              string.Empty,
              3,
              DatabaseOperation.Result.RestoreSubPhaseStarted,
              ProgressType.VerifyProgress);

            // InvokeAction runs the deferred verify and turns a specific SMO exception type into
            // its own result code instead of letting it escape.
            result = this.InvokeAction(this.VerifyFileAction(srv, fileInfoData), DatabaseOperation.Result.FailedRestoreFromBackupFolder);

            // Set after the data verify whatever its outcome, so the closing 100% message below is
            // tagged as the log phase even when only the data backup was checked.
            this.m_RestoreType = 1;

            // verifying log from logfile if it exists
            if (result == DatabaseOperation.Result.Ok)
            {
              this.SendProgressMessage(
                0,
                string.Empty,
                50,
                DatabaseOperation.Result.RestoreSubPhaseStarted,
                ProgressType.VerifyProgress);


              // verifying log from logfile if it exists
              fileInfoData = new FileInfo(Path.Combine(backupPath, "UniLockLog.bak"));
              // A missing log backup is skipped, not failed, and the data verify's Ok result
              // stands.
              if (fileInfoData.Exists) // no UniLockLog.bak exists - skip
              {
                this.SendProgressMessage(
                  0,
                  string.Empty,
                  53,
                  DatabaseOperation.Result.RestoreSubPhaseStarted,
                  ProgressType.VerifyProgress);

                result = this.InvokeAction(this.VerifyFileAction(srv, fileInfoData), DatabaseOperation.Result.FailedRestoreFromBackupFolder);
              }
            }

            // The 100% message goes out even when a verify failed, and its result is always
            // RestoreSubPhaseStarted. Callers must take the outcome from the return value.
            this.SendProgressMessage(
              0,
              string.Empty,
              100,
              DatabaseOperation.Result.RestoreSubPhaseStarted,
              ProgressType.VerifyProgress);
          }
        }
      }
      catch (Exception ex)
      {
        // An exception leaves the default failure result in place.
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
      }

      return result;
    }

    /// <summary>
    /// Restores the specified SQL server instance.
    /// </summary>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <param name="backupPath">The backup path.</param>
    /// <returns></returns>
    public DatabaseOperation.Result RestoreSqlServerFiles(string serverInstanceName, string backupPath)
    {
      // Stays the result when the instance name is empty or no data backup file exists, and in
      // those cases the file-copy phase below does not run.
      DatabaseOperation.Result result = DatabaseOperation.Result.NoBackupData;

      try
      {
        if (!string.IsNullOrEmpty(serverInstanceName))
        {
          ServerConnection sc = new ServerConnection(serverInstanceName);
          this.m_RestoreType = 0;
          Server srv = new Server(sc);

          FileInfo fileInfoData = new FileInfo(Path.Combine(backupPath, "UniLockData.bak"));
          if (fileInfoData.Exists)// no UniLockData.bak exists - no restore from backup
          {
            // The restore action relocates every file in the backup into the data folder and
            // replaces any existing database of the same name.
            result = this.InvokeAction(this.RestoreFileAction(srv, fileInfoData), DatabaseOperation.Result.NoBackupData);

            // The log phase is tagged 1, so restore progress events fired during the log restore
            // can be told apart from those of the data restore.
            this.m_RestoreType = 1; // progress for the log

            if (result == DatabaseOperation.Result.Ok) // restoring log from logfile if it exists
            {
              // When the log backup exists, it is restored the same way as the data backup.
              fileInfoData = new FileInfo(Path.Combine(backupPath, "UniLockLog.bak"));
              if (fileInfoData.Exists) // no UniLockLog.bak exists - skip
              {
                result = this.InvokeAction(this.RestoreFileAction(srv, fileInfoData), DatabaseOperation.Result.NoBackupData);
              }
              else // no log backup exists - verify local log exists
              {
                // Without a log backup, a local log file in the data folder is attached if it
                // exists. Otherwise CreateNewLogLocal builds an empty log database there, and its
                // install-info result becomes this method's result.
                string dataFolder = UnilockFolders.GetFolder(FolderType.DataMain);
                string localLogFile = Path.Combine(dataFolder, this.DbNameInfo.LogDbName);
                SQLServer server = this.GetServer(serverInstanceName);

                if (File.Exists(localLogFile))
                {
                  result = this.AttachFile(server, this.DbNameInfo.SysNameLogDB, localLogFile);
                }
                else
                {
                  result = this.CreateNewLogLocal(server, dataFolder).Result;
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception, including one during the local log attach or creation, overrides the
        // earlier result with FailedRestoreFromBackupFolder, and the copy phase is skipped.
        SyvotoTrace.Tracer.TraceError("UTDatabase::RestoreSQLServerFile  Exception  {0}", ex);
        result = DatabaseOperation.Result.FailedRestoreFromBackupFolder;
      }

      // Only a fully successful database restore moves on to copying the backup folder's file
      // structure into the data folder.
      if (result == DatabaseOperation.Result.Ok)
      {
        this.m_RestoreType = 2; // progress for the files

        // Both counters are reset before GetTotalFilesSize adds into m_BytesToCopy by reference,
        // so totals from an earlier restore on this instance are not carried over.
        this.m_BytesToCopy = 0;
        this.m_BytesCopied = 0;
        string dataFolder = UnilockFolders.GetFolder(FolderType.DataMain);

        FileCopy fileCopy = new FileCopy();

        // The handler is attached to a FileCopy object local to this call. Each copied chunk calls
        // CopySubfolderEvent, which raises RestoreProgress events tagged with sub type 2.
        fileCopy.FileCopyEvent += this.CopySubfolderEvent;
        fileCopy.GetTotalFilesSize(backupPath, null, null, ref this.m_BytesToCopy);
        // A false return from the copy changes an otherwise successful restore into
        // FailedRestoreFilesCopy, so the caller sees that the databases were restored but the
        // files were not.
        if (fileCopy.CopyFileStructure(backupPath, dataFolder))
        {
          // all files have been copied without any errors    
          this.SendProgressMessage(0, string.Empty, 100, DatabaseOperation.Result.Ok, ProgressType.RestoreProgress);
        }
        else
        {
          // error copying files
          result = DatabaseOperation.Result.FailedRestoreFilesCopy;
        }
      }

      return result;
    }

    /// <summary>
    /// Attaches the databases.
    /// </summary>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <param name="installPath">The install path.</param>
    /// <returns></returns>
    public DatabaseOperation.Result AttachDatabases(string serverInstanceName, string installPath)
    {
      // The using block disposes the server wrapper on every exit path, including the early return
      // when no connection could be made.
      using (SQLServer server = this.GetServer(serverInstanceName))
      {
        if (server == null)
        {
          SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::AttachDatabases  No connection to SQL server");
          return DatabaseOperation.Result.FailedAttachNoSqlServerConnection;
        }

        // An empty install path falls back to the "DataPath" registry value read by
        // GetStoragePath.
        if (string.IsNullOrEmpty(installPath))
          installPath = this.GetStoragePath();

        // The ending is normalised once, so the data and log attach steps build their file paths
        // from the same form of the path.
        installPath = installPath.EnsurePathEnding();

        // The data database is attached first, and the log is attempted only after the data attach
        // succeeds.
        DatabaseOperation.Result result = this.AttachData(installPath, server);

        if (result == DatabaseOperation.Result.Ok)
          result = this.AttachLog(serverInstanceName, installPath, server);

        // If fails - roll-back
        if (result != DatabaseOperation.Result.Ok)
          this.DetachData(server);

        return result;
      }
    }

    /// <summary>
    /// Detaches the data.
    /// </summary>
    /// <param name="server">The server.</param>
    /// <returns></returns>
    public DatabaseOperation.Result DetachData(SQLServer server)
    {
      return this.Detach(DatabaseType.Data, server);
    }

    /// <summary>
    /// Detaches the log.
    /// </summary>
    /// <param name="server">The server.</param>
    /// <returns></returns>
    public DatabaseOperation.Result DetachLog(SQLServer server)
    {
      return this.Detach(DatabaseType.Log, server);
    }

    /// <summary>
    /// Verifies the table.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <returns></returns>
    public bool VerifyTable(DatabaseType database, string tableName, string serverInstanceName = null)
    {
      // Returns false when the database is missing or unreachable. Exceptions from the table check
      // itself are not caught here, which is why Detach wraps its call in a try block.
      SQLDatabase sqlDatabase = this.GetDatabase(database, serverInstanceName);
      return (sqlDatabase != null && sqlDatabase.VerifyTable(tableName));
    }

    /// <summary>
    /// Detaches the databases.
    /// </summary>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <param name="performSystemBackup">if set to <c>true</c> [perform system backup].</param>
    /// <returns></returns>
    public DatabaseOperation.Result DetachDatabases(string serverInstanceName, bool performSystemBackup)
    {
      Exception rootException = null;
      // Returned when no server connection could be made. In that case the backup copy below is
      // also skipped.
      DatabaseOperation.Result res = DatabaseOperation.Result.FailedCreateLogCantDetach;

      SQLServer server = this.GetServer(serverInstanceName);

      string dataPath = string.Empty;

      if (server != null)
      {
        try
        {
          // The data path is read before detaching, because once the database is detached the
          // server can no longer report where its files are.
          if (performSystemBackup)
          {
            try
            {
              SQLDatabase database = server.GetDatabase(this.DbNameInfo.SysNameDataDB);
              if (database != null)
              {
                dataPath = database.DatabasePath.EnsurePathEnding();
              }
            }
            catch (Exception ex)
            {
              SyvotoTrace.Tracer.TraceError("UTDatabase::DetachDatabases  Exception  {0}  DatabasePath", ex);
            }
          }

          // The log is detached before the data, and a failed log detach leaves the data attached.
          res = this.DetachLog(server);
          if (res == DatabaseOperation.Result.Ok)
          {
            res = this.DetachData(server);
          }
        }
        catch (Exception ex)
        {
          // The exception is kept and rethrown at the end, after the backup step has had its
          // chance to run. If DetachData is the call that throws, res still holds Ok from the log
          // detach, so the copy below still runs before the rethrow.
          rootException = ex;
          SyvotoTrace.Tracer.TraceError("UTDatabase::DetachDatabases  Exception  {0}  DetachLog, DetachData", ex);
        }
        finally
        {
          // The server wrapper is disposed whether the detach steps succeeded or threw.
          server.Dispose();
        }
      }

      try
      {
        // Copies only when the detach succeeded and a data path was captured. Without a system
        // backup request, dataPath stays empty and this block is skipped.
        if ((res == DatabaseOperation.Result.Ok) && (dataPath.Length > 0))
        {
          string backupPath = UnilockFolders.GetFolder(FolderType.InstallMain);
          // Both files go into the same DbCopy backup folder under the install folder.
          // CopyDatabaseFile creates that folder when needed and backs up any file it would
          // overwrite.
          string targetPath = Path.Combine(backupPath, Db.ULDbBackupNames.GetBackupFilename(BackupSource.DbCopy));

          // Copy and rename database and transactionlog at the same time
          this.CopyDatabaseFile(Path.Combine(dataPath, this.DbNameInfo.DataDbName), Path.Combine(targetPath, this.DbNameInfo.DataDbName));
          this.CopyDatabaseFile(Path.Combine(dataPath, this.DbNameInfo.LogDbName), Path.Combine(targetPath, this.DbNameInfo.LogDbName));

          // Cleanup runs after both copies, so the newly written backup folder is counted against
          // the limit.
          CleanupBackupFolders(backupPath, BackupSource.DbCopy, 25); // max retain 25 db's
        }
      }

      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::DetachDatabases  Exception  {0}  PerformSystemBackup", ex);
      }

      if (rootException != null)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::DetachDatabases  rootException  {0}", rootException);
        // Rethrown only after the backup and cleanup have run, so a failed detach still gets its
        // files copied when the state allows it.
        throw rootException;
      }

      return res;
    }


    #region Helpers

    /// <summary>
    /// Generates the database truncate object types.
    /// </summary>
    /// <returns></returns>
    private static List<UniLockObjectType> GenerateDatabaseTruncateObjectTypes()
    {
      // Object types whose tables GenerateTruncateFilesList returns, in this order.
      return new List<UniLockObjectType>
      {
        UniLockObjectType.EffectiveAccessRight,
        UniLockObjectType.CardMaster,
        UniLockObjectType.OperatorSessionWindows,
        UniLockObjectType.DatabaseBackupSetting,
        UniLockObjectType.AutoBackupSetting,
        UniLockObjectType.AutoBackup,
        UniLockObjectType.AutoBackupInterval,
        UniLockObjectType.Image,
        UniLockObjectType.DoorControlGroup,
        UniLockObjectType.AlarmScreen,
        UniLockObjectType.ControlPointAlarmSetup,
        UniLockObjectType.ControlPointAlarmMapping,
        UniLockObjectType.GeneralElement,
        UniLockObjectType.OperatorSetup,
        UniLockObjectType.Language,
        UniLockObjectType.License,
        UniLockObjectType.PersonMasterFieldNaming,
        UniLockObjectType.PersonSearchSetup,
        UniLockObjectType.OperatorDepartment,
        UniLockObjectType.AfdelingsListe,
        UniLockObjectType.DataExchangeExternalResourceItem,
        UniLockObjectType.BelongsTo,
        UniLockObjectType.ModemSetup,
        UniLockObjectType.ProgramModule,
        UniLockObjectType.PersonGroupMembership,
        UniLockObjectType.PrintSetupItem,
        UniLockObjectType.PollerContext,
        UniLockObjectType.Encryption,
        UniLockObjectType.Linkage,
        UniLockObjectType.PersonPicturePathSetup,
        UniLockObjectType.SpecialDayCalenderPeriod,
        UniLockObjectType.WebAPISetup
      };
    }

    /// <summary>
    /// Generates the database delete object types.
    /// </summary>
    /// <returns></returns>
    private static List<UniLockObjectType> GenerateDatabaseDeleteObjectTypes()
    {
      // Object types whose tables GenerateDeleteFilesList returns, in this order, with AccessRight
      // removed there.
      return new List<UniLockObjectType>
      {
        UniLockObjectType.OperatorConfigIsland,
        UniLockObjectType.OperatorSessionConfiguration,
        UniLockObjectType.PrintSetup,
        UniLockObjectType.VideoServer,
        UniLockObjectType.VideoCamera,
        UniLockObjectType.VideoCameraControlPointLink,
        UniLockObjectType.AccessRight,
        UniLockObjectType.LogSetupTimeTable,
        UniLockObjectType.ConditionOrder,
        UniLockObjectType.InputSetup,
        UniLockObjectType.OutputSetup,
        UniLockObjectType.LogSearchParameter,
        UniLockObjectType.LogSearchSetup,
        UniLockObjectType.ControlPoint,
        UniLockObjectType.LogSetup,
        UniLockObjectType.Gateway,
        UniLockObjectType.GatewayController,
        UniLockObjectType.ValidityPeriod,
        UniLockObjectType.Noegle,
        UniLockObjectType.Person,
        UniLockObjectType.SecurityTimetableLevel,
        UniLockObjectType.SecurityTimetable,
        UniLockObjectType.TimetablePeriod,
        UniLockObjectType.Timetable,
        UniLockObjectType.SpecialDayCalenderMaster,
        UniLockObjectType.SpecialDayCalenderPeriodType,
        UniLockObjectType.DataExchangeBlock,
        UniLockObjectType.DataExchangeItem,
        UniLockObjectType.ExceptionItems,
        UniLockObjectType.ForcedSecurityLevelSetup,
        UniLockObjectType.DataExchangePrimaryItems,
        UniLockObjectType.DataExchangePrimaryItemsPrioritized,
        UniLockObjectType.DataExchangeSubItemsPrioritized,
        UniLockObjectType.DataExchangeSubItems,
        UniLockObjectType.DataExchangeResourceLock,
        UniLockObjectType.Area,
        UniLockObjectType.DataExchangeSummaryBlock,
        UniLockObjectType.AreaMonitoringState,
        UniLockObjectType.Operator,
        UniLockObjectType.OperatorGroupRight,
        UniLockObjectType.OperatorGroup,
        UniLockObjectType.PersonGroup,
        UniLockObjectType.OperatorTasks,
        UniLockObjectType.WorkSchedule,
        UniLockObjectType.TimetableException,
        UniLockObjectType.SecurityTimetableLevelEx
      };
    }

    /// <summary>
    /// Types deliberately outside both the delete and truncate lists. Only
    /// GetUniLockObjectTypesNotInLists reads this list. Several entries, such as CommPort,
    /// PollerStatus and the IdCard types, still have table names in TableNameFromType.
    /// </summary>
    private static List<UniLockObjectType> GenerateIgnoreList()
    {
      return new List<UniLockObjectType>()
      {
        UniLockObjectType.None,
        UniLockObjectType.LogEntry,
        UniLockObjectType.OperatorLogEntry,
        UniLockObjectType.Upgrade,
        UniLockObjectType.dummy1,
        UniLockObjectType.dummy2,
        UniLockObjectType.dummy3,
        UniLockObjectType.dummy4,
        UniLockObjectType.dummy5,
        UniLockObjectType.dummy6,
        UniLockObjectType.dummy7,
        UniLockObjectType.dummy8,
        UniLockObjectType.dummy9,
        UniLockObjectType.dummy10,
        UniLockObjectType.dummy11,
        UniLockObjectType.dummy12,
        UniLockObjectType.dummy13,
        UniLockObjectType.dummy14,
        UniLockObjectType.dummy15,
        UniLockObjectType.PollerEventID,
        UniLockObjectType.IdCard,
        UniLockObjectType.IdCardGraphics,
        UniLockObjectType.IdCardPicture,
        UniLockObjectType.IdCardText,
        UniLockObjectType.dummy16,
        UniLockObjectType.RESTServer,
        UniLockObjectType.RESTGateway,
        UniLockObjectType.dummy20,
        UniLockObjectType.dummy21,
        UniLockObjectType.dummy22,
        UniLockObjectType.dummy23,
        UniLockObjectType.dummy24,
        UniLockObjectType.dummy25,
        UniLockObjectType.EventHookSetup,
        UniLockObjectType.ControlPointProcedure,
        UniLockObjectType.ControlPointProcedureControlPoint,
        UniLockObjectType.ControlPointProcedureLinkTrigger,
        UniLockObjectType.ControlPointProcedureScreenAlarmTrigger,
        UniLockObjectType.ControlPointProcedureEventHookTrigger,
        UniLockObjectType.AlarmStatusChange,
        UniLockObjectType.PollerMessages,
        UniLockObjectType.PollerMessageAck,
        UniLockObjectType.PollerUserAccount,
        UniLockObjectType.MemoryMappedFileData,
        UniLockObjectType.PollerEventAck,
        UniLockObjectType.RESTServerRoute,
        UniLockObjectType.DataExchangeSummaryBlock2,
        UniLockObjectType.ControlPointProcedureState,
        UniLockObjectType.ControlPointProcedureLog,
        UniLockObjectType.DataExchangeLog,
        UniLockObjectType.OperatorRight,
        UniLockObjectType.ControlPointProcedureAction,
        UniLockObjectType.RESTServerSetup,
        UniLockObjectType.OperatorSessionLog,
        UniLockObjectType.OperatorSessionState,
        UniLockObjectType.RESTGatewaySetup,
        UniLockObjectType.OperatorMessage,
        UniLockObjectType.PollerCommand,
        UniLockObjectType.DataExchangeResourceItem,
        UniLockObjectType.AutoBackupLog,
        UniLockObjectType.AutoBackupState,
        UniLockObjectType.AlarmStatus,
        UniLockObjectType.AlarmAcknowledge,
        UniLockObjectType.AlarmComment,
        UniLockObjectType.CommPort,
        UniLockObjectType.PollerStatus,
        UniLockObjectType.DataExchangeSubItemsState,
        UniLockObjectType.MemoryMappedFileIndex,
        UniLockObjectType.DataExchangeBlockItem,
        UniLockObjectType.AreaBoundary,
        UniLockObjectType.AreaMonitoringPerson,
        UniLockObjectType.AreaMonitoringLog,
        UniLockObjectType.AreaMonitoringEvent,
        UniLockObjectType.AreaMonitoringAlarm,
        UniLockObjectType.DataExchangePrimaryItemsState,
        UniLockObjectType.DataExchangeSummaryItem,
        UniLockObjectType.DataExchangeSummaryState,
        UniLockObjectType.WebAPIRoute,
        UniLockObjectType.MemoryMappedFileHeader,
        UniLockObjectType.WebAPIServer,
        UniLockObjectType.WebAPIClient,
        UniLockObjectType.KPunkt,
        UniLockObjectType.OperatorMessageSetup,
        UniLockObjectType.SecurityTimetableLevelExItem
      };
    }

    #endregion

    /// <summary>
    /// Restores the file action.
    /// </summary>
    /// <param name="srv">The SRV.</param>
    /// <param name="fileInfo">The file information.</param>
    /// <returns></returns>
    private Func<DatabaseOperation.Result> RestoreFileAction(Server srv, FileInfo fileInfo)
    {
      // Returns the restore as a deferred delegate, so InvokeAction can run it and turn SMO
      // exceptions into result codes.
      Func<DatabaseOperation.Result> func =
        () =>
        {
          // The database name is the file name minus its extension, so "UniLockData.bak" restores
          // into a database named "UniLockData". ReplaceDatabase lets the restore overwrite an
          // existing database, and PercentCompleteNotification asks SMO for a progress event every
          // 5 percent.
          Restore sqlRestore = new Restore { Action = RestoreActionType.Database, Database = fileInfo.Name.Replace(fileInfo.Extension, ""), PercentCompleteNotification = 5, Partial = false, ReplaceDatabase = true };

          // Hooked before the restore starts, so PercentComplete and Complete events reach
          // DatabaseProgressEvent. If SqlRestore throws, the unhook below is skipped and the
          // handlers stay on this local Restore object only.
          this.HookDatabaseRestoreEvents(sqlRestore);

          sqlRestore.Devices.Add(new BackupDeviceItem(fileInfo.FullName, DeviceType.File));

          // Every restored file is placed in the data folder and keeps its own file name, whatever
          // folder it had when the backup was taken.
          string targetDirectory = UnilockFolders.GetFolder(FolderType.DataMain);

          // Relocates the data
          foreach (DataRow row in sqlRestore.ReadFileList(srv).Rows)
          {
            var item = new RelocateFile
            {
              LogicalFileName = (string)row.ItemArray[0],
              PhysicalFileName = Path.Combine(targetDirectory, Path.GetFileName((string)row.ItemArray[1]))
            };

            sqlRestore.RelocateFiles.Add(item);
          }

          // Sent as the default RestoreProgress type, tagged with whatever m_RestoreType the
          // caller set for this phase.
          this.SendProgressMessage(0, string.Empty, 3, DatabaseOperation.Result.RestoreStarted);
          sqlRestore.SqlRestore(srv);
          this.UnhookDatabaseRestoreEvents(sqlRestore);
          return DatabaseOperation.Result.Ok;
        };

      return func;
    }

    /// <summary>
    /// Verifies the file action.
    /// </summary>
    /// <param name="srv">The SRV.</param>
    /// <param name="fileInfo">The file information.</param>
    /// <returns></returns>
    private Func<DatabaseOperation.Result> VerifyFileAction(Server srv, FileInfo fileInfo)
    {
      // Builds the same restore description as RestoreFileAction but only runs SqlVerify, so no
      // database is changed. It hooks no events, so only the caller's fixed milestones report
      // progress.
      Func<DatabaseOperation.Result> func =
        () =>
        {
          Restore sqlRestore = new Restore { Action = RestoreActionType.Database, Database = fileInfo.Name.Replace(fileInfo.Extension, ""), PercentCompleteNotification = 5, Partial = false, ReplaceDatabase = true };

          sqlRestore.Devices.Add(new BackupDeviceItem(fileInfo.FullName, DeviceType.File));

          // A verify that returns false becomes a failure code. Exceptions are left to
          // InvokeAction.
          if (sqlRestore.SqlVerify(srv) == false)
          {
            return DatabaseOperation.Result.FailedRestoreFromBackupFolder;
          }
          return DatabaseOperation.Result.Ok;
        };

      return func;
    }



    /// <summary>
    /// Hooks to the database restore events.
    /// </summary>
    /// <param name="restore">The restore.</param>
    private void HookDatabaseRestoreEvents(Restore restore)
    {
      // Routes SMO restore progress and completion into DatabaseProgressEvent through the two
      // handlers below.
      restore.PercentComplete += this.DatabaseRestoreProgressChanged;
      restore.Complete += this.DatabaseRestoreCompleted;
    }

    /// <summary>
    /// Unhooks the database restore events.
    /// </summary>
    /// <param name="restore">The restore.</param>
    private void UnhookDatabaseRestoreEvents(Restore restore)
    {
      restore.PercentComplete -= this.DatabaseRestoreProgressChanged;
      restore.Complete -= this.DatabaseRestoreCompleted;
    }

    /// <summary>
    /// Determines whether [is file attribute set] [the specified file path].
    /// </summary>
    /// <param name="filePath">The file path.</param>
    /// <param name="attribute">The attribute.</param>
    /// <returns></returns>
    private bool IsFileAttributeSet(string filePath, FileAttributes attribute)
    {
      // True only when every bit of the given attribute is set. AttachData and AttachLog use it to
      // reject read-only database files.
      return
        (File.GetAttributes(filePath) & attribute) == attribute;
    }

    /// <summary>
    /// Handler for the subfolder copy event.
    /// </summary>
    /// <param name="fileName">absolut path of the file</param>
    /// <param name="fileSize">size of the file in bytes</param>
    /// <param name="bytesCopied">number of bytes copied with the last file operation</param>
    private void CopySubfolderEvent(string fileName, long fileSize, long bytesCopied)
    {
      // bytesCopied is the amount from the latest file operation, not a running total, so it is
      // added to the accumulated count.
      this.m_BytesCopied += bytesCopied;

      // The multiplication is done in long before the cast to int, and the result is clamped to
      // 3..100. For example, 250 of 1000 bytes gives 25, 10 of 1000 gives 1 and is raised to 3,
      // and an overshoot is capped at 100.
      int percentProgress = Math.Max(3, Math.Min(100, (int)(this.m_BytesCopied * 100L / this.m_BytesToCopy))); // 3-100
      this.SendProgressMessage(0, string.Empty, percentProgress, DatabaseOperation.Result.RestoreStarted, ProgressType.RestoreProgress);
    }

    /// <summary>
    /// Sends the progress message.
    /// </summary>
    /// <param name="errorClass">The error class.</param>
    /// <param name="errorMessage">The error message.</param>
    /// <param name="percentage">The percentage.</param>
    /// <param name="restoreResult">The restore result.</param>
    /// <param name="progressType">Type of the progress.</param>
    private void SendProgressMessage(int errorClass, string errorMessage, int percentage, DatabaseOperation.Result restoreResult, ProgressType progressType = ProgressType.RestoreProgress)
    {
      // With no subscribers no event object is built. Progress is only observable through this
      // event.
      if (this.DatabaseProgressEvent != null)
      {
        ProgressEvent progressEvent = new ProgressEvent
        {
          ProgressEventType = progressType,
          ProgressSubType = this.m_RestoreType, // 0: Restore data  1: Restore log  2: Copy data/log from backup folder
          PercentageCompleted = percentage,
          ErrorClass = errorClass,
          ErrorMessage = errorMessage,
          UserMessage = string.Empty,
          ProgressResult = restoreResult
        };

        this.DatabaseProgressEvent.Invoke(progressEvent);
      }
    }

    /// <summary>
    /// Event handler for database restore progess
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PercentCompleteEventArgs"/> instance containing the event data.</param>
    private void DatabaseRestoreProgressChanged(object sender, PercentCompleteEventArgs e)
    {
      // An error class of 0 means the progress message carries no error. Any other class marks the
      // message RestoreFailed and passes on the server's text. For example, class 16 with text "x"
      // produces RestoreFailed, error class 16, message "x".
      DatabaseOperation.Result result = e.Error.Class == 0 ? DatabaseOperation.Result.RestoreProgress : DatabaseOperation.Result.RestoreFailed;

      this.SendProgressMessage(e.Error.Class, e.Error.Class != 0 ? e.Error.Message : string.Empty, e.Percent, result);
    }

    /// <summary>
    /// Event handler for database restore completed
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ServerMessageEventArgs"/> instance containing the event data.</param>
    private void DatabaseRestoreCompleted(object sender, ServerMessageEventArgs e)
    {
      // Completion always reports 100 percent with an Ok result. A non-zero error class and its
      // message are passed along in the event but do not change the result.
      this.SendProgressMessage(e.Error.Class,
                               e.Error.Class != 0 ? e.Error.Message : string.Empty,
                               100,
                               DatabaseOperation.Result.Ok);
    }

    /// <summary>
    /// Gets the storage path.
    /// </summary>
    /// <returns></returns>
    private string GetStoragePath()
    {
      // Read from the "DataPath" registry value. AttachDatabases uses it when its caller passes no
      // install path.
      RegistrySettings settings = GetSettings();
      return settings["DataPath"];
    }

    /// <summary>
    /// Gets the server.
    /// </summary>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <returns></returns>
    private SQLServer GetServer(string serverInstanceName)
    {
      SQLServer server = null;
      try
      {
        // An empty argument falls back to the registry instance name, and a connection is
        // attempted only when one of the two provides a name.
        if (string.IsNullOrEmpty(serverInstanceName))
          serverInstanceName = GetServerInstanceName();

        if (!string.IsNullOrEmpty(serverInstanceName))
          server = SQLServer.Connect(serverInstanceName);
      }
      catch (Exception ex)
      {
        // Connection failures are traced and reported to callers only as a null server.
        SyvotoTrace.Tracer.TraceError("UTDatabase::GetServer  Exception  {0}", ex);
      }

      return server;
    }

    /// <summary>
    /// Gets the database.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <returns></returns>
    private SQLDatabase GetDatabase(DatabaseType database, string serverInstanceName = null)
    {
      SQLDatabase sqlDatabase = null;
      try
      {
        // The database type is turned into its logical name first. A type with no name returns
        // null without contacting the server.
        string databaseName = this.DbNameInfo.GetLogicalName(database);
        if (!string.IsNullOrEmpty(databaseName))
        {
          SQLServer server = this.GetServer(serverInstanceName);
          // Existence is checked before GetDatabase, so a database that is not attached gives null
          // rather than an exception.
          if (server != null && server.DatabaseExists(databaseName))
          {
            sqlDatabase = server.GetDatabase(databaseName);
          }
        }
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::GetDatabase  Exception  {0}", ex);
      }

      return sqlDatabase;
    }

    /// <summary>
    /// Attaches the file.
    /// </summary>
    /// <param name="server"></param>
    /// <param name="databaseName">Name of the database.</param>
    /// <param name="pathAndFile"></param>
    /// <returns></returns>
    private DatabaseOperation.Result AttachFile(SQLServer server, string databaseName, string pathAndFile)
    {
      DatabaseOperation.Result result = DatabaseOperation.Result.Ok;

      // A database that is already attached counts as success and is left untouched, including its
      // file permissions.
      if (server.DatabaseExists(databaseName) == false)
      {
        // SetFileInfo is called with no rules before the current rules are read. Those rules are
        // then kept so they can be reapplied after SQL Server has taken the file.
        if (File.Exists(pathAndFile))
          this.FileAccess.SetFileInfo(pathAndFile, null, true);
        List<FileSystemAccessRule> accessRules = this.FileAccess.GetFileInfo(pathAndFile);

        // The transaction log path is derived from the data file path through SQLDatabase's
        // default naming.
        string logFilePath = SQLDatabase.GetDefaultTransactionLogName(pathAndFile);

        bool test = server.AttachDatabase(databaseName, pathAndFile, logFilePath);

        if (test == false)
        {
          // If attaching with the log file fails, that log file is deleted and the attach is
          // retried with an empty log path, so a broken log does not block the attach.
          this.DeleteFile(logFilePath);// if the attach with the transaction log fails, delete the log
          test = server.AttachDatabase(databaseName, pathAndFile, "");
        }

        // A failure of both attach attempts is reported as FailedAttachObjectInUse, whatever the
        // server's reason was.
        if (test == false)
          result = DatabaseOperation.Result.FailedAttachObjectInUse;

        if (File.Exists(pathAndFile))
        {
          // The rules read before the attach are applied again. If that fails, ownership is set
          // first and the rules are applied once more, and the result of that last attempt is not
          // checked.
          if (!this.FileAccess.SetFileInfo(pathAndFile, accessRules, true))
          {
            if (this.FileAccess.SetFileOwner(pathAndFile, null))
              this.FileAccess.SetFileInfo(pathAndFile, accessRules, true);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Detaches the specified database type.
    /// </summary>
    /// <param name="dbType">Type of the database.</param>
    /// <param name="server">The server.</param>
    /// <returns></returns>
    private DatabaseOperation.Result Detach(DatabaseType dbType, SQLServer server)
    {
      Exception exception = null;
      bool detachOk = false;
      DatabaseOperation.Result result = DatabaseOperation.Result.FailedCreateLogCantDetach;
      string path = string.Empty;
      List<FileSystemAccessRule> accessRules = new List<FileSystemAccessRule>();
      try
      {
        // The system name is lower-cased before both the existence check and the detach call.
        string dbname = (dbType == DatabaseType.Data) ? this.DbNameInfo.SysNameDataDB.ToLower() : this.DbNameInfo.SysNameLogDB.ToLower();
        bool logTableMissing = false;

        // Because path stays empty in this branch, none of the file deletion or permission steps
        // below run.
        if (!server.DatabaseExists(dbname))
        {
          //This should not be considered as an error - we are detaching - the file might not exist in the path yet - e.g. retrieve from package
          detachOk = true;
        }
        else
        {
          SQLDatabase database = server.GetDatabase(dbname);
          bool haveDatabase = true;
          if (database == null)
          {
            haveDatabase = false;
          }
          else
          {
            try
            {
              // The path and access rules must be read while the database is still attached,
              // because the detach below removes the server's knowledge of where the files are.
              path = database.DatabasePath;
              accessRules = this.FileAccess.GetFileInfo(Path.Combine(path, (dbType == DatabaseType.Data) ? this.DbNameInfo.DataDbName : this.DbNameInfo.LogDbName));
            }
            catch (Exception ex)
            {
              SyvotoTrace.Tracer.TraceError("UTDatabase::Detach  Exception  {0}  DatabasePath", ex);
            }
          }

          if (!haveDatabase)
          {
            SyvotoTrace.Tracer.TraceError("UTDatabase::Detach  database='{0}'  -  Database files not found", dbname);
          }
          else
          {
            try
            {
              // Only for the log database: a missing LogEntries table marks it defective, and its
              // data file is then deleted after the detach. AttachLog relies on this. After a
              // failed table check it calls DetachLog, the file disappears, and its next attempt
              // finds no file and calls CreateNewLogLocal.
              if ((dbType == DatabaseType.Log) && !this.VerifyTable(DatabaseType.Log, TableNameFromType(UniLockObjectType.LogEntry, true), server.Instance))
                logTableMissing = true;
            }
            catch (Exception ex)
            {
              SyvotoTrace.Tracer.TraceError("UTDatabase::Detach  Exception  {0}  VerifyTable", ex);
            }

            try
            {
              SQLDatabaseStatus status;
              // Success is judged by the returned status, not by the method's return value.
              server.DetachDatabase(dbname, out status);
              detachOk = (status == SQLDatabaseStatus.Detached);
            }
            catch (Exception ex)
            {
              // The exception is kept so the file steps below can still run. It is rethrown at the
              // end only when the detach did not succeed.
              exception = ex;
              SyvotoTrace.Tracer.TraceError("UTDatabase::Detach  Exception  {0}  DetachDatabase", ex);
            }

            if (!detachOk)
            {
              SyvotoTrace.Tracer.TraceError("UTDatabase::Detach  database={0}  -  Detach not possible or failed", dbname);
            }
          }
        }

        try
        {
          // Files are removed only after a confirmed detach, while SQL Server no longer holds
          // them. The transaction log file is removed for both database types.
          if (detachOk && !string.IsNullOrEmpty(path))
          {
            string transLogFilePath = string.Empty;
            string logDataFilePath = string.Empty;

            if (dbType == DatabaseType.Data)
            {
              transLogFilePath = Path.Combine(path, SQLDatabase.GetDefaultTransactionLogName(this.DbNameInfo.DataDbName));
            }
            else if (dbType == DatabaseType.Log)
            {
              transLogFilePath = Path.Combine(path, SQLDatabase.GetDefaultTransactionLogName(this.DbNameInfo.LogDbName));
              if (logTableMissing)
              {
                logDataFilePath = Path.Combine(path, this.DbNameInfo.LogDbName);
              }
            }

            if (!string.IsNullOrEmpty(transLogFilePath))
              this.DeleteFile(transLogFilePath);

            if (!string.IsNullOrEmpty(logDataFilePath))
              this.DeleteFile(logDataFilePath);
          }
        }
        catch (Exception ex)
        {
          SyvotoTrace.Tracer.TraceError("UTDatabase::Detach  Exception  {0}", ex);
        }
        // Permissions are reapplied to the main file whenever the path was captured, even when the
        // detach failed. The same owner-then-retry fallback as in AttachFile is used.
        if (!string.IsNullOrWhiteSpace(path))
        {
          string final_Path = Path.Combine(path, dbType == DatabaseType.Data ? this.DbNameInfo.DataDbName : this.DbNameInfo.LogDbName);
          if (File.Exists(final_Path))
          {
            bool set_access_ok = this.FileAccess.SetFileInfo(final_Path, accessRules, true);
            if (!set_access_ok)
            {
              if (this.FileAccess.SetFileOwner(final_Path, null))
              {
                this.FileAccess.SetFileInfo(final_Path, accessRules, true);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::Detach  Exception  {0}", ex);
      }

      // A failed detach without a captured exception returns FailedCreateLogCantDetach instead of
      // throwing.
      if (detachOk)
      {
        result = DatabaseOperation.Result.Ok;
      }
      else
      {
        if (exception != null)
        {
          throw exception;
        }
      }

      return result;
    }

    /// <summary>
    /// Shrinks the transaction log running.
    /// </summary>
    /// <param name="database">The database.</param>
    private bool ShrinkTransactionLogRunning(DatabaseType database)
    {
      // False when no thread was ever stored for this type or the stored thread has finished.
      return this.m_ShrinkTransactionLogThreads.ContainsKey(database) && this.m_ShrinkTransactionLogThreads[database].IsAlive;
    }

    /// <summary>
    /// Does the shrink transaction log.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="timeOut">The time out.</param>
    private void DoShrinkTransactionLog(DatabaseType database, uint timeOut = 10)
    {
      try
      {
        // The timeout is measured from this start time in minutes, 10 by default, so a log that
        // never becomes reusable still gets shrunk afterwards.
        DateTime started = DateTime.Now;

        bool firstPass = true;

        LogReuseWaitStatus? logReuseWaitStatus;

        do
        {
          // The first status check happens at once, and every later check waits 5 seconds first.
          if (!firstPass)
          {
            Thread.Sleep(5000);
          }

          // Each poll resolves the database again through GetDatabase and so makes a new connect
          // request.
          logReuseWaitStatus = this.GetLogReuseWaitStatus(database);

          firstPass = false;
        }
        while (logReuseWaitStatus != null && (logReuseWaitStatus != LogReuseWaitStatus.Nothing && (DateTime.Now - started).TotalMinutes < timeOut));

        // The log shrink runs whichever way the loop ended.
        this.ShrinkFiles(database, DatabaseShrinkMode.TransactionLogFiles);
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {ex}"));
      }
    }

    /// <summary>
    /// Shrinks the files.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="shrink">The shrink.</param>
    /// <param name="instanceName">Name of the instance.</param>
    /// <returns></returns>
    private bool ShrinkFiles(DatabaseType database, DatabaseShrinkMode shrink = DatabaseShrinkMode.None, string instanceName = null)
    {
      // The result is the OR of the attempted shrinks. It is false for mode None and when the
      // database cannot be resolved.
      bool res = false;

      SQLDatabase sqlDatabase = this.GetDatabase(database, instanceName);

      if (sqlDatabase != null)
      {
        if (shrink == DatabaseShrinkMode.MasterAndTransactionLogFiles ||
            shrink == DatabaseShrinkMode.MasterFiles)
        {
          res |= sqlDatabase.ShrinkMasterFiles();
        }

        if (shrink == DatabaseShrinkMode.MasterAndTransactionLogFiles ||
            shrink == DatabaseShrinkMode.TransactionLogFiles)
        {
          res |= sqlDatabase.ShrinkTransactionLogFiles();
        }
      }

      return res;
    }

    /// <summary>
    /// Attaches the data.
    /// </summary>
    /// <param name="installPath">The install path.</param>
    /// <param name="server">The server.</param>
    /// <returns></returns>
    private DatabaseOperation.Result AttachData(string installPath, SQLServer server)
    {
      // A missing file and a read-only file each return their own result code before any attach is
      // attempted.
      string filePath = installPath.ConcatPerf(this.DbNameInfo.DataDbName);

      if (!File.Exists(filePath))
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, DebugInfo.GetMethodInfo("UniLock data database not found"));
        return DatabaseOperation.Result.FailedAttachDatabaseFilesNotFound;
      }

      if (this.IsFileAttributeSet(filePath, FileAttributes.ReadOnly))
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, DebugInfo.GetMethodInfo("UniLock data database is read only"));
        return DatabaseOperation.Result.FailedAttachDataReadOnly;
      }

      // The result is wrapped so that IsOk decides whether a failure is traced. The returned value
      // is the plain result code.
      Db.ULDbInstallInfo installInfo = new Db.ULDbInstallInfo { Result = this.AttachFile(server, this.DbNameInfo.SysNameDataDB, Path.Combine(installPath, this.DbNameInfo.DataDbName)) };

      if (!installInfo.IsOk)
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, DebugInfo.GetMethodInfo("UniLock data database attach failed"));
      }

      return installInfo.Result;
    }

    /// <summary>
    /// Attaches the log.
    /// </summary>
    /// <param name="serverInstanceName">Name of the server instance.</param>
    /// <param name="installPath">The install path.</param>
    /// <param name="server">The server.</param>
    /// <returns></returns>
    private DatabaseOperation.Result AttachLog(string serverInstanceName, string installPath, SQLServer server)
    {
      string filePath = Path.Combine(installPath, this.DbNameInfo.LogDbName);

      // Starts from a default result. Each branch of the loop below sets the result before IsOk is
      // read.
      Db.ULDbInstallInfo installInfo = new Db.ULDbInstallInfo();

      // Up to four attempts to attach log
      uint counter = 1;
      // counter++ < 4 is tested after each pass, so the body runs with counter 1, 2, 3 and 4, four
      // attempts in all, and stops early once an attempt succeeds.
      do
      {
        if (!File.Exists(filePath))
        {
          // A missing log file is not an error: a new empty log database is created in the install
          // folder instead.
          installInfo = this.CreateNewLogLocal(server, installPath);
        }
        else
        {
          if (this.IsFileAttributeSet(filePath, FileAttributes.ReadOnly))
          {
            SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, DebugInfo.GetMethodInfo("UniLock log database read only"));
            // A read-only log file ends the method at once without any retry, because detaching
            // and retrying cannot change the attribute.
            return DatabaseOperation.Result.FailedAttachDataReadOnly;
          }

          installInfo.Result = this.AttachFile(server, this.DbNameInfo.SysNameLogDB, Path.Combine(installPath, this.DbNameInfo.LogDbName));

          // An attach that succeeds but lacks the LogEntries table counts as a failed creation.
          // The DetachLog below then deletes the defective file, and the next pass creates a new
          // log.
          if (installInfo.IsOk && !this.VerifyTable(DatabaseType.Log, TableNameFromType(UniLockObjectType.LogEntry, true), serverInstanceName))
          {
            installInfo.Result = DatabaseOperation.Result.FailedCreateLogCreateDatabase;
          }
        }

        if (!installInfo.IsOk)
        {
          SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, DebugInfo.GetMethodInfo($"Log database defect, detach and retry  -  attempt={counter}"));
          // Detaching after a failure clears the way for the next attempt. After the fourth
          // attempt the log is left detached.
          this.DetachLog(server);
        }

        if (installInfo.IsOk)
          break;

      } while (counter++ < 4);

      return installInfo.Result;
    }

    /// <summary>
    /// Invokes the action.
    /// </summary>
    /// <param name="action">The action.</param>
    /// <param name="failedResult">The failed result.</param>
    /// <returns></returns>
    private DatabaseOperation.Result InvokeAction(Func<DatabaseOperation.Result> action, DatabaseOperation.Result failedResult)
    {
      // Returned when the action throws something outside the SMO exception types, so each caller
      // picks its own generic failure code.
      DatabaseOperation.Result myReturnedValue = failedResult;
      string methodName = "InvokeAction";

      try
      {
        // The delegate's method name is used only to label trace entries.
        methodName = action.Method.Name;

        return action.Invoke();
      }
      catch (CollectionNotAvailableException ex)
      {
        // Each specific SMO exception type has its own result code, so callers and traces can tell
        // apart failures such as a missing object and an unsupported version.
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  CollectionNotAvailableException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_CollectionNotAvailableException;
      }
      catch (FailedOperationException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  FailedOperationException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_FailedOperationException;
      }
      catch (InternalSmoErrorException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  InternalSmoErrorException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_InternalSmoErrorException;
      }
      catch (InvalidRestorePlanException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  InvalidRestorePlanException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_InvalidRestorePlanException;
      }
      catch (InvalidScriptingOptionException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  InvalidScriptingOptionException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_InvalidScriptingOptionException;
      }
      catch (InvalidSmoOperationException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  InvalidSmoOperationException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_InvalidSmoOperationException;
      }
      catch (InvalidVersionSmoOperationException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  InvalidVersionSmoOperationException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_InvalidVersionSmoOperationException;
      }
      catch (MissingObjectException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  MissingObjectException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_MissingObjectException;
      }
      catch (PropertyCannotBeRetrievedException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  PropertyCannotBeRetrievedException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_PropertyCannotBeRetrievedException;
      }
      catch (PropertyNotSetException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  PropertyNotSetException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_PropertyNotSetException;
      }
      catch (PropertyReadOnlyException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  PropertyReadOnlyException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_PropertyReadOnlyException;
      }
      catch (PropertyTypeMismatchException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  PropertyTypeMismatchException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_PropertyTypeMismatchException;
      }
      catch (PropertyWriteException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  PropertyWriteException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_PropertyWriteException;
      }
      catch (ScriptWriterException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  ScriptWriterException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_ScriptWriterException;
      }
      catch (ServiceRequestException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  ServiceRequestException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_ServiceRequestException;
      }
      catch (SfcDependencyException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  SfcDependencyException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_SfcDependencyException;
      }
      catch (UnknownPropertyException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  UnknownPropertyException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_UnknownPropertyException;
      }
      catch (UnsupportedEngineTypeException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  UnsupportedEngineTypeException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_UnsupportedEngineTypeException;
      }
      catch (UnsupportedFeatureException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  UnsupportedFeatureException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_UnsupportedFeatureException;
      }
      catch (UnsupportedObjectNameException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  UnsupportedObjectNameException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_UnsupportedObjectNameException;
      }
      catch (UnsupportedVersionException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  UnsupportedVersionException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_UnsupportedVersionException;
      }
      catch (WrongPropertyValueException ex)
      {
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  WrongPropertyValueException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_WrongPropertyValueException;
      }
      catch (SmoException ex)
      {
        // The general SmoException catch comes after the specific ones, so any of those that
        // derive from it keep their own code. C# rejects a base-class catch placed before a catch
        // of a derived type.
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  SmoException  {1}", methodName, ex);
        myReturnedValue = DatabaseOperation.Result.FailedRestoreSMO_GenericSqlServerException;
      }
      catch (Exception ex)
      {
        // Non-SMO exceptions fall back to the caller's failedResult.
        SyvotoTrace.Tracer.TraceError("UTDatabase::{0}  Exception  {1}", methodName, ex);
      }

      return myReturnedValue;
    }

    /// <summary>
    /// Deletes the file.
    /// </summary>
    /// <param name="path">The path.</param>
    /// <returns></returns>
    public bool DeleteFile(string path)
    {
      bool result = true;
      try
      {
        // A file that does not exist counts as deleted, so the method returns true.
        if (File.Exists(path))
        {
          try
          {
            // Clearing attributes first lets a read-only file be deleted, since File.Delete
            // refuses read-only files. A failure here is ignored and left to the delete itself.
            File.SetAttributes(path, FileAttributes.Normal);
          }
          catch
          {
          }

          File.Delete(path);
        }
      }
      catch (Exception ex)
      {
        // Only the delete's own failure turns the result into false, and the file may then still
        // be on disk.
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::DeleteFile  Exception  {0} - Path={1}", ex, path);
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Deletes the transaction log files.
    /// </summary>
    /// <param name="installPath">The install path.</param>
    /// <param name="deleteData">if set to <c>true</c> [delete data].</param>
    /// <param name="deleteLog">if set to <c>true</c> [delete log].</param>
    /// <returns></returns>
    public bool DeleteTransactionLogFiles(string installPath, bool deleteData, bool deleteLog)
    {
      // The results are combined with AND, so one failed deletion makes the whole call false. With
      // both flags false nothing is touched and true is returned.
      bool result = true;
      if (deleteData)
      {
        // The file name is the default transaction log name of the data or log database file,
        // joined to installPath without a separator being added.
        string transactionLogDataFile = installPath.ConcatPerf(SQLDatabase.GetDefaultTransactionLogName(this.DbNameInfo.DataDbName));
        result &= this.DeleteFile(transactionLogDataFile);
      }

      if (deleteLog)
      {
        string transactionLogLogFile = installPath.ConcatPerf(SQLDatabase.GetDefaultTransactionLogName(this.DbNameInfo.LogDbName));
        result &= this.DeleteFile(transactionLogLogFile);
      }

      return result;
    }

    /// <summary>
    /// Determines whether [is log database converted from earlier format].
    /// </summary>
    /// <returns></returns>
    public bool IsLogDatabaseConvertedFromEarlierFormat()
    {
      // Both legacy tables must be present. Each check resolves the log database and reads the
      // server separately.
      bool isConverted =
          this.VerifyTable(DatabaseType.Log, "LogEntriesOld") &&
          this.VerifyTable(DatabaseType.Log, "NewAndOldLogXRef");

      return isConverted;
    }

    /// <summary>
    /// Creates the logDatabase in the target directory.
    /// </summary>
    /// <returns></returns>
    public Db.ULDbInstallInfo CreateNewLogLocal(SQLServer server, string targetDirectory)
    {
      // Starts as Ok. Each failing step below replaces the result, and every later step checks it
      // before running.
      Db.ULDbInstallInfo installInfo = new Db.ULDbInstallInfo(DatabaseOperation.Result.Ok);
      string filePath = Path.Combine(targetDirectory, this.DbNameInfo.LogDbName);

      // An existing log file must be released by the server and backed up before it can be
      // replaced.
      if (File.Exists(filePath))
      {
        // Detach log if it is attachted
        if (server.DatabaseExists(this.DbNameInfo.LogDbName))
        {
          SQLDatabaseStatus status;
          // A failed detach sets FailedCreateLogCantDetach, which skips the backup, the file
          // deletion and the creation below.
          if (!server.DetachDatabase("UnilockLog", out status))
          {
            installInfo.Result = DatabaseOperation.Result.FailedCreateLogCantDetach;
            SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::CreateNewLogLocal  !Server.DetachDatabase - LogFile={0} - status={1}", filePath, status.ToString());
          }
        }

        // get backup of log file and delete the old log file
        if (installInfo.Result != DatabaseOperation.Result.FailedCreateLogCantDetach)
        {
          try
          {
            // A backup that throws stops the creation with NoBackupData, so an existing log file
            // is not replaced without a copy.
            this.m_Backup.BackupLocalLogFile(filePath, Db.ULDbBackupNames.GetBackupFilename(BackupSource.DbCopy), true);
          }
          catch (Exception ex)
          {
            installInfo.Result = DatabaseOperation.Result.NoBackupData;
            installInfo.ErrorDetails = ex;
            SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::CreateNewLogLocal  Exception  {0} - LogFile={1}", ex, filePath);
          }
        }
      }

      if (installInfo.Result == DatabaseOperation.Result.Ok)
      {
        // Only the log database's transaction log file is removed, as the (false, true) flags
        // select. The data database's transaction log is left alone.
        if (!this.DeleteTransactionLogFiles(targetDirectory, false, true))
        {
          installInfo.Result = DatabaseOperation.Result.FailedDeleteTransactionLogFile;
          SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::CreateNewLogLocal  !DeleteTransactionLogFiles - TargetDirectory={0}", targetDirectory);
        }
        else
        {
          try
          {
            SQLDatabase database;

            // Create the UnilockLog
            if (server.CreateDatabase("UnilockLog", targetDirectory, out database))
            {
              database.SetMasterFilesGrowthMode(SQLFactory.ConvertFileGrowthType(ULFileGrowthType.BothWithKilobytes), 10000d);

              // Add the tables
              using (var scope = this.m_TransactionScopeFactory.Get(System.Transactions.IsolationLevel.Serializable, TimeSpan.FromMinutes(5)))
              {
                // Creation order matters. LogEntries exists before the element and relation tables
                // that have foreign keys to it, and UniqueLogTextElements exists before the
                // relation table that references it.
                this.CreateLogMachineInfoTable(database.SmoDatabase);

                // Create the log table
                this.CreateLogEntriesTable(database.SmoDatabase);

                // Create primitive item type tables
                this.CreateLogEntryOidElementsTable(database.SmoDatabase);
                this.CreateLogEntryNumberElementsTable(database.SmoDatabase);
                this.CreateLogEntryBoolElementsTable(database.SmoDatabase);
                this.CreateLogEntryDatetimeElementsTable(database.SmoDatabase);

                // Create text item type tables and a relation between log entry and text item
                this.CreateUniqueLogTextElementsTable(database.SmoDatabase);
                this.CreateLogEntryTextElementsTable(database.SmoDatabase);

                // Create primitive item type tables
                this.CreateLogEntryGuidElementsTable(database.SmoDatabase);

                // Reached only after every table, index and column was created, so the scope
                // completes only for a full schema.
                scope.Complete();
              }
            }
            else
            {
              installInfo.Result = DatabaseOperation.Result.FailedCreateLogCreateDatabase;
              SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::CreateNewLogLocal  !Server.CreateDatabase");
            }
          }
          catch (Exception ex)
          {
            installInfo.Result = DatabaseOperation.Result.FailedCreateLogCreateDatabase;
            installInfo.ErrorDetails = ex;
            SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, SyvotoTraceID.UTDatabase, "UTDatabase::CreateNewLogLocal  Exception  {0}", ex);
          }
        }
      }

      if (installInfo.Result == DatabaseOperation.Result.Ok)
      {
        SyvotoTrace.Tracer.TraceInformation("UTDatabase::CreateNewLogLocal  -  Create successful");
      }

      // Runs whether creation succeeded or not. If the log file exists and the Administrators
      // group can be made its owner, the file gets the data file's access rules when the data file
      // exists, and otherwise SetFileInfo is called with no rules.
      if (File.Exists(filePath) && this.FileAccess.SetFileOwner(filePath, new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null)))
      {
        string dataFile = Path.Combine(targetDirectory, this.DbNameInfo.DataDbName);
        if (File.Exists(dataFile))
        {
          List<FileSystemAccessRule> accessRules = this.FileAccess.GetFileInfo(dataFile);
          this.FileAccess.SetFileInfo(filePath, accessRules, true);
        }
        else
        {
          this.FileAccess.SetFileInfo(filePath, null, true);
        }
      }

      return installInfo;
    }

    /// <summary>
    /// Creates the machine-info table with four nullable columns and inserts one row describing the
    /// program and the log schema.
    /// </summary>
    private void CreateLogMachineInfoTable(Database smoDatabase)
    {
      List<Db.SchemaManipulation.ColumnSetup> columns =
          new List<Db.SchemaManipulation.ColumnSetup>
          {
              new Db.SchemaManipulation.ColumnSetup(COLUMN_PROGRAM_VERSION, Db.SchemaManipulation.ULDataType.SmallInt, true),

              new Db.SchemaManipulation.ColumnSetup(COLUMN_PROGRAM_BUILD_NUMBER, Db.SchemaManipulation.ULDataType.Int, true),

              new Db.SchemaManipulation.ColumnSetup(COLUMN_PROGRAM_REVISION, Db.SchemaManipulation.ULDataType.DateTime, true),

              new Db.SchemaManipulation.ColumnSetup(COLUMN_DATABASE_REVISION, Db.SchemaManipulation.ULDataType.DateTime, true)
          };

      // Create the MachineInfo table
      this.m_SchemaManipulatorSmo.CreateTable(smoDatabase, TABLE_LOG_MACHINE_INFO, columns);

      // Inserts default settings
      string insertQuery =
          $"INSERT INTO {TABLE_LOG_MACHINE_INFO} ({COLUMN_PROGRAM_VERSION}, {COLUMN_PROGRAM_BUILD_NUMBER}, {COLUMN_PROGRAM_REVISION}, {COLUMN_DATABASE_REVISION}) " +
          $"VALUES ({ConfigUtils.GetProgramVersionForDatabase()}, {ConfigUtils.GetProgramBuildNumber()}, {SqlFormatting.NormalizeDateTimeToSqlString(ConfigUtils.GetProgramRevision())}, {SqlFormatting.NormalizeDateTimeToSqlString(this.LOG_DATABASE_REVISION)})";

      smoDatabase.ExecuteNonQuery(insertQuery);
    }

    /// <summary>
    /// Creates the main log table. Its identity ID is the primary key and the target of the foreign
    /// keys from the element and relation tables.
    /// </summary>
    private void CreateLogEntriesTable(Database smoDatabase)
    {
      // Create columns
      List<Db.SchemaManipulation.ColumnSetup> columns =
          new List<Db.SchemaManipulation.ColumnSetup>
          {
              // AutoID
              new Db.SchemaManipulation.ColumnSetup(COLUMN_ID, Db.SchemaManipulation.ULDataType.BigInt, nullable: false, identity: true),

              // PCDateTime
              new Db.SchemaManipulation.ColumnSetup(COLUMN_PC_DATE_TIME, Db.SchemaManipulation.ULDataType.DateTime),

              // LogNumber
              new Db.SchemaManipulation.ColumnSetup(COLUMN_LOG_NUMBER, Db.SchemaManipulation.ULDataType.Int),

              // AlarmType
              new Db.SchemaManipulation.ColumnSetup(COLUMN_ALARM_TYPE, Db.SchemaManipulation.ULDataType.Int),

              // PC search DateTime
              new Db.SchemaManipulation.ColumnSetup(COLUMN_SEARCH_DATE_TIME, Db.SchemaManipulation.ULDataType.DateTime),

              // AlarmDisarmed
              new Db.SchemaManipulation.ColumnSetup(COLUMN_ALARM_DISARMED, Db.SchemaManipulation.ULDataType.Bit, true)
          };

      // Create primary key
      Db.SchemaManipulation.PrimaryKeySetup primaryKeySetup =
          new Db.SchemaManipulation.PrimaryKeySetup(
              Db.SchemaManipulation.PrimaryKeySetup.GetDefaultName(TABLE_LOG_ENTRIES),
              new List<string>
              {
                  COLUMN_ID
              });

      // Create the LogEntries table
      Table table =
          this.m_SchemaManipulatorSmo.CreateTable(
            smoDatabase,
            TABLE_LOG_ENTRIES,
            columns,
            primaryKeySetup);

      // Create indexes
      List<Db.SchemaManipulation.IndexSetup> indexes =
        new List<Db.SchemaManipulation.IndexSetup>
        {
          // LogNumberSearchDateTimeIdx 
          new Db.SchemaManipulation.IndexSetup(
            Db.SchemaManipulation.IndexSetup.GetDefaultName(
              TABLE_LOG_ENTRIES,
              "LogNumberSearchDateTime",
              false),
            Db.SchemaManipulation.ULIndexKeyType.None,
            new List<string>
            {
              COLUMN_LOG_NUMBER,
              COLUMN_SEARCH_DATE_TIME
            }),

          // AlarmDisarmedIdx
          new Db.SchemaManipulation.IndexSetup(
            Db.SchemaManipulation.IndexSetup.GetDefaultName(
              TABLE_LOG_ENTRIES,
              COLUMN_ALARM_DISARMED,
              false),
            Db.SchemaManipulation.ULIndexKeyType.None,
            COLUMN_ALARM_DISARMED)
        };

      // Add indexes
      this.m_SchemaManipulatorSmo.AddIndexes(table, true, indexes);
    }

    /// <summary>
    /// Builds the common element table shape with a BigInt value, then adds a separate index on
    /// ItemType.
    /// </summary>
    private void CreateLogEntryOidElementsTable(Database smoDatabase)
    {
      Table logEntryOidElementsTable = this.CreateLogEntryElementsTable(smoDatabase, TABLE_LOG_ENTRY_OID_ELEMENTS, Db.SchemaManipulation.ULDataType.BigInt);

      // Create indexes
      Db.SchemaManipulation.IndexSetup indexSetup =
        new Db.SchemaManipulation.IndexSetup(
          Db.SchemaManipulation.IndexSetup.GetDefaultName(
            TABLE_LOG_ENTRY_OID_ELEMENTS,
            COLUMN_ITEM_TYPE,
            false),
          Db.SchemaManipulation.ULIndexKeyType.None,
          COLUMN_ITEM_TYPE);

      this.m_SchemaManipulatorSmo.AddIndexes(logEntryOidElementsTable, true, indexSetup);
    }

    private void CreateLogEntryNumberElementsTable(Database smoDatabase)
    {
      // Same element table shape with BigInt values. No extra index is added.
      this.CreateLogEntryElementsTable(smoDatabase, TABLE_LOG_ENTRY_NUMBER_ELEMENTS, Db.SchemaManipulation.ULDataType.BigInt);
    }

    private void CreateLogEntryBoolElementsTable(Database smoDatabase)
    {
      // Same element table shape with bit values.
      this.CreateLogEntryElementsTable(smoDatabase, TABLE_LOG_ENTRY_BOOL_ELEMENTS, Db.SchemaManipulation.ULDataType.Bit);
    }

    private void CreateLogEntryDatetimeElementsTable(Database smoDatabase)
    {
      // Same element table shape with date-time values.
      this.CreateLogEntryElementsTable(smoDatabase, TABLE_LOG_ENTRY_DATETIME_ELEMENTS, Db.SchemaManipulation.ULDataType.DateTime);
    }

    /// <summary>
    /// Every element table has the columns (LogEntryID, ItemType, Value). The composite primary key
    /// allows one value per item type for each log entry. For example, entry 7 can hold one
    /// ItemType 3 row but not two.
    /// </summary>
    private Table CreateLogEntryElementsTable(Database smoDatabase, string tableName, Db.SchemaManipulation.ULDataType dataType)
    {
      // Create columns
      List<Db.SchemaManipulation.ColumnSetup> columns =
        new List<Db.SchemaManipulation.ColumnSetup>
        {
          // LogEntryID
          new Db.SchemaManipulation.ColumnSetup(COLUMN_LOG_ENTRY_ID, Db.SchemaManipulation.ULDataType.BigInt),

          // ItemType
          new Db.SchemaManipulation.ColumnSetup(COLUMN_ITEM_TYPE, Db.SchemaManipulation.ULDataType.Int),

          // Value
          new Db.SchemaManipulation.ColumnSetup(COLUMN_VALUE, dataType)
        };

      // Create primary key
      Db.SchemaManipulation.PrimaryKeySetup primaryKeySetup =
        new Db.SchemaManipulation.PrimaryKeySetup(
          Db.SchemaManipulation.PrimaryKeySetup.GetDefaultName(tableName),
          new List<string>
          {
              COLUMN_LOG_ENTRY_ID,
              COLUMN_ITEM_TYPE
          });

      // Create foreign key
      Db.SchemaManipulation.ForeignKeySetup foreignKeySetup =
        new Db.SchemaManipulation.ForeignKeySetup(
          Db.SchemaManipulation.ULForeignKeyAction.Cascade,
          Db.SchemaManipulation.ULForeignKeyAction.Cascade,
          Db.SchemaManipulation.ForeignKeySetup.GetDefaultName(
            tableName,
            COLUMN_ID),
          COLUMN_LOG_ENTRY_ID,
          TABLE_LOG_ENTRIES,
          COLUMN_ID);

      // Create the table
      return
        this.m_SchemaManipulatorSmo.CreateTable(
          smoDatabase,
          tableName,
          columns,
          primaryKeySetup,
          foreignKeySetup);
    }

    /// <summary>
    /// Stores each text once. CSValue uses the case-sensitive Danish_Norwegian_CS_AS collation, and
    /// CIValue keeps the database default collation.
    /// </summary>
    private void CreateUniqueLogTextElementsTable(Database smoDatabase)
    {
      // Create columns
      List<Db.SchemaManipulation.ColumnSetup> columns =
        new List<Db.SchemaManipulation.ColumnSetup>
        {
        // AutoID
        new Db.SchemaManipulation.ColumnSetup(
          COLUMN_ID,
          Db.SchemaManipulation.ULDataType.BigInt,
          nullable: false,
          identity: true),

        // ItemType
        new Db.SchemaManipulation.ColumnSetup(
          COLUMN_ITEM_TYPE,
          Db.SchemaManipulation.ULDataType.Int),

        // CSValue
        new Db.SchemaManipulation.ColumnSetup(
          COLUMN_CS_VALUE,
          Db.SchemaManipulation.ULDataType.NVarChar(260),
          collation: "Danish_Norwegian_CS_AS"),

        // CIValue
        new Db.SchemaManipulation.ColumnSetup(
          COLUMN_CI_VALUE,
          Db.SchemaManipulation.ULDataType.NVarChar(260))
        };

      // Create primary key
      Db.SchemaManipulation.PrimaryKeySetup primaryKeySetup =
        new Db.SchemaManipulation.PrimaryKeySetup(
          Db.SchemaManipulation.PrimaryKeySetup.GetDefaultName(TABLE_UNIQUE_LOG_TEXT_ELEMENTS),
          COLUMN_ID);

      // Create table
      Table table =
        this.m_SchemaManipulatorSmo.CreateTable(
          smoDatabase,
          TABLE_UNIQUE_LOG_TEXT_ELEMENTS,
          columns,
          primaryKeySetup);

      // Stop updates to this table!
      smoDatabase.ExecuteNonQuery("CREATE TRIGGER PreventUniqueStringUpdate ON [UniqueLogTextElements] AFTER UPDATE AS BEGIN RAISERROR('You can not update unique strings (please create a new string)', 16, 1); ROLLBACK TRANSACTION; RETURN; END;");

      // Create indexes
      List<Db.SchemaManipulation.IndexSetup> indexes =
        new List<Db.SchemaManipulation.IndexSetup>
        {
        // ItemTypeCSValueIdx 
        new Db.SchemaManipulation.IndexSetup(
          Db.SchemaManipulation.IndexSetup.GetDefaultName(
            TABLE_UNIQUE_LOG_TEXT_ELEMENTS,
            "ItemTypeCSValue",
            true),
          Db.SchemaManipulation.ULIndexKeyType.None,
          new List<string>
          {
            COLUMN_ITEM_TYPE,
            COLUMN_CS_VALUE
          },
          new List<string>
          {
            COLUMN_ID
          },
          90,
          true),

        // ItemTypeCIValue
        new Db.SchemaManipulation.IndexSetup(
          Db.SchemaManipulation.IndexSetup.GetDefaultName(
            TABLE_UNIQUE_LOG_TEXT_ELEMENTS,
            "ItemTypeCIValue",
            false),
          Db.SchemaManipulation.ULIndexKeyType.None,
          new List<string>
          {
            COLUMN_ITEM_TYPE,
            COLUMN_CI_VALUE
          },
          new List<string>
          {
            COLUMN_ID
          },
          90,
          false)
        };

      // Add indexes
      this.m_SchemaManipulatorSmo.AddIndexes(table, true, indexes);
    }

    /// <summary>
    /// Links log entries to unique text rows. The composite primary key stops the same text from
    /// being linked twice to the same entry.
    /// </summary>
    private void CreateLogEntryTextElementsTable(Database smoDatabase)
    {
      // Create columns
      List<Db.SchemaManipulation.ColumnSetup> columns =
        new List<Db.SchemaManipulation.ColumnSetup>
        {
          // LogEntryID
          new Db.SchemaManipulation.ColumnSetup(COLUMN_LOG_ENTRY_ID, Db.SchemaManipulation.ULDataType.BigInt),

          // UniqueTextID
          new Db.SchemaManipulation.ColumnSetup(COLUMN_UNIQUE_TEXT_ID, Db.SchemaManipulation.ULDataType.BigInt)
        };

      // Create primary key
      Db.SchemaManipulation.PrimaryKeySetup primaryKeySetup =
        new Db.SchemaManipulation.PrimaryKeySetup(
          Db.SchemaManipulation.PrimaryKeySetup.GetDefaultName(TABLE_LOG_ENTRY_TEXT_ELEMENT_RELATIONS),
          new List<string>
          {
            COLUMN_LOG_ENTRY_ID,
            COLUMN_UNIQUE_TEXT_ID
          });

      // Create foreign keys
      List<Db.SchemaManipulation.ForeignKeySetup> foreignKeySetups =
        new List<Db.SchemaManipulation.ForeignKeySetup>
        {
          // FK_LogEntryTextElementRelations_LogEntries
          new Db.SchemaManipulation.ForeignKeySetup(
            Db.SchemaManipulation.ULForeignKeyAction.Cascade,
            Db.SchemaManipulation.ULForeignKeyAction.NoAction,
            Db.SchemaManipulation.ForeignKeySetup.GetDefaultName(
              TABLE_LOG_ENTRY_TEXT_ELEMENT_RELATIONS,
              TABLE_LOG_ENTRIES),
            COLUMN_LOG_ENTRY_ID,
            TABLE_LOG_ENTRIES,
            COLUMN_ID),

          // FK_LogEntryTextElementRelations_UniqueLogTextElements
          new Db.SchemaManipulation.ForeignKeySetup(
            Db.SchemaManipulation.ULForeignKeyAction.NoAction,
            Db.SchemaManipulation.ULForeignKeyAction.NoAction,
            Db.SchemaManipulation.ForeignKeySetup.GetDefaultName(
              TABLE_LOG_ENTRY_TEXT_ELEMENT_RELATIONS,
              TABLE_UNIQUE_LOG_TEXT_ELEMENTS),
            COLUMN_UNIQUE_TEXT_ID,
            TABLE_UNIQUE_LOG_TEXT_ELEMENTS,
            COLUMN_ID)
        };

      // Create table
      Table table =
        this.m_SchemaManipulatorSmo.CreateTable(
          smoDatabase,
          TABLE_LOG_ENTRY_TEXT_ELEMENT_RELATIONS,
          columns,
          primaryKeySetup,
          foreignKeySetups);

      // Add indexes
      Db.SchemaManipulation.IndexSetup indexSetup =
        new Db.SchemaManipulation.IndexSetup(
          Db.SchemaManipulation.IndexSetup.GetDefaultName(
            TABLE_LOG_ENTRY_TEXT_ELEMENT_RELATIONS,
            COLUMN_UNIQUE_TEXT_ID,
            false),
          Db.SchemaManipulation.ULIndexKeyType.None,
          COLUMN_UNIQUE_TEXT_ID,
          new List<string>
          {
            COLUMN_LOG_ENTRY_ID
          },
          50,
          false);

      this.m_SchemaManipulatorSmo.AddIndexes(table, true, indexSetup);
    }

    private void CreateLogEntryGuidElementsTable(Database smoDatabase)
    {
      // Uses the common element table shape with a uniqueidentifier value, then adds an int
      // ObjectType column after the table exists.
      Table logEntryOidElementsTable = this.CreateLogEntryElementsTable(smoDatabase, TABLE_LOG_ENTRY_GUID_ELEMENTS, Db.SchemaManipulation.ULDataType.UniqueIdentifier);

      // Add column ObjectType to table LogEntryGuidElements
      Db.SchemaManipulation.ColumnSetup columnSetupToAdd = new Db.SchemaManipulation.ColumnSetup(COLUMN_GUID_OBJECTTYPE, Db.SchemaManipulation.ULDataType.Int);

      this.m_SchemaManipulatorSmo.AddColumns(logEntryOidElementsTable, true, columnSetupToAdd);
    }

    // ReSharper disable InconsistentNaming

    /// <summary>
    /// Database tables
    /// </summary>
    private const string TABLE_LOG_MACHINE_INFO = "MachineInfo";
    /// <summary>
    /// These names must match the literal table names in GenerateTruncateLogFilesList,
    /// GenerateDeleteLogFilesList and the trigger text in CreateUniqueLogTextElementsTable, because
    /// those places do not use the constants.
    /// </summary>
    private const string TABLE_LOG_ENTRIES = "LogEntries";
    private const string TABLE_LOG_ENTRY_OID_ELEMENTS = "LogEntryOidElements";
    private const string TABLE_LOG_ENTRY_NUMBER_ELEMENTS = "LogEntryNumberElements";
    private const string TABLE_LOG_ENTRY_BOOL_ELEMENTS = "LogEntryBoolElements";
    private const string TABLE_LOG_ENTRY_DATETIME_ELEMENTS = "LogEntryDatetimeElements";
    private const string TABLE_LOG_ENTRY_TEXT_ELEMENT_RELATIONS = "LogEntryTextElementRelations";
    private const string TABLE_UNIQUE_LOG_TEXT_ELEMENTS = "UniqueLogTextElements";
    private const string TABLE_LOG_ENTRY_GUID_ELEMENTS = "LogEntryGuidElements";

    /// <summary>
    /// Database columns
    /// </summary>
    private const string COLUMN_PROGRAM_VERSION = "ProgramVersion";
    private const string COLUMN_PROGRAM_BUILD_NUMBER = "ProgramBuildNumber";
    private const string COLUMN_PROGRAM_REVISION = "ProgramRevision";
    private const string COLUMN_DATABASE_REVISION = "DatabaseRevision";

    /// <summary>
    /// Primary key column of LogEntries and UniqueLogTextElements, and the column that every
    /// foreign key in the log schema points to.
    /// </summary>
    private const string COLUMN_ID = "ID";

    private const string COLUMN_PC_DATE_TIME = "PCDateTime";
    private const string COLUMN_LOG_NUMBER = "LogNumber";
    private const string COLUMN_ALARM_TYPE = "AlarmType";
    private const string COLUMN_SEARCH_DATE_TIME = "SearchDateTime";
    private const string COLUMN_ALARM_DISARMED = "AlarmDisarmed";
    private const string COLUMN_LOG_ENTRY_ID = "LogEntryID";
    private const string COLUMN_ITEM_TYPE = "ItemType";
    private const string COLUMN_VALUE = "Value";
    private const string COLUMN_CS_VALUE = "CSValue";
    private const string COLUMN_CI_VALUE = "CIValue";
    private const string COLUMN_UNIQUE_TEXT_ID = "UniqueTextID";
    private const string COLUMN_GUID_OBJECTTYPE = "ObjectType";

    /// <summary>
    /// Written into the DatabaseRevision column of the machine-info row each time a new log
    /// database is created.
    /// </summary>
    private readonly DateTime LOG_DATABASE_REVISION = new DateTime(2019, 1, 11);

    // ReSharper restore InconsistentNaming
  }
}
