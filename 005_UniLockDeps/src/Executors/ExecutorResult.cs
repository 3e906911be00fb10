using System;

namespace UniLock.Deps.Executors
{
    /// <summary>
    /// Represent the result of an execution process
    /// </summary>
    public class ExecutorResult
    {
        /// <summary>
        /// Get the execution result
        /// </summary>
        public ExecutorStatus Status { get; protected set; }

        /// <summary>
        /// Get the return code of the process
        /// </summary>
        public Int32 ReturnCode { get; protected set; }

        /// <summary>
        /// Additional custom data
        /// </summary>
        public Object Data { get; set; }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="ProcessReturnCode">The return code of the process</param>
        public ExecutorResult(Int32 ProcessReturnCode)
        {
            ReturnCode = ProcessReturnCode;
            // Only exit code 0 counts as success; every nonzero code, including codes an installer
            // uses for success needing a restart, is WithError.
            Status = (ProcessReturnCode == 0 ? ExecutorStatus.Success : ExecutorStatus.WithError);
        }
    }
}
