/*
 * Keeps one open log file instance per token in a dictionary that every public method and the
 * cleanup timer touch only under m_Lock. StartNew makes a token to the whole second, starts an
 * instance from the factory and stores it. Write, IsStarted, NameEqualsLogFileName and Finish then
 * find the instance by token and require the setup kind to match. Client messages are sent after
 * the lock is released. The timer calls Cleanup on a thread-pool thread, which finishes idle
 * instances through the same Finish path; Dispose stops the timer first and then finishes all
 * instances that are left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.HistoryFolder;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile
{
    //====================================================================
    // CLASS
    //====================================================================
    /// <summary>
    /// Writes the log files the server keeps in its history folders: one open log file instance
    /// per started token; each start and each written item is told to the clients. A timer
    /// finishes and drops the instances that have lived long enough and had no write for a while.
    /// </summary>
    public abstract class LogFileWriteHandlerBase : LogFileReadHandlerBase, ILogFileWriteHandler
    {
        //====================================================================
        // PRIVATE MEMBERS
        //====================================================================
        private readonly IServerToClientMessageHandler m_ClientCommunication;
        private readonly ILogFileInstanceFactory m_InstanceFactory;
        /// <summary>
        /// Compared with each instance's LifeTime; cleanup needs both this limit and the write
        /// pause limit to be reached.
        /// </summary>
        private readonly long m_LifetimeBeforeCleanup;
        private readonly long m_WritePauseBeforeCleanup;
        private readonly Dictionary<LogFileToken, ILogFileInstance> m_Instances = new Dictionary<LogFileToken, ILogFileInstance>();
        private readonly object m_Lock = new object();
        private readonly Timer m_CleanupTimer;
        /// <summary>
        /// Last id handed out; only a successful start moves it on, and a new id at or before it is
        /// pushed one second past it.
        /// </summary>
        private DateTime m_LastTokenId = DateTime.MinValue;

        //====================================================================
        // CTOR
        //====================================================================
        protected LogFileWriteHandlerBase(
            IServerToClientMessageHandler clientCommunication,
            IHistoryFolderHandler historyFolderHandler,
            ILogFileInstanceFactory instanceFactory,
            int cleanupInterval,
            int lifetimeBeforeCleanup,
            int writePauseBeforeCleanup)
            : base(historyFolderHandler, instanceFactory.LogFileFactory)
        {
            m_ClientCommunication = clientCommunication;
            m_InstanceFactory = instanceFactory;
            m_LifetimeBeforeCleanup = lifetimeBeforeCleanup;
            m_WritePauseBeforeCleanup = writePauseBeforeCleanup;
            // Due time and period are both cleanupInterval milliseconds, so the first cleanup runs
            // one interval after construction, not at once.
            m_CleanupTimer = new Timer(state => Cleanup(), null, cleanupInterval, cleanupInterval);
        }

        //====================================================================
        // PUBLIC METHODS
        //====================================================================
        public bool StartNew(out LogFileToken token, LogFileSetupBase setup, LogFileType fileType = LogFileType.Log)
        {
            token = null;
            if (!ValidLogFileSetup(setup))
                return false;

            try
            {
                lock (m_Lock)
                {
                    // The token names the history folder (to the second), so it is kept to whole
                    // seconds to be read back from the folder name, and two starts never share one.
                    DateTime now = DateTime.Now;
                    // Drops the fraction of the second: a start at 10:15:30.700 gives the id
                    // 10:15:30.
                    DateTime id = new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond, now.Kind);
                    // A second start within the same second (last id 10:15:30, new id 10:15:30)
                    // gets 10:15:31, so ids can run ahead of the clock when starts come faster
                    // than one a second.
                    if (id <= m_LastTokenId)
                        id = m_LastTokenId.AddSeconds(1);

                    var newToken = new LogFileTokenOverlay(id).Get;
                    ILogFileInstance instance = m_InstanceFactory.Get(setup, fileType);
                    // A failed start leaves nothing behind: the instance is disposed, the token is
                    // not stored and m_LastTokenId stays unchanged.
                    if (!instance.StartNew(newToken))
                    {
                        (instance as IDisposable)?.Dispose();
                        return false;
                    }

                    m_LastTokenId = id;
                    m_Instances[newToken] = instance;
                    token = newToken;
                }

                // Sent outside the lock so a slow client send does not hold up other callers; the
                // null check lets the handler run without client communication.
                m_ClientCommunication?.SendAvailableLogFilesMessage(setup);
                return true;
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("LogFileWriteHandlerBase::StartNew  Exception  {0}", e.ToString());
                return false;
            }
        }

        public bool StartNew(out LogFileToken token, out string logFolder, LogFileSetupBase setup)
        {
            logFolder = null;
            // Short-circuit: GetFolderPath runs only after a successful start, and the result is
            // true only when both calls succeed.
            return StartNew(out token, setup) && GetFolderPath(out logFolder, setup, token);
        }

        public bool IsStarted(LogFileSetupBase setup, LogFileToken token)
        {
            lock (m_Lock)
                return GetInstance(out var instance, setup, token) && instance.IsStarted;
        }

        public bool Write(LogFileSetupBase setup, LogFileToken token, LogFileItemData logData)
        {
            return Write(setup, token, LogFileItemFactory.GetItem(logData));
        }

        public bool Write(LogFileSetupBase setup, LogFileToken token, LogFileItem log)
        {
            LogFileWriteResult result;
            lock (m_Lock)
            {
                // An unknown token, a null token, an invalid setup or a setup of another kind all
                // give false without writing anything.
                if (!GetInstance(out var instance, setup, token))
                    return false;

                result = instance.Write(token, log);
            }

            // Only successful writes reach the clients, together with the index the instance
            // returned.
            if (result.Result)
                m_ClientCommunication?.SendLogFileWriteMessage(setup, token, result.Index, log);

            return result.Result;
        }

        public bool Finish(LogFileSetupBase setup, LogFileToken token)
        {
            lock (m_Lock)
            {
                if (!GetInstance(out var instance, setup, token))
                    return false;

                // Removed before finishing, so the instance is gone and disposed even when its own
                // Finish returns false.
                m_Instances.Remove(token);
                bool finished = instance.Finish(token);
                (instance as IDisposable)?.Dispose();
                return finished;
            }
        }

        public bool NameEqualsLogFileName(LogFileSetupBase setup, LogFileToken token, string filePath)
        {
            lock (m_Lock)
                return GetInstance(out var instance, setup, token) && instance.NameEqualsLogFileName(new FileInfo(filePath));
        }

        public void Dispose()
        {
            m_CleanupTimer.Dispose();
            lock (m_Lock)
            {
                // ToList copies the entries because Finish removes from m_Instances while the loop
                // runs; the nested lock in Finish does not block because a Monitor lock is
                // re-entrant for the same thread.
                foreach (var pair in m_Instances.ToList())
                    Finish(pair.Value.Setup, pair.Key);
            }
        }

        //====================================================================
        // PRIVATE METHODS
        //====================================================================
        private bool GetInstance(out ILogFileInstance instance, LogFileSetupBase setup, LogFileToken token)
        {
            instance = null;
            // The kind check stops a token from being used through a setup of another kind; every
            // caller holds m_Lock, since the dictionary itself is not synchronized.
            return ValidLogFileSetup(setup) && token != null && m_Instances.TryGetValue(token, out instance) && instance.Setup.Kind == setup.Kind;
        }

        private void Cleanup()
        {
            try
            {
                lock (m_Lock)
                {
                    // Both limits must be reached, so an old instance that was written to recently
                    // stays open; ToList is needed for the same reason as in Dispose.
                    foreach (var pair in m_Instances.Where(i => i.Value.LifeTime >= m_LifetimeBeforeCleanup && i.Value.WritePause >= m_WritePauseBeforeCleanup).ToList())
                        Finish(pair.Value.Setup, pair.Key);
                }
            }
            catch (Exception e)
            {
                // Caught here so that an exception never leaves the timer's thread-pool thread,
                // where it would end the process.
                SyvotoTrace.Tracer.TraceError("LogFileWriteHandlerBase::Cleanup  Exception  {0}", e.ToString());
            }
        }
    }
}
