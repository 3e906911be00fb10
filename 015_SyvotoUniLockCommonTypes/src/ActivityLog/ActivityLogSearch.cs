/*
 * Defines serializable settings and result payloads for activity log searches. An abstract config
 * base carries a timeout and a search kind. Each concrete config passes its own fixed kind to the
 * base constructor, so Kind always matches the subclass. The operator and polling configs also
 * share a parameter list and a record cap through an intermediate base. The progress and final
 * result types implement IAsyncTaskData, the type AsyncTaskBase accepts for progress data and
 * completion results. Values are set once in constructors and exposed through private setters.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;


namespace Syvoto.UniLock.Common.Types.ActivityLog
{
    /// <summary>
    /// The KnownType list names the four concrete configs so a value typed as this abstract base
    /// can be serialized and rebuilt as its real subclass; a new config subclass needs its own
    /// entry here.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(ActivityLogSearchConfigPolling))]
    [KnownType(typeof(ActivityLogSearchConfigOperator))]
    [KnownType(typeof(ActivityLogSearchConfigRarelyUsedKeys))]
    [KnownType(typeof(ActivityLogSearchConfigUnusedKeys))]
    public abstract class ActivityLogSearchConfig
    {
        protected ActivityLogSearchConfig(TimeSpan timeout, LogSearchKind kind)
        {
            Timeout = timeout;
            Kind = kind;
        }

        [DataMember]
        public TimeSpan Timeout { get; private set; }

        [DataMember]
        public LogSearchKind Kind { get; private set; }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public abstract class ActivityLogSearchConfigDefault : ActivityLogSearchConfig
    {
        /// <summary>
        /// The parameter list is stored as given, including null. MaxRecordsToGet is kept without
        /// any range check.
        /// </summary>
        protected ActivityLogSearchConfigDefault(TimeSpan timeout, LogSearchKind kind, List<LogSearchSetupParameter> searchParameters, int maxRecordsToGet) : base(timeout, kind)
        {
            SearchParameters = searchParameters;
            MaxRecordsToGet = maxRecordsToGet;
        }

        [DataMember]
        public List<LogSearchSetupParameter> SearchParameters { get; private set; }

        [DataMember]
        public int MaxRecordsToGet { get; private set; }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ActivityLogSearchConfigOperator : ActivityLogSearchConfigDefault
    {
        public ActivityLogSearchConfigOperator(TimeSpan timeout, List<LogSearchSetupParameter> searchParameters, int maxRecordsToGet) : base(timeout, LogSearchKind.Operator, searchParameters, maxRecordsToGet)
        {
        }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(ActivityLogSearchConfigPolling))]
    public class ActivityLogSearchConfigPolling : ActivityLogSearchConfigDefault
    {
        public ActivityLogSearchConfigPolling(TimeSpan timeout, List<LogSearchSetupParameter> searchParameters, int maxRecordsToGet) : base(timeout, LogSearchKind.Polling, searchParameters, maxRecordsToGet)
        {
        }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ActivityLogSearchConfigRarelyUsedKeys : ActivityLogSearchConfig
    {
        /// <summary>
        /// Both dates are nullable and stored as given; nothing here checks their order or the
        /// range of KeyCount.
        /// </summary>
        public ActivityLogSearchConfigRarelyUsedKeys(TimeSpan timeout, DateTime? fromDate, DateTime? toDate, int keyCount):
            base(timeout, LogSearchKind.RarelyUsedKeys)
        {
            FromDate = fromDate;
            ToDate = toDate;
            KeyCount = keyCount;
        }

        [DataMember]
        public DateTime? FromDate { get; private set; }

        [DataMember]
        public DateTime? ToDate { get; private set; }

        [DataMember]
        public int KeyCount { get; private set; }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ActivityLogSearchConfigUnusedKeys : ActivityLogSearchConfig
    {
        /// <summary>
        /// The two flags are stored independently, and nothing here rejects both being false.
        /// </summary>
        public ActivityLogSearchConfigUnusedKeys(TimeSpan timeout, bool notActiveKeys, bool outsideValidityKeys) :
            base(timeout, LogSearchKind.UnusedKeys)
        {
            NotActiveKeys = notActiveKeys;
            OutsideValidityKeys = outsideValidityKeys;
        }

        [DataMember]
        public bool NotActiveKeys { get; private set; }

        [DataMember]
        public bool OutsideValidityKeys { get; private set; }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ActivityLogSearchProgress : IAsyncTaskData
    {
        /// <summary>
        /// Builds a progress report with Logs left null, which Any reports as false.
        /// </summary>
        public ActivityLogSearchProgress(TimeSpan elapsed) : this(elapsed, null)
        {
        }

        public ActivityLogSearchProgress(TimeSpan elapsed, IEnumerable<dbLogEntry> logs)
        {
            Elapsed = elapsed;
            Logs = logs;
        }

        /// <summary>
        /// Any has no DataMember, so it is not part of the data contract. It is recomputed from
        /// Logs on each read and treats null and empty alike: null gives false, and a one-entry
        /// list gives true.
        /// </summary>
        public bool Any
        {
            get { return (Logs != null) && Logs.Any(); }
        }

        [DataMember]
        public TimeSpan Elapsed { get; private set; }

        [DataMember]
        public IEnumerable<dbLogEntry> Logs { get; private set; }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ActivityLogSearchResult : IAsyncTaskData
    {
        /// <summary>
        /// Wraps the database outcome as a completion payload; the value is stored as given,
        /// including null.
        /// </summary>
        public ActivityLogSearchResult(UniLockDBResult result)
        {
            Result = result;
        }

        [DataMember]
        public UniLockDBResult Result { get; private set; }

    }
}
