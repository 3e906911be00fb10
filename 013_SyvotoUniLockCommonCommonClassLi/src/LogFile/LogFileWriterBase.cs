using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    /// <summary>
    /// Items are queued from any thread. Each StartNew runs one long-running task that drains the
    /// queue into the file until Finish cancels it.
    /// </summary>
    public abstract class LogFileWriterBase : LogFileBase, ILogFileWriter
    {
        #region <Constructors>

        /// <summary>
        ///     Base of log file writer
        /// </summary>
        /// <param name="fileType">Type of written file</param>
        protected LogFileWriterBase(LogFileType fileType) : base(fileType)
        {
            // Both events start unsignaled. StartNew and Finish reset them before each use, and
            // only the writer task sets them.
            m_WaitOnStarted = new ManualResetEvent(false);
            m_WaitOnFinished = new ManualResetEvent(false);
            m_Logs = new Queue<LogFileItem>();
            m_LockObject = new object();
            m_Started = false;
            m_Index = 0L;
        }

        ~LogFileWriterBase()
        {
            Dispose();
        }

        #endregion
        
        #region <Write-Task parameters>
        
        /// <summary>
        ///     Sleeptime of write-task between each log calls
        /// </summary>
        private const int WRITER_TASK_SLEEP = 5;

        /// <summary>
        ///      Timeout for writer task to be started
        /// </summary>
        private const int WAIT_ON_STARTED = 10000;

        /// <summary>
        ///     Timeout for writer task to exit
        /// </summary>
        private const int WAIT_ON_FINISHED = 300000;
        
        #endregion

        #region <Buffers/Locks>

        /// <summary>
        ///     'Manual reset'-lock for writer task, until it is started
        /// </summary>
        private readonly ManualResetEvent m_WaitOnStarted;
        /// <summary>
        ///     'Manual reset'- lock for writer task, until it is finished
        /// </summary>
        private readonly ManualResetEvent m_WaitOnFinished;

        /// <summary>
        ///     Synchronized buffer of log-items
        /// </summary>
        private readonly Queue<LogFileItem> m_Logs;
        /// <summary>
        ///     Lock-object used to ensure thread-safe access
        /// </summary>
        private readonly object m_LockObject;

        #endregion

        #region <Describing properties>

        /// <summary>
        ///     File-name of log
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        ///     If true, file will be created as temporary file and copied to a permanent after 'finishing'
        /// </summary>
        public virtual bool TemporaryFile { get { return false; } }

        #endregion

        #region <Runtime data/States>

        /// <summary>
        ///     Provides access to the Cancellation-Token-Source of the Write-Task
        /// </summary>
        private CancellationTokenSource m_WriteTaskCancellationTokenSource;

        /// <summary>
        ///     Indicates whether log is ready to save incoming items
        /// </summary>
        public bool IsStarted
        {
            // Both the open log and the writer flag are required, so Write fails once the log is
            // closed even if the flag is still set.
            get { return IsOpen && m_Started; }
            protected set { m_Started = value; }
        }

        /// <summary>
        ///     Indicator, that is set to 'true' if writer is ready
        /// </summary>
        private bool m_Started;
        /// <summary>
        ///     Index, given by methods <see cref="Write(LogFileItem)"/>
        /// </summary>
        private long m_Index;

        #endregion

        #region <File-related Methods Definition>

        protected abstract bool CreateNewFile(FileStream target, string itemRootElement, LogFileRoot root);

        protected abstract StreamWriter GetFileWriter(FileStream target);

        protected abstract bool WriteToFile(StreamWriter writer, LogFileItem item);

        protected abstract bool FinishFile();

        protected abstract bool DeleteFile(bool all);

        #endregion

        #region <Methods>

        /// <summary>
        ///     Opens log, given a directory and file-name
        /// </summary>
        /// <param name="directoryName">Directory to create log</param>
        /// <param name="fileName">File to create</param>
        /// <returns>Result of operation</returns>
        public bool Open(string directoryName, string fileName)
        {
            m_Started = false;
            FileName = fileName;

            // The name carries the TemporaryFile flag, so for a writer with a temporary file
            // LogFile is the temporary file, not the permanent one.
            string path = LogFileFormattingUtils.CreateFilePath(directoryName, LogFileFormattingUtils.CreateFileName(FileName, FileExtension, TemporaryFile)); ;
            return Open(new FileInfo(path));
        }

        /// <summary>
        ///     Opens log, given a directory and file-name
        /// </summary>
        /// <param name="directory">Directory to create log</param>
        /// <param name="fileName">File to create</param>
        /// <returns>Result of operation</returns>
        public bool Open(DirectoryInfo directory, string fileName)
        {
            return Open(directory.FullName, fileName);
        }

        /// <summary>
        ///     Deletes file, if it is not used in logger
        /// </summary>
        /// <returns>Result of operation</returns>
        public bool Delete()
        {
            // Deleting is allowed only while no writer task runs. It passes all=true.
            return IsOpen && !IsStarted && DeleteFile(true);
        }

        /// <summary>
        ///     Starts new log, given a root element
        /// </summary>
        /// <param name="root">Root element of log file</param>
        /// <returns>Result of operation</returns>
        public bool StartNew(LogFileRoot root)
        {
            // Only one writer task per log: a second StartNew while one runs returns false.
            if (IsOpen && !IsStarted)
            {
                // Item indices restart at 0 for every new run.
                m_Index = 0L;
                m_WaitOnStarted.Reset();
                m_WriteTaskCancellationTokenSource = new CancellationTokenSource();

                //Start saving task
                Task.Factory.StartNew(() => WriterTask(m_WriteTaskCancellationTokenSource.Token, root), TaskCreationOptions.LongRunning);

                // Waits at most 10 s. The event is set only after the file was created, so if
                // creation fails the full timeout elapses and false is returned.
                m_WaitOnStarted.WaitOne(WAIT_ON_STARTED);

                //Return state of file
                return IsStarted;
            }

            return false;
        }

        /// <summary>
        ///     Writes item to log
        /// </summary>
        /// <param name="item">Item to write</param>
        /// <returns>Index of written item</returns>
        public LogFileWriteResult Write(LogFileItem item)
        {
            // Items are rejected once Finish has requested cancellation.
            if (IsStarted && !m_WriteTaskCancellationTokenSource.IsCancellationRequested)
            {
                // Enqueue and index increment share the lock used for draining, so indices are
                // unique and follow queue order.
                lock (m_LockObject)
                {
                    m_Logs.Enqueue(item);
                    var index = m_Index;
                    m_Index++;
                    return LogFileWriteResult.Success(index);
                }
            }

            return LogFileWriteResult.Failed;
        }

        /// <summary>
        ///     Finishes log
        /// </summary>
        /// <returns>Result of operation</returns>
        public bool Finish()
        {
            if (IsOpen)
            {
                // The running task drains the queue and calls FinishFile itself in its finally
                // block.
                if (IsStarted && m_WriteTaskCancellationTokenSource != null)
                {
                    m_WaitOnFinished.Reset();
                    m_WriteTaskCancellationTokenSource.Cancel();

                    //Wait for saving task to finish
                    {
                        // Waits up to 5 minutes (300000 ms) for the final drain.
                        m_WaitOnFinished.WaitOne(WAIT_ON_FINISHED);

                        return m_WriteTaskCancellationTokenSource.IsCancellationRequested;
                    }
                }

                // With no running writer task, the file is finished directly.
                return FinishFile();
            }

            return false;
        }

        /// <summary>
        ///     Closes file and stops writer-task
        /// </summary>
        /// <returns>Result of operation</returns>
        public override bool Close()
        {
            // The base log is closed only if finishing succeeded.
            return Finish() && base.Close();
        }

        /// <summary>
        ///     Closes writer object
        /// </summary>
        public override void Dispose()
        {
            Close();
            base.Dispose();
        }

        #endregion
   
        #region <Writer-Task>

        /// <summary>
        ///     Task to save items. Any error is traced.
        /// </summary>
        /// <param name="cancellationToken">Token to cancel writing to file. It will not cancel, until all items are saved.</param>
        /// <param name="root">Root element of log file</param>
        private void WriterTask(CancellationToken cancellationToken, LogFileRoot root)
        {
            try
            {
                // Removes leftovers of a previous run before the new file is created.
                DeleteFile(true);
                // FileShare.Read lets other readers open the file while it is written.
                using (FileStream file = LogFile.Open(FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
                {
                    // The stream receives only the file skeleton with the "LogItems" item element.
                    // Items go through the writer from GetFileWriter.
                    if (CreateNewFile(file, "LogItems", root))
                    {
                        using (StreamWriter writer = GetFileWriter(file))
                        {
                            // Each item reaches the file when written, not only when the writer is
                            // disposed.
                            writer.AutoFlush = true;
                            // IsStarted is set before the event, so StartNew sees true when it
                            // wakes.
                            IsStarted = true;
                            m_WaitOnStarted.Set();
                 
                            {
                                bool t_WriterTask = false;
                                while (!t_WriterTask)
                                {
                                    // The whole queue is drained under the lock. Write blocks
                                    // meanwhile.
                                    lock (m_LockObject)
                                    {
                                        while (m_Logs.Any())
                                        {
                                            WriteToFile(writer, m_Logs.Dequeue());
                                        }
                                    }

                                    // Cancellation is checked only after a full drain. While idle,
                                    // the loop polls every 5 ms.
                                    if (!cancellationToken.IsCancellationRequested)
                                        Thread.Sleep(WRITER_TASK_SLEEP);
                                    else
                                        t_WriterTask = cancellationToken.IsCancellationRequested;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced. The finally block still signals Finish.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }
            finally
            {
                // FinishFile runs only if the file was started. Clearing the flag makes later
                // Write calls fail.
                if (IsStarted)
                {
                    IsStarted = false;
                    FinishFile();
                }
                // Always set, even after an exception, so Finish does not wait out its timeout.
                m_WaitOnFinished.Set();
            }
        }

        #endregion
    }
}
