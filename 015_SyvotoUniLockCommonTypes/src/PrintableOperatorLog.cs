/*
 * Presents one operator log entry as a row of five grid columns. The constructor formats the event
 * text and the info once through LogEntryFormatter and keeps them. GetColumn then reads those kept
 * strings or the entry's own fields. A caller turns a grid index into a column with
 * LogColumnFromIndex, then passes that column to GetColumn, GetColumnType and GetTagValue.
 */
using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// One operator log entry as the log grid shows it, in the columns of the database log
    /// layout: PC time, event, info, operator and PC.
    /// </summary>
    public class PrintableOperatorLog : IPrintableLogWithTime
    {
        /// <summary>
        /// The order of this array is the grid's column index order, so index 0 is the PC time.
        /// </summary>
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
            // Formatted once here, so later GetColumn calls for What and Info return the kept
            // strings without formatting again.
            LogText = LogEntryFormatter.LogTextFromLog(log, true);
            Info = LogEntryFormatter.GetInfoFromLog(log);
        }

        public DateTime PCDateTime => m_Log.PcDateTime;

        public DateTime? KPunktDateTime => m_Log.ControlPointDateTime;

        public long ID => m_Log.Oid;

        public string LogText { get; }

        public string Info { get; }

        public int ColumnCount => Columns.Length;

        public bool ShowImage => false;

        public LogColumn LogColumnFromIndex(int columnIndex)
        {
            // An index outside 0 to 4, such as 5 or -1, gives Unknown. GetColumn turns Unknown
            // into empty text.
            return columnIndex >= 0 && columnIndex < Columns.Length ? Columns[columnIndex] : LogColumn.Unknown;
        }

        public string GetColumn(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.PcDateTime:
                    return PCDateTime.ToLogTimeFormat();
                case LogColumn.What:
                    return LogText;
                case LogColumn.Info:
                    return Info;
                case LogColumn.OperatorName:
                    // A missing name shows as an empty cell rather than null.
                    return m_Log.OperatorName ?? string.Empty;
                case LogColumn.ComputerName:
                    return m_Log.ComputerName ?? string.Empty;
                default:
                    return string.Empty;
            }
        }

        public LogValueType GetColumnType(LogColumn logColumn)
        {
            // Every known column, the PC time included, is typed as text.
            return logColumn == LogColumn.Unknown ? LogValueType.Unknown : LogValueType.Text;
        }

        /// <summary>The operator for the operator column, else the log entry itself.</summary>
        public long GetTagValue(LogColumn logColumn)
        {
            // An entry with no operator gives 0 for the operator column.
            return logColumn == LogColumn.OperatorName ? m_Log.OperatorOid ?? 0 : m_Log.Oid;
        }
    }
}
