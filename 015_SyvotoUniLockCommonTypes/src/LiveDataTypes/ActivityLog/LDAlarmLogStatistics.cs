/*
 * Serializes alarm log statistics for one polling log category. It also keeps two members outside
 * the contract: a Reset check state and an Empty text.
 */
namespace Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog
{
    using System.Windows.Forms;
    using System.Runtime.Serialization;
    using Syvoto.UniLock.Common.Types.ActivityLog;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class LDAlarmLogStatistics
    {
        /// <summary>
        /// Sets only Reset, to Unchecked; the full constructor chains here, so every instance built
        /// in code starts unchecked.
        /// </summary>
        public LDAlarmLogStatistics()
        {
            this.Reset = CheckState.Unchecked;
        }

        public LDAlarmLogStatistics(PollingLogCategory logCategory, long maxLogId, string pcDateTime, string logText, int sourceCount, int alarmCount, bool isCleared)
            : this()
        {
            this.PCDateTime = pcDateTime;
            this.LogText = logText;
            this.SourceCount = sourceCount;
            this.AlarmCount = alarmCount;
            this.MaxLogId = maxLogId;
            this.LogCategory = logCategory;
            this.IsCleared = isCleared;
        }

        [DataMember]
        public string PCDateTime { get; private set; }

        [DataMember]
        public string LogText { get; private set; }

        [DataMember]
        public int SourceCount { get; private set; }

        [DataMember]
        public int AlarmCount { get; private set; }

        [DataMember]
        public long MaxLogId { get; private set; }

        [DataMember]
        public PollingLogCategory LogCategory { get; private set; }

        [DataMember]
        public bool IsCleared { get; private set; }

        /// <summary>
        /// Not a data member, so this state is not serialized; it uses the Windows Forms CheckState
        /// values.
        /// </summary>
        public CheckState Reset { get; set; }

        /// <summary>
        /// Always returns an empty string, whatever the other properties hold.
        /// </summary>
        public string Empty
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
