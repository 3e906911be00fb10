using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// One person of the rarely used keys search: the person, how many times the person's keys
    /// were used in the period and when they were last used. The server marks a person without
    /// any use by DateTime.MinValue, which shows as no time. The printout names the three columns,
    /// in the same order, RarelyUsedAreaNameText, RarelyUsedUserNameText and
    /// RarelyUsedNumOfTimesKeyHasBeenUsedText.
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
                case LogColumn.RarelyUsedAreaNameText:
                    return m_Log.PersonName ?? string.Empty;
                case LogColumn.NumberOfTimesKeyUsed:
                case LogColumn.RarelyUsedUserNameText:
                    return (m_Log.RarelyUsedKeyTimes ?? 0).ToString();
                case LogColumn.KeyLastUsedDateTime:
                case LogColumn.RarelyUsedNumOfTimesKeyHasBeenUsedText:
                    return m_Log.PcDateTime == DateTime.MinValue ? string.Empty : m_Log.PcDateTime.ToLogTimeFormat();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The use count is a number, the rest text.
        /// </summary>
        public LogValueType GetColumnType(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.NumberOfTimesKeyUsed:
                case LogColumn.RarelyUsedUserNameText:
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
