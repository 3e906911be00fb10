/*
 * Imports XML data pushed in as streams. Add opens a log for each submission, queues a copy of the
 * data and wakes a background worker thread. The worker drains the queue, saves the raw XML with
 * the log, runs the XML importer and closes that log. The queue is shared between Add callers and
 * the worker under a lock on the queue itself, and ThreadSleepResumeHandler drives the worker's
 * run, sleep and resume states.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Collections.Generic;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
    using Syvoto.UniLock.Common.Types.LogFile;
    using Syvoto.UniLock.Common.Types.LogFile.Setup;
    using Factory;
    using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
    using SharedLibrary.Diagnostics;
    using SharedLibrary.Threading;
    using SharedLibrary.Tracing;

    public class ImportStreamHandler :
        ImportHandlerBase<ImportDriverSetupStream>, IImportStreamHandler
    {
        #region Constants

        /// <summary>
        /// File name under which each submission's raw XML is written with its log.
        /// </summary>
        private const string IMPORT_STREAM_FILE = "ImportStream.xml";

        #endregion

        #region Construction

        /// <summary>
        /// The worker thread starts here, so the handler processes submissions as soon as it is
        /// constructed; only Stop or Dispose ends it.
        /// </summary>
        public ImportStreamHandler(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupStream importDriverSetup)
            : base(bizLayerFactory, importDriverSetup)
        {
            #region Initialize

            m_XmlDataQueue = new Queue<ImportStreamItem>();

            m_RunHandler = new ThreadSleepResumeHandler("ImportStream");
            Thread importThread = new Thread(ProcessData);
            importThread.Start();

            #endregion
        }

        #endregion

        #region IImportStreamHandler

        public LogFileSetupBase LogFileSetup
        {
            get
            {
                return Logging.LogFileSetup;
            }
        }

        /// <summary>
        /// Hands back a token for the submission's log. When the setup is inactive, the token is a
        /// new, unstarted one and nothing is queued. The log is started here and closed by the
        /// worker after the import.
        /// </summary>
        public void Add(out LogFileToken logFileToken, MemoryStream xmlData, dbSessionInfo sessionInfo)
        {
            logFileToken = new LogFileToken();

            if (!Active)
            {
                SyvotoTrace.Tracer.TraceError("ImportStreamHandler::Add - WebService import not enabled");
                return;
            }

            Logging.StartLog(out logFileToken);
            Logging.ImportStarted(sessionInfo, sessionInfo.ComputerName);

            lock (m_XmlDataQueue)
            {
                // ToArray copies the bytes into a new stream, so the caller may reuse or dispose
                // its own stream once Add returns.
                m_XmlDataQueue.Enqueue(new ImportStreamItem(new MemoryStream(xmlData.ToArray()), sessionInfo, logFileToken));
            }

            // Wakes the worker in case it is sleeping on an empty queue.
            m_RunHandler.Resume();
        }

        public void Stop()
        {
            m_RunHandler.Stop();
        }

        public override void Dispose()
        {
            Stop();
            base.Dispose();
        }

        #endregion

        #region Logic

        private readonly Queue<ImportStreamItem> m_XmlDataQueue;
        private readonly ThreadSleepResumeHandler m_RunHandler;

        /// <summary>
        /// Thread entry point; an exception escaping the loop is traced and ends the thread.
        /// </summary>
        private void ProcessData()
        {
            try
            {
                ProcessData_exe();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
            }
        }

        /// <summary>
        /// Drains the whole queue before sleeping, and checks Running only between drains. Each
        /// item has its own counts and its own finally block, which writes the summary and closes
        /// the log opened in Add whether or not the import threw.
        /// </summary>
        private void ProcessData_exe()
        {
            while (m_RunHandler.Running)
            {
                while (m_XmlDataQueue.Count > 0)
                {
                    // Placeholder until the dequeued item's token is known, so the catch still has
                    // a token if Dequeue fails.
                    LogFileToken logFileToken = new LogFileToken();
                    uint totalObjects = 0;
                    uint totalWarnings = 0;
                    uint totalErrors = 0;
                    try
                    {
                        ImportStreamItem item;
                        lock (m_XmlDataQueue)
                        {
                            item = m_XmlDataQueue.Dequeue();
                            logFileToken = item.LogFileToken;
                        }

                        #region Handle XML Import

                        HandleXmlImport(item.Data, item.SessionInfo, item.LogFileToken, out totalObjects, out totalWarnings, out totalErrors);

                        #endregion
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError("ImportStreamHandler::ProcessData_exe  Exception  {0}  Unable to import data", ex.ToString());
                        Logging.WriteLog(logFileToken, LogFileItemData.ImportError(DateTime.Now, new LogFileObjectDescriptionDataStorage(DataStorageType.TextStream, String.Empty), ex.Message));
                    }
                    finally
                    {
                        #region Finished Logging

                        Logging.ImportFinished(totalObjects, totalWarnings, totalErrors);

                        Logging.CloseLog(logFileToken);

                        #endregion
                    }
                }

                m_RunHandler.Sleep();
            }
        }

        /// <summary>
        /// Writes the raw XML to the log first, then imports from the same stream, routing the
        /// importer's log entries into this submission's log.
        /// </summary>
        private void HandleXmlImport(MemoryStream xmlData, dbSessionInfo sessionInfo, LogFileToken logFileToken, out uint totalObjects, out uint totalWarnings, out uint totalErrors)
        {
            #region  Logging

            Logging.WriteData(logFileToken, IMPORT_STREAM_FILE, xmlData);

            #endregion
            #region Import

            XmlImport importer = new XmlImport(xmlData, BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(), sessionInfo, true, true);
            importer.WriteLog += (LogFileItemData logData) =>
            {
                return Logging.WriteLog(logFileToken, logData);
            };
            importer.Execute(null);
            importer.GetImportSummary(out totalObjects, out totalWarnings, out totalErrors);
            #endregion
        }

        /// <summary>
        /// One queued submission: the copied XML, the session it came from and the log token
        /// started in Add.
        /// </summary>
        private class ImportStreamItem
        {
            #region Construction

            public ImportStreamItem(MemoryStream data, dbSessionInfo sessionInfo, LogFileToken logFileToken)
            {
                Data = data;
                SessionInfo = sessionInfo;
                LogFileToken = logFileToken;
            }

            #endregion

            public MemoryStream Data { get; private set; }
            public dbSessionInfo SessionInfo { get; private set; }
            public LogFileToken LogFileToken { get; private set; }
        }

        #endregion
    }
}
