using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.TimedTasks
{
    /// <summary>
    /// Result for a timed task invokation
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(CleanupLogInvokeResult))]
    public class TimedTaskInvokeResult : EventArgs, ITimedTaskInvokeResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimedTaskInvokeResult"/> class.
        /// </summary>
        /// <param name="result"></param>
        public TimedTaskInvokeResult(Boolean result)
        {
            // The parameterless constructor passes false, so a result built without arguments has
            // Result false until deserialization sets it.
            Result = result;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimedTaskInvokeResult"/> class.
        /// </summary>
        public TimedTaskInvokeResult()
            : this(false)
        {
        }

        /// <summary>
        /// Gets or sets result.
        /// </summary>
        /// <value>Result.</value>
        [DataMember]
        public Boolean Result { get; private set; }
    }
}
