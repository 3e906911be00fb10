using System;
using System.Diagnostics;
using System.IO;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Common.CommonClassLib.HistoryFolder;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    /// <summary>
    /// One logging target: setup, history folder handler, writer, and the token of the session that
    /// owns it. Every command must pass CommandAllowed.
    /// </summary>
    public abstract class LogFileInstanceBase
        : ILogFileInstance
    {
        // Handler of history folders
        private readonly IHistoryFolderHandler m_HistoryFolderHandler;

        // Timer counting time since instance was created
        private readonly Stopwatch m_LifeTime;

        // Timer counting time since last write action agains log
        private readonly Stopwatch m_WritePause;

        // Token identifying session
        private LogFileToken m_Token;

		protected LogFileInstanceBase(
            IHistoryFolderHandler historyFolderHandler,
            LogFileSetupBase setup)
		{
            Setup = setup;
            m_HistoryFolderHandler = historyFolderHandler;
            m_Token = new LogFileToken();
            
            m_LifeTime = new Stopwatch();
            m_LifeTime.Start();

            m_WritePause = new Stopwatch();
            // The write pause counts from creation until the first accepted write.
            m_WritePause.Start();
        }

        public LogFileSetupBase Setup { get; }

        public long LifeTime => m_LifeTime.ElapsedMilliseconds;

        public long WritePause => m_WritePause.ElapsedMilliseconds;

        public ILogFileWriter FileWriter { get; private set; }

        /// <summary>
        /// Started means a writer is set and it has an open file.
        /// </summary>
        public bool IsStarted => FileWriterSet && FileWriter.IsOpen;

        private bool FileWriterSet => FileWriter != null;

        public bool SetFileWriter(ILogFileWriter fileWriter)
        {
            FileWriter = fileWriter;
            return true;
        }

        public bool NameEqualsLogFileName(FileInfo file)
        {
            // Without a writer, no name matches.
            if (FileWriterSet)
            {
                // Check if actual name is equal to log file name with extension
                if (string.Equals(
                    file.Name,
                    LogFileFormattingUtils.CreateFileName(Setup.FileName, FileWriter.FileExtension),
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }

                // Check if actual name is equal to log file name with temporary extension appended
                if (FileWriter.TemporaryFile && string.Equals(
                    file.Name,
                    LogFileFormattingUtils.CreateFileName(Setup.FileName, FileWriter.FileExtension, FileWriter.TemporaryFile),
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public bool StartNew(LogFileToken token)
		{
            try
            {
                // Finish runs with the new token before m_Token is replaced. A new session can
                // only close the old one if the tokens match or no session token is set.
                if (FileWriterSet && CommandAllowed(token))
                {
                    // Always close old session before starting a new one
                    Finish(token);

                    // Always create new history session folder
                    if (m_HistoryFolderHandler.CreateHistoryFolder(
                        out var directory,
                        Setup,
                        token.Id))
                    {
                        // Accept new session token
                        m_Token = token;

                        // Create log file root
                        var root = LogFileRootFactory.GetForWrite(Setup.Kind);

                        // Open stream
                        return
                            FileWriter.Open(directory, Setup.FileName) &&
                            FileWriter.StartNew(root);
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return false;
		}

        public LogFileWriteResult Write(LogFileToken token, LogFileItem log)
        {
            if (IsStarted && CommandAllowed(token))
            {
                // Restart write pause time
                m_WritePause.Restart();

                return FileWriter.Write(log);
            }

            return LogFileWriteResult.Failed;
        }

        public bool Finish(LogFileToken token)
        {
            return IsStarted && CommandAllowed(token) && FileWriter.Finish();
        }

        public void Dispose()
        {
            // Disposes the writer without finishing it. The session token is kept.
            FileWriter?.Dispose();
            FileWriter = null;
        }

        #region Helpers

        /// <summary>
        /// Example: with session token A set, a valid token B is refused, and any invalid token is
        /// refused.
        /// </summary>
        protected bool CommandAllowed(LogFileToken token)
        {
            // Commands must always have a valid token 
            if (!token.Valid)
            {
                return false;
            }

            // Any valid token is accepted when no session token is set; otherwise it must match the session token
            if (m_Token.Valid && !m_Token.Equals(token))
            {
                return false;
            }
                
            return true;
        }

        #endregion
    }
}
