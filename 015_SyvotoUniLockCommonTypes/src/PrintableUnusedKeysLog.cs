using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// One person of the unused (invalid) keys search: the person and why the keys are unused.
    /// The server sets KeyState 1 when none of the person's keys is active and 2 when the person's
    /// validity periods have run out. The printout names the two columns KEY_OID and KEY_SERIAL_NO.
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
                case LogColumn.KEY_OID:
                    return m_Log.PersonName ?? string.Empty;
                case LogColumn.KeyState:
                case LogColumn.KEY_SERIAL_NO:
                    return KeyStateText(m_Log.KeyState);
                default:
                    return string.Empty;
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

        private static string KeyStateText(long keyState)
        {
            switch (keyState)
            {
                case 1:
                    return "Nøgler der ikke er aktive";
                case 2:
                    return "Gyldighedsperioder er udløbet";
                default:
                    return keyState.ToString();
            }
        }
    }
}
