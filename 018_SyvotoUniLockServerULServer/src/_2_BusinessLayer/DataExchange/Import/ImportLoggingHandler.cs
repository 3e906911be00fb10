/*
 * Routes import logging for one import driver to two places. Start, summary and error entries go
 * to the database through the data import manipulation layer. Log files go through the log file
 * write handler, using a setup whose subfolder is derived from the driver's channel number. The
 * file methods return false instead of throwing when the handler is null or fails, and trace any
 * exception. StartLog hands out the token that the other file methods expect; WriteData falls back
 * to the history base folder when the token is not valid.
 */
using System;
using System.IO;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.HistoryFolder;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.HistoryFolder;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public class ImportLoggingHandler : IImportLoggingHandler
    {
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ImportDriverSetup m_ImportDriverSetup;
        private readonly ILogFileWriteHandler m_LogFileWriteHandler;

        public ImportLoggingHandler(IBusinessLayerFactory bizLayerFactory, ImportDriverSetup importDriverSetup)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ImportDriverSetup = importDriverSetup;
            m_LogFileWriteHandler = m_BizLayerFactory.GetLogFileWriteHandler();
            LogFileSetup = new LogFileSetupImport(DataExchangeChannelNumberUtils.ToSubFolderId(m_ImportDriverSetup.Info.Id.ChannelNumber));
        }

        public LogFileSetupBase LogFileSetup { get; private set; }

        public void ImportStarted(dbSessionInfo sessionInfo, string info = "")
        {
            m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataImport.SaveLogStarted(m_ImportDriverSetup, info, sessionInfo, true);
        }

        public void ImportFinished(UInt32 totalObjects, UInt32 totalWarnings, UInt32 totalErrors)
        {
            m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataImport.SaveLogSummary(m_ImportDriverSetup, totalObjects, totalWarnings, totalErrors);
        }

        public void ImportError(Exception exception, dbLogEntry logEntry)
        {
            m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataImport.SaveLog(m_ImportDriverSetup, logEntry);
        }

        public bool StartLog(out LogFileToken logToken)
        {
            // Discards the folder path returned by the two-out overload.
            return StartLog(out logToken, out var _);
        }

        public bool StartLog(out LogFileToken logToken, out string logFolder)
        {
            var result = false;
            // Token and folder are assigned up front, so callers get a new token and an empty
            // folder even on failure.
            logToken = new LogFileToken();
            logFolder = string.Empty;
            try
            {
                if (m_LogFileWriteHandler != null)
                {
                    result = m_LogFileWriteHandler.StartNew(out logToken, out logFolder, LogFileSetup);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(@"ImportLoggingHandler::StartLog  Exception  {0}", ex.ToString());
            }
            finally
            {
                // Traced in finally, so a null handler, a false return and an exception all
                // produce the same failure trace.
                if (!result)
                {
                    SyvotoTrace.Tracer.TraceError(@"ImportLoggingHandler::StartLog - Unable to start new UniLock log file");
                }
            }
            return result;
        }
        public bool IsLogStarted(LogFileToken logToken)
        {
            try
            {
                if (m_LogFileWriteHandler != null)
                {
                    // A missing handler or any exception is reported as not started.
                    return m_LogFileWriteHandler.IsStarted(LogFileSetup, logToken);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(@"ImportLoggingHandler::IsLogStarted  Exception  {0}", ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Mirrors StartLog: a false return from Finish, a null handler or an exception all lead to
        /// the failure trace and a false result.
        /// </summary>
        public bool CloseLog(LogFileToken logToken)
        {
            var result = false;
            try
            {
                if (m_LogFileWriteHandler != null)
                {
                    result = m_LogFileWriteHandler.Finish(LogFileSetup, logToken);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(@"ImportLoggingHandler::CloseLog  Exception  {0}", ex.ToString());
            }
            finally
            {
                if (!result)
                {
                    SyvotoTrace.Tracer.TraceError(@"ImportLoggingHandler::CloseLog - Unable to close UniLock log file");
                }
            }
            return result;
        }

        public bool WriteLog(LogFileToken logToken, LogFileItemData logData)
        {
            try
            {
                if (m_LogFileWriteHandler != null)
                {
                    return m_LogFileWriteHandler.Write(LogFileSetup, logToken, logData);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(@"ImportLoggingHandler::WriteLog  Exception  {0}", ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Writes data to fileName in the token's log folder, or in the channel history base folder
        /// when the token is null or invalid. An existing file is deleted and recreated; if no
        /// folder resolves, nothing is written, and every exception is swallowed.
        /// </summary>
        public void WriteData(LogFileToken logToken, string fileName, MemoryStream data)
        {
            try
            {
                String logFolder = null;
                if (IsTokenValid(logToken))
                {
                    m_LogFileWriteHandler.GetFolderPath(out logFolder, LogFileSetup, logToken);
                }
                else
                {
                    if (new HistoryFolderHandler().GetHistoryBaseFolder(out DirectoryInfo logDirInfo, HistoryFolderType.ChannelFolderName, ""))
                    {
                        logFolder = logDirInfo.FullName;
                    }
                }

                if (!String.IsNullOrEmpty(logFolder))
                {
                    var filePath = Path.Combine(logFolder, fileName);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    using (var file = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                    {
                        // MemoryStream.WriteTo copies the whole buffer regardless of the stream's
                        // current Position.
                        data.WriteTo(file);
                    }
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// A token is valid when it is non-null and its Valid flag is set.
        /// </summary>
        private Boolean IsTokenValid(LogFileToken logToken)
        {
            if (logToken == null)
            {
                return false;
            }

            if (!logToken.Valid)
            {
                return false;
            }

            return true;
        }
    }
}
