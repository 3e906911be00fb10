using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// One operator log entry as the log grid and the print show it, in the database log
    /// layout: PC time, event, info, operator and PC. The print also asks for the values before
    /// and after a change; the stored entry holds none, so those columns are empty.
    /// </summary>
    public class PrintableOperatorLog : IPrintableLogWithTime
    {
        private static readonly LogColumn[] Columns =
        {
            LogColumn.PcDateTime,
            LogColumn.What,
            LogColumn.Info,
            LogColumn.OperatorName,
            LogColumn.ComputerName
        };

        private readonly dbLogEntry m_Log;

        public PrintableOperatorLog(dbLogEntry log)
        {
            m_Log = log;
            LogText = LogEntryFormatter.LogTextFromLog(log, true);
            Info = LogEntryFormatter.GetInfoFromLog(log);
        }

        public DateTime PCDateTime => m_Log.PcDateTime;

        public DateTime? KPunktDateTime => m_Log.ControlPointDateTime;

        public long ID => m_Log.Oid;

        public string LogText { get; private set; }

        public string Info { get; private set; }

        public int ColumnCount => Columns.Length;

        public bool ShowImage => false;

        public LogColumn LogColumnFromIndex(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < Columns.Length ? Columns[columnIndex] : LogColumn.Unknown;
        }

        public string GetColumn(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.PcDateTime:
                case LogColumn.DATETIME:
                    return PCDateTime.ToLogTimeFormat();
                case LogColumn.What:
                case LogColumn.MESSAGE:
                    return LogText;
                case LogColumn.Info:
                    return Info;
                case LogColumn.OperatorName:
                case LogColumn.Who:
                case LogColumn.LOGGED_IN_USER:
                    return m_Log.OperatorName ?? string.Empty;
                case LogColumn.ComputerName:
                    return m_Log.ComputerName ?? string.Empty;
                default:
                    return string.Empty;
            }
        }

        public LogValueType GetColumnType(LogColumn logColumn)
        {
            return logColumn == LogColumn.Unknown ? LogValueType.Unknown : LogValueType.Text;
        }

        /// <summary>The operator for the operator column, else the log entry itself.</summary>
        public long GetTagValue(LogColumn logColumn)
        {
            return logColumn == LogColumn.OperatorName || logColumn == LogColumn.Who ? m_Log.OperatorOid ?? 0 : m_Log.Oid;
        }
    }

    /// <summary>
    /// A key that has not been used, as the unused-keys list and its print show it: the key
    /// holder and the key's state; the print adds the key's number and serial number.
    /// </summary>
    public class PrintableUnusedKeysLog : IPrintableLog
    {
        private static readonly LogColumn[] Columns =
        {
            LogColumn.PersonName,
            LogColumn.KeyState
        };

        private readonly dbLogEntry m_Log;

        public PrintableUnusedKeysLog(dbLogEntry log)
        {
            m_Log = log;
        }

        public int ColumnCount => Columns.Length;

        public bool ShowImage => false;

        /// <summary>The key holder, whom the viewer deletes when the row is deleted.</summary>
        public long GetPersonOID()
        {
            return m_Log.PersonOid;
        }

        public LogColumn LogColumnFromIndex(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < Columns.Length ? Columns[columnIndex] : LogColumn.Unknown;
        }

        public string GetColumn(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.PersonName:
                case LogColumn.Who:
                    return m_Log.PersonName ?? string.Empty;
                case LogColumn.KeyState:
                    return m_Log.KeyState.ToString();
                case LogColumn.KEY_OID:
                    return m_Log.KeyNumber.HasValue ? m_Log.KeyNumber.Value.ToString() : string.Empty;
                case LogColumn.KEY_SERIAL_NO:
                    return m_Log.KeyCode.HasValue ? m_Log.KeyCode.Value.ToString() : string.Empty;
                default:
                    return string.Empty;
            }
        }

        public LogValueType GetColumnType(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.Unknown:
                    return LogValueType.Unknown;
                case LogColumn.KeyState:
                    return LogValueType.Number;
                default:
                    return LogValueType.Text;
            }
        }

        public long GetTagValue(LogColumn logColumn)
        {
            return logColumn == LogColumn.PersonName || logColumn == LogColumn.Who ? m_Log.PersonOid : m_Log.Oid;
        }
    }

    /// <summary>
    /// A key used few times, as the rarely-used-keys list and its print show it: the key holder,
    /// how many times the key was used and when it was last used; the print adds the area.
    /// </summary>
    public class PrintabelRarelyUsedKeysLog : IPrintableLog
    {
        private static readonly LogColumn[] Columns =
        {
            LogColumn.PersonName,
            LogColumn.NumberOfTimesKeyUsed,
            LogColumn.KeyLastUsedDateTime
        };

        private readonly dbLogEntry m_Log;

        public PrintabelRarelyUsedKeysLog(dbLogEntry log)
        {
            m_Log = log;
        }

        public int ColumnCount => Columns.Length;

        public bool ShowImage => false;

        /// <summary>The key holder, whom the viewer deletes when the row is deleted.</summary>
        public long GetPersonOID()
        {
            return m_Log.PersonOid;
        }

        public LogColumn LogColumnFromIndex(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < Columns.Length ? Columns[columnIndex] : LogColumn.Unknown;
        }

        public string GetColumn(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.PersonName:
                case LogColumn.Who:
                case LogColumn.RarelyUsedUserNameText:
                    return m_Log.PersonName ?? string.Empty;
                case LogColumn.NumberOfTimesKeyUsed:
                case LogColumn.RarelyUsedNumOfTimesKeyHasBeenUsedText:
                    return (m_Log.RarelyUsedKeyTimes ?? 0).ToString();
                case LogColumn.KeyLastUsedDateTime:
                    return m_Log.PcDateTime.ToLogTimeFormat();
                case LogColumn.RarelyUsedAreaNameText:
                    return m_Log.AreaName ?? string.Empty;
                default:
                    return string.Empty;
            }
        }

        public LogValueType GetColumnType(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.Unknown:
                    return LogValueType.Unknown;
                case LogColumn.NumberOfTimesKeyUsed:
                    return LogValueType.Number;
                default:
                    return LogValueType.Text;
            }
        }

        public long GetTagValue(LogColumn logColumn)
        {
            return logColumn == LogColumn.PersonName || logColumn == LogColumn.Who ? m_Log.PersonOid : m_Log.Oid;
        }
    }
}
