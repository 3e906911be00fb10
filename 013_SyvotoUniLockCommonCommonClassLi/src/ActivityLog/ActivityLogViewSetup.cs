/*
 * Holds the column names and widths used to lay out activity log views. The constructor fills
 * every value, and because all setters are private, each instance keeps these defaults for its
 * lifetime. Three columns have two widths: a plain one and a wider variant whose name ends in
 * Alarm.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    /// <summary>
    /// Can be used to configure the view of the activity log.
    /// </summary>
    public class ActivityLogViewSetup
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ActivityLogViewSetup()
        {

            // The names are fixed strings, and some differ from their property name:
            // ColumnNameLogId holds "Oid" and ColumnNameCleared holds "IsCleared".
            this.ColumnNameLogId = "Oid";
            this.ColumnNameObjectOid= "ObjectOid";
            this.ColumnNamePcDateTime = "PCDateTime";
            this.ColumnNameControlPointDateTime = "ControlpointDateTime";
            this.ColumnNameLogText = "LogText";
            this.ColumnNameInfo = "Info";
            this.ColumnNameWhere = "Where";
            this.ColumnNameWho = "Who";
            this.ColumnNameIsAlarm = "IsAlarm";
            this.ColumnNameEmpty = "Empty";
            this.ColumnNameMaxLogId = "MaxLogId";
            this.ColumnNameLogCategory = "LogCategory";
            this.ColumnNameSourceCount = "SourceCount";
            this.ColumnNameAlarmCount = "AlarmCount";
            this.ColumnNameCleared = "IsCleared";
            this.ColumnNameReset = "Reset";
            this.ColumnWidthPcDateTime = 137;
            this.ColumnWidthControlPointDateTime = 137;
            this.ColumnWidthLogText = 200;
            this.ColumnWidthInfo = 200;
            // Alarm variants are wider than their plain counterparts: 246 against 200 for log
            // text, 222 against 160 for where, and 250 against 160 for who.
            this.ColumnWidthLogTextAlarm = 246;
            this.ColumnWidthWhere = 160;
            this.ColumnWidthWhereAlarm = 222;
            this.ColumnWidthWho = 160;
            this.ColumnWidthWhoAlarm = 250;
            // The four count and flag columns share a width of 56.
            this.ColumnWidthSourceCount = 56;
            this.ColumnWidthAlarmCount = 56;
            this.ColumnWidthCleared = 56;
            this.ColumnWidthReset = 56;
        }

        public string ColumnNamePcDateTime { get; private set; }
        public int ColumnWidthPcDateTime { get; private set; }
        public string ColumnNameControlPointDateTime { get; private set; }
        public int ColumnWidthControlPointDateTime { get; private set; }
        /// <summary>
        /// Alternative spelling that returns the same value as ColumnNameControlPointDateTime, so
        /// both give "ControlpointDateTime".
        /// </summary>
        public string ColumnNameControlpointDateTime => ColumnNameControlPointDateTime;
        public string ColumnNameLogText { get; private set; }
        public int ColumnWidthLogText { get; private set; }
        public int ColumnWidthLogTextAlarm { get; private set; }
        public string ColumnNameInfo { get; private set; }
        public int ColumnWidthInfo { get; private set; }
        public string ColumnNameWhere { get; private set; }
        public int ColumnWidthWhere { get; private set; }
        public int ColumnWidthWhereAlarm { get; private set; }
        public string ColumnNameWho { get; private set; }
        public int ColumnWidthWho { get; private set; }
        public int ColumnWidthWhoAlarm { get; private set; }
        public string ColumnNameSourceCount { get; private set; }
        public int ColumnWidthSourceCount { get; private set; }
        public string ColumnNameAlarmCount { get; private set; }
        public int ColumnWidthAlarmCount { get; private set; }
        public string ColumnNameCleared { get; private set; }
        public int ColumnWidthCleared { get; private set; }
        public string ColumnNameReset { get; private set; }
        public int ColumnWidthReset { get; private set; }
        /// <summary>
        /// The six names from here to the end have no matching width property.
        /// </summary>
        public string ColumnNameEmpty { get; private set; }
        public string ColumnNameLogCategory { get; private set; }
        public string ColumnNameMaxLogId { get; private set; }
        public string ColumnNameLogId { get; private set; }
        public string ColumnNameObjectOid { get; private set; }
        public string ColumnNameIsAlarm { get; private set; }
    }
}
