/*
 * Carries a log file setup and its token together as event data. Both are set in the constructor,
 * and only subclasses can change them.
 */
using System;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Common.UnilockControls.EventArguments
{
    public class LogFileEventArgs : EventArgs
    {
        public LogFileEventArgs(LogFileSetupBase setup, LogFileToken token)
        {
            Setup = setup;
            Token = token;
        }

        public LogFileSetupBase Setup { get; protected set; }
        public LogFileToken Token { get; protected set; }
    }
}
