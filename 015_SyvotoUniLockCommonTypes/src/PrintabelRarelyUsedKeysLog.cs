using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// One person of the rarely used keys search as the log grid shows it: the person, how many
    /// times the keys were used in the searched period and when last (the server puts the last
    /// use in the control point time; none or DateTime.MinValue for never, shown empty).
    /// </summary>
    public class PrintabelRarelyUsedKeysLog : IPrintableLog
    {
        private static readonly LogColumn[] Columns = { LogColumn.PersonName, LogColumn.NumberOfTimesKeyUsed, LogColumn.KeyLastUsedDateTime };

        private readonly dbLogEntry m_Log;

        public PrintabelRarelyUsedKeysLog(dbLogEntry log)
        {
            m_Log = log;
        }

        public int ColumnCount => Columns.Length;

        public bool ShowImage => false;

        /// <summary>The person the keys belong to.</summary>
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
                    return m_Log.PersonName ?? string.Empty;
                case LogColumn.NumberOfTimesKeyUsed:
                    return (m_Log.RarelyUsedKeyTimes ?? 0).ToString();
                case LogColumn.KeyLastUsedDateTime:
                    return m_Log.ControlPointDateTime.HasValue && m_Log.ControlPointDateTime.Value != DateTime.MinValue
                        ? m_Log.ControlPointDateTime.Value.ToLogTimeFormat()
                        : string.Empty;
                default:
                    return string.Empty;
            }
        }

        public LogValueType GetColumnType(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.NumberOfTimesKeyUsed:
                    return LogValueType.Number;
                case LogColumn.Unknown:
                    return LogValueType.Unknown;
                default:
                    return LogValueType.Text;
            }
        }

        public long GetTagValue(LogColumn logColumn)
        {
            return m_Log.PersonOid;
        }
    }
}
