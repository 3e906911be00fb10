using System;
using Microsoft.SqlServer.Management.Smo;
using System.Text;

namespace Syvoto.General.Management.SqlServer
{
  // Provides interface for performing a dbbackup
  // on a remote server
  public sealed class SQLBackup : SQLAsyncConsumer
  {
    private SQLDatabase m_dbConsumer;
    private SQLServer m_server;
    private Backup m_dbBackup;

    private SQLBackup()
    {
    }

    /// <summary>
    /// The backup object is rebuilt from the current settings whenever they change.
    /// </summary>
    internal SQLBackup(SQLServer server, SQLDatabase db)
    {
      // always reference the database to be able to
      // exclude the log if wanted.
      this.m_dbConsumer = db;
      this.m_server = server;

      // create the backup settings
      this.BackupSettings = new SQLBackupSettings(db, server);
      // the backup object will update everytime the settings changes, which decouples the backup object from user changes
      this.BackupSettings.Updated += () => { this.m_dbBackup = SQLFactory.CreateBackupObject(this.BackupSettings); };
      // create the backup object, to be used to backup a database
      this.m_dbBackup = SQLFactory.CreateBackupObject(this.BackupSettings);
    }

    private void PrepareAsyncBackup()
    {
      if (this.m_dbBackup != null)
      {
        // report progress every 20 percent
        this.m_dbBackup.PercentCompleteNotification = 20;

        // signal when the backup has completed
        this.m_dbBackup.Complete += (sender, e) => { SignalComplete(); };
        // events for reporting progress
        this.m_dbBackup.PercentComplete += (sender, e) => { this.SignalPercentageComplete(e.Percent); };
      }
    }

    #region Backup
    // Public methods
    public bool CreateBackup()
    {
      return this.CreateBackup(string.Empty);
    }

    public bool CreateBackup(string backupPath)
    {
      bool result = false;

      try
      {
        // Create a backup device - is presently only supporting file
        if (!string.IsNullOrEmpty(backupPath))
        {
          // override the backup path
          this.BackupSettings.StoragePath = backupPath;
        }

        // backup this time
        this.m_dbBackup.SqlBackup(this.m_server.ServerObject);

        result = true;
      }
      catch (Exception ex)
      {
        ReportError(ex);
      }

      return result;
    }

    /// <summary>
    /// Returns at once. Completion and progress arrive through the Complete and PercentageComplete
    /// events.
    /// </summary>
    public bool BeginCreateBackup()
    {
      return this.BeginCreateBackup(null);
    }

    /// <summary>
    /// Performs the backup asynchronous allowing for events to be subscribed before invokation
    /// </summary>
    ///
    public bool BeginCreateBackup(string backupPath)
    {
      if (!string.IsNullOrEmpty(backupPath))
      {
        // override the backup path
        this.BackupSettings.StoragePath = backupPath;
      }

      this.PrepareAsyncBackup();

      bool result = true;
      try
      {
        this.m_dbBackup.SqlBackupAsync(this.m_server.ServerObject);
      }
      catch (Exception ex)
      {
        result = false;
        this.ReportError(ex);
      }
      return result;
    }
    #endregion

    // Public properties
    public SQLBackupSettings BackupSettings { get; set; }

    internal override BackupRestoreBase BackupRestoreObject
    {
      get { return this.m_dbBackup; }
    }

    public override string ToString()
    {
      return ScriptFile.BuildScript(this, this.m_server).ToString();
    }

    public class SQLBackupSettings
    {
      public const string BACKUP_EXTENSION = ".BAK";

      private SQLDatabase m_Database; // database to backup
      private SQLServer m_Server; // server to backup from
      private string m_BackupSet; // backupset to store backupinformation to file
      private string m_BackupSetDescription;// backupdescription
      private string m_BackupDate; // today' date
      private string m_StoragePath;

      internal event Action Updated;

      public SQLDatabase Database { get { return this.m_Database; } }
      public SQLServer Server { get { return this.m_Server; } }

      public string BackupSet
      {
        get
        {
          return this.m_BackupSet;
        }
        set
        {
          this.m_BackupSet = value;
          this.SignalChange();
        }
      }

      public string BackupSetDescription
      {
        get
        {
          return this.m_BackupSetDescription;
        }
        set
        {
          this.m_BackupSetDescription = value;
          this.SignalChange();
        }
      }

      public string BackupDate
      {
        get
        {
          return this.m_BackupDate;
        }
        set
        {
          this.m_BackupDate = value;
          this.SignalChange();
        }
      }

      public string StoragePath
      {
        get { return this.m_StoragePath; }
        set
        {
          this.m_StoragePath = value;
          this.SignalChange();
        }
      }

      /// <summary>
      /// The defaults are derived from today's date, for example database "Sales" on a day written
      /// 20240131 gives the set "Sales20240131".
      /// </summary>
      public SQLBackupSettings(SQLDatabase db, SQLServer server)
      {
        this.m_Server = server;
        this.m_Database = db;

        this.m_BackupDate = DateTime.Now.ToString("yyyyMMdd");
        this.m_BackupSet = string.Format("{0}{1}", this.Database.SmoDatabase.Name, this.BackupDate);
        this.m_BackupSetDescription = string.Format("Full backup set {0}", this.BackupSet);

        // An empty path makes BackupFilename relative, so SQL Server resolves it against its
        // default backup directory.
        this.m_StoragePath = string.Empty;
      }

      // internal for the Backup classes backup process
      internal string BackupFilename
      {
        get
        {
          var builder = new StringBuilder();

          if (!string.IsNullOrEmpty(this.StoragePath))
          {
            Syvoto.General.IO.FileFactory.CreateDirectory(this.StoragePath);
            builder.AppendFormat("{0}\\", this.StoragePath);
          }

          builder.AppendFormat("{0}_", this.BackupDate);
          builder.Append(this.Database.SmoDatabase.Name);
          builder.Append(BACKUP_EXTENSION);

          return builder.ToString();
        }
      }

      /// <summary>
      /// Every setter calls this, so any change rebuilds the backup object.
      /// </summary>
      private void SignalChange()
      {
        if( this.Updated != null)
        {
          this.Updated();
        }
      }
    }
  }
}
