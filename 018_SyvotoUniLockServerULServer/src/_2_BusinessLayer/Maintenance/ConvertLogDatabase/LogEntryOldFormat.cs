namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.ConvertLogDatabase
{
    /// <summary>
    /// Log entry class that represents the old log entry format
    /// </summary>
    public class LogEntryOldFormat
    {
        /// <summary>
        /// Constructs a new LogEntry object with default settings
        /// </summary>
        public LogEntryOldFormat()
        {
            // Every nullable field starts as null so that a value missing from the old row stays
            // distinguishable from zero or false. LogNumber and PcDateTime are non-nullable, so
            // they start at zero and DateTime.MinValue instead.
            LogNumber = 0;
            // default(DateTime) is DateTime.MinValue, which is earlier than the range SQL Server's
            // datetime type can store. A row read without a timestamp keeps this value, so it has
            // to be set before the entry is written anywhere.
            PcDateTime = default(System.DateTime);
            Flags = null;
            // A null base station time means the old row had no value. It does not mean a valid
            // time equal to PcDateTime.
            KPunktDateTime = null;
            Uint1 = null;
            Uint2 = null;
            Uint3 = null;
            Uint4 = null;
            Uint5 = null;
            Uint6 = null;
            String1 = null;
            String2 = null;
            String3 = null;
            String4 = null;
            // The alarm fields SecurityLevel through IsAlarm stay null for entries that are not
            // alarms, and the disarm fields stay null until the alarm is disarmed.
            SecurityLevel = null;
            OperatorDisarmOID = null;
            OperatorDisarmName = null;
            OperatorDisarmTime = null;
            IsAlarm = null;
        }

        /// <summary>
        /// The LogNumber is the id which describe the event which the log entry represents
        /// </summary>
        public ushort LogNumber { get; set; }

        /// <summary>
        /// The date and time which the log entry was logged
        /// </summary>
        public System.DateTime PcDateTime { get; set; }

        /// <summary>
        /// Package flags sent from the serial communication.
        /// Not used elsewhere.
        /// </summary>
        public uint? Flags { get; set; }

        /// <summary>
        /// The base station time for when the event occured.
        /// Not necessarily the real clock time due to problems with the base station RTC. Most often it is, though.
        /// </summary>
        public System.DateTime? KPunktDateTime { get; set; }

        /// <summary>
        /// This is a general data value, the meaning must be determined via the LogNumber
        /// </summary>
        public uint? Uint1 { get; set; }

        /// <summary>
        /// This is a general data value, the meaning must be determined via the LogNumber
        /// </summary>
        public uint? Uint2 { get; set; }

        /// <summary>
        /// This is a general data value, the meaning must be determined via the LogNumber
        /// </summary>
        public uint? Uint3 { get; set; }

        /// <summary>
        /// This is a general data value, the meaning must be determined via the LogNumber
        /// </summary>
        public uint? Uint4 { get; set; }

        /// <summary>
        /// This is a general data value, the meaning must be determined via the LogNumber
        /// </summary>
        public uint? Uint5 { get; set; }

        /// <summary>
        /// This is a general data value, the meaning must be determined via the LogNumber
        /// </summary>
        public uint? Uint6 { get; set; }

        /// <summary>
        /// This is a general data value, the meaning must be determined via the LogNumber
        /// </summary>
        public string String1 { get; set; }

        /// <summary>
        /// This is a general data value, the meaning must be determined via the LogNumber
        /// </summary>
        public string String2 { get; set; }

        /// <summary>
        /// This is a general data value, the meaning must be determined via the LogNumber
        /// </summary>
        public string String3 { get; set; }

        /// <summary>
        /// This is a general data value, the meaning must be determined via the LogNumber
        /// </summary>
        public string String4 { get; set; }

        /// <summary>
        /// If this log entry represents an alarm, this field will hold the value of the alarm's Security Level
        /// </summary>
        public byte? SecurityLevel { get; set; }

        /// <summary>
        /// If this log entry represents an alarm, and that alarm has been disarmed this value will hold the ULOID of the operator who disarmed it
        /// </summary>
        public uint? OperatorDisarmOID { get; set; }

        /// <summary>
        /// If this log entry represents an alarm, and that alarm has been disarmed this value will hold the name of the operator who disarmed it
        /// </summary>
        public string OperatorDisarmName { get; set; }

        /// <summary>
        /// If this log entry represents an alarm, and that alarm has been disarmed this value will hold the DateTime stamp of when it was disarmed
        /// </summary>
        public System.DateTime? OperatorDisarmTime { get; set; }

        /// <summary>
        /// True if this log entry represents an alarm
        /// </summary>
        public bool? IsAlarm { get; set; }
    }
}
