using Syvoto.UniLock.Common.CommonClassLib.HistoryFolder;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile
{
    /// <summary>
    /// Reads the log files the server wrote into its history folders (the web server's import
    /// logs), through the same history folder handler and log file factory as LogFileWriteHandler.
    /// </summary>
    public class LogFileReadHandler : LogFileReadHandlerBase
    {
        public LogFileReadHandler()
            : base(
                new HistoryFolderHandler(),
                new LogFileFactory())
        {
        }
    }
}
