/*
 * Holds the automatic-backup configuration and derives display strings and the next scheduled run
 * from it. Scalar properties write through to m_ColumnNameObjects under column keys. The daily
 * weekday set and the interval length live in two nested objects whose setters here record
 * nothing. The display properties treat any date with a year of 1900 or earlier as not set, and
 * show "-" for it or for an inactive setting. CalculateNextBackupTime compares this instance with
 * the previously stored one and either recomputes NextTryTime from today or rolls the stored value
 * forward past the current time.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DbTypes;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = Namespaces.DataContracts)]
    public class dbAutoBackupSetting : dbBaseTypeDOM
    {
        private bool m_Active;
        private BackupType m_AutoBackupType;
        private DateTime m_BackupTime;
        private DateTime m_NextTryTime;
        private DateTime m_LastTryTime;
        private int m_LastStatus;
        private string m_LastBackupName;
        private int m_NumberOfBackups;
        private string m_Username;
        private string m_Password;
        private bool m_BackupSubfolders;
        private bool m_UseCustomPath;
        private bool m_DontBackupLog;
        private string m_CustomPath;
        private dbAutoBackupDaily m_BackupDaily;
        private dbAutoBackupInterval m_BackupInterval;

        /// <summary>
        /// Plain setter with no m_ColumnNameObjects entry; the nested object keeps its own column
        /// values.
        /// </summary>
        [DataMember]
        public dbAutoBackupDaily BackupDaily
        {
            get { return m_BackupDaily; }
            set { m_BackupDaily = value; }
        }

        [DataMember]
        public dbAutoBackupInterval BackupInterval
        {
            get { return m_BackupInterval; }
            set { m_BackupInterval = value; }
        }

        [DataMember]
        public bool Active
        {
            get { return m_Active; }
            set { m_ColumnNameObjects["Active"] = m_Active = value; }
        }

        [DataMember]
        public BackupType AutoBackupType
        {
            get { return m_AutoBackupType; }
            set { m_ColumnNameObjects["BackupType"] = m_AutoBackupType = value; }
        }

        [DataMember]
        public DateTime BackupTime
        {
            get { return m_BackupTime; }
            set { m_ColumnNameObjects["BackupTime"] = m_BackupTime = value; }
        }

        [DataMember]
        public DateTime NextTryTime
        {
            get { return m_NextTryTime; }
            set { m_ColumnNameObjects["NextTryTime"] = m_NextTryTime = value; }
        }

        [DataMember]
        public DateTime LastTryTime
        {
            get { return m_LastTryTime; }
            set { m_ColumnNameObjects["LastTryTime"] = m_LastTryTime = value; }
        }

        [DataMember]
        public int LastStatus
        {
            get { return m_LastStatus; }
            set { m_ColumnNameObjects["LastStatus"] = m_LastStatus = value; }
        }

        [DataMember]
        public string LastBackupName
        {
            get { return m_LastBackupName; }
            set { m_ColumnNameObjects["LastBackupName"] = m_LastBackupName = value; }
        }

        [DataMember]
        public int NumberOfBackups
        {
            get { return m_NumberOfBackups; }
            set { m_ColumnNameObjects["NumberOfBackups"] = m_NumberOfBackups = value; }
        }

        [DataMember]
        public string Username
        {
            get { return m_Username; }
            set { m_ColumnNameObjects["Username"] = m_Username = value; }
        }

        [DataMember]
        public string Password
        {
            get { return m_Password; }
            set { m_ColumnNameObjects["Password"] = m_Password = value; }
        }

        [DataMember]
        public bool BackupSubfolders
        {
            get { return m_BackupSubfolders; }
            set { m_ColumnNameObjects["BackupSubfolders"] = m_BackupSubfolders = value; }
        }

        [DataMember]
        public bool UseCustomPath
        {
            get { return m_UseCustomPath; }
            set { m_ColumnNameObjects["UseCustomPath"] = m_UseCustomPath = value; }
        }

        [DataMember]
        public string CustomPath
        {
            get { return m_CustomPath; }
            set { m_ColumnNameObjects["CustomPath"] = m_CustomPath = value; }
        }

        [DataMember]
        public bool DontBackupLog
        {
            get { return m_DontBackupLog; }
            set { m_ColumnNameObjects["DontBackupLog"] = m_DontBackupLog = value; }
        }

        /// <summary>
        /// Values go through the setters, so each one also lands in m_ColumnNameObjects.
        /// NextTryTime, LastBackupName, Username, Password, BackupSubfolders, CustomPath and
        /// DontBackupLog get no entry until they are assigned.
        /// </summary>
        public dbAutoBackupSetting()
        {
            ObjectName = "Automatisk backup opsætning";
            TypeName = "AutoBackupSetting";
            ObjectType = UniLockObjectType.AutoBackupSettings;

            Active = true;

            AutoBackupType = BackupType.BackupInterval;
            // The run times that CalculateNextBackupTime builds use only the hour and minute of
            // this value; its date part is ignored there.
            BackupTime = DateTime.Now;
            NumberOfBackups = 25;

            UseCustomPath = false;

            // DateTime.MinValue has year 1, below the 1900 threshold, so LastBackup and
            // LastAutoStatus show "-" until a real attempt time is stored.
            LastTryTime = DateTime.MinValue;
            LastStatus = 0;

            BackupDaily = new dbAutoBackupDaily();
            BackupDaily.Weekdays = BackupDays.Monday
                                    | BackupDays.Tuesday
                                    | BackupDays.Wednesday
                                    | BackupDays.Thursday
                                    | BackupDays.Friday;

            BackupInterval = new dbAutoBackupInterval();
        }

        public string DefaultBackupPath
        {
            get { return UnilockFolders.GetFolder(FolderType.AppDataBackup); }
        }

        public string BackupFolder
        {
            // When UseCustomPath is true, CustomPath is returned even if it is null or empty.
            get { return UseCustomPath ? CustomPath : DefaultBackupPath; }
        }

        public string LastBackup
        {
            get
            {
                string res = "-";
                if (LastTryTime.Year > 1900 && Active)
                {
                    res = LastBackupName;
                }
                return res;
            }
        }

        public string LastAutoStatus
        {
            get
            {
                string res = "-";
                if (LastTryTime.Year > 1900 && Active)
                {
                    // LastStatus is stored as an int and cast back to DatabaseOperation.Result to
                    // get its text.
                    res = DatabaseOperation.GetResultString((DatabaseOperation.Result) LastStatus);
                }
                return res;
            }
        }

        public string NextCallStatus
        {
            get
            {
                // The constructor never assigns NextTryTime, so a new instance holds
                // default(DateTime), which is year 1, and shows "-" here until
                // CalculateNextBackupTime runs.
                if (NextTryTime.Year <= 1900 || !Active)
                    return "-";
                else
                    return FormatUtils.FormatTime_YMD_HM(NextTryTime);
            }
        }

        /// <summary>
        /// previousSetting and its nested BackupDaily or BackupInterval must be non-null, since
        /// they are read without checks. If the backup type, the time of day, or the weekday set or
        /// interval length for the active type differ, the next run is recomputed from today.
        /// Otherwise the stored NextTryTime is kept or advanced.
        /// </summary>
        public void CalculateNextBackupTime(dbAutoBackupSetting previousSetting)
        {
            bool isChanged = false;
            isChanged |= !(previousSetting.AutoBackupType == AutoBackupType);
            if (AutoBackupType == BackupType.BackupDaily)
            {
                isChanged |= !(previousSetting.BackupDaily.Weekdays == BackupDaily.Weekdays);
            }
            else if (AutoBackupType == BackupType.BackupInterval)
            {
                isChanged |= !(previousSetting.BackupInterval.DaysBetweenBackups == BackupInterval.DaysBetweenBackups);
            }
            // TimeOfDay includes seconds, so a change in seconds alone counts as a change, even
            // though the times built below use only hour and minute.
            isChanged |= !(previousSetting.BackupTime.TimeOfDay == BackupTime.TimeOfDay);

            DateTime now = DateTime.Now;
            if (isChanged)
            {
                // Example: now is Wednesday 14:00 and BackupTime is 02:30. Today's 02:30 is
                // already past, so the loop moves it to Thursday 02:30, which a Monday-to-Friday
                // set accepts as it is.
                DateTime nextTest = new DateTime(now.Year, now.Month, now.Day, BackupTime.Hour, BackupTime.Minute, 0);
                while (nextTest < now)
                {
                    nextTest = nextTest.AddDays(1);
                }

                if (AutoBackupType == BackupType.BackupDaily)
                {
                    int counter = 0;
                    // The counter caps the search at seven extra days, so an empty weekday set
                    // ends the loop instead of spinning; the result is then the day reached after
                    // seven steps.
                    while (!BackupDaily.Weekdays.HasFlag(BackupdayFromWeekday(nextTest.DayOfWeek)) && counter < 7)
                    {
                        nextTest = nextTest.AddDays(1);
                        counter++;
                    }
                }

                NextTryTime = nextTest;
                return;
            }

            // Unchanged schedule: start from the stored NextTryTime, or from the next occurrence
            // of BackupTime when no time has been stored yet.
            DateTime tempDT = NextTryTime;
            if (tempDT.Year <= 1900)
            {
                DateTime nextTest = new DateTime(now.Year, now.Month, now.Day, BackupTime.Hour, BackupTime.Minute, 0);
                while (nextTest < now)
                {
                    nextTest = nextTest.AddDays(1);
                }
                tempDT = nextTest;
            }

            if (AutoBackupType == BackupType.BackupInterval)
            {
                // Steps by whole intervals and keeps the original time of day. Example: with
                // Monday 02:00 stored, a 7-day interval and now on Wednesday, one step gives the
                // next Monday 02:00.
                while (tempDT < now)
                {
                    tempDT = tempDT.AddDays(BackupInterval.DaysBetweenBackups);
                }
            }
            else if (AutoBackupType == BackupType.BackupDaily)
            {
                // If a stored time is already in the future, it is kept. A freshly computed time
                // that falls on a selected weekday is kept as well.
                bool found = NextTryTime > now
                             || (NextTryTime.Year <= 1900 && BackupDaily.Weekdays.HasFlag(BackupdayFromWeekday(tempDT.DayOfWeek)));
                while (!found)
                {
                    tempDT = tempDT.AddDays(1);

                    // A day counts only when it is selected and not earlier than now, so a stored
                    // time far in the past is walked forward one day at a time.
                    if (BackupDaily.Weekdays.HasFlag(BackupdayFromWeekday(tempDT.DayOfWeek)) && tempDT >= now)
                    {
                        found = true;
                    }

                    // With no weekday selected the search could never succeed, so it falls back to
                    // the next occurrence of BackupTime, whatever the weekday.
                    if (BackupDaily.Weekdays == 0)
                    {
                        DateTime nextTest = new DateTime(now.Year, now.Month, now.Day, BackupTime.Hour, BackupTime.Minute, 0);
                        while (nextTest < now)
                        {
                            nextTest = nextTest.AddDays(1);
                        }
                        tempDT = nextTest;
                        found = true;
                    }
                }
            }

            NextTryTime = tempDT;
        }

        /// <summary>
        /// Maps DayOfWeek to the single matching BackupDays flag so it can be tested with HasFlag
        /// against the selected set. BackupDays.None comes back only for a value outside the seven
        /// named days.
        /// </summary>
        private BackupDays BackupdayFromWeekday(DayOfWeek dayOfWeek)
        {
            BackupDays bd = BackupDays.None;
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    bd = BackupDays.Monday;
                    break;
                case DayOfWeek.Tuesday:
                    bd = BackupDays.Tuesday;
                    break;
                case DayOfWeek.Wednesday:
                    bd = BackupDays.Wednesday;
                    break;
                case DayOfWeek.Thursday:
                    bd = BackupDays.Thursday;
                    break;
                case DayOfWeek.Friday:
                    bd = BackupDays.Friday;
                    break;
                case DayOfWeek.Saturday:
                    bd = BackupDays.Saturday;
                    break;
                case DayOfWeek.Sunday:
                    bd = BackupDays.Sunday;
                    break;
            }

            return bd;
        }
    }
}
