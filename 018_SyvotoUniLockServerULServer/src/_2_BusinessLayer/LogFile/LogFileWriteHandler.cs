/*
 * Gives the base write handler fixed collaborators and timings: a new HistoryFolderHandler, a
 * LogFileInstanceFactory wrapping a LogFileFactory, and three intervals in milliseconds. Only the
 * client message handler comes from the caller.
 */
using Syvoto.UniLock.Common.CommonClassLib.HistoryFolder;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile
{
    public class LogFileWriteHandler : LogFileWriteHandlerBase
    {
        /// <summary>
        /// All three constants are in milliseconds; for example, 60 * 60 * 1000 = 3,600,000.
        /// </summary>
        private const int CLEANUP_INTERVAL = 60 * 60 * 1000; // 60 min 
        private const int LIFETIME_BEFORE_CLEANUP = 2 * 60 * 1000; // 2 min 
        private const int WRITE_PAUSE_BEFORE_CLEANUP = 5 * 60 * 1000; // 5 min 

        public LogFileWriteHandler(
            IServerToClientMessageHandler clientCommunication
            )
            : base(
                clientCommunication, 
                new HistoryFolderHandler(),
                new LogFileInstanceFactory(new LogFileFactory()),
                CLEANUP_INTERVAL,
                LIFETIME_BEFORE_CLEANUP,
                WRITE_PAUSE_BEFORE_CLEANUP)
        {
        }
    }
}
