using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// One person of the invalid keys search as the log grid shows it: the person and why the
    /// keys cannot be used (KeyState 1: no active key, 2: no validity period that has not run
    /// out, as the server's search marks them).
    /// </summary>
    public class PrintableUnusedKeysLog : IPrintableLog
    {
        private static readonly LogColumn[] Columns = { LogColumn.PersonName, LogColumn.KeyState };

        private readonly dbLogEntry m_Log;

        public PrintableUnusedKeysLog(dbLogEntry log)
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
                case LogColumn.KeyState:
                    return KeyStateText(m_Log.KeyState);
                default:
                    return string.Empty;
            }
        }

        private static string KeyStateText(long keyState)
        {
            switch (keyState)
            {
                case 1:
                    return "Ingen aktive nøgler";
                case 2:
                    return "Gyldighedsperioden er udløbet";
                default:
                    return keyState.ToString();
            }
        }

        public LogValueType GetColumnType(LogColumn logColumn)
        {
            return logColumn == LogColumn.Unknown ? LogValueType.Unknown : LogValueType.Text;
        }

        public long GetTagValue(LogColumn logColumn)
        {
            return m_Log.PersonOid;
        }
    }
}
