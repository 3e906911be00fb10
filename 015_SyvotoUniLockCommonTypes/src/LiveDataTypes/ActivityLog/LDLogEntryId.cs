/*
 * Pairs a log entry with its date-based unique id and the polling log category that is derived
 * from the entry's log number.
 */
namespace Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog
{
    using System;
    using System.Runtime.Serialization;
    using Syvoto.UniLock.Common.Types.ActivityLog;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.UniqueIndex;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class LDLogEntryId 
    {
        public LDLogEntryId(UniqueId<DateTime> id, dbLogEntry value)
        {
            this.Id = id;
            this.Value = value;
            // Derived once from value.LogNumber, so value must be non-null, and later changes to
            // that number leave LogCategory stale.
            this.LogCategory = ActivityLogUtils.GetPollingLogCategory(value.LogNumber);
        }

        [DataMember]
        public UniqueId<DateTime> Id { get; private set; }

        [DataMember]
        public dbLogEntry Value { get; private set; }

        [DataMember]
        public PollingLogCategory LogCategory { get; private set; }
    }
}
