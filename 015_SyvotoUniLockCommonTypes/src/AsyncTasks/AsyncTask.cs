using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;


namespace Syvoto.UniLock.Common.Types.AsyncTasks
{
    /// <summary>
    /// Base class for all Async task implementations.
    /// </summary>
    public abstract class AsyncTaskBase : IAsyncTask
    {
        /// <summary>
        /// optional, timeout for async task processing. If using sliding timeout, time will start counting from last reported progress
        /// </summary>
        public virtual TimeSpan Timeout { get; private set; }

        /// <summary>
        /// Optional sliding timeout , meaning that the timeout is "the time from last progress report
        /// </summary>
        public bool SlidingTimeout { get; protected set; }

        /// <summary>
        /// Sets the timeout of the task.
        /// </summary>
        /// <param name="timeout">Timeout</param>
        protected void SetTimeout(TimeSpan timeout)
        {
            // Timeout defaults to TimeSpan.Zero until a subclass calls this.
            Timeout = timeout;
        }


        /// <summary>
        /// Called by server/client when a progress occur. The function will call registers
        /// subscribers of ProgressChanged event
        /// </summary>
        /// <param name="progress">Progress % value (0-100 % completed)</param>
        /// <param name="text">Text representing the status of the progress</param>
        /// <param name="subTaskNo">Optional task number (only if more than one tasks going on</param>
        /// <param name="data">Optional progress data</param>
        protected void NotifyProgress(int progress, string text, int subTaskNo = 0, IAsyncTaskData data = null)
        {
            // The null-conditional call makes notifying with no subscribers a no-op.
            ProgressChanged?.Invoke(progress, text, subTaskNo, data);
        }

        /// <summary>
        /// Called by client/server to notify that the task has completed. The function will call all registers
        /// subscriber on the Completed event 
        /// </summary>
        /// <param name="status">Completed (AsyncTaskStatus.Completed, AsyncTaskStatus.Failed, AsyncTaskStatus.Timeout)</param> 
        /// <param name="subTaskNo">Optional task number (only if more than one task going on)</param>
        /// <param name="result">Optional result data</param>
        /// <param name="userMessage">Optional text message if failed.</param>
        /// <param name="exception">Optional exception.</param>
        protected void NotifyCompleted(AsyncTaskStatus status, int subTaskNo = 0, IAsyncTaskData result = null, string userMessage = "", Exception exception = null)
        {
            // userMessage defaults to an empty string rather than null so receivers can use it
            // without a null check.
            Completed?.Invoke(status, subTaskNo, result, userMessage, exception);
        }

        public event AsyncTaskProgressChangedDelegate ProgressChanged;
        public event AsyncTaskCompletedDelegate Completed;
        /// <summary>
        /// Subclasses start the work and report through NotifyProgress and NotifyCompleted.
        /// </summary>
        public abstract void Start();
        public abstract void Stop(AsyncTaskStatus status = AsyncTaskStatus.Stopped);
    }


    /// <summary>
    /// Default implementation for IAsyncTaskToken
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class AsyncTaskToken : IAsyncTaskToken
    {
        /// <summary>
        /// A new token is unique through a fresh Guid.
        /// </summary>
        public AsyncTaskToken()
        {
            ID = Guid.NewGuid();
        }

        public AsyncTaskToken(Guid guid)
        {
            ID = guid;
        }

        [DataMember]
        public Guid ID { get; private set; }

        /// <summary>
        /// Equality is by ID only, so a token recreated from the same Guid matches the original,
        /// including across the service boundary.
        /// </summary>
        public bool Equals(IAsyncTaskToken other)
        {
            return (other != null) && (ID == other.ID);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IAsyncTaskToken);
        }

        /// <summary>
        /// Hashes the same ID used by Equals, keeping dictionary lookups consistent with equality.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            return ID.ToString();
        }

        public static bool operator ==(AsyncTaskToken token1, AsyncTaskToken token2)
        {
            // Handles null on either side without calling Equals on a null reference.
            if (ReferenceEquals(token1, null)) return ReferenceEquals(token2, null);
            return token1.Equals(token2);
        }

        public static bool operator !=(AsyncTaskToken token1, AsyncTaskToken token2)
        {
            return !(token1 == token2);
        }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class AsyncTaskCompleted : IAsyncTaskCompleted, IPollerEventDataContainer
    {
        public AsyncTaskCompleted(IAsyncTaskToken token, AsyncTaskStatus status, int subTaskNo = 0, IAsyncTaskData result = null, string userMessage = "", Exception exception = null)
        {
            Token = token;
            Status = status;
            SubTaskNo = subTaskNo;
            // Set at construction in UTC, not when the task itself finished.
            CompleteTime = DateTime.UtcNow;
            Result = result;
            UserMessage = userMessage;
            if (null != exception)
            {
                // The exception is wrapped in UException, the type stored in the data contract.
                Exception = UException.Get(exception);
            }
        }

        [DataMember]
        public IAsyncTaskToken Token { get; private set; }

        [DataMember]
        public DateTime CompleteTime { get; private set; }

        [DataMember]
        public AsyncTaskStatus Status { get; private set; }

        [DataMember]
        public int SubTaskNo { get; private set; }

        [DataMember]
        public IAsyncTaskData Result { get; private set; }

        [DataMember]
        public string UserMessage { get; private set; }

        [DataMember]
        public UException Exception { get; private set; }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class AsyncTaskProgress : IAsyncTaskProgress, IPollerEventDataContainer
    {
        /// <summary>
        /// Progress is passed through unchecked; the base class documents it as 0 to 100.
        /// </summary>
        public AsyncTaskProgress(IAsyncTaskToken token, int progress, string text, int subTaskNo = 0, IAsyncTaskData data = null)
        {
            Token = token;
            Progress = progress;
            Text = text;
            SubTaskNo = subTaskNo;
            Data = data;
        }

        [DataMember]
        public IAsyncTaskToken Token { get; private set; }

        [DataMember]
        public int Progress { get; private set; }

        [DataMember]
        public string Text { get; private set; }

        [DataMember]
        public int SubTaskNo { get; private set; }

        [DataMember]
        public IAsyncTaskData Data { get; private set; }
    }
    
}
