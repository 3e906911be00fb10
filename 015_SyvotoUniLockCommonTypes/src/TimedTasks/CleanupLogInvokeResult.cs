using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.TimedTasks
{
    /// <summary>
    /// Timed task result implementation for cleanup log task
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class CleanupLogInvokeResult : TimedTaskInvokeResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CleanupLogInvokeResult"/> class.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="logsAffected"></param>
        public CleanupLogInvokeResult(Boolean result, int logsAffected)
            : base(result)
        {
            // Result is set by the base class. Deserializing this type through the base contract
            // relies on the KnownType entry on TimedTaskInvokeResult.
            LogsAffected = logsAffected;
        }

        /// <summary>
        /// Gets logs affected by the cleanup
        /// </summary>
        [DataMember]
        public int LogsAffected { get; private set; }
    }
}
