/*
 * Wraps one activity-log entry ID as a poller event payload. The ID is set once in the
 * constructor.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class LogEventActivity : IPollerEventDataContainer
    {
        /// <summary>
        /// The private setter keeps the value fixed for callers, and DataContractSerializer can
        /// still set it during deserialization.
        /// </summary>
        [DataMember]
        public LDLogEntryId Log { get; private set; }

        public LogEventActivity(LDLogEntryId log)
        {
            Log = log;
        }

        public override string ToString()
        {
            return this.Log.ToString();
        }
    }
}
