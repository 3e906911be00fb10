using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.TimedTasks
{
    /// <summary>
    /// Timed task invocation setup
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(CleanupLogInvokeSetup))]
    public class TimedTaskInvokeSetup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimedTaskInvokeSetup"/> class.
        /// </summary>
        /// <param name="token">Task token.</param>
        public TimedTaskInvokeSetup(TimedTaskToken token)
        {
            // Token is set only here or by deserialization. CleanupLogInvokeSetup is listed as a
            // KnownType so it can travel as this base type.
            Token = token;
        }

        /// <summary>
        /// Gets or sets token.
        /// </summary>
        /// <value>Token.</value>
        [DataMember]
        public TimedTaskToken Token { get; private set; }
    }
}
