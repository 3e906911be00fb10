/*
 * Describes the start of an asynchronous task: its token, status, start time and an optional
 * converted exception. It adds typed variants for backup, checksum recalculation and person
 * renaming. The copy constructor lets any variant be built from any IAsyncTaskStarted, carrying
 * over ErrorID when the source is itself an AsyncTaskStarted. Only the backup variant exposes
 * ErrorID, through a typed error code.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts;


namespace Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class AsyncTaskStarted : SerializableObject, IAsyncTaskStarted
    {
        /// <summary>
        /// ErrorID has no DataMember attribute, so it is left out of the data contract. It stays 0
        /// after deserialization, and in instances built by the first constructor, unless a
        /// subclass sets it.
        /// </summary>
        protected int ErrorID;

        public AsyncTaskStarted(IAsyncTaskToken token, AsyncTaskStatus status, DateTime startTime, Exception exception = null)
        {
            Token = token;
            Status = status;
            StartTime = startTime;
            if (null != exception)
            {
                Exception = UException.Get(exception);
            }
        }

        public AsyncTaskStarted(IAsyncTaskStarted source)
        {
            Token = source.Token;
            Status = source.Status;
            StartTime = source.StartTime;
            Exception = source.Exception;

            // If any container specific properties added, declare them in these lines
            var unspecificSource = source as AsyncTaskStarted;
            // A source that only implements the interface has no ErrorID, so in that case the copy
            // keeps 0.
            if (null != unspecificSource)
            {
                ErrorID = unspecificSource.ErrorID;
            }
        }

        [DataMember]
        public IAsyncTaskToken Token { get; private set; }

        [DataMember]
        public DateTime StartTime { get; private set; }

        [DataMember]
        public AsyncTaskStatus Status { get; private set; }

        [DataMember]
        public UException Exception { get; private set; }

        protected override void Init()
        {
        }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class BackupStarted : AsyncTaskStarted
    {
        public BackupStarted(IAsyncTaskToken token, AsyncTaskStatus status, DateTime startTime, Exception exception = null)
            : base(token, status, startTime, exception)
        {
        }

        /// <summary>
        /// Rebuilding from any IAsyncTaskStarted lets a general start report become a BackupStarted
        /// so that its ErrorCode can be read.
        /// </summary>
        public BackupStarted(IAsyncTaskStarted source) : base(source)
        {
        }

        /// <summary>
        /// Casts ErrorID straight to BackupErrorCodes. A C# enum cast does not check that the value
        /// is defined, so an ID with no matching member comes back as that raw number.
        /// </summary>
        public BackupErrorCodes ErrorCode {
            get
            {
                try {
                    return (BackupErrorCodes)ErrorID;
                }
                catch (Exception) {
                    return BackupErrorCodes.Failed;
                }
            }
        }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class RecalculateChecksumStarted : AsyncTaskStarted
    {
        public RecalculateChecksumStarted(IAsyncTaskToken token, AsyncTaskStatus status, DateTime startTime, Exception exception = null)
            : base(token, status, startTime, exception)
        {
        }

        public RecalculateChecksumStarted(IAsyncTaskStarted source) : base(source)
        {
        }
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class RenamePersonsStarted : AsyncTaskStarted
    {
        public RenamePersonsStarted(IAsyncTaskToken token, AsyncTaskStatus status, DateTime startTime, Exception exception = null)
            : base(token, status, startTime, exception)
        {
        }

        public RenamePersonsStarted(IAsyncTaskStarted source) : base(source)
        {
        }
    }
}
