/*
 * Keeps these names as constants so the maintenance steps, the MachineInfo save and load, and the
 * old-log conversion all refer to the same tables and columns.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    /// <summary>
    /// Table, column and index names of the log database that the maintenance steps create and
    /// change.
    /// </summary>
    internal static class Strings
    {
        internal static class LogDb
        {
            public const string TableName = "LogEntries";
            /// <summary>
            /// The old table that ConvertLogEntries reads from, one row at a time by ID.
            /// </summary>
            public const string TableNameOld = "LogEntriesOld";

            internal static class LogEntry
            {
                /// <summary>
                /// Matched against the old oid of a cross-reference when an old row is loaded.
                /// </summary>
                public const string ID = "ID";
                public const string PCDateTime = "PCDateTime";
                /// <summary>
                /// Old-format column name for the PC time; PCDateTime above is its new-format name.
                /// </summary>
                public const string PCTid = "PC_Tid";
                public const string LogNumber = "LogNumber";
                public const string AlarmType = "AlarmType";
                public const string ItemType = "ItemType";
                public const string Value = "Value";
                public const string String4 = "String4";
                public const string SecurityLevel = "SecurityLevel";
                public const string IsAlarm = "IsAlarm";
                public const string OperatorDisarmOID = "OperatorDisarmOID";
                public const string OperatorDisarmName = "OperatorDisarmName";
                public const string OperatorDisarmTime = "OperatorDisarmTime";
            }

            internal static class IndexNames
            {
                public const string IsAlarmOD = "IX_IsAlarmOperatorDisarm";
            }

            internal static class MachineInfo
            {
                /// <summary>
                /// Same value as DatabaseMaintenanceFactory.TABLE_MACHINE_INFO, which the
                /// maintenance load and save use instead of this constant.
                /// </summary>
                public const string TableName = "MachineInfo";
                public const string ProgramVersion = "ProgramVersion";
                public const string ProgramRevision = "ProgramRevision";
                public const string ProgramBuildNumber = "ProgramBuildNumber";
                public const string LastStartedMachineName = "LastStartedMachineName";
                public const string CurrentMachineName = "CurrentMachineName";
                public const string StatusNumber = "StatusNumber";
                public const string PollingActive = "PollingActive";
                public const string UserPollingActive = "UserPollingActive";
                /// <summary>
                /// Read back by LoadDatabaseRevision only when it holds a DateTime; SaveMachineInfo
                /// writes the revision of the last successful step here.
                /// </summary>
                public const string DatabaseRevision = "DatabaseRevision";
            }

            internal static class NewAndOldLogEntryXRef
            {
                /// <summary>
                /// The table name differs from the class name; whether this table exists decides if
                /// the log conversion runs at all.
                /// </summary>
                public const string TableName = "NewAndOldLogXRef";
                /// <summary>
                /// Oid of the placeholder row that the converted entry is saved into.
                /// </summary>
                public const string LogEntryOidNew = "LogEntryOidNew";
                /// <summary>
                /// Oid of the row in LogEntriesOld, compared with that table's ID column.
                /// </summary>
                public const string LogEntryOidOld = "LogEntryOidOld";
                public const string IsConverted = "IsConverted";
            }

            internal static class LogEntryOidElements
            {
                public const string TableName = "LogEntryOidElements";
            }

            internal static class LogEntryNumberElements
            {
                public const string TableName = "LogEntryNumberElements";
            }

            internal static class LogEntryTextElements
            {
                public const string TableName = "LogEntryTextElements";
            }

            internal static class LogEntryBoolElements
            {
                public const string TableName = "LogEntryBoolElements";
            }

            internal static class LogEntryDatetimeElements
            {
                public const string TableName = "LogEntryDatetimeElements";
            }
        }
    }
}
