/*
 * Logs an import run: its start with session info, its finish with object, warning and error
 * totals, and errors together with a log entry. The log file calls share a LogFileToken: StartLog
 * hands it out, IsLogStarted checks it, WriteLog and WriteData use it, and CloseLog ends it.
 */
using System;
using System.IO;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public interface IImportLoggingHandler
    {
        LogFileSetupBase LogFileSetup { get; }

        void ImportStarted(dbSessionInfo sessionInfo, string info = "");

        void ImportFinished(uint totalObjects, uint totalWarnings, uint totalErrors);

        void ImportError(Exception exception, dbLogEntry logEntry);

        bool StartLog(out LogFileToken logFileToken);

        /// <summary>
        /// This overload also returns the log folder.
        /// </summary>
        bool StartLog(out LogFileToken logFileToken, out string logFolder);

        bool IsLogStarted(LogFileToken logFileToken);

        bool CloseLog(LogFileToken logFileToken);

        bool WriteLog(LogFileToken logFileToken, LogFileItemData logData);

        void WriteData(LogFileToken logFileToken, string fileName, MemoryStream data);
    }
}
