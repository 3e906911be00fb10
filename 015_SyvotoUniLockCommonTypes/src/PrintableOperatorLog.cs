using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// One operator log entry as the log grid and the print show it. The columns follow the
    /// operator log layout: PC time, event, info, operator and PC. The printout names the same
    /// columns, in the same order, DATETIME, MESSAGE, LOGGED_IN_USER, FROM_VALUE and TO_VALUE.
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

        public DateTime? KPunktDateTime => null;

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
                case LogColumn.LOGGED_IN_USER:
                    return Info;
                case LogColumn.OperatorName:
                case LogColumn.FROM_VALUE:
                    return m_Log.OperatorName ?? string.Empty;
                case LogColumn.ComputerName:
                case LogColumn.TO_VALUE:
                    return m_Log.ComputerName ?? string.Empty;
                default:
                    return string.Empty;
            }
        }

        public LogValueType GetColumnType(LogColumn logColumn)
        {
            return logColumn == LogColumn.Unknown ? LogValueType.Unknown : LogValueType.Text;
        }

        /// <summary>
        /// The operator column points at the operator, the rest at the log entry itself.
        /// </summary>
        public long GetTagValue(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.OperatorName:
                case LogColumn.FROM_VALUE:
                    return m_Log.OperatorOid ?? 0;
                default:
                    return m_Log.Oid;
            }
        }
    }
}
