using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// One poller log entry as the log grid and the print show it. The texts come from
    /// LogEntryFormatter; the columns follow the general log layout: PC time, control point
    /// time, event, info, where, camera, control point OID and time (hidden), who, alarm disarm
    /// time and disarm operator.
    /// </summary>
    public class PrintablePollerLog : IPrintableLogWithTime
    {
        private static readonly LogColumn[] Columns =
        {
            LogColumn.PcDateTime,
            LogColumn.ControlPointDateTime,
            LogColumn.What,
            LogColumn.Info,
            LogColumn.Where,
            LogColumn.CameraIcon,
            LogColumn.ControlPointOidString,
            LogColumn.ControlPointDateTimeString,
            LogColumn.Who,
            LogColumn.AlarmDisarmTime,
            LogColumn.AlarmDisarmOperatorName
        };

        private readonly dbLogEntry m_Log;

        public PrintablePollerLog(dbLogEntry log)
            : this(log, null)
        {
        }

        /// <summary>
        /// The camera icon shows when the log's control point has an associated camera.
        /// </summary>
        public PrintablePollerLog(dbLogEntry log, SortedList<long, List<long>> controlpointCameraAssociations)
        {
            m_Log = log;
            LogText = LogEntryFormatter.LogTextFromLog(log, true);
            Where = LogEntryFormatter.GetWhereFromLog(log);
            Who = LogEntryFormatter.GetWhoStringFromLog(log);
            Info = LogEntryFormatter.GetInfoFromLog(log);
            ShowImage = controlpointCameraAssociations != null && log.ControlPointOid.HasValue &&
                        controlpointCameraAssociations.ContainsKey(log.ControlPointOid.Value) &&
                        controlpointCameraAssociations[log.ControlPointOid.Value].Count > 0;
        }

        public DateTime PCDateTime => m_Log.PcDateTime;

        public DateTime? KPunktDateTime => m_Log.ControlPointDateTime;

        public DateTime? DisarmTime => m_Log.OperatorDisarmTime;

        public long ID => m_Log.Oid;

        public string LogText { get; private set; }

        public string Where { get; private set; }

        public string Who { get; private set; }

        public string Info { get; private set; }

        public int ColumnCount => Columns.Length;

        public bool ShowImage { get; private set; }

        public LogColumn LogColumnFromIndex(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < Columns.Length ? Columns[columnIndex] : LogColumn.Unknown;
        }

        public string GetColumn(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.PcDateTime:
                    return PCDateTime.ToLogTimeFormat();
                case LogColumn.ControlPointDateTime:
                case LogColumn.ControlPointDateTimeString:
                    return KPunktDateTime.HasValue ? KPunktDateTime.Value.GetLogFormatWithSameTimeCheck(PCDateTime) : string.Empty;
                case LogColumn.What:
                    return LogText;
                case LogColumn.Info:
                    return Info;
                case LogColumn.Where:
                    return Where;
                case LogColumn.Who:
                    return Who;
                case LogColumn.ControlPointOidString:
                    return m_Log.ControlPointOid.HasValue ? m_Log.ControlPointOid.Value.ToString() : string.Empty;
                case LogColumn.SecurityLevel:
                    return m_Log.SecurityLevel.HasValue ? m_Log.SecurityLevel.Value.ToString() : string.Empty;
                case LogColumn.AlarmDisarmTime:
                    return DisarmTime.HasValue ? DisarmTime.Value.ToLogTimeFormat() : string.Empty;
                case LogColumn.AlarmDisarmOperatorName:
                    return m_Log.OperatorDisarmName ?? string.Empty;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The camera column is the date cell that turns into the camera icon; the hidden OID
        /// column holds a number; the rest are text.
        /// </summary>
        public LogValueType GetColumnType(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.CameraIcon:
                    return LogValueType.DateAndTime;
                case LogColumn.ControlPointOidString:
                    return LogValueType.Number;
                case LogColumn.Unknown:
                    return LogValueType.Unknown;
                default:
                    return LogValueType.Text;
            }
        }

        /// <summary>
        /// The OID of the object a column names: the control point for its columns, the person or
        /// operator for Who, else the log entry itself.
        /// </summary>
        public long GetTagValue(LogColumn logColumn)
        {
            switch (logColumn)
            {
                case LogColumn.Where:
                case LogColumn.ControlPointOidString:
                    return m_Log.ControlPointOid ?? 0;
                case LogColumn.Who:
                    return LogEntryFormatter.GetWhoOidFromLog(m_Log) ?? 0;
                default:
                    return m_Log.Oid;
            }
        }
    }
}
