/*
 * Entity for one log entry row. It holds scalar columns for two timestamps, a log number, an alarm
 * type and an optional disarmed flag, plus one collection for each kind of typed element row that
 * hangs off the entry.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Data.Entity;
    using System.Collections.Generic;
    
    public class LogEntries
    {
        /// <summary>
        /// Every collection starts as an empty HashSet, so a new entry can take child rows before
        /// it joins a context, and callers can iterate without null checks.
        /// </summary>
        public LogEntries()
        {
            this.LogEntryBoolElements = new HashSet<LogEntryBoolElements>();
            this.LogEntryDatetimeElements = new HashSet<LogEntryDatetimeElements>();
            this.LogEntryNumberElements = new HashSet<LogEntryNumberElements>();
            this.LogEntryOidElements = new HashSet<LogEntryOidElements>();
            UniqueLogTextElements = new HashSet<efUniqueLogTextElements>();
            this.LogEntryGuidElements = new HashSet<LogEntryGuidElements>();
        }

        public long ID { get; set; }
        public DateTime PCDateTime { get; set; }
        public int LogNumber { get; set; }
        public int AlarmType { get; set; }
        public DateTime SearchDateTime { get; set; }
        /// <summary>
        /// AlarmDisarmed is nullable, so a row can hold no value as well as true or false.
        /// </summary>
        public bool? AlarmDisarmed { get; set; }

        public virtual ICollection<LogEntryBoolElements> LogEntryBoolElements { get; set; }
        public virtual ICollection<LogEntryDatetimeElements> LogEntryDatetimeElements { get; set; }
        public virtual ICollection<LogEntryNumberElements> LogEntryNumberElements { get; set; }
        public virtual ICollection<LogEntryOidElements> LogEntryOidElements { get; set; }
        /// <summary>
        /// Both sides of this link are collections (efUniqueLogTextElements also holds LogEntries),
        /// so one stored text row can be shared by many entries.
        /// </summary>
        public virtual ICollection<efUniqueLogTextElements> UniqueLogTextElements { get; set; }
        public virtual ICollection<LogEntryGuidElements> LogEntryGuidElements { get; set; }
    }
}
